using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Contracts.Messages.Document;

/// <summary>
/// The host's active document changed (to this constraints document, or to another document),
/// so views that follow the active design refresh.
/// </summary>
public class ActiveDocumentChangedMessage : IMessage
{
    public ActiveDocumentChangedMessage(object sender)
    {
        Sender = sender;
    }

    public object Sender { get; }
}
