using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Contracts.Messages.Document;

/// <summary>
/// The document's scopes (nets, classes, objects) changed.
/// </summary>
public class ScopesChangedMessage : IMessage
{
    public ScopesChangedMessage(object sender)
    {
        Sender = sender;
    }

    public object Sender { get; }
}
