/*
 * Finds constraints and rules whose scopes are not available on the PCB and reports each one as a
 * Fail conclusion of kind DeadRules. Validate clears two per-run caches and returns a lazy
 * sequence: constraint findings first, then rule findings. Custom scope groups are judged by
 * asking the expression checker whether their From and To expressions resolve to anything.
 * Expressions with syntax errors are skipped rather than reported. Non-custom scope groups and the
 * scopes inside rules are judged only by their predefined, alive-on-PCB and net-type flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Validation.ValidationResults;
using Melnotro.ConstraintsManager.Abstractions.DataModel;


namespace Melnotro.ConstraintsManager.Validation.Implementation.Document
{
    public class DeadRulesValidator : DocumentValidator
    {
        /// <summary>
        /// Caches the checker's non-empty verdict for each (expression, rule type) pair, so each
        /// pair reaches the checker at most once per Validate run.
        /// </summary>
        private readonly Dictionary<Tuple<string, RuleType>, bool> expressionValidationResult =
            new Dictionary<Tuple<string, RuleType>, bool>();

        /// <summary>
        /// Caches the syntax-error verdict per expression text alone, since the syntax check takes
        /// no rule type.
        /// </summary>
        private readonly Dictionary<string, bool> expressionSyntaxResult =
            new Dictionary<string, bool>();

        private readonly IExpressionSyntaxChecker expressionChecker;

        public DeadRulesValidator(
            IConstraintDocument document,
            IExpressionSyntaxChecker expressionChecker) : base(document)
        {
            this.expressionChecker = expressionChecker;
        }

        public override ValidationKind ValidationKind => ValidationKind.DeadRules;

        protected override ConclusionKind ConclusionKind => ConclusionKind.Fail;

        /// <summary>
        /// A non-custom scope group is live when it is predefined or alive on the PCB, with no
        /// expression evaluation.
        /// </summary>
        private bool IsScopeGroupAvailable(IScopeGroupData scopeGroup)
        {
            return scopeGroup.IsPredefined || scopeGroup.IsAliveOnPcb;
        }

        /// <summary>
        /// The keywords All, Same and Not Same always count as live; any other expression is
        /// answered from the cache or by the checker, whose answer is then stored. The same text
        /// under two rule types means two checker calls.
        /// </summary>
        private bool IsExpressionValid(string expression, RuleType ruleType)
        {
            if(expression == "All" || expression == "Same" || expression == "Not Same")
            {
                return true;
            }

            var key = new Tuple<string, RuleType>(expression, ruleType);

            if(expressionValidationResult.TryGetValue(key, out bool result))
            {
                return result;
            }

            result = expressionChecker.IsExpressionResultNotEmpty(expression, ruleType);
            expressionValidationResult.Add(key, result);
			return result;
        }

        /// <summary>
        /// Null and the three keywords never count as syntax errors; otherwise the verdict is the
        /// negation of the checker's IsExpressionValid, with its out values discarded.
        /// </summary>
        private bool HaveSyntaxErrors(string expression)
        {
            if(expression is null || expression == "All" || expression == "Same" || expression == "Not Same")
            {
                return false;
            }

            if(expressionSyntaxResult.TryGetValue(expression, out bool result))
            {
                return result;
            }

            result = !expressionChecker.IsExpressionValid(expression, out _, out _, out _);
            expressionSyntaxResult.Add(expression, result);
            return result;
        }

        /// <summary>
        /// Yields zero, one or two conclusions per constraint. Custom groups borrow RuleType and
        /// IsBinaryRule from the constraint's first rule, so a custom constraint with no rules
        /// yields nothing.
        /// </summary>
        private IEnumerable<IValidationConclusion> ValidateConstraint(IConstraintData constraint)
        {
            if(constraint.ScopeGroup.IsCustom)
            {
                var advancedRule = constraint.Rules.FirstOrDefault();
                if(advancedRule is null)
                {
                    yield break;
                }

                var from = constraint.ScopeGroup.ScopeDataFrom?.Expression;

                // A malformed From expression is not a dead-scope finding, and yield break ends
                // the whole iterator, so the To side is not checked either.
                if(HaveSyntaxErrors(from))
                {
                    yield break;
                }

                // Short-circuit: a null or empty expression counts as live and never reaches the
                // checker.
                var fromExpressionIsValid = string.IsNullOrEmpty(from) || IsExpressionValid(from, advancedRule.RuleType);
                if(!fromExpressionIsValid)
                {
                    yield return new DeadScopeConclusion(
                        ConclusionKind,
                        constraint,
                        $"Expression {from} in Constraint {constraint} is not available on Pcb",
                        ValidationKind,
                        (BaseScopeData)constraint.ScopeGroup);
                }

                // Only binary rules have a To side; for unary rules only From is checked.
                if (advancedRule.IsBinaryRule)
                {
                    var to = constraint.ScopeGroup.ScopeDataTo?.Expression;

                    // Stopping here still keeps any From conclusion that was already yielded
                    // above.
                    if(HaveSyntaxErrors(to))
                    {
                        yield break;
                    }

                    var toExpressionIsValid = string.IsNullOrEmpty(to) || IsExpressionValid(to, advancedRule.RuleType);
                    if (!toExpressionIsValid)
                    {
                        yield return new DeadScopeConclusion(
                            ConclusionKind,
                            constraint,
                            $"Expression {to} in Constraint {constraint} is not available on Pcb",
                            ValidationKind,
                            (BaseScopeData)constraint.ScopeGroup);
                    }
                }
            }
            else
            {
                // Non-custom groups rely on the group's own flags only.
                if(!IsScopeGroupAvailable(constraint.ScopeGroup))
                {
                    yield return new DeadScopeConclusion(
                        ConclusionKind,
                        constraint,
                        $"Scope {constraint.ScopeGroup} in Constraint {constraint} is not available on Pcb",
                        ValidationKind,
						(BaseScopeData)constraint.ScopeGroup);
                }
            }
        }

        private IEnumerable<IValidationConclusion> ValidateConstraints() =>
            Document.Constraints.SelectMany(ValidateConstraint);

        /// <summary>
        /// Net-type scopes count as available even when not predefined or alive, unlike scope
        /// groups.
        /// </summary>
        private bool IsScopeAvailable(IScopeData scope)
        {
            return scope.IsPredefined || scope.Type == ScopeType.Net || scope.IsAliveOnPcb;
        }

        /// <summary>
        /// Flattens every scope list in ScopeParts and makes one conclusion per unavailable scope,
        /// so a scope listed twice is reported twice.
        /// </summary>
        private IEnumerable<IValidationConclusion> ValidateRule(IRuleData rule) =>
            rule.ScopeParts.SelectMany(sp => sp.Value)
                .Where(s => !IsScopeAvailable(s))
                .Select(scopeData => new DeadScopeConclusion(
                    ConclusionKind,
                    rule,
                    $"Scope {scopeData} in Rule {rule} is not available on Pcb",
                    ValidationKind,
                    (BaseScopeData)scopeData));

        /// <summary>
        /// Flattens rules of every type; mirror copies are skipped, so only non-copy rules are
        /// checked.
        /// </summary>
        private IEnumerable<IValidationConclusion> ValidateRules() =>
            Document.AllRules.SelectMany(x => x.Value).Where(r => !r.IsMirrorCopy).SelectMany(ValidateRule);

        /// <summary>
        /// The caches are cleared when Validate is called, but the checker is only consulted while
        /// the returned sequence is being enumerated.
        /// </summary>
        public override IEnumerable<IValidationConclusion> Validate()
        {
            expressionValidationResult.Clear();
            expressionSyntaxResult.Clear();

            return ValidateConstraints().Concat(ValidateRules());
        }
    }
}
