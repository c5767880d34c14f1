/*
 * Has no payload beyond the sender given to MessageBase.
 */
using PDNAnalyzer.Contracts.Messages;

namespace PDNAnalyzer.UI.Messages;

public class OutdatedGeometryMessage : MessageBase
{
    public OutdatedGeometryMessage(object sender) : base(sender)
    {
    }
}
