/*
 * Applies compared changes to SMD-to-plane rules of the "RuleSMDToPlane" kind. It writes the
 * Distance property as a coordinate through SetCoordValue.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleSmdToPlaneChangesApplier : BaseRuleChangesApplier
{
    public RuleSmdToPlaneChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }

    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleSMDToPlane";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_SMDToPlaneConstraint smdToPlaneRule)
        {
            return false;
        }
        // The setter is called only when the name matches and the helper reports success.
        // Otherwise the rule is left unchanged.
        if (propValue.GetName() == "Distance" && SetCoordValue(changes, propValue, (value) => smdToPlaneRule.SetState_Distance(value)))
        {
            return true;
        }
        return false;
    }
}
