/*
 * Each method forwards to the same-named member of the given server manager and returns the result
 * unchanged; a null manager throws on the call.
 */
using Rt_EDMS;

namespace DXP
{
    /// <summary>
    /// Calls on an enterprise server manager given as an argument.
    /// </summary>
    public static class IEDMS_DXPServerManagerHelper
    {
        /// <summary>
        /// The vault returned here is the type the vault helper's methods take as their first
        /// argument.
        /// </summary>
        public static IEDMS_Vault GetEnterpriseVault(IEDMS_DXPServerManager manager) => manager.GetEnterpriseVault();

        public static IEDMS_DiscoveryServiceManager GetDiscoveryService(IEDMS_DXPServerManager manager) => manager.GetDiscoveryService();

        public static IEDMS_DXPServerUserInfo GetUserInfo(IEDMS_DXPServerManager manager) => manager.GetUserInfo();

        public static IEDMS_ManagedProjectsService GetProjectsService(IEDMS_DXPServerManager manager) => manager.GetProjectsService();
    }
}
