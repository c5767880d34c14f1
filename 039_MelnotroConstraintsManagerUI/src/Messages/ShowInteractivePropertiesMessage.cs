/*
 * Payload-free message: its type alone is the signal, plus the sender.
 */
namespace Melnotro.ConstraintsManager.UI.Messages
{
    public class ShowInteractivePropertiesMessage : MessageBase
    {
        public ShowInteractivePropertiesMessage(object sender) : base(sender)
        {
        }
    }
}
