/*
 * Builds rule view models from rule data and registers grid columns for each rule type.
 */
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Contracts.Views;

public interface IRuleViewModelFactory
{
    IRuleViewModel Construct(IRuleData ruleData, IRuleInfoProvider ruleInfoProvider = null);
    void RegisterColumns(IGridColumnSource source, RuleType ruleType);
}
