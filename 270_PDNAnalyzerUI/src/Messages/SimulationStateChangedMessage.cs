/*
 * Carries only its sender; receivers respond to the type alone.
 */
using PDNAnalyzer.Contracts.Messages;

namespace PDNAnalyzer.UI.Messages;

public class SimulationStateChangedMessage : MessageBase
{
    public SimulationStateChangedMessage(object sender) : base(sender)
    {
    }
}
