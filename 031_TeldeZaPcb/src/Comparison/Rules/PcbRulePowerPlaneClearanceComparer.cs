/*
 * Compares power plane clearance rules by adding one clearance property to those the base rule
 * comparer registers.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;

namespace TeldeZa.Pcb.Comparison.Rules;

internal class PcbRulePowerPlaneClearanceComparer<TObj> : PcbRuleComparer<TObj>
    where TObj : RT_PCB.IPCB_PowerPlaneClearanceRule
{
    public PcbRulePowerPlaneClearanceComparer(PcbComparer parent, IComparisonContext context)
        : base(parent, context)
    {
    }
    
    protected override string GetKind(TObj obj) => "RulePowerPlaneClearance";
    
    public override void RegisterProperties()
    {
        base.RegisterProperties();
        
        // The raw coordinate is mapped through the parent's size converter, and the metadata is
        // the same coordinate turned into a size string by DiffHelper.
        this.RegisterProperty("PlaneClearance", obj => obj.GetState_Clearance(), converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Clearance()));
    }
}
