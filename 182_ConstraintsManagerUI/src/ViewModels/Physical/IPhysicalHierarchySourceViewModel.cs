/*
 * Looks up the closest parent physical item of a child for a rule type.
 */
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.UI.ViewModels.Physical;

public interface IPhysicalHierarchySourceViewModel
{
    PhysicalItemViewModel GetClosestParent(PhysicalItemViewModel childScope, RuleType ruleType);
}
