using TeldeZa.Contracts;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Helpers;

namespace TeldeZa.Pcb.Comparison.Rules;

/// <summary>
/// Comparison for a PCB Z-Axis Clearance Rule.
/// </summary>
/// <typeparam name="TObj">The specific type of the objects to be compared.</typeparam>
internal class PcbRuleZAxisClearanceComparer<TObj>(PcbComparer parent, IComparisonContext context)
    : PcbRuleComparer<TObj>(parent, context)
    where TObj : RT_PCB.IPCB_ZAxisClearanceRule
{
    protected override string GetKind(TObj obj) => "RuleZAxisClearance";

    public override void RegisterProperties()
    {
        // Shared rule fields are registered even when the clearance value is skipped.
        base.RegisterProperties();
        // The clearance value is only registered when the availability check passes, so otherwise
        // this rule compares on its base properties alone.
        if (PcbHelper.IsPCBRulesZAxisClearanceAvailable())
        {
            RegisterProperty("ZAxisClearance", obj => obj.GetState_ZAxisClearance(),
                converter: Parent.SizeConverter,
                getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ZAxisClearance())
            );
        }
    }
}
