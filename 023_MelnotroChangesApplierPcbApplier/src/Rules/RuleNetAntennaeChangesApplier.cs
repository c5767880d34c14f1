/*
 * Applies the "NetAntennae" property difference of "RuleNetAntennae" rules, passing the value from
 * the coordinate helper to the rule's antennae tolerance setter.
 */
using Melnotro.ChangesApplier.Pcb.Utils;
using TeldeZa.Contracts.Comparer.Props;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleNetAntennaeChangesApplier : BaseRuleChangesApplier
{
    public RuleNetAntennaeChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleNetAntennae";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_CheckNetAntennaeRule checkNetAntennaeRule)
        {
            return false;
        }

        // The comparer name "NetAntennae" feeds SetState_NetAntennaeTolerance. Other names, or a
        // helper failure, fall through to false.
        if (propValue.GetName() == "NetAntennae"
            && SetCoordValue(changes, propValue, (value) => checkNetAntennaeRule.SetState_NetAntennaeTolerance(value)))
        {
            return true;
        }

        return false;
    }
}
