using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Module.Helpers;

/// <summary>
/// Virtual rules exist only in the constraints document: the physical and same-net clearances,
/// which reach the board through its clearance matrix, not as rules of their own.
/// </summary>
public static class RulesHelper
{
    public static bool IsVirtualRule(this RuleType ruleType) =>
        ruleType is RuleType.PhysicalClearance or RuleType.SameNetClearance;
}
