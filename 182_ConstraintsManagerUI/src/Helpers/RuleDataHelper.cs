/*
 * Detects the default keep-out rule: a non-advanced `IClearanceData` of type `Clearance` named
 * exactly "Clearance_KeepOut", matched case-sensitively.
 */
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;

namespace ConstraintsManager.UI.Helpers;

public static class RuleDataHelper
{
	public static bool IsDefaultKeepOutRule(this IRuleData ruleData) => ruleData.RuleType == RuleType.Clearance && ruleData is IClearanceData && !ruleData.IsAdvanced && string.Equals(ruleData.Name, "Clearance_KeepOut");
}
