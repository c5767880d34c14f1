/*
 * Looks up the closest parent net item of a child for a given rule type.
 */
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.UI.ViewModels.Electrical.Nets;

public interface IElectricalNetHierarchySourceViewModel
{
    ElectricalNetsItemViewModel GetClosestParent(ElectricalNetsItemViewModel childScope, RuleType ruleType);
}
