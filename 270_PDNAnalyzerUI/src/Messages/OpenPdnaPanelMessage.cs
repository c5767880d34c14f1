/*
 * Has no payload; only the sender reaches MessageBase.
 */
using PDNAnalyzer.Contracts.Messages;

namespace PDNAnalyzer.UI.Messages;

public class OpenPdnaPanelMessage : MessageBase
{
    public OpenPdnaPanelMessage(object sender) : base(sender)
    {
    }
}
