using System.Collections.Generic;
using System.Linq;
using Infrastructure.Messaging.Interfaces;

namespace Infrastructure.Messaging.Implementation
{
    /// <summary>
    /// Messages gathered for one send, in the order they were added, each under the type it was
    /// added with.
    /// </summary>
    public class MessageList
    {
        private readonly List<ITypedMessage> typedMessages = new List<ITypedMessage>();

        public IEnumerable<ITypedMessage> TypedMessages => typedMessages;

        public void Add<T>(T message) where T : IMessage
        {
            typedMessages.Add(new TypedMessage<T>(message));
        }

        /// <summary>
        /// Drops every message that the comparer finds equal to an earlier one; the first stays.
        /// </summary>
        public void Distinct(IEqualityComparer<IMessage> comparer)
        {
            var kept = new List<ITypedMessage>();
            foreach (var typedMessage in typedMessages)
            {
                if (!kept.Any(k => comparer.Equals(k.Message, typedMessage.Message)))
                    kept.Add(typedMessage);
            }

            typedMessages.Clear();
            typedMessages.AddRange(kept);
        }
    }
}
