using Infrastructure.Messaging.Interfaces;

namespace PDNAnalyzer.Contracts.Messages
{
    /// <summary>
    /// Common base for messages that only need to carry their sender. The sender is fixed at
    /// construction and is never null-checked.
    /// </summary>
    public abstract class MessageBase : IMessage
    {
        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="sender">The message sender.</param>
        protected MessageBase(object sender)
        {
            Sender = sender;
        }

        public object Sender { get; }
    }
}
