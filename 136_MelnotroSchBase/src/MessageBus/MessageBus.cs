using System;

namespace Melnotro.Sch.Base.MessageBus
{
    /// <summary>
    /// The schematic parts' message bus: one bus per message type, whose subscribers receive each
    /// message sent on it, in the order they subscribed, on the sender's thread.
    /// </summary>
    public sealed class MessageBus<T> where T : EventArgs
    {
        public static MessageBus<T> Instance { get; } = new MessageBus<T>();

        public event EventHandler<T> MessageReceived;

        private MessageBus()
        {
        }

        public void SendMessage(object sender, T message)
        {
            MessageReceived?.Invoke(sender, message);
        }
    }
}
