/*
 * Central supply chain object that owns the part, component and part-choice managers and reacts to
 * vault, portal and live-session changes. Initialize registers built-in providers when network
 * activity is enabled, starts extra-data initialization in the background and sets up the model
 * info manager. A vault update refreshes storage under a static lock and hands old and new server
 * sets to the three managers. It then raises PartExtraDataManagerChanged, rebuilds the model info
 * manager and broadcasts a notification. Portal changes fan out to every provider that observes
 * the portal.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.SupplyChain.Afs;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.EdpInteraction;
using Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Melnotro.Edp.SupplyChain.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace Melnotro.Edp.SupplyChain
{
    /// <summary>
    /// Implements the main <see cref="ISupplyChain" /> instance for the plugin project.
    /// </summary>
    public class SupplyChain : ISupplyChain, IVaultsUpdater, IPortalConnectionObserver
    {
        /// <summary>
        /// Static, so vault updates are serialized across all instances; the parameterless
        /// AsyncLocker waits up to 60 seconds.
        /// </summary>
        private static readonly AsyncLocker VaultsUpdateLocker = new AsyncLocker();
        private readonly IVaultsStorage vaultsStorage;

        public PartManager PartManager { get; internal set; }
        public ComponentSupplyChainManager ComponentSupplyChainManager { get; internal set; }
        public PartChoiceSearchManager PartChoiceSearchManager { get; internal set; }
        public VaultHelper VaultHelper { get; internal set; }
        public ICurrencyManager CurrencyManager { get; internal set; }
        public INetworkActivityMonitor NetworkActivityMonitor { get; internal set; }

        /// <summary>
        /// Read through a static ProviderInfo, so it is available whether or not that provider was
        /// added to PartManager.
        /// </summary>
        public PartProviderInfo MelreRenInfo => MelreRen.AlnevioPartProvider.ProviderInfo;

        /// <summary>
        /// Evaluated on each access from the currently active enterprise vault and null when none
        /// is active, so its value can change after a vault update.
        /// </summary>
        public IPartExtraDataManager PartExtraDataManager => Config.Vaults.GetActiveEnterpriseVault()?.PartExtraDataManager;
        public event EventHandler PartExtraDataManagerChanged;

        public IModelInfoManager ModelInfoManager { get; private set; }

        /// <summary>
        /// Explicit implementations expose the concrete manager properties through their contract
        /// interfaces.
        /// </summary>
        IPartManager ISupplyChain.PartManager => PartManager;
        IComponentSupplyChainManager ISupplyChain.ComponentSupplyChainManager => ComponentSupplyChainManager;
        IPartChoiceSearchManager ISupplyChain.PartChoiceSearchManager => PartChoiceSearchManager;
        IVaultHelper ISupplyChain.VaultHelper => VaultHelper;

        public SupplyChain(IVaultsStorage vaultsStorage, ICurrencyManager currencyManager, INetworkActivityMonitor networkActivityMonitor)
        {
            this.vaultsStorage = vaultsStorage;
            this.vaultsStorage.LiveSessionUpdated += VaultsStorage_OnLiveSessionUpdated;
            this.PartManager = new PartManager();
            this.ComponentSupplyChainManager = new ComponentSupplyChainManager();
            this.PartChoiceSearchManager = new PartChoiceSearchManager();
            this.VaultHelper = new VaultHelper();
            this.CurrencyManager = currencyManager;
            this.NetworkActivityMonitor = networkActivityMonitor;
        }

        private void InitModelInfoManager()
        {
            // A missing vault manager or vault makes both values below null and skips creation.
            var connectedVault = EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID("B7D15EC3-160A-466F-A46C-7801FE6295A7");

            var serverUrl = connectedVault?.GetServiceURL();
            var sessionHandle = connectedVault?.GetSessionHandle();
            // Both the URL and the session handle must be non-empty; otherwise any previously
            // created ModelInfoManager is left as it was, not cleared.
            if (!string.IsNullOrEmpty(serverUrl) && !string.IsNullOrEmpty(sessionHandle))
            {
                ModelInfoManager = new ModelInfoManager(serverUrl, sessionHandle);
            }
        }

        public void Initialize()
        {
            // Without network activity, no provider or feedback manager is registered here.
            if (PartManager.IsNetworkActivityEnabled)
            {
                var melreRen = new MelreRen.AlnevioPartProvider();
                PartManager.AddProvider(melreRen);
                var partFeedback = new PartSource.Melnotro.Feedback.AlnevioPartFeedback();
                PartManager.AddFeedBackManager(partFeedback);
            }

            // Started without awaiting, so Initialize returns before extra-data initialization
            // finishes.
            _ = Task.Run(async () =>
            {
                if (PartExtraDataManager != null)
                {
                    try
                    {
                        await PartExtraDataManager.InitializeAsync().ConfigureAwait(false);
                    }
                    catch (Exception ex)
                    {
                         // MessageBox must run on the UI thread, so the error is marshalled there
                         // through the application dispatcher.
                         Application.Current.Dispatcher.Invoke((Action)(() =>
                         {
                             Controls.Wpf.MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                         }));
                    }
                }
            });

            // Runs synchronously and may finish before the background initialization above.
            InitModelInfoManager();
        }

        public async Task OnVaultsUpdatedAsync(bool forceRefresh)
        {
            try
            {
                // VaultsUpdateInternal starts only once the lock is taken, so refreshes run one at
                // a time. If the wait times out, LockAsync returns false and the steps below still
                // run.
                await VaultsUpdateLocker.LockAsync(() => VaultsUpdateInternal(forceRefresh), CancellationToken.None).ConfigureAwait(true);

                // Raised after the update so subscribers re-read PartExtraDataManager, which
                // depends on the active vault.
                PartExtraDataManagerChanged?.Invoke(this, EventArgs.Empty);

                InitModelInfoManager();

                DXP.GlobalVars.Client.BroadcastNotificationAsynchronously(new DXP.SystemNotification(42));
            }
            catch (Exception e)
            {
                // Every failure is logged at debug level and swallowed, so callers never see the
                // exception.
                Logger.Debug($"SupplyChain.OnVaultsUpdatedAsync() Error: {e}");
            }
        }

        public void OnPortalAddressUpdated(string address)
        {
            // Only providers that implement IPortalConnectionObserver are notified; the others are
            // skipped.
            foreach (var provider in PartManager.PartProviders.OfType<IPortalConnectionObserver>())
            {
                provider.OnPortalAddressUpdated(address);
            }
        }

        public void OnPortalConnectionUpdated(bool isConnected)
        {
            // Vault storage learns of the connection change before the providers do.
            vaultsStorage.OnPortalConnectionUpdated(isConnected);

            foreach (var provider in PartManager.PartProviders.OfType<IPortalConnectionObserver>())
            {
                provider.OnPortalConnectionUpdated(isConnected);
            }
        }

        public void ReportStatistics()
        {
            // Requires GlobalVars.ClientApi to be initialized, which is why PluginServerModule
            // calls this only after startup completes.
            var analyticsMonitor = DXP.GlobalVars.ClientApi.GetAnalyticsMonitor();
            if (analyticsMonitor == null || !analyticsMonitor.GetEnabled())
            {
                return;
            }

            // Only enabled providers are tracked, each by name under the same feature category.
            foreach (var provider in PartManager.PartProviders)
            {
                if (provider.Enabled)
                {
                    analyticsMonitor.TrackFeature("Part Providers", provider.ProviderInfo.Name);
                }
            }
        }

        private async Task VaultsUpdateInternal(bool forceRefresh)
        {
            // Snapshots are taken before and after the storage refresh. For example, {content, E1}
            // becoming {content, E2} gives each manager both sets so it can drop E1 and add E2.
            var oldSet = GetServersSet();
            await vaultsStorage.OnVaultsUpdatedAsync().ConfigureAwait(true);
            var newSet = GetServersSet();

            // The three managers are updated in this order, and the lifetime handler runs only
            // after all of them.
            PartManager.OnServerSetUpdated(oldSet, newSet, forceRefresh);
            ComponentSupplyChainManager.OnServerSetUpdated(oldSet, newSet, forceRefresh);
            PartChoiceSearchManager.OnServerSetUpdated(oldSet, newSet, forceRefresh);

            Common.EvsLifetimeHandler.OnVaultsUpdated(this, vaultsStorage);
        }

        private ISet<VaultId> GetServersSet()
        {
            // The content vault is included only when non-null, and the HashSet drops an
            // enterprise ID equal to it.
            var newServers = new HashSet<VaultId>();
            var contentId = vaultsStorage.ContentVaultId;
            if (contentId != null)
            {
                newServers.Add(contentId);
            }
            newServers.AddRange(vaultsStorage.EnterpriseVaultIds);
            return newServers;
        }

        private void VaultsStorage_OnLiveSessionUpdated(object sender, LiveSessionUpdatedEventArgs e)
        {
            // PartManager receives the old and new session IDs before the provider is sped up.
            PartManager.OnLiveSessionUpdated(e.OldLiveSessionId, e.NewLiveSessionId);

            if (PartManager.GetMelreRen() is MelreRen.AlnevioPartProvider provider)
            {
                provider.SpeedUpFirstRun();
            }
        }

        public IPartCatalogPartHealthCheckProvider GetPartHealthCheckProvider(string vaultGuid)
        {
            var vaultId = VaultId.FromGuid(vaultGuid);
            var vault = Config.Vaults.GetVault(vaultId);
            // An unknown vault GUID yields a null vault and therefore a null provider.
            return vault?.PartHealthCheckProvider;
        }
    }
}
