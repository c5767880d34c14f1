/*
 * Single-method contract that compares the data of one given rule.
 */
using Melnotro.ConstraintsManager.UI.Models.Rules;

namespace Melnotro.ConstraintsManager.UI.Services
{
    public interface IRuleComparatorPresenter
    {
        void CompareRuleData(BaseRule rule);
    }
}
