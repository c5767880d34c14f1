/*
 * Carries only its sender; the message type is the whole signal.
 */
using PDNAnalyzer.Contracts.Messages;

namespace PDNAnalyzer.UI.Messages;

public class OutdatedGeometrySynchronizedMessage : MessageBase
{
    public OutdatedGeometrySynchronizedMessage(object sender) : base(sender)
    {
    }
}
