/*
 * Compares rules for vias under SMD pads under the kind RuleViasUnderSMD, adding one flag after
 * the base class's properties.
 */
using RT_PCB;
using TeldeZa.Contracts;

namespace TeldeZa.Pcb.Comparison.Rules;

/// <summary>
/// Rule ViasUnderSMD comparer
/// </summary>
internal class PcbRuleViasUnderSMDComparer<TObj> : PcbRuleComparer<TObj> where TObj: RT_PCB.IPCB_ViasUnderSMDConstraint
{
    public PcbRuleViasUnderSMDComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
    {
    }

    protected override string GetKind(TObj obj)
    {
        return "RuleViasUnderSMD";
    }
    
    public override void RegisterProperties()
    {
        base.RegisterProperties();

        // GetState_Allowed is registered under the fuller name AllowViasUnderSMDPads, with a
        // getter only.
        RegisterProperty("AllowViasUnderSMDPads", 
                obj => obj.GetState_Allowed());
    }
}
