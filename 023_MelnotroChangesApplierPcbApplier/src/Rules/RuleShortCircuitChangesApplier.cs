/*
 * Applies compared property changes to short-circuit constraint rules. It accepts only the
 * "RuleShortCircuit" object kind and maps one property, AllowShortCircuit, onto the rule's allowed
 * state. Turning the change into a bool is left to the base class helper SetBoolValue.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleShortCircuitChangesApplier : BaseRuleChangesApplier
{
    public RuleShortCircuitChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }

    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleShortCircuit";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        // The pattern match both rejects other rule types and gives a typed reference for the
        // setter lambda.
        if (rule is not IPCB_ShortCircuitConstraint shortCircuitRule)
        {
            return false;
        }
        // Because of the &&, the helper runs only for AllowShortCircuit. Any other name returns
        // false without touching the rule.
        if (propValue.GetName() == "AllowShortCircuit" && SetBoolValue(changes, propValue, (value) => shortCircuitRule.SetState_Allowed(value)))
        {
            return true;
        }
        return false;
    }
}
