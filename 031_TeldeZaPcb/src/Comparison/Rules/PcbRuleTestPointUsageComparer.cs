/*
 * Compares test point usage rules under the fixed kind RuleTestPointUsage, adding the
 * multiple-on-net flag and the validity setting after whatever the base class registers.
 */
using RT_PCB;
using TeldeZa.Contracts;
// ReSharper disable CompareOfFloatsByEqualityOperator

namespace TeldeZa.Pcb.Comparison.Rules;

/// <summary>
/// Rule TestPointUsage comparer
/// </summary>
internal class PcbRuleTestPointUsageComparer<TObj> : PcbRuleComparer<TObj> where TObj : RT_PCB.IPCB_TestPointUsage
{
    public PcbRuleTestPointUsageComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
    {
    }

    protected override string GetKind(TObj obj)
    {
        return "RuleTestPointUsage";
    }

    public override void RegisterProperties()
    {
        base.RegisterProperties();

        RegisterProperty("AllowMultipleOnNet", 
                obj => obj.GetState_AllowMultipleOnNet());

        // Validity goes through the parent's TestpointValidConverter, and its metadata is the
        // value's own ToString text.
        RegisterProperty("TestPointValid",
            obj => obj.GetState_Valid(),
            converter: Parent.TestpointValidConverter,
            getPropertyMetadataFunc: obj => obj.GetState_Valid().ToString());
    }
}
