/*
 * Has no payload beyond the sender passed to MessageBase.
 */
using PDNAnalyzer.Contracts.Messages;

namespace PDNAnalyzer.UI.Messages;

public class UnitSystemChangedMessage : MessageBase
{
    public UnitSystemChangedMessage(object sender) : base(sender)
    {
    }
}
