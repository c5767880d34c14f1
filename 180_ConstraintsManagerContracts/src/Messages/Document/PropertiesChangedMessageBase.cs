using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Contracts.Messages.Document;

/// <summary>
/// Base of the messages that tell the properties of what is shown changed; those that are also
/// host notifications reach the document's other views.
/// </summary>
public class PropertiesChangedMessageBase : IMessage
{
    public PropertiesChangedMessageBase(object sender)
    {
        Sender = sender;
    }

    public object Sender { get; }
}
