namespace Infrastructure.Messaging.Interfaces
{
    /// <summary>
    /// A message sent through an <see cref="IMessenger"/>; it carries the object that raised it.
    /// </summary>
    public interface IMessage
    {
        object Sender { get; }
    }
}
