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
        ANAPortal,
        ANAHelp,
        ANALicenseServer,
        ANAModels,
        ANANanoBoardUpdate,
        ANAPublishingToServer,
        ANASoftwareUpdates,
        ANASubmitCrash,
        ANAUsageData,
        // The server portal's areas: its authentication service (which the domain and update
        // service need), its domain and update service, and the design portal's domain.
        naServerPortalAuthenticationService,
        naServerPortalDomain,
        naServerPortalUpdateService,
        naDesignPortalDomain,
        // The online home (engagement) page of the program.
        ATAN_Online,
        // The part search panel and parts (the supply chain plug-in's areas, 075).
        LPSPanel,
        LPSParts,
        // The portal area under the name DXP's PortalPreferencesUtils uses ("connect with Melnotro").
        Melnotro = ANAPortal,
        // The vault server and part search under the names the BOM repository (022) uses.
        PC_VLT_Server = ANAComponentLibraryPortal,
        PC_PartSearch = ANAModels,
    }
}
