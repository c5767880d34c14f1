namespace Melnotro.Infrastructure.Messaging
{
    /// <summary>
    /// Base of the messages: every message carries the object that raised it.
    /// </summary>
    public abstract class MessageBase : IMessage
    {
        protected MessageBase(object sender)
        {
            Sender = sender;
        }

        public object Sender { get; }
    }
}
