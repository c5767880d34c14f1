/*
 * Exercises the health-check contracts. HealthCheckStateValidator compares a state's rules with a
 * definition's rules, and HealthCheckStateMerger lays a later state over an earlier one. The
 * numeric predicate, the fallback-string filler and the JSON reading of operators are tested on
 * their own. Definition and Rule build fresh fixtures on every call, so no test sees another
 * test's changes.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Domain.HealthChecks.Contracts.Common;
using Melnotro.Domain.HealthChecks.Contracts.Definitions;
using Melnotro.Domain.HealthChecks.Contracts.Services;
using Melnotro.Domain.HealthChecks.Contracts.States;
using Newtonsoft.Json;
using Xunit;

namespace Melnotro.Tests.HealthChecks
{
    /// <summary>
    /// A user's health-check state checked against its definition, layers of state merged, and
    /// the rules' predicates and lenient enum reading they rest on.
    /// </summary>
    public class HealthCheckStateTests
    {
        /// <summary>
        /// R1 allows only the Error level and the Less and LessOrEqual operators; R2 has an empty
        /// predicate and fixes no level.
        /// </summary>
        private static HealthCheckDefinition Definition() => new HealthCheckDefinition
        {
            HealthCheckId = "HC",
            Rules = new[]
            {
                new HealthCheckRuleDefinition
                {
                    RuleId = "R1",
                    FixedLevel = HealthCheckLevel.Error,
                    Predicate = new HealthCheckPredicateDefinition
                    {
                        PredicateType = PredicateType.Numeric,
                        NumericPredicate = new NumericPredicateDefinition { Operators = new[] { NumericOperator.Less, NumericOperator.LessOrEqual } }
                    }
                },
                new HealthCheckRuleDefinition
                {
                    RuleId = "R2",
                    Predicate = new HealthCheckPredicateDefinition { PredicateType = PredicateType.Empty }
                }
            }
        };

        /// <summary>
        /// A null operator gives an empty predicate; any other operator gives a numeric predicate
        /// with the bound 3, which the predicate and fallback tests below rely on.
        /// </summary>
        private static HealthCheckRuleState Rule(string id, HealthCheckLevel? level, NumericOperator? op = null) => new HealthCheckRuleState
        {
            RuleId = id,
            Level = level,
            Predicate = op == null
                ? new HealthCheckPredicateState { PredicateType = PredicateType.Empty }
                : new HealthCheckPredicateState { PredicateType = PredicateType.Numeric, NumericPredicate = new NumericPredicateState { Operator = op.Value, Value = 3 } }
        };

        [Fact]
        public void A_state_within_its_definition_is_valid_and_each_breach_is_reported()
        {
            var validator = new HealthCheckStateValidator();

            var valid = validator.Validate(Definition(), new HealthCheckState { HealthCheckId = "HC", Rules = new[] { Rule("R1", HealthCheckLevel.Error, NumericOperator.Less), Rule("R2", null) } });
            // R1 breaks both its fixed level and its operator list, and both breaches are reported
            // for that one rule instead of validation stopping at the first.
            var breached = validator.Validate(Definition(), new HealthCheckState { HealthCheckId = "HC", Rules = new[] { Rule("R1", HealthCheckLevel.Warning, NumericOperator.More), Rule("R2", null) } });

            Assert.True(valid.Success);
            Assert.False(breached.Success);
            Assert.Equal(2, breached.Errors.Count);
            Assert.All(breached.Errors, e => Assert.Equal("R1", e.RuleId));
            Assert.Contains(breached.Errors, e => e.Message.StartsWith("Error level should be Error"));
            Assert.Contains(breached.Errors, e => e.Message.StartsWith("Can't change operator to More"));
        }

        [Fact]
        public void Missing_or_duplicate_rules_stop_validation_with_one_error()
        {
            var validator = new HealthCheckStateValidator();

            var missing = validator.Validate(Definition(), new HealthCheckState { HealthCheckId = "HC", Rules = new[] { Rule("R1", HealthCheckLevel.Error, NumericOperator.Less) } });
            // This state also lacks R1, yet only the duplicate is reported, so the duplicate check
            // runs first and ends validation.
            var duplicate = validator.Validate(Definition(), new HealthCheckState { HealthCheckId = "HC", Rules = new[] { Rule("R2", null), Rule("R2", null) } });

            Assert.Equal("Rules ids mismatch: R2", Assert.Single(missing.Errors).Message);
            Assert.Equal("State contains duplicate rules: R2", Assert.Single(duplicate.Errors).Message);
        }

        [Fact]
        public void Later_layers_win_unknown_rules_are_appended_and_the_initial_state_stays_as_it_was()
        {
            var initial = new HealthCheckState { HealthCheckId = "HC", Enabled = true, Rules = new[] { Rule("R1", HealthCheckLevel.Warning, NumericOperator.Less) } };
            // The user layer's R1 has an empty predicate, yet the merged R1 keeps the initial Less
            // operator. So an empty predicate does not replace a numeric one, while the user's
            // Error level does win.
            var user = new HealthCheckState { HealthCheckId = "HC", Enabled = false, Rules = new[] { Rule("R1", HealthCheckLevel.Error), Rule("R9", HealthCheckLevel.Clean) } };

            var merged = new HealthCheckStateMerger().MergeStates(initial, user);

            Assert.False(merged.Enabled);
            Assert.Equal(new[] { "R1", "R9" }, merged.Rules.Select(r => r.RuleId));
            Assert.Equal(HealthCheckLevel.Error, merged.Rules[0].Level);
            Assert.Equal(NumericOperator.Less, merged.Rules[0].Predicate.NumericPredicate.Operator);
            // The initial layer is not written to: its R1 still reads Warning after the merge.
            Assert.Equal(HealthCheckLevel.Warning, initial.Rules[0].Level);
        }

        /// <summary>
        /// The tested value is the left operand and 3 is the bound. 2 &lt; 3 matches, 3 &lt; 3 does
        /// not, 3 &gt;= 3 does, 3 != 3 does not, and Unknown does not match.
        /// </summary>
        [Theory]
        [InlineData(NumericOperator.Less, 2.0, true)]
        [InlineData(NumericOperator.Less, 3.0, false)]
        [InlineData(NumericOperator.MoreOrEqual, 3.0, true)]
        [InlineData(NumericOperator.NotEqual, 3.0, false)]
        [InlineData(NumericOperator.Unknown, 3.0, false)]
        public void A_numeric_predicate_compares_the_value_with_its_bound(NumericOperator op, double value, bool match)
            => Assert.Equal(match, new NumericPredicateState { Operator = op, Value = 3 }.IsMatch(value));

        [Fact]
        public void Fallback_strings_describe_each_rules_predicate()
        {
            var state = new HealthCheckState { Rules = new[] { Rule("R1", null, NumericOperator.LessOrEqual), Rule("R2", null) } };

            new[] { state }.FillFallbackStrings();

            // The bound is written with five decimals and may use a comma as the separator, so the
            // comma is turned into a point before comparing; an empty predicate gets an empty
            // string.
            Assert.Equal("less than or equal 3.00000", state.Rules[0].Predicate.FallbackString.Replace(',', '.'));
            Assert.Equal(string.Empty, state.Rules[1].Predicate.FallbackString);
        }

        /// <summary>
        /// Names match regardless of case, and both an unknown name and the number 99 read as
        /// Unknown instead of failing deserialization.
        /// </summary>
        [Theory]
        [InlineData("\"lessOrEqual\"", NumericOperator.LessOrEqual)]
        [InlineData("\"NoSuchOperator\"", NumericOperator.Unknown)]
        [InlineData("99", NumericOperator.Unknown)]
        public void Operators_are_read_by_name_in_any_case_and_unknown_ones_read_as_Unknown(string json, NumericOperator expected)
            => Assert.Equal(expected, JsonConvert.DeserializeObject<NumericPredicateState>("{\"Operator\":" + json + "}").Operator);
    }
}
