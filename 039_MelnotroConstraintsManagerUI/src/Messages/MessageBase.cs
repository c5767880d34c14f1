/*
 * Abstract base for messages whose only shared state is the sender, fixed at construction.
 */
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.ConstraintsManager.UI.Messages
{
    public abstract class MessageBase : IMessage
    {
        protected MessageBase(object sender)
        {
            Sender = sender;
        }

        public object Sender { get; }
    }
}
