/*
 * Applies compared changes to silk-to-silk clearance rules. It matches the
 * "RuleSilkToSilkClearance" kind and writes the Clearance property through the coordinate helper
 * SetCoordValue.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleSilkToSilkClearanceChangesApplier : BaseRuleChangesApplier
{
    public RuleSilkToSilkClearanceChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }

    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleSilkToSilkClearance";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_SilkToSilkClearanceRule silkToSilkRule)
        {
            return false;
        }
        // Clearance goes through SetCoordValue rather than a double helper. The setter receives
        // whatever coordinate value that helper produces.
        if (propValue.GetName() == "Clearance" && SetCoordValue(changes, propValue, (value) => silkToSilkRule.SetState_SilkToSilkClearance(value)))
        {
            return true;
        }
        return false;
    }
}
