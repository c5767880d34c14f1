using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Contracts.Messages.Document;

/// <summary>
/// The source document changed after the constraints were last read from it.
/// </summary>
public class SourceDocumentOutdated : IMessage
{
    public SourceDocumentOutdated(object sender)
    {
        Sender = sender;
    }

    public object Sender { get; }
}
