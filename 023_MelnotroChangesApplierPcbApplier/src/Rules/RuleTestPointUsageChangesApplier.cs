/*
 * Applies compared changes to test point usage rules, in both standard and assembly kinds.
 * AllowMultipleOnNet goes through SetBoolValue, and TestPointValid goes through SetEnumValue as a
 * TTestpointValid. Other names return false.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleTestPointUsageChangesApplier : BaseRuleChangesApplier
{
    public RuleTestPointUsageChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }

    public override bool IsSupportedObjectKind(string objectKind)
    {
        // Either kind string is accepted. The later type check on IPCB_TestPointUsage is what
        // decides whether a rule can actually be edited.
        return objectKind == "RuleTestPointUsage" || objectKind == "RuleAssyTestPointUsage";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_TestPointUsage testPointUsage)
        {
            return false;
        }
        switch (propValue.GetName())
        {
            case "AllowMultipleOnNet":
                if (SetBoolValue(changes, propValue, (value) => testPointUsage.SetState_AllowMultipleOnNet(value)))
                {
                    return true;
                }
                break;
            case "TestPointValid":
                // The TTestpointValid type on the lambda parameter sets the enum the helper
                // converts the value to before SetState_Valid stores it.
                if (SetEnumValue(changes, propValue, (TTestpointValid value) => testPointUsage.SetState_Valid(value)))
                {
                    return true;
                }
                break;
        }
        return false;
    }
}
