/*
 * Applies compared changes to maximum undershoot rules for falling edges. It matches only the
 * "RuleUndershootFallingEdge" kind and writes the Maximum property as a double.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleUndershootFallingEdgeChangesApplier : BaseRuleChangesApplier
{
    public RuleUndershootFallingEdgeChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }

    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleUndershootFallingEdge";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_MaxUndershootFall undershootFall)
        {
            return false;
        }
        // The rising-edge applier has the same shape but checks a different rule interface. Here
        // the type must be IPCB_MaxUndershootFall.
        if (propValue.GetName() == "Maximum" && SetDoubleValue(changes, propValue, (value) => undershootFall.SetState_Maximum(value)))
        {
            return true;
        }
        return false;
    }
}
