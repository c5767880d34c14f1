/*
 * Applies compared changes to wirebond rules of the "RuleWirebond" kind. A switch sends gap,
 * length and bond finger sizes through SetCoordValue, the alignment flag through SetBoolValue, and
 * the wire angle through SetAngleValue. Each case writes one property, and a failed helper call or
 * an unknown name falls through to the shared false return.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleWirebondChangesApplier : BaseRuleChangesApplier
{
    public RuleWirebondChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }

    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleWirebond";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_WirebondRule wirebondRule)
        {
            return false;
        }
        // Only the case whose name matches is tried. A false result breaks out instead of falling
        // into another setter.
        switch (propValue.GetName())
        {
            case "WireToWireGap":
                if (SetCoordValue(changes, propValue, (value) => wirebondRule.SetState_WireToWireGap(value)))
                {
                    return true;
                }
                break;

            // Minimum and maximum wire length are written on their own. Nothing here checks that
            // the minimum stays at or below the maximum.
            case "MinWireLength":
                if (SetCoordValue(changes, propValue, (value) => wirebondRule.SetState_MinWireLength(value)))
                {
                    return true;
                }
                break;

            case "MaxWireLength":
                if (SetCoordValue(changes, propValue, (value) => wirebondRule.SetState_MaxWireLength(value)))
                {
                    return true;
                }
                break;

            case "BondFingerMargin":
                if (SetCoordValue(changes, propValue, (value) => wirebondRule.SetState_BondFingerMargin(value)))
                {
                    return true;
                }
                break;

            case "BondFingerSpace":
                if (SetCoordValue(changes, propValue, (value) => wirebondRule.SetState_BondFingerSpace(value)))
                {
                    return true;
                }
                break;

            case "BondFingerToWireAlignment":
                if (SetBoolValue(changes, propValue, (value) => wirebondRule.SetState_BondFingerToWireAlignment(value)))
                {
                    return true;
                }
                break;

            // WireAngle is the only property in this group that goes through the angle helper. The
            // value reaches SetState_Angle in whatever form SetAngleValue produces.
            case "WireAngle":
                if (SetAngleValue(changes, propValue, (value) => wirebondRule.SetState_Angle(value)))
                {
                    return true;
                }
                break;
        }
        return false;
    }
}
