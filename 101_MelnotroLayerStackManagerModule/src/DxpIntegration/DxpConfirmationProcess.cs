/*
 * Decides a yes/no confirmation and stores it in the context's Result. In no-GUI hosting it
 * confirms without asking. Otherwise it shows a No/Yes dialog built from the context's description
 * and display name.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Infrastructure.Components.Hosting;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Interactivity.Confirmation;
using Melnotro.Infrastructure.Wpf.Interactivity;

namespace Melnotro.LayerStackManager.Module.DxpIntegration
{
    public class DxpConfirmationProcess : InteractiveProcessBase<ConfirmationProcessContext>
    {
        public DxpConfirmationProcess(ConfirmationProcessContext context, IDIContainer container)
            : base(context, container)
        {
        }

        public override void Run()
        {
            // TryResolve can give null when no hosting provider is registered. In that case the
            // code falls through to the dialog rather than auto-confirming.
            IComponentHostingProvider service = base.Container.TryResolve<IComponentHostingProvider>();
            if (service != null && service.IsNoGuiMode)
            {
                base.Context.Result = ConfirmationResult.Confirmed;
            }
            else if (MessageBox.ConfirmNoYes(base.Context.Description, base.Context.DisplayName))
            {
                base.Context.Result = ConfirmationResult.Confirmed;
            }
            else
            {
                base.Context.Result = ConfirmationResult.Declined;
            }
        }
    }
}
