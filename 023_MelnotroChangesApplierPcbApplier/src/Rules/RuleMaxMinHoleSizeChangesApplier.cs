/*
 * Applies comparer property differences to rules of kind "RuleMaxMinHoleSize". SetRuleProperty
 * sends each name to a setter: AbsoluteValues through the bool helper, absolute sizes through the
 * coordinate helper, and percentage sizes through the double helper. The helper's bool result is
 * returned. Unmatched rules or names give false.
 */
using Melnotro.ChangesApplier.Pcb.Utils;
using TeldeZa.Contracts.Comparer.Props;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleMaxMinHoleSizeChangesApplier : BaseRuleChangesApplier
{
    public RuleMaxMinHoleSizeChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleMaxMinHoleSize";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_MaxMinHoleSizeConstraint maxMinHoleSizeConstraint)
        {
            return false;
        }

        switch (propValue.GetName())
        {
            // The flag is written independently of the size values; this method never clears or
            // copies the absolute or percentage fields when it changes.
            case "AbsoluteValues":
                if (SetBoolValue(changes, propValue, (value) =>
                    {
                        maxMinHoleSizeConstraint.SetState_AbsoluteValues(value);
                    }))
                {
                    return true;
                }

                break;

            // The comparer's MaxHoleSize and MinHoleSize names feed the rule's MaxLimit and
            // MinLimit setters.
            case "MaxHoleSize":
                if (SetCoordValue(changes, propValue, (value) =>
                    {
                        maxMinHoleSizeConstraint.SetState_MaxLimit(value);
                    }))
                {
                    return true;
                }

                break;

            case "MinHoleSize":
                if (SetCoordValue(changes, propValue, (value) =>
                    {
                        maxMinHoleSizeConstraint.SetState_MinLimit(value);
                    }))
                {
                    return true;
                }

                break;

            case "MaxPercentHoleSize":
                if (SetDoubleValue(changes, propValue, (value) =>
                    {
                        // The helper supplies a double but the setter takes a float, so the value
                        // is narrowed. For example, 12.3 is stored as the nearest float, not
                        // exactly.
                        maxMinHoleSizeConstraint.SetState_MaxPercent((float)value);
                    }))
                {
                    return true;
                }

                break;

            case "MinPercentHoleSize":
                if (SetDoubleValue(changes, propValue, (value) =>
                    {
                        // Same double-to-float narrowing as the maximum percentage.
                        maxMinHoleSizeConstraint.SetState_MinPercent((float)value);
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
