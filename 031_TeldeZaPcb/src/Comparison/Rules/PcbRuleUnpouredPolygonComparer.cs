/*
 * Compares modified polygon rules, adding two permission flags after the base class's properties.
 */
using RT_PCB;
using TeldeZa.Contracts;

namespace TeldeZa.Pcb.Comparison.Rules;

/// <summary>
/// Rule UnpouredPolygon comparer
/// </summary>
internal class PcbRuleUnpouredPolygonComparer<TObj> : PcbRuleComparer<TObj> where TObj: RT_PCB.IPCB_ModifiedPolygonRule
{
    public PcbRuleUnpouredPolygonComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
    {
    }

    protected override string GetKind(TObj obj)
    {
        // The kind reported is RuleModifiedPolygon, matching the IPCB_ModifiedPolygonRule
        // constraint on TObj rather than the class name.
        return "RuleModifiedPolygon";
    }
    
    public override void RegisterProperties()
    {
        base.RegisterProperties();

        // Both flags take only a getter, with no converter or metadata function.
        RegisterProperty("AllowShelved", 
                obj => obj.GetState_AllowShelved());
        
        RegisterProperty("AllowModified", 
                obj => obj.GetState_AllowModified());
    }
}
