/*
 * Applies compared changes to SMD neck-down rules of the "RuleSMDNeckDown" kind. The NeckDown
 * property is written as a double to the rule's percent setter.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleSmdNeckDownChangesApplier : BaseRuleChangesApplier
{
    public RuleSmdNeckDownChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }

    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleSMDNeckDown";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_SMDNeckDownConstraint smdNeckDownRule)
        {
            return false;
        }
        // NeckDown is passed to SetState_Percent without any scaling. The double from the helper
        // is stored as it is.
        if (propValue.GetName() == "NeckDown" && SetDoubleValue(changes, propValue, (value) => smdNeckDownRule.SetState_Percent(value)))
        {
            return true;
        }
        return false;
    }
}
