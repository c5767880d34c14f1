/*
 * Applies compared changes to modified polygon rules. It accepts only the "RuleModifiedPolygon"
 * kind and checks for IPCB_ModifiedPolygonRule, despite the class name. Two bool properties,
 * AllowShelved and AllowModified, map to their own setters through SetBoolValue.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleUnpouredPolygonChangesApplier : BaseRuleChangesApplier
{
    public RuleUnpouredPolygonChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }

    public override bool IsSupportedObjectKind(string objectKind)
    {
        // The kind string is "RuleModifiedPolygon", not one built from the class name. Callers
        // dispatch on this exact string.
        return objectKind == "RuleModifiedPolygon";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_ModifiedPolygonRule unpouredPolygonRule)
        {
            return false;
        }
        // Each call sets at most one of the two flags, and the other keeps its current value on
        // the rule.
        switch (propValue.GetName())
        {
            case "AllowShelved":
                if (SetBoolValue(changes, propValue, (value) => unpouredPolygonRule.SetState_AllowShelved(value)))
                {
                    return true;
                }
                break;
            case "AllowModified":
                if (SetBoolValue(changes, propValue, (value) => unpouredPolygonRule.SetState_AllowModified(value)))
                {
                    return true;
                }
                break;
        }
        return false;
    }
}
