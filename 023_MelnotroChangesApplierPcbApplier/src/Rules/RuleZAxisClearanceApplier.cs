/*
 * Applies compared changes to Z-axis clearance rules of the "RuleZAxisClearance" kind. It writes
 * the ZAxisClearance property through the coordinate helper SetCoordValue.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleZAxisClearanceApplier : BaseRuleChangesApplier
{
    public RuleZAxisClearanceApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }

    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleZAxisClearance";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_ZAxisClearanceRule zAxisClearance)
        {
            return false;
        }
        // Because of the &&, the coordinate helper runs only for ZAxisClearance. Any other name,
        // or a failed conversion, returns false.
        if (propValue.GetName() == "ZAxisClearance" && SetCoordValue(changes, propValue, (value) => zAxisClearance.SetState_ZAxisClearance(value)))
        {
            return true;
        }
        return false;
    }
}
