/*
 * Adapts a constraint-set document view model to the constraint-set entity interface. Validation
 * results are regrouped per validation kind through the base helper. Switching to the dialog view
 * is requested by sending a message that carries this adapter through the messenger passed to
 * Initialize.
 */
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations.Design;
using Melnotro.ConstraintsManager.UI.Messages;
using Melnotro.ConstraintsManager.UI.ViewModels;
using Melnotro.ConstraintsManager.UI.ViewModels.Constraints;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.ConstraintsManager.Module.IppIntegrations.Adapters
{
    public class ConstraintSetEntityAdapter : BaseViewModelAdapter<ConstraintSetDocumentViewModel>, IConstraintSetEntity
    {
        public ConstraintSetEntityAdapter( ConstraintSetDocumentViewModel viewModel, IMessenger messenger )
            : base(viewModel)
        {
            Initialize( messenger );
        }

        public IGroupValidationEntity[] ValidationConclusion => GetValidationConclusion( ViewModel.ValidationConclusion, ViewModel.NavigationService );


        public void SwitchToDialogView()
        {
            Messenger.Send( new SwitchToDialogViewMessage( this ) );
        }

        /// <summary>
        /// The body is empty, so validating a constraint-set document through this adapter has no
        /// effect.
        /// </summary>
        public override void ValidateDocument()
        {

        }
    }
}
