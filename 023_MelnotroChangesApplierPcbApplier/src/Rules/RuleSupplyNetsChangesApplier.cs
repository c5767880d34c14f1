/*
 * Applies compared changes to supply net rules of the "RuleSupplyNets" kind. It writes the Voltage
 * property as a double through SetDoubleValue.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleSupplyNetsChangesApplier : BaseRuleChangesApplier
{
    public RuleSupplyNetsChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }

    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleSupplyNets";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_RuleSupplyNets siRule)
        {
            return false;
        }
        // Voltage is the only property handled. Any other name returns false without calling the
        // helper.
        if (propValue.GetName() == "Voltage" && SetDoubleValue(changes, propValue, (value) => siRule.SetState_Voltage(value)))
        {
            return true;
        }
        return false;
    }
}
