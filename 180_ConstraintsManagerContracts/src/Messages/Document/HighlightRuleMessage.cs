using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Contracts.Messages.Document;

/// <summary>
/// The document holds a rule to highlight (its HighLightRule).
/// </summary>
public class HighlightRuleMessage : IMessage
{
    public HighlightRuleMessage(object sender)
    {
        Sender = sender;
    }

    public object Sender { get; }
}
