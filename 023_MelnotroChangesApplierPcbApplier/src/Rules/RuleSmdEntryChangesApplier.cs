/*
 * Applies compared changes to SMD pad entry rules of the "RuleSMDPADEntry" kind. Three bool
 * properties, AnyAngle, Corner and Side, each map to their own setter through SetBoolValue. Each
 * call changes one flag only, so the other entry flags on the rule keep their current values.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleSmdEntryChangesApplier : BaseRuleChangesApplier
{
    public RuleSmdEntryChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }

    public override bool IsSupportedObjectKind(string objectKind)
    {
        // The match is exact and case-sensitive, so "RuleSMDPADEntry" must keep this spelling.
        return objectKind == "RuleSMDPADEntry";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_SMDPADEntryConstraint smdEntryRule)
        {
            return false;
        }
        // Only one case runs per call. A change list that touches several flags needs one call per
        // property.
        switch (propValue.GetName())
        {
            case "AnyAngle":
                if (SetBoolValue(changes, propValue, (value) => smdEntryRule.SetState_Can_AnyAngle(value)))
                {
                    return true;
                }
                break;
            case "Corner":
                if (SetBoolValue(changes, propValue, (value) => smdEntryRule.SetState_Can_Corner(value)))
                {
                    return true;
                }
                break;
            case "Side":
                if (SetBoolValue(changes, propValue, (value) => smdEntryRule.SetState_Can_Side(value)))
                {
                    return true;
                }
                break;
        }
        return false;
    }
}
