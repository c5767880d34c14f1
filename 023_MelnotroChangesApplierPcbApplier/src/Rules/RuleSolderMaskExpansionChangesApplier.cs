/*
 * Applies compared changes to solder mask expansion rules. A switch sends four flag properties
 * through SetBoolValue and the expansion sizes through SetCoordValue. Top-side and combined
 * expansion share one setter, and the bottom side has its own. Every case that fails, or a name
 * that is not listed, ends in the shared false return.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleSolderMaskExpansionChangesApplier : BaseRuleChangesApplier
{
    public RuleSolderMaskExpansionChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }

    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleSolderMaskExpansion";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_SolderMaskExpansionRule solderMaskExpansionRule)
        {
            return false;
        }
        switch (propValue.GetName())
        {
            // Tenting is set per side. IsTenting.Top and IsTenting.Bottom are separate properties
            // with separate setters.
            case "IsTenting.Top":
                if (SetBoolValue(changes, propValue, (value) => solderMaskExpansionRule.SetState_IsTenting_Top(value)))
                {
                    return true;
                }
                break;

            case "IsTenting.Bottom":
                if (SetBoolValue(changes, propValue, (value) => solderMaskExpansionRule.SetState_IsTenting_Bottom(value)))
                {
                    return true;
                }
                break;

            // UseSeparateExpansions is only stored here. This method does not link it to which
            // expansion cases are later applied.
            case "UseSeparateExpansions":
                if (SetBoolValue(changes, propValue, (value) => solderMaskExpansionRule.SetState_UseSeparateExpansions(value)))
                {
                    return true;
                }
                break;

            case "SolderMaskFromHole":
                if (SetBoolValue(changes, propValue, (value) => solderMaskExpansionRule.SetState_FromHoleEdge(value)))
                {
                    return true;
                }
                break;

            // Both "Expansion.Top" and plain "Expansion" fall through to SetState_Expansion. So a
            // change named either way updates the same top or shared value.
            case "Expansion.Top":
            case "Expansion":
                if (SetCoordValue(changes, propValue, (value) => solderMaskExpansionRule.SetState_Expansion(value)))
                {
                    return true;
                }
                break;

            // The bottom expansion has a setter of its own, SetState_ExpansionBottom.
            case "Expansion.Bottom":
                if (SetCoordValue(changes, propValue, (value) => solderMaskExpansionRule.SetState_ExpansionBottom(value)))
                {
                    return true;
                }
                break;
        }
        return false;
    }
}
