/*
 * Applies the single "Maximum" property difference of "RuleMaxSlopeRisingEdge" rules to the rule's
 * maximum slope, through the double helper.
 */
using Melnotro.ChangesApplier.Pcb.Utils;
using TeldeZa.Contracts.Comparer.Props;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleMaxSlopeRisingEdgeChangesApplier : BaseRuleChangesApplier
{
    public RuleMaxSlopeRisingEdgeChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleMaxSlopeRisingEdge";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_RuleMaxSlopeRisingEdge siRule)
        {
            return false;
        }

        // The helper runs only once the name test passes, and its bool result decides the return.
        // Every other name yields false without touching the rule.
        if (propValue.GetName() == "Maximum"
            && SetDoubleValue(changes, propValue, (value) => siRule.SetState_MaxSlope(value)))
        {
            return true;
        }

        return false;
    }
}
