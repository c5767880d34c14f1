/*
 * Multi-board counterpart of the board design service. It builds IMbaDesignData from a project and
 * its child PCB projects, checks the design and fills a warning list, and applies change lists
 * back. The optional path and variant dictionaries default to null. It also uploads 3D models and
 * lists the child projects to upload.
 */
using Melnotro.Designer.Mechatronic.Contracts.Design.Changes;
using System.Collections.Generic;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public interface IMultiboardDesignService : IApplicationSpecific
    {
        public IMbaDesignData GetDesignData(ProjectData project, List<ProjectData> childPcbProjects, UiProgressData progressData = null);
        void ApplyChanges(ProjectData project, IMbaDesignData currentData, IList<DesignChangeItemsViewModel> changes, Dictionary<string, string> definedMbaPcbPaths = null, Dictionary<string, string> definedPcbVariants = null, UiProgressData progressData = null);
        void Upload3DModels(ProjectData project, IMbaDesignData designData);
        IEnumerable<ProjectData> GetChildProjectsToUpload(IMbaDesignData designData);
        bool IsDesignValid(IMbaDesignData design, List<string> warnings);
    }
}
