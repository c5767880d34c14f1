/*
 * Turns the installed vaults known to the vault manager into IAfsConnectionInfo objects. A vault
 * counts as available only when it is non-null, enabled and not hidden. GetServers returns every
 * available vault. GetGlobalLibraries returns the available global vaults other than the connected
 * enterprise vault. GetCurrentServer returns the enterprise vault as the active connection. The
 * sequences are lazy LINQ queries, so vaults are read and converted when they are enumerated, not
 * when the method is called.
 */
using System.Collections.Generic;
using System.Linq;
using Rt_EDMS;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Search.Common.Interfaces;

namespace Melnotro.Edp.Search.Common.X2
{
    public class AfsConnectionsProvider : IAfsConnectionsProvider
    {
        /// <summary>
        /// Get the servers that are available to a user.
        /// </summary>
        public IEnumerable<IAfsConnectionInfo> GetServers()
        {
            var discovery = EDP.Utils.GetDXPServerManager().GetDiscoveryService();
            // Without a discovery service the result is empty, and the vault manager is not
            // queried.
            if (discovery == null)
                return Enumerable.Empty<IAfsConnectionInfo>();

            // Every vault here is converted as inactive, so none of them carries a user GUID,
            // including the enterprise vault.
            IEnumerable< IAfsConnectionInfo > vaults =
                EDP.Utils.GetVaultManager()
                    .GetInstalledVaults()
                    .GetEnumerable<IEDMS_Vault>()
                    .Where(vault => IsAvailable(vault))
                    .Select(vault => Convert(vault, discovery, false));

            return vaults;
        }


        /// <summary> Get list of global libraries</summary>
        public IEnumerable<IAfsConnectionInfo> GetGlobalLibraries()
        {
            var serverManager = EDP.Utils.GetDXPServerManager();
            var connectedVaultGuid = serverManager?
                .GetEnterpriseVault()?.GetVaultGUID();

            var discoveryService = serverManager?.GetDiscoveryService();
            var vaultManager = EDP.Utils.GetVaultManager();

            // If any of the three is missing, the result is an empty sequence instead of a partial
            // list.
            if (vaultManager == null || connectedVaultGuid == null || discoveryService == null)
                return Enumerable.Empty<IAfsConnectionInfo>();

            // The GUID comparison ignores case, so the connected vault is excluded whatever case
            // its GUID uses.
            IEnumerable<IAfsConnectionInfo> globalLibraries =
                vaultManager.GetInstalledVaults().GetEnumerable<IEDMS_Vault>()
                    .Where(vault =>
                        IsAvailable(vault) &&
                        vault.GetIsGlobal() &&
                        !vault.GetVaultGUID().Equals(connectedVaultGuid, System.StringComparison.OrdinalIgnoreCase))
                    .Select(vault => Convert(vault, discoveryService, false));
            return globalLibraries;
        }

        /// <summary>
        /// Get the server that the user recently connected to.
        /// </summary>
        public IAfsConnectionInfo GetCurrentServer()
        {
            var serverManager = EDP.Utils.GetDXPServerManager();
            var enterpriseVault = serverManager.GetEnterpriseVault();
            var discovery = serverManager.GetDiscoveryService();

            // Converting with true fills UserGuid. The result is null when the enterprise vault is
            // missing, disabled or hidden.
            return IsAvailable(enterpriseVault)
                ? Convert(enterpriseVault, discovery, true)
                : null;
        }

        private static bool IsAvailable(IEDMS_Vault vault) =>
            vault != null && vault.GetEnabled() && !vault.GetIsHidden();

        private static IAfsConnectionInfo Convert(IEDMS_Vault vault, IEDMS_DiscoveryServiceManager discovery, bool isActiveConnection) =>
            new AfsConnectionInfo(vault, discovery, isActiveConnection);
    }
}
