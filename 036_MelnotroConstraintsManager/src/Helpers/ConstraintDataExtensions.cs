using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;

namespace Melnotro.ConstraintsManager.Helpers
{
    /// <summary>
    /// What a constraint holds: the kinds of its rules, each once.
    /// </summary>
    public static class ConstraintDataExtensions
    {
        public static IEnumerable<RuleType> GetExistingRuleTypes(this IConstraintData constraint) =>
            constraint.Rules.Select(rule => rule.RuleType).Distinct();
    }
}
