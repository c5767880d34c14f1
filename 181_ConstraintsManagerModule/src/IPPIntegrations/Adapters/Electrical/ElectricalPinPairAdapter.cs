/*
 * Exposes the electrical pin pairs view model as a page entity; apart from the entity kind, all of
 * its behaviour comes from the base adapter, which receives the view model and the services.
 */
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.Integration.IPP;
using ConstraintsManager.Contracts.Integration.IPP.Pages;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.UI.ViewModels.Electrical.PinPair;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Module.IPPIntegrations.Adapters.Electrical;

internal class ElectricalPinPairAdapter : BaseEntityAdapter<ElectricalPinPairsViewModel>, IElectricalPinPairsEntity
{
    private readonly ElectricalPinPairsViewModel rootViewModel;

    public ElectricalPinPairAdapter(ElectricalPinPairsViewModel viewModel, IRepository repository, IMessenger messenger, IFeatureSupportInfoProvider featureSupport, IUndoManager undoManager) : base(viewModel, repository, messenger, featureSupport, undoManager)
    {
        rootViewModel = viewModel;
    }

    /// <summary>
    /// Tags this adapter as the pin-pairs kind of entity.
    /// </summary>
    public override ObjectType GetEntityType()
    {
        return ObjectType.ElectricalPinPairs;
    }
}
