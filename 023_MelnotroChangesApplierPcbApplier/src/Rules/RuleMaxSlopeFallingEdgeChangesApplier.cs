/*
 * Applies the single "Maximum" property difference of "RuleMaxSlopeFallingEdge" rules to the
 * rule's maximum slope, through the double helper.
 */
using Melnotro.ChangesApplier.Pcb.Utils;
using TeldeZa.Contracts.Comparer.Props;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleMaxSlopeFallingEdgeChangesApplier : BaseRuleChangesApplier
{
    public RuleMaxSlopeFallingEdgeChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleMaxSlopeFallingEdge";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_RuleMaxSlopeFallingEdge siRule)
        {
            return false;
        }

        // Because && short-circuits, the helper runs only when the name is Maximum. Any other
        // name, or a helper failure, returns false.
        if (propValue.GetName() == "Maximum"
            && SetDoubleValue(changes, propValue, (value) => siRule.SetState_MaxSlope(value)))
        {
            return true;
        }

        return false;
    }
}
