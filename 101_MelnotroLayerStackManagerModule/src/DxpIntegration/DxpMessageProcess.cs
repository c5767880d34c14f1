/*
 * Shows the context's description in a message box chosen by MessageType. Each type gets a fixed
 * caption: Information, Warning or Error. The process writes nothing back to the context.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Interactivity.Confirmation;
using Melnotro.Infrastructure.Wpf.Interactivity;

namespace Melnotro.LayerStackManager.Module.DxpIntegration
{
    public class DxpMessageProcess : InteractiveProcessBase<MessageProcessContext>
    {
        public DxpMessageProcess(MessageProcessContext context, IDIContainer container) : base(context, container)
        {
        }

        public override void Run()
        {
            switch (base.Context.MessageType)
            {
                case MessageType.Information:
                    MessageBox.ShowInfo(base.Context.Description, "Information");
                    return;
                case MessageType.Warning:
                    MessageBox.ShowWarning(base.Context.Description, "Warning");
                    return;
                case MessageType.Error:
                    MessageBox.ShowError(base.Context.Description, "Error");
                    return;
                // Any other message type shows nothing and returns silently.
                default:
                    return;
            }
        }
    }
}
