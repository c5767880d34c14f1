/*
 * Fills FallbackString in place on every rule predicate of the given states. The text comes from
 * the block chosen by PredicateType.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Domain.HealthChecks.Contracts.Common;

namespace Melnotro.Domain.HealthChecks.Contracts.States
{
    public static class StatesExtensions
    {
        public static void FillFallbackStrings(this IEnumerable<HealthCheckState> states)
        {
            // Rules lists that are null and rules without a predicate are skipped. The query is
            // lazy and is enumerated once by the loop.
            var rules = states
                .SelectMany(x => x.Rules ?? new HealthCheckRuleState[0])
                .Where(x => x.Predicate != null);

            foreach (var ruleState in rules)
            {
                // Numeric and String types need their matching block to be non-null, or the call
                // throws. Unknown, Empty and undeclared types get an empty string.
                ruleState.Predicate.FallbackString = ruleState.Predicate.PredicateType switch
                {
                    PredicateType.Unknown => string.Empty,
                    PredicateType.Empty => string.Empty,
                    PredicateType.Numeric => ruleState.Predicate.NumericPredicate.GetFallbackString(),
                    PredicateType.String => ruleState.Predicate.StringPredicate.GetFallbackString(),
                    _ => string.Empty
                };
            }
        }
    }
}
