/*
 * Has no payload beyond the sender passed to MessageBase.
 */
using PDNAnalyzer.Contracts.Messages;

namespace PDNAnalyzer.UI.Messages;

public class AnalyzeStartMessage: MessageBase
{
    public AnalyzeStartMessage(object sender) : base(sender)
    {
    }
}
