/*
 * Applies the "MinSolderMaskSliver" property difference of "RuleMinimumSolderMaskSliver" rules,
 * passing the value from the coordinate helper to the matching setter on the rule.
 */
using Melnotro.ChangesApplier.Pcb.Utils;
using TeldeZa.Contracts.Comparer.Props;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleMinimumSolderMaskSliverChangesApplier : BaseRuleChangesApplier
{
    public RuleMinimumSolderMaskSliverChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleMinimumSolderMaskSliver";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_MinimumSolderMaskSliverRule minSolderMaskSliverRule)
        {
            return false;
        }

        // The helper is called only when the name matches. Its bool result, not the setter,
        // decides whether true is returned; any other name returns false.
        if (propValue.GetName() == "MinSolderMaskSliver"
            && SetCoordValue(changes, propValue, (value) => 
            {
                minSolderMaskSliverRule.SetState_MinSolderMaskSliver(value);
            }))
        {
            return true;
        }

        return false;
    }
}
