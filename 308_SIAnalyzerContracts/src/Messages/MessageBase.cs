/*
 * Abstract IMessage base that stores the sender once, read-only through Sender.
 */
using Infrastructure.Messaging.Interfaces;

namespace SIAnalyzer.Contracts.Messages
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
