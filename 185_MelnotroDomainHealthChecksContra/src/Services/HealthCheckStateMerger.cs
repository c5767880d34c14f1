/*
 * Builds one health-check state from layers. The initial state is deep-copied through a JSON round
 * trip, so the caller's object is left unchanged. Each further state is then applied in argument
 * order, and a later non-null Enabled, Level or predicate block overwrites an earlier one. Rules
 * are matched by RuleId: known rules are merged field by field, and rules not yet present are
 * copied and appended after the existing ones. Predicate blocks are assigned, not copied, so the
 * result shares them with the input states.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Domain.HealthChecks.Contracts.States;
using Newtonsoft.Json;

namespace Melnotro.Domain.HealthChecks.Contracts.Services
{
    public class HealthCheckStateMerger : IHealthCheckStateMerger
    {
        public HealthCheckState MergeStates(HealthCheckState initialState, params HealthCheckState[] states)
        {
            var result = Copy(initialState);
            foreach (var state in states)
            {
                Merge(result, state);
            }

            return result;
        }

        private void Merge(HealthCheckState resultState, HealthCheckState stateForMerge)
        {
            if (stateForMerge.Enabled != null)
                resultState.Enabled = stateForMerge.Enabled;

            // A null Rules list leaves all rules as they are; the Enabled override above still
            // applies.
            if (stateForMerge.Rules == null)
                return;

            resultState.Rules ??= new List<HealthCheckRuleState>();
            // The result's rules must have unique RuleIds, or ToDictionary throws.
            var ruleStates = resultState.Rules.ToDictionary(x => x.RuleId);

            var unknownEnabledRules = new List<HealthCheckRuleState>();
            foreach (var ruleState in stateForMerge.Rules)
            {
                if (!ruleStates.ContainsKey(ruleState.RuleId))
                    unknownEnabledRules.Add(Copy(ruleState));
                else
                    Merge(ruleStates[ruleState.RuleId], ruleState);
            }

            if (unknownEnabledRules.Count > 0)
                resultState.Rules = resultState.Rules.Concat(unknownEnabledRules).ToList();
        }

        private static void Merge(HealthCheckRuleState resultRule, HealthCheckRuleState stateForMerge)
        {
            if (stateForMerge.Enabled != null)
                resultRule.Enabled = stateForMerge.Enabled;

            if (stateForMerge.Level != null)
                resultRule.Level = stateForMerge.Level;

            // Only the non-null block is replaced, and the other block stays. PredicateType and
            // FallbackString are never taken from the merged state.
            if (stateForMerge.Predicate?.NumericPredicate != null)
            {
                resultRule.Predicate ??= new HealthCheckPredicateState();
                resultRule.Predicate.NumericPredicate = stateForMerge.Predicate.NumericPredicate;
            }

            if (stateForMerge.Predicate?.StringPredicate != null)
            {
                resultRule.Predicate ??= new HealthCheckPredicateState();
                resultRule.Predicate.StringPredicate = stateForMerge.Predicate.StringPredicate;
            }
        }

        private static T Copy<T>(T obj)
        {
            // JSON round trip: properties marked NullValueHandling.Ignore are left out when null
            // and come back null.
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(obj));
        }
    }
}
