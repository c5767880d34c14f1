using System;
using System.Runtime.InteropServices;

namespace RT_NetworkActivityMonitor.Common
{
    /// <summary>
    /// Network areas the program may reach; TAllowedNetworkAreas holds a set of them.
    /// </summary>
    public enum TAllowedNetworkArea : byte
    {
        ANAAPP,
        ANAComponentLibraryPortal,
        ANACyleLioortal,
        ANAHelp,
        ANALicenseServer,
        ANAModels,
        ANANanoBoardUpdate,
        ANAPublishingToServer,
        ANASoftwareUpdates,
        ANASubmitCrash,
        ANAUsageData,
        // The portal area under the name DXP's PortalPreferencesUtils uses ("connect with Melnotro").
        Melnotro = ANACyleLioortal,
    }
}
