using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Contracts.Messages.Document;

/// <summary>
/// Asks for the host's properties panel for the document's editor view.
/// </summary>
public class ShowPropertiesMessage : IMessage
{
    public ShowPropertiesMessage(object sender)
    {
        Sender = sender;
    }

    public object Sender { get; }
}
