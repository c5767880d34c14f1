/*
 * Extension methods convert between RuleType and TRuleKind through their integer values. Values in
 * the shifted range move by one and values in the direct range keep their number. Inputs outside
 * both ranges fall back to a fixed kind or to the default rule type. The two methods invert each
 * other on both ranges.
 */
using Melnotro.ConstraintsManager.Abstractions;

using RT_PCB;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations.Helpers;

public static class RuleTypeHelper
{
    // Rule types 1..61 map onto rule kinds 0..60; rule types 62..66 share their value with the rule kind.
    private const int FirstShiftedRuleType = 1;
    private const int LastShiftedRuleType = 61;
    private const int FirstDirectRuleType = 62;
    private const int LastDirectRuleType = 66;
    /// <summary>
    /// Kind 61 is returned for any rule type outside both ranges, including 0.
    /// </summary>
    private const TRuleKind UnmappedRuleKind = (TRuleKind)61;

    public static TRuleKind ToRuleKind(this RuleType type)
    {
        int value = (int)type;
        if (value >= FirstShiftedRuleType && value <= LastShiftedRuleType)
        {
            // For example, type 1 gives kind 0 and type 61 gives kind 60.
            return (TRuleKind)(value - 1);
        }
        if (value >= FirstDirectRuleType && value <= LastDirectRuleType)
        {
            return (TRuleKind)value;
        }
        return UnmappedRuleKind;
    }

    public static RuleType ToRuleType(this TRuleKind kind)
    {
        int value = (int)kind;
        // This range is 0..60, the inverse of the shift above, so kind 60 gives type 61.
        if (value >= FirstShiftedRuleType - 1 && value <= LastShiftedRuleType - 1)
        {
            return (RuleType)(value + 1);
        }
        if (value >= FirstDirectRuleType && value <= LastDirectRuleType)
        {
            return (RuleType)value;
        }
        // The fallback kind 61 is in neither range, so it lands here. A type such as 70 therefore
        // becomes kind 61 and then default(RuleType), not 70 again.
        return default;
    }
}
