/*
 * Applies compared changes to minimum signal top value rules. It matches only the
 * "RuleSignalTopValue" kind and writes the Minimum property as a double through SetDoubleValue.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleSignalTopValueChangesApplier : BaseRuleChangesApplier
{
    public RuleSignalTopValueChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }

    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleSignalTopValue";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_RuleMinSignalTopValue siRule)
        {
            return false;
        }
        // Only the Minimum name reaches the helper, because && stops early. Every other name, or a
        // helper failure, gives false.
        if (propValue.GetName() == "Minimum" && SetDoubleValue(changes, propValue, (value) => siRule.SetState_Minimum(value)))
        {
            return true;
        }
        return false;
    }
}
