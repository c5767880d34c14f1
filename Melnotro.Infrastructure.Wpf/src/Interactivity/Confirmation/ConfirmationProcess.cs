using Melnotro.Infrastructure.Components.Hosting;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Interactivity.Confirmation;
using Melnotro.Infrastructure.Wpf.Dialogs;

namespace Melnotro.Infrastructure.Wpf.Interactivity.Confirmation
{
    /// <summary>
    /// Asks the yes/no question of a confirmation context through the UI service's dialogs (No is
    /// the default button): Yes leaves Confirmed in the context's Result, anything else Declined.
    /// Without a user (the host runs without a GUI, or there is no UI service) the answer is
    /// Confirmed without asking.
    /// </summary>
    public class ConfirmationProcess : InteractiveProcessBase<ConfirmationProcessContext>
    {
        public ConfirmationProcess(ConfirmationProcessContext context, IDIContainer container)
            : base(context, container)
        {
        }

        public override void Run()
        {
            var uiService = Container?.TryResolve<IUIService>();
            if (uiService == null || Container.TryResolve<IComponentHostingProvider>()?.IsNoGuiMode == true)
            {
                Context.Result = ConfirmationResult.Confirmed;
                return;
            }
            var message = string.IsNullOrEmpty(Context.DisplayName)
                ? Context.Description
                : Context.DisplayName + ": " + Context.Description;
            Context.Result = uiService.DialogService.ShowConfirmation(message, DialogButtons.YesNo, DialogButton.No) == DialogResult.Yes
                ? ConfirmationResult.Confirmed
                : ConfirmationResult.Declined;
        }
    }
}
