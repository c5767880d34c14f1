/*
 * Applies the "MinimumAnnularRingValue" property difference of "RuleMinimumAnnularRing" rules,
 * passing the value from the coordinate helper to the rule's minimum setter.
 */
using Melnotro.ChangesApplier.Pcb.Utils;
using TeldeZa.Contracts.Comparer.Props;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleMinimumAnnularRingChangesApplier : BaseRuleChangesApplier
{
    public RuleMinimumAnnularRingChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleMinimumAnnularRing";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_MinimumAnnularRing minimumAnnularRing)
        {
            return false;
        }

        // The name test comes first, so the helper never runs for other names. Those names, a
        // failed helper, or a rule of another interface all return false.
        if (propValue.GetName() == "MinimumAnnularRingValue"
            && SetCoordValue(changes, propValue, (value) => minimumAnnularRing.SetState_Minimum(value)))
        {
            return true;
        }

        return false;
    }
}
