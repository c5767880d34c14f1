/*
 * Wraps the electrical page view model for the host and adds nothing to BaseEntityAdapter beyond
 * reporting its kind as Electrical. All the settings and cross-probe members come from the base
 * class.
 */
using ConstraintsManager.Contracts.Integration.IPP;
using ConstraintsManager.Contracts.Integration.IPP.Pages;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.UI.ViewModels.Electrical;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Module.IPPIntegrations.Adapters
{
    internal class ElectricalAdapter : BaseEntityAdapter<ElectricalViewModel>, IElectricalEntity
    {
        private readonly ElectricalViewModel rootViewModel;

        public ElectricalAdapter(ElectricalViewModel viewModel, IRepository repository, IMessenger messenger, IFeatureSupportInfoProvider featureSupport, IUndoManager undoManager) : base(viewModel, repository, messenger, featureSupport, undoManager)
        {
            // Holds the same object as the base ViewModel property.
            this.rootViewModel = viewModel;
        }

        public override ObjectType GetEntityType()
        {
            return ObjectType.Electrical;
        }
    }
}
