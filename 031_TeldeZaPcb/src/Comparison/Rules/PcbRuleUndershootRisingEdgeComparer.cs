/*
 * Compares maximum rising-edge undershoot rules under the kind RuleUndershootRisingEdge,
 * registering one extra property, Maximum, after the base class's own.
 */
using RT_PCB;
using TeldeZa.Contracts;
// ReSharper disable CompareOfFloatsByEqualityOperator

namespace TeldeZa.Pcb.Comparison.Rules;

/// <summary>
/// Rule UndershootRisingEdge comparer
/// </summary>
internal class PcbRuleUndershootRisingEdgeComparer<TObj> : PcbRuleComparer<TObj> where TObj: RT_PCB.IPCB_MaxUndershootRise
{
    public PcbRuleUndershootRisingEdgeComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
    {
    }

    protected override string GetKind(TObj obj)
    {
        return "RuleUndershootRisingEdge";
    }

    public override void RegisterProperties()
    {
        base.RegisterProperties();

        // Maximum gets no converter or metadata function, unlike the coordinate sizes in the test
        // point style comparer.
        RegisterProperty("Maximum", 
                obj => obj.GetState_Maximum());
    }
}
