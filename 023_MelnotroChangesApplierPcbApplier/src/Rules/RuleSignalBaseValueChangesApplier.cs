/*
 * Applies compared changes to maximum signal base value rules. It matches only the
 * "RuleSignalBaseValue" kind and writes the Maximum property as a double, using the base class
 * helper SetDoubleValue.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleSignalBaseValueChangesApplier : BaseRuleChangesApplier
{
    public RuleSignalBaseValueChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }

    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleSignalBaseValue";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        // A rule that is not IPCB_RuleMaxSignalBaseValue is left untouched and reported as not
        // handled.
        if (rule is not IPCB_RuleMaxSignalBaseValue siRule)
        {
            return false;
        }
        // The helper runs only when the name is Maximum. The method's result is exactly the
        // helper's result for that name.
        if (propValue.GetName() == "Maximum" && SetDoubleValue(changes, propValue, (value) => siRule.SetState_Maximum(value)))
        {
            return true;
        }
        return false;
    }
}
