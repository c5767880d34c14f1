/*
 * Has no payload; only the sender reaches MessageBase.
 */
using PDNAnalyzer.Contracts.Messages;

namespace PDNAnalyzer.UI.Messages;

public class RestoreFocusMessage : MessageBase
{
    public RestoreFocusMessage(object sender) : base(sender)
    {
    }
}
