using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Contracts.Messages.Document;

/// <summary>
/// The document's data changed; IsChanged tells whether it now differs from what was saved.
/// </summary>
public class DocumentDataChangedMessage : IMessage
{
    public DocumentDataChangedMessage(object sender, bool anyModificationsMade = true)
    {
        Sender = sender;
        IsChanged = anyModificationsMade;
    }

    public object Sender { get; }

    public bool IsChanged { get; }
}
