/*
 * Base for messages; stores the sender given at construction, read-only after that.
 */
using Infrastructure.Messaging.Interfaces;

namespace CollaborativeEditing.Messages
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
