namespace Infrastructure.Messaging.Interfaces
{
    /// <summary>
    /// A message aimed at one object besides its sender.
    /// </summary>
    public interface ISpecifiedMessage : IMessage
    {
        object Target { get; }
    }
}
