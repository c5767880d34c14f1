/*
 * Declares a service that returns the comparator suited to a rule's data and tells whether two
 * rule data are equal.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Comparison.Interfaces;

namespace Melnotro.ConstraintsManager.Comparison.Implementation
{
    public interface IComparisonService
    {
        IComparator GetComparator(IRuleData ruleData);
        bool IsRulesDataEquals(IRuleData ruleData1, IRuleData ruleData2);
    }
}
