using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Contracts.Messages.Document;

/// <summary>
/// The document's named scope expressions were added, removed or detached from a rule.
/// </summary>
public class ExpressionListChangedMessage : IMessage
{
    public ExpressionListChangedMessage(object sender, bool isChanged)
    {
        Sender = sender;
        IsChanged = isChanged;
    }

    public object Sender { get; }

    public bool IsChanged { get; }
}
