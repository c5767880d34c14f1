/*
 * Applies the "Maximum" property difference of "RuleOvershootRisingEdge" rules, passing the value
 * from the double helper to the rising-edge overshoot maximum.
 */
using Melnotro.ChangesApplier.Pcb.Utils;
using TeldeZa.Contracts.Comparer.Props;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleOvershootRisingEdgeChangesApplier : BaseRuleChangesApplier
{
    public RuleOvershootRisingEdgeChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleOvershootRisingEdge";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_MaxOvershootRise overshootRise)
        {
            return false;
        }

        // The short-circuit keeps the helper from running for names other than Maximum. Those
        // names, and helper failures, give false.
        if (propValue.GetName() == "Maximum"
            && SetDoubleValue(changes, propValue, (value) => overshootRise.SetState_Maximum(value)))
        {
            return true;
        }

        return false;
    }
}
