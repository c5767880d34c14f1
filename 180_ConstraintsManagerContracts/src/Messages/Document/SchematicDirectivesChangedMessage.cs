using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Contracts.Messages.Document;

/// <summary>
/// The directives placed on the schematic changed.
/// </summary>
public class SchematicDirectivesChangedMessage : IMessage
{
    public SchematicDirectivesChangedMessage(object sender)
    {
        Sender = sender;
    }

    public object Sender { get; }
}
