/*
 * Applies the "MaxViaCount" property difference of "RuleMaximumViaCount" rules, passing the value
 * from the integer helper to the rule's limit setter.
 */
using Melnotro.ChangesApplier.Pcb.Utils;
using TeldeZa.Contracts.Comparer.Props;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleMaximumViaCountChangesApplier : BaseRuleChangesApplier
{
    public RuleMaximumViaCountChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleMaximumViaCount";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_MaximumViaCountRule maxViaCountRule)
        {
            return false;
        }

        // This is the only applier in this set that uses the integer helper. It runs only after
        // the name check passes, and its result is the return value.
        if (propValue.GetName() == "MaxViaCount"
            && SetIntValue(changes, propValue, (value) => maxViaCountRule.SetState_Limit(value)))
        {
            return true;
        }

        return false;
    }
}
