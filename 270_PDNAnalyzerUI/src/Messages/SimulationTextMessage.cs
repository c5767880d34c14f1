/*
 * Carries the sender and a text string, which is read-only after construction.
 */
using PDNAnalyzer.Contracts.Messages;

namespace PDNAnalyzer.UI.Messages;

public class SimulationTextMessage : MessageBase
{
    public string MessageText { get; }

    public SimulationTextMessage(object sender,
        string messageText
    ) : base(sender)
    {
        MessageText = messageText;
    }
}
