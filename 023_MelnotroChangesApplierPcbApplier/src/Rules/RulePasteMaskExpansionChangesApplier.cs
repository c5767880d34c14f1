/*
 * Applies comparer property differences to rules of kind "RulePasteMaskExpansion". SetRuleProperty
 * sends the two flags through the bool helper, the absolute expansion through the coordinate
 * helper, and the percentage through the double helper. The helper's result is returned, or false
 * for any other rule or name.
 */
using Melnotro.ChangesApplier.Pcb.Utils;
using TeldeZa.Contracts.Comparer.Props;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RulePasteMaskExpansionChangesApplier : BaseRuleChangesApplier
{
    public RulePasteMaskExpansionChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RulePasteMaskExpansion";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_PasteMaskExpansionRule pasteMaskExpansionRule)
        {
            return false;
        }

        switch (propValue.GetName())
        {
            // UsePaste and UsePercent only set flags. They do not touch the stored expansion or
            // percentage values.
            case "UsePaste":
                if (SetBoolValue(changes, propValue, (value) =>
                    {
                        pasteMaskExpansionRule.SetState_UsePaste(value);
                    }))
                {
                    return true;
                }
                break;
            case "UsePercent":
                if (SetBoolValue(changes, propValue, (value) =>
                    {
                        pasteMaskExpansionRule.SetState_UsePercent(value);
                    }))
                {
                    return true;
                }
                break;
            // The absolute expansion and the percentage arrive under separate names, "Expansion"
            // and "Expansion.Percent". Each writes its own field, so both can be set in turn.
            case "Expansion":
                if (SetCoordValue(changes, propValue, (value) =>
                    {
                        pasteMaskExpansionRule.SetState_Expansion(value);
                    }))
                {
                    return true;
                }
                break;
            case "Expansion.Percent":
                if (SetDoubleValue(changes, propValue, (value) =>
                    {
                      pasteMaskExpansionRule.SetState_Percent(value);
                    }))
                {
                    return true;
                }
                break;
        }

        // Unlisted names and helper failures return false.
        return false;
    }
}
