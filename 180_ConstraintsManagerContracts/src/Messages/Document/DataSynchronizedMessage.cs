using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Contracts.Messages.Document;

/// <summary>
/// The document's data was synchronized with its source (the board or schematic).
/// </summary>
public class DataSynchronizedMessage : IMessage
{
    public DataSynchronizedMessage(object sender)
    {
        Sender = sender;
    }

    public object Sender { get; }
}
