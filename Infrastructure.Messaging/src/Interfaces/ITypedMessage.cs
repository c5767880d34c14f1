namespace Infrastructure.Messaging.Interfaces
{
    /// <summary>
    /// A message bound to the type it is sent under, so a list of messages of mixed types can be
    /// sent each under its own type.
    /// </summary>
    public interface ITypedMessage
    {
        IMessage Message { get; }

        void Send(IMessenger messenger);

        void Send(IMessenger messenger, object token);
    }
}
