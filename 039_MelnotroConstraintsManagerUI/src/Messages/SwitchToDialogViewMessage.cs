/*
 * Carries only its sender; receivers react to the message type itself.
 */
namespace Melnotro.ConstraintsManager.UI.Messages
{
    public class SwitchToDialogViewMessage : MessageBase
    {
        public SwitchToDialogViewMessage(object sender) : base(sender)
        {
        }
    }
}
