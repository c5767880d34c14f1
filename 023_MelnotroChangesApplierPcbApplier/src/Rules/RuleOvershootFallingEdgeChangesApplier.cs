/*
 * Applies the "Maximum" property difference of "RuleOvershootFallingEdge" rules, passing the value
 * from the double helper to the falling-edge overshoot maximum.
 */
using Melnotro.ChangesApplier.Pcb.Utils;
using TeldeZa.Contracts.Comparer.Props;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleOvershootFallingEdgeChangesApplier : BaseRuleChangesApplier
{
    public RuleOvershootFallingEdgeChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleOvershootFallingEdge";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_MaxOvershootFall overshootFall)
        {
            return false;
        }

        // The rule must implement IPCB_MaxOvershootFall and the name must be Maximum before the
        // helper runs. Any other case returns false.
        if (propValue.GetName() == "Maximum"
            && SetDoubleValue(changes, propValue, (value) => overshootFall.SetState_Maximum(value)))
        {
            return true;
        }

        return false;
    }
}
