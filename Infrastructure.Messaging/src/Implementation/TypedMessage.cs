using Infrastructure.Messaging.Interfaces;

namespace Infrastructure.Messaging.Implementation
{
    /// <summary>
    /// A message kept with the type T it was added under; it is sent under that type.
    /// </summary>
    public class TypedMessage<T> : ITypedMessage where T : IMessage
    {
        private readonly T message;

        public TypedMessage(T message)
        {
            this.message = message;
        }

        public IMessage Message => message;

        public void Send(IMessenger messenger)
        {
            messenger.Send(message);
        }

        public void Send(IMessenger messenger, object token)
        {
            messenger.Send(message, token);
        }
    }
}
