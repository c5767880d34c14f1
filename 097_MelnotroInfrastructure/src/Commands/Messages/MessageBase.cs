/*
 * Root message type, storing the sender given at construction as a read-only property.
 */
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.Infrastructure.Commands.Messages
{
    public abstract class MessageBase : IMessage
    {
        public MessageBase(object sender)
        {
            Sender = sender;
        }

        public object Sender { get; }
    }

}
