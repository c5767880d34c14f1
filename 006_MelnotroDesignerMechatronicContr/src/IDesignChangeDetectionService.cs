/*
 * Compares a new design with an old one and returns the differences as DesignChangeItemsViewModel
 * lists; arguments go new first, old second. The Mba overload works on IMbaDesignData, and its
 * child PCB project list is null when omitted.
 */
using System.Collections.Generic;
using Melnotro.Designer.Mechatronic.Contracts.Design.Changes;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public interface IDesignChangeDetectionService
    {
        List<DesignChangeItemsViewModel> DetectDesignChanges(IDesignData newDesign, IDesignData oldDesign, ServerSettingsLazyCache serverSettingsCache);

        List<DesignChangeItemsViewModel> DetectDesignChanges(IDesignData newDesign, IDesignData oldDesign, ServerSettingsLazyCache serverSettingsCache, ChangeDetectionContext changeDetectionContext);
        List<DesignChangeItemsViewModel> DetectMbaDesignChanges(IMbaDesignData newDesign, IMbaDesignData oldDesign, ServerSettingsLazyCache serverSettingsCache, List<ProjectData> childPcbProjects = null);

    }
}
