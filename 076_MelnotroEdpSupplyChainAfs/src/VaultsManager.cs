/*
 * Keeps the set of vault clients the supply chain code works with: one content vault plus the
 * installed enterprise vaults, each reached by a VaultId. OnVaultsUpdatedAsync rebuilds both,
 * first the content vault and then the enterprise vaults, creating the enterprise clients
 * concurrently and swapping them into the shared dictionary. GetVault and GetActiveEnterpriseVault
 * read that state, matching the server's active enterprise vault Guid against the loaded ids.
 * OnPortalConnectionUpdated tracks the portal session id and raises LiveSessionUpdated when it
 * changes. Both the content vault and the session id depend on PortalConnectionOptions allowing a
 * portal connection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.EdpInteraction;
using Rt_EDMS;

namespace Melnotro.Edp.SupplyChain.Afs
{
    /// <summary>
    /// Provides a base implementation of <see cref="IVaultsStorage"/>.
    /// </summary>
    public sealed class VaultsManager
        : IVaultsStorage
        , IVaultsManager
    {
        private const string ContentVaultGuid = "B7D15EC3-160A-466F-A46C-7801FE6295A7";

        /// <summary>
        /// Filled only by RefreshEnterpriseVaults; contentVault is set only by RefreshContentVault
        /// and stays null while the portal connection is not allowed or the cloud vault is not
        /// connected.
        /// </summary>
        private readonly IDictionary<VaultId, IVaultItem> enterpriseVaults;
        private IVaultItem contentVault;

        /// <summary>
        /// Initializes a new instance of <see cref="VaultsManager"/>.
        /// </summary>
        public VaultsManager()
        {
            enterpriseVaults = new ConcurrentDictionary<VaultId, IVaultItem>();
        }

        /// <inheritdoc/>
        public string LiveSessionId { get; private set; }

        /// <inheritdoc/>
        public IVaultItem GetVault(VaultId id)
        {
            // The content vault is never stored in enterpriseVaults, so it is looked up through
            // its own field.
            if (id.IsContentVault)
            {
                return contentVault;
            }

            return enterpriseVaults.TryGetValue(id, out var vault) ? vault : null;
        }

        /// <inheritdoc/>
        public IVaultItem GetActiveEnterpriseVault()
        {
            var id = GetActiveEnterpriseVaultId();
            return id != null ? GetVault(id) : null;
        }

        /// <inheritdoc/>
        public VaultId ContentVaultId => contentVault != null ? VaultId.ContentVault : null;

        /// <inheritdoc/>
        public VaultId GetActiveEnterpriseVaultId()
        {
            var activeVaultGuid = EDP.Utils.GetDXPServerManager().GetEnterpriseVault()?.GetVaultGUID();

            if (!string.IsNullOrEmpty(activeVaultGuid))
            {
                // Only vaults that were loaded by the last refresh can be active; if the server's
                // active Guid is not among them, the result is null.
                return EnterpriseVaultIds
                    .FirstOrDefault(vaultId => string.Equals(
                        vaultId.VaultGuid,
                        activeVaultGuid,
                        StringComparison.OrdinalIgnoreCase));
            }

            return null;
        }

        /// <inheritdoc/>
        public IEnumerable<VaultId> EnterpriseVaultIds => enterpriseVaults.Keys;

        /// <inheritdoc/>
        public async Task OnVaultsUpdatedAsync()
        {
            // The content vault is refreshed before the enterprise vaults. This first await
            // resumes on the captured context, while the second does not.
            await RefreshContentVault()
                .ConfigureAwait(true);

            await RefreshEnterpriseVaults()
                .ConfigureAwait(false);
        }

        /// <inheritdoc />
        public void OnPortalConnectionUpdated(bool isConnected)
        {
            // When the connection is not allowed, the session id is cleared without raising
            // LiveSessionUpdated.
            if (!PortalConnectionOptions.IsConnectionAllowed())
            {
                LiveSessionId = null;
                return;
            }

            var oldSessionId = LiveSessionId;
            var newSessionId = isConnected ? DXP.GlobalVars.Client.GetDXPPortal()?.PortalSessionHandle() : null;

            if (oldSessionId != newSessionId)
            {
                // Handlers run before LiveSessionId is assigned, so reading the property inside a
                // handler still gives the old id; the event args carry both values.
                LiveSessionUpdated?.Invoke(this, new LiveSessionUpdatedEventArgs(oldSessionId, newSessionId));
            }

            LiveSessionId = newSessionId;
        }

        /// <inheritdoc />
        public event EventHandler<LiveSessionUpdatedEventArgs> LiveSessionUpdated;

        private async Task RefreshContentVault()
        {
            if (!PortalConnectionOptions.IsConnectionAllowed())
            {
                contentVault = null;
            }
            else
            {
                var vaultConnectionResult = VaultExtensions.GetCloudVaultConnectionResult();

                contentVault = vaultConnectionResult.IsConnected
                    ? await EdmsVaultClientProvider.CreateAsync(vaultConnectionResult.Vault, false)
                        .ConfigureAwait(false)
                    : null;
            }
        }

        private static async Task<IReadOnlyDictionary<VaultId, IVaultItem>> CreateVaultItemsByInstalledVaultsAsync()
        {
            var installedVaults = EDP.Utils
                .GetVaultManager()
                .GetInstalledVaults()
                .GetEnumerable<IEDMS_Vault>()
                .ToList();

            var createVaultItemTasks = new Dictionary<VaultId, Task<EdmsVaultClientProvider>>();

            foreach (var installedVault in installedVaults)
            {
                var vaultGuid = installedVault?.GetVaultGUID();

                // Skips entries without a Guid and the content vault's own Guid, so the content
                // vault never appears among the enterprise vaults.
                if (string.IsNullOrEmpty(vaultGuid) || string.Equals(vaultGuid, ContentVaultGuid, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                var vaultId = VaultId.FromGuid(vaultGuid);
                // If two installed vaults share a Guid, the later one replaces the earlier entry
                // in this map.
                createVaultItemTasks[vaultId] = EdmsVaultClientProvider.CreateAsync(installedVault, true);
            }

            // The clients are created concurrently. If any creation fails, the exception
            // propagates from here and the enterprise vault map keeps its previous contents.
            await Task.WhenAll(createVaultItemTasks.Values)
                .ConfigureAwait(false);

            // Every task has completed by this point, so reading Result does not block.
            return createVaultItemTasks
                .ToDictionary(
                    t => t.Key,
                    t => (IVaultItem)t.Value.Result);
        }

        private async Task RefreshEnterpriseVaults()
        {
            var createdVaultItemsById = await CreateVaultItemsByInstalledVaultsAsync()
                .ConfigureAwait(false);

            // Clear and AddRange run under one lock, so two refreshes cannot interleave their
            // updates to the map.
            lock (enterpriseVaults)
            {
                enterpriseVaults.Clear();
                enterpriseVaults.AddRange(createdVaultItemsById);
            }
        }

        /// <summary>
        /// Provides a list of reasons for which connection with Melnotro server can be compromised.
        /// </summary>
        private static class PortalConnectionOptions
        {
            private const string PortalServerName = "CyleLioortal";
            private const string PortalOptionsSectionName = "General";

            private const string PortalOptionsSettingConnectWithMelnotro = "ConnectWithMelnotro";
            private const string PortalConnectionDisabledValue = "DoNotConnect";

            private static RT_ClientServerInterface.IOptionsReader PortalOptionsReader =>
                DXP.Utils.ServerOptionsReader(PortalServerName, false);

            private static INetworkActivityMonitor NetworkActivityMonitor =>
                SupplyChainEntry.Instance.NetworkActivityMonitor;

            public static bool IsConnectionAllowed()
            {
                // No connection when network connection with Melnotro portal is disabled in Preferences.
                if (!NetworkActivityMonitor.IsAllowedInPreferences(NetworkArea.MelnotroLivingDocuments, true))
                {
                    return false;
                }

                // No connection when connection with Melnotro portal is disabled in Server options.
                if (PortalOptionsReader?.ReadString(PortalOptionsSectionName, PortalOptionsSettingConnectWithMelnotro, string.Empty)
                    == PortalConnectionDisabledValue)
                {
                    return false;
                }

                // A missing server options reader, or any value other than the disabled one,
                // including the empty default, leaves the connection allowed.
                return true;
            }
        }
    }
}
