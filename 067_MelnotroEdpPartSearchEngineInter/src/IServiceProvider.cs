/*
 * Single access point through which engine code reaches the part search services: part choice
 * managers, component data and placement, supply data insertion, previews, analytics, vault
 * statistics, supplier link presentation, acquisition requests and options. ServiceFactory.Init
 * stores the implementation in ServiceFactory.Instance, so these getters are reachable only after
 * that call.
 */
using Melnotro.Edp.PartSearch.Engine.Interfaces.PartChoice;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.ComponentPlacement;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.SupplyDataInsertion;
using Melnotro.Edp.PartSearch.Engine.Interfaces.ModelPreviews;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Analytics;

namespace Melnotro.Edp.PartSearch.Engine.Interfaces
{
    /// <summary>
    /// Shares its name with System.IServiceProvider; code importing both namespaces must qualify
    /// the name.
    /// </summary>
    public interface IServiceProvider
    {
        /// <summary>
        /// Unlike the other getters it takes a VaultId, so a manager is requested for a given
        /// vault.
        /// </summary>
        IPartChoiceManager GetPartChoiceManager(Edp.SupplyChain.Contracts.AfsInteraction.VaultId vaultId);

        IPartSearchComponentService GetComponentService();

        IPartSearchUnitsSource GetPartSearchUnitsSource();

        IUnmanagedSupplyChainManager GetUnmanagedPartChoiceManager();

        IDxpHelper GetDxpHelper();

        IComponentPlacer GetComponentPlacer();

        ISupplyDataInserter GetSupplyDataInserter();

        IPreviewViewModelManager GetPreviewViewModelManager();

        IAnalyticsMonitor GetAnalyticsMonitor();

        IVaultStatictics GetVaultStatistics();

        Melnotro.SupplyChain.Views.Services.ISupplierLinksPresentationManager GetSupplierLinksPresentationManager();

        IAcquisitionRequestsService GetAcquisitionRequestsService();

        IBaseOptionsManager GetOptionsManager();
    }
}
