/*
 * Looks up the closest parent diff pair item of a child for a given rule type.
 */
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.UI.ViewModels.Electrical.DiffPair;

public interface IElectricalDiffPairHierarchySourceViewModel
{
    ElectricalDiffPairsItemViewModel GetClosestParent(ElectricalDiffPairsItemViewModel childScope, RuleType ruleType);
}
