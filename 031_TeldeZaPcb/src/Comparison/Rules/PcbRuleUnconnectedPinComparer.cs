/*
 * Compares unconnected pin rules; with no RegisterProperties override, only the base class's
 * properties apply, and GetKind always reports RuleUnconnectedPin.
 */
using RT_PCB;
using TeldeZa.Contracts;

namespace TeldeZa.Pcb.Comparison.Rules;

/// <summary>
/// Rule UnconnectedPin comparer
/// </summary>
internal class PcbRuleUnconnectedPinComparer<TObj> : PcbRuleComparer<TObj> where TObj: RT_PCB.IPCB_UnConnectedPinRule
{
    public PcbRuleUnconnectedPinComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
    {
    }

    protected override string GetKind(TObj obj)
    {
        return "RuleUnconnectedPin";
    }
}
