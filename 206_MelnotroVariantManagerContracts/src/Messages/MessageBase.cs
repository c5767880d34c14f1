/*
 * Base for messages: implements the messaging IMessage interface and keeps the sender given at
 * construction as read-only.
 */
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.VariantManager.Contracts.Messages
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
