namespace Melnotro.Infrastructure.Messaging
{
    /// <summary>
    /// A message sent through an <see cref="IMessenger"/>; it carries the object that raised it.
    /// </summary>
    public interface IMessage
    {
        object Sender { get; }
    }
}
