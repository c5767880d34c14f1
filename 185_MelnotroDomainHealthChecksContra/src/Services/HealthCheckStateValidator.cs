/*
 * Checks a health-check state against its definition and collects the problems in a
 * HealthCheckValidationResult. Null arguments and differing HealthCheckIds throw exceptions rather
 * than returning errors. After that the checks run in stages: duplicate rule ids in the state,
 * then definition rules missing from the state, then per-rule checks. Each of the first two stages
 * returns a single error and stops. The per-rule stage gathers every error from every rule. State
 * rules that the definition does not list are not reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Domain.HealthChecks.Contracts.Definitions;
using Melnotro.Domain.HealthChecks.Contracts.States;

namespace Melnotro.Domain.HealthChecks.Contracts.Services
{
    public class HealthCheckStateValidator : IHealthCheckStateValidator
    {
        public HealthCheckValidationResult Validate(HealthCheckDefinition definition, HealthCheckState state)
        {
            if (definition == null)
                throw new ArgumentNullException(nameof(definition));
            if (state == null)
                throw new ArgumentNullException(nameof(state));

            if (definition.HealthCheckId != state.HealthCheckId)
                throw new ArgumentException(
                    "Mismatch HealthCheck ids: " +
                    $"definition is {definition.HealthCheckId}, " +
                    $"but state is {state.HealthCheckId}");

            // A state with no rules is treated as an empty list, so it fails the missing-rules
            // stage whenever the definition has rules.
            var stateRules = state.Rules ?? new HealthCheckRuleState[0];

            // Example: state rule ids [a, b, a] give the message "State contains duplicate rules:
            // a".
            var duplicateRules = stateRules
                .GroupBy(x => x.RuleId)
                .Where(x => x.Count() > 1)
                .Select(x => x.Key)
                .ToList();

            if (duplicateRules.Count != 0)
                return HealthCheckValidationResult
                    .Error(new HealthCheckValidationResult.ValidationErrorItem
                    {
                        HealthCheckId = definition.HealthCheckId,
                        Message = $"State contains duplicate rules: {string.Join(", ", duplicateRules)}"
                    });

            // Cannot throw on duplicates, because they were rejected just above.
            var stateRuleById = stateRules.ToDictionary(x => x.RuleId);
            // Definition rule ids must be unique and Rules non-null, or this line throws.
            var defRuleById = definition.Rules.ToDictionary(x => x.RuleId);

            return ValidateRules(definition.HealthCheckId, defRuleById, stateRuleById);
        }

        private static HealthCheckValidationResult ValidateRules(
            string healthCheckId,
            IDictionary<string, HealthCheckRuleDefinition> definitionRules,
            IDictionary<string, HealthCheckRuleState> stateRules)
        {
            // Checks one direction only: definition {a, b} against state {a, c} gives "Rules ids
            // mismatch: b", and the extra c is ignored.
            var diffRuleIds = definitionRules.Keys.Except(stateRules.Keys).ToList();
            if (diffRuleIds.Count != 0)
                return HealthCheckValidationResult
                    .Error(new HealthCheckValidationResult.ValidationErrorItem
                    {
                        HealthCheckId = healthCheckId,
                        Message = "Rules ids mismatch: " + string.Join(", ", diffRuleIds)
                    });
                
            var errors = new List<HealthCheckValidationResult.ValidationErrorItem>();
            // Every definition key is now present in stateRules, so the indexer lookup cannot
            // miss.
            foreach (var definitionId in definitionRules.Keys)
            {
                // AddRange enumerates the lazy ValidateRule iterator, so the exception for an
                // unsupported predicate type is thrown here.
                errors.AddRange(
                    ValidateRule(healthCheckId, definitionRules[definitionId], stateRules[definitionId]));
            }

            return errors.Count == 0
                ? HealthCheckValidationResult.SuccessResult()
                : HealthCheckValidationResult.Error(errors);
        }

        /// <summary>
        /// Lazy iterator that can yield a level error and a predicate error for the same rule. The
        /// predicate checks run as a chain: a missing predicate first, then a type mismatch, then
        /// the contents.
        /// </summary>
        private static IEnumerable<HealthCheckValidationResult.ValidationErrorItem> ValidateRule(
            string healthCheckId,
            HealthCheckRuleDefinition definition,
            HealthCheckRuleState state)
        {
            // A nullable comparison: FixedLevel set and state.Level null also counts as a
            // mismatch.
            if (definition.FixedLevel != null && definition.FixedLevel != state.Level)
                yield return new HealthCheckValidationResult.ValidationErrorItem
                {
                    HealthCheckId = healthCheckId,
                    RuleId = definition.RuleId,
                    Message = $"Error level should be {definition.FixedLevel}, but {state.Level}"
                };

            if (state.Predicate == null)
            {
                yield return new HealthCheckValidationResult.ValidationErrorItem
                {
                    HealthCheckId = healthCheckId,
                    RuleId = definition.RuleId,
                    Message = "Predicate is missed"
                };
            }
            else if (definition.Predicate.PredicateType != state.Predicate.PredicateType)
            { 
                yield return new HealthCheckValidationResult.ValidationErrorItem
                {
                    HealthCheckId = healthCheckId,
                    RuleId = definition.RuleId,
                    Message =
                        $"Predicate type should be {definition.Predicate.PredicateType}, but {state.Predicate.PredicateType}"
                };
            }
            else
            {
                // Dispatches on the definition's type, which equals the state's type at this
                // point.
                switch (definition.Predicate.PredicateType)
                {
                    case Common.PredicateType.Unknown:
                    case Common.PredicateType.Empty:
                        // Nothing to check.
                        break;

                    // For numeric rules, each message from NumericPredicateState.Validate becomes
                    // one error item tagged with this rule.
                    case Common.PredicateType.Numeric:
                        if (state.Predicate.NumericPredicate == null)
                        {
                            yield return new HealthCheckValidationResult.ValidationErrorItem
                            {
                                HealthCheckId = healthCheckId,
                                RuleId = definition.RuleId,
                                Message = "Numeric predicate is missed"
                            };
                        }
                        else
                        {
                            foreach (var error in state.Predicate.NumericPredicate.Validate(definition.Predicate
                                .NumericPredicate))
                            {
                                yield return new HealthCheckValidationResult.ValidationErrorItem
                                {
                                    HealthCheckId = healthCheckId,
                                    RuleId = definition.RuleId,
                                    Message = error
                                };
                            }
                        }

                        break;

                    // For string rules, each message from StringPredicateState.Validate becomes
                    // one error item tagged with this rule.
                    case Common.PredicateType.String:
                        if (state.Predicate.StringPredicate == null)
                        {
                            yield return new HealthCheckValidationResult.ValidationErrorItem
                            {
                                HealthCheckId = healthCheckId,
                                RuleId = definition.RuleId,
                                Message = "String predicate is missed"
                            };
                        }
                        else
                        {
                            foreach (var error in state.Predicate.StringPredicate.Validate(definition.Predicate
                                .StringPredicate))
                            {
                                yield return new HealthCheckValidationResult.ValidationErrorItem
                                {
                                    HealthCheckId = healthCheckId,
                                    RuleId = definition.RuleId,
                                    Message = error
                                };
                            }
                        }

                        break;

                    default:
                        // Reached only for PredicateType values outside the declared members.
                        throw new ArgumentOutOfRangeException(
                            nameof(definition.Predicate.PredicateType),
                            $"Predicate type {definition.Predicate.PredicateType} is not supported");
                }
            }
        }
    }
}
