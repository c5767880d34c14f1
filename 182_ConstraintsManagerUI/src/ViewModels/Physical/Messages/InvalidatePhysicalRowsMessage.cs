/*
 * Message asking listeners to refresh the physical rows, carrying only the object that sent it.
 */
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Physical.Messages
{
    public class InvalidatePhysicalRowsMessage : IMessage
    {
        public InvalidatePhysicalRowsMessage(object sender)
        {
            Sender = sender;
        }
        public object Sender { get; }
    }
}
