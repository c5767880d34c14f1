/*
 * Supplies the engine's services to ServiceFactory. Managers, placers, inserters and preview
 * managers are created anew on each call. The helper, analytics, vault statistics, supplier links,
 * acquisition request and options objects are created lazily with ??= and then reused for the
 * provider's lifetime.
 */
using Melnotro.Edp.PartSearch.Engine.DxpServerSdk;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.ComponentPlacement;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.SupplyDataInsertion;
using Melnotro.Edp.PartSearch.Engine.Interfaces.PartChoice;
using Melnotro.Edp.PartSearch.Engine.Interfaces.ModelPreviews;
using Melnotro.Edp.PartSearch.Plugin.EdpInteraction;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Analytics;
using Melnotro.Edp.Search.Common.X2.Analytics;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.SupplyChain.Views.Services;
using IAcquisitionRequestsService = Melnotro.Edp.PartSearch.Engine.Interfaces.IAcquisitionRequestsService;
using IServiceProvider = Melnotro.Edp.PartSearch.Engine.Interfaces.IServiceProvider;
using IPartSearchComponentService = Melnotro.Edp.PartSearch.Engine.Interfaces.IPartSearchComponentService;

namespace Melnotro.Edp.PartSearch.Plugin
{
    internal sealed class ServiceProvider : IServiceProvider
    {
        /// <summary>
        /// Given to the single cached analytics monitor as its scope.
        /// </summary>
        private const string AnalyticsScopeName = "PartSearchPanel";
        private IBaseOptionsManager optionsManager;
        private IDxpHelper dxpHelper;
        private IAnalyticsMonitor analyticsMonitor;
        private IVaultStatictics vaultStatictics;
        private ISupplierLinksPresentationManager supplierLinksPresentationManager;
        private IAcquisitionRequestsService acquisitionRequestsService;

        /// <summary>
        /// Each call returns a new manager bound to the given vault id.
        /// </summary>
        public IPartChoiceManager GetPartChoiceManager(VaultId vaultId)
        {
            return new PartChoiceManager(vaultId);
        }

        public IPartSearchComponentService GetComponentService()
        {
            return new PartSearchComponentService();
        }

        public IPartSearchUnitsSource GetPartSearchUnitsSource()
        {
            return new PartSearchUnitsSource();
        }

        public IUnmanagedSupplyChainManager GetUnmanagedPartChoiceManager()
        {
            return new UnmanagedSupplyChainManager();
        }

        public IComponentPlacer GetComponentPlacer()
        {
            // Each call builds a new placer with its own UlbConverter.
            return new VaultComponentPlacer(new UlbConverter());
        }

        public IDxpHelper GetDxpHelper()
        {
            // Created on the first call; every later call returns the same helper.
            return dxpHelper ??= new DxpHelper();
        }

        public ISupplyDataInserter GetSupplyDataInserter()
        {
            return new SupplyDataInserter();
        }

        public IPreviewViewModelManager GetPreviewViewModelManager()
        {
            return new PreviewViewModelManager();
        }

        public IAnalyticsMonitor GetAnalyticsMonitor()
        {
            // Scope is set only when the monitor is first created; later calls return that same
            // monitor.
            return analyticsMonitor ??= new AnalyticsMonitor()
            {
                Scope = AnalyticsScopeName
            };
        }

        public IVaultStatictics GetVaultStatistics()
        {
            return vaultStatictics ??= new VaultStatistics();
        }

        public ISupplierLinksPresentationManager GetSupplierLinksPresentationManager()
        {
            return supplierLinksPresentationManager ??= new SupplierLinksPresentationManager();
        }

        public IAcquisitionRequestsService GetAcquisitionRequestsService()
        {
            return acquisitionRequestsService ??= new AcquisitionRequestsService();
        }

        public IBaseOptionsManager GetOptionsManager()
        {
            // The cached manager reads and writes options under "PartSearchSettings".
            return optionsManager ??= new PartSearchOptionsManager();
        }
    }
}
