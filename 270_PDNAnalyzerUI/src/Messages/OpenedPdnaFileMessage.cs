/*
 * Carries only its sender; receivers respond to the type alone.
 */
using PDNAnalyzer.Contracts.Messages;

namespace PDNAnalyzer.UI.Messages;

public class OpenedPdnaFileMessage : MessageBase
{
    public OpenedPdnaFileMessage(object sender) : base(sender)
    {
    }
}
