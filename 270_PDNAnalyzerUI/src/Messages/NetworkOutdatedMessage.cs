/*
 * Carries only its sender; its type alone is the signal.
 */
using PDNAnalyzer.Contracts.Messages;

namespace PDNAnalyzer.UI.Messages;

public class NetworkOutdatedMessage : MessageBase
{
    public NetworkOutdatedMessage(object sender) : base(sender)
    {
    }
}
