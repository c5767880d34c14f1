/*
 * Checks the scope expressions of custom-scoped constraints with an injected syntax checker and
 * reports each rule whose expressions fail. Validate clears the per-expression result cache and
 * then walks the custom constraints lazily. For each rule the from expression is checked, and the
 * to expression only when the rule is binary. A failing rule yields one parent conclusion that
 * holds an internal conclusion with the checker's message for each failing side.
 */
using System.Collections.Generic;
using System.Linq;

using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Validation.ValidationResults;

namespace Melnotro.ConstraintsManager.Validation.Implementation.Document
{
    public class ScopeExpressionSyntaxValidator : DocumentValidator, IConstraintValidator
    {
        /// <summary>
        /// Cached outcome of one checker call, kept together with its error position and message.
        /// </summary>
        private struct ExpressionValidationResult
        {
            public ExpressionValidationResult(bool result, int errLine, int errChar, string errMessage)
            {
                Result = result;
                ErrLine = errLine;
                ErrChar = errChar;
                ErrMessage = errMessage;
            }

            public bool Result { get; }
            public int ErrLine { get; }
            public int ErrChar { get; }
            public string ErrMessage { get; }
        }

        private readonly IExpressionSyntaxChecker expressionChecker;
        /// <summary>
        /// Keyed by expression text, so an expression shared by several rules reaches the checker
        /// once per Validate. It is cleared only at the start of Validate, so ValidateConstraint
        /// calls made outside it reuse earlier results.
        /// </summary>
        private readonly Dictionary<string, ExpressionValidationResult> expressionValidationResult = new Dictionary<string, ExpressionValidationResult>();

        public ScopeExpressionSyntaxValidator(IConstraintDocument document, IExpressionSyntaxChecker expressionChecker) : base(document)
        {
            this.expressionChecker = expressionChecker;
        }

        public override ValidationKind ValidationKind => ValidationKind.ScopeExpressionSyntax;
        protected override ConclusionKind ConclusionKind => ConclusionKind.Error;

        private bool IsExpressionValid(string expression, out string errMessage)
        {
            // These three keywords are accepted without a checker call and without a cache entry.
            if (expression == "All" || expression == "Same" || expression == "Not Same")
            {
                errMessage = string.Empty;
                return true;
            }
            if (expressionValidationResult.TryGetValue(expression, out var validationResult))
            {
                errMessage = validationResult.ErrMessage;
                return validationResult.Result;
            }

            // The lookup above means Add only receives expressions that are not yet cached.
            var result = expressionChecker.IsExpressionValid(expression, out int errLine, out int errChar, out errMessage);
            expressionValidationResult.Add(expression, new ExpressionValidationResult(result, errLine, errChar, errMessage));
            return result;
        }

        private IValidationConclusion ValidateRule(IRuleData rule, IConstraintData constraint)
        {
            var fromScopeExpression = constraint.ScopeGroup.ScopeDataFrom?.Expression;
            var errMessageFrom = string.Empty;
            // A null or empty expression counts as valid, and errMessageFrom stays empty unless
            // the checker ran.
            var fromCheckResult = string.IsNullOrEmpty(fromScopeExpression) || IsExpressionValid(fromScopeExpression, out errMessageFrom);

            var fromToCheckResult = true;
            var errMessageFromTo = string.Empty;
            // Only binary rules have a second scope to check; for other rules the to side is
            // treated as valid.
            if (rule.IsBinaryRule)
            {
                var toScopeExpression = constraint.ScopeGroup.ScopeDataTo?.Expression;
                fromToCheckResult = string.IsNullOrEmpty(toScopeExpression) || IsExpressionValid(toScopeExpression, out errMessageFromTo);
            }

            if (fromCheckResult && fromToCheckResult)
            {
                return null;
            }

            // For example, a binary rule whose only bad expression is the to expression gets this
            // parent conclusion with a single internal 'Second Object Match' entry.
            var conclusion = new ValidationConclusion(ConclusionKind,
                rule,
                $"Scope expression syntax error in Rule {rule}",
                ValidationKind);

            if (!fromCheckResult)
            {
                conclusion.AddInternal(new ValidationConclusion(ConclusionKind,
                    rule,
                    "Object Match: " + errMessageFrom,
                    ValidationKind));
            }

            if (!fromToCheckResult)
            {
                conclusion.AddInternal(new ValidationConclusion(ConclusionKind,
                    rule,
                    "Second Object Match: " + errMessageFromTo,
                    ValidationKind));
            }

            return conclusion;
        }

        public IEnumerable<IValidationConclusion> ValidateConstraint(IConstraintData constraint)
        {
            // ValidateRule returns null for rules that pass, and those are dropped here. This
            // method checks the constraint it is given whether its scope group is custom or not.
            return constraint.Rules.Select(r => ValidateRule(r, constraint)).Where(conclusion => conclusion != null);
        }

        public override IEnumerable<IValidationConclusion> Validate()
        {
            expressionValidationResult.Clear();
            return Document.Constraints.Where(c => c.ScopeGroup.IsCustom)
                .SelectMany(c => ValidateConstraint(c));
        }
    }
}
