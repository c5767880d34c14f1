/*
 * Applies comparer property differences to rules of kind "RuleMaxMinHeight". SetRuleProperty casts
 * the rule to IPCB_MaxMinHeightConstraint and sends each of the three height names to its setter
 * through the coordinate helper. It returns that helper's result, or false for any other rule or
 * name.
 */
using Melnotro.ChangesApplier.Pcb.Utils;
using TeldeZa.Contracts.Comparer.Props;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleMaxMinHeightChangesApplier : BaseRuleChangesApplier
{
    public RuleMaxMinHeightChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleMaxMinHeight";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_MaxMinHeightConstraint maxMinHeightConstraint)
        {
            return false;
        }

        switch (propValue.GetName())
        {
            // The comparer name "PreferredHeight" feeds SetState_PreferedHeight, spelled as the
            // rule interface declares it. A search for one spelling will not find the other.
            case "PreferredHeight":
                if (SetCoordValue(changes, propValue, (value) =>
                    {
                        maxMinHeightConstraint.SetState_PreferedHeight(value);
                    }))
                {
                    return true;
                }

                break;

            case "MaxHeight":
                if (SetCoordValue(changes, propValue, (value) =>
                    {
                        maxMinHeightConstraint.SetState_MaxHeight(value);
                    }))
                {
                    return true;
                }

                break;

            case "MinHeight":
                if (SetCoordValue(changes, propValue, (value) =>
                    {
                        maxMinHeightConstraint.SetState_MinHeight(value);
                    }))
                {
                    return true;
                }

                break;
        }

        // Reached for names other than the three heights, or when the helper reports failure.
        return false;
    }
}
