/*
 * Applies compared changes to vias-under-SMD rules of the "RuleViasUnderSMD" kind. It maps the
 * AllowViasUnderSMDPads bool onto the rule's allowed state.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleViasUnderSMDChangesApplier : BaseRuleChangesApplier
{
    public RuleViasUnderSMDChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }

    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleViasUnderSMD";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_ViasUnderSMDConstraint viasUnderSMDRule)
        {
            return false;
        }
        // The property name is longer than the setter name, SetState_Allowed. The name check must
        // keep the full "AllowViasUnderSMDPads" string.
        if (propValue.GetName() == "AllowViasUnderSMDPads" && SetBoolValue(changes, propValue, (value) => viasUnderSMDRule.SetState_Allowed(value)))
        {
            return true;
        }
        return false;
    }
}
