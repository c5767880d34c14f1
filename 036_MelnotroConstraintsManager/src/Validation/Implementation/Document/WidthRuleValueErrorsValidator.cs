/*
 * Checks that each layer entry of a Width rule keeps Minimum, Preferred and Maximum in order, and
 * reports violations grouped per rule. Validate walks every Width rule in the document, while
 * ValidateRuleValues checks a single rule and returns nothing for other rule types. ValidateRule
 * collects one WidthValidationConclusion for each broken bound on each layer. If there are any, it
 * wraps them in one parent conclusion through CreateConclusion.
 */
using System.Collections.Generic;
using System.Linq;

using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Validation.Implementation.Models;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Validation.ValidationResults;

namespace Melnotro.ConstraintsManager.Validation.Implementation.Document
{
    public class WidthRuleValueErrorsValidator : IChildRuleErrorsValidator
    {
        private IConstraintDocument document;
        private ConclusionKind conclusionKind;
        private ValidationKind validationKind;

        public WidthRuleValueErrorsValidator(IConstraintDocument document, ConclusionKind conclusionKind, ValidationKind validationKind)
        {
            this.document = document;
            this.conclusionKind = conclusionKind;
            this.validationKind = validationKind;
        }
        public IEnumerable<IValidationConclusion> Validate()
        {
            var result = new List<IValidationConclusion>();
            // A document without Width rules has no Width entry and nothing to check.
            if (!document.AllRules.TryGetValue(RuleType.Width, out var widthRules))
                return result;
            foreach (var width in widthRules)
            {
                // Entries under the Width key are cast to WidthData, so each one must be of that
                // type.
                var conclusions = ValidateRule((WidthData)width);
                result.AddRange(conclusions);
            }

            return result;
        }

        public IEnumerable<IValidationConclusion> ValidateRuleValues(IRuleData ruleDate)
        {
            var result = new List<IValidationConclusion>();
            // Any other rule type gives an empty list rather than an error.
            if (ruleDate.RuleType == RuleType.Width)
            {
                result.AddRange(ValidateRule((WidthData)ruleDate));
            }

            return result;
        }

        /// <summary>
        /// This is a lazy iterator, but both callers consume it at once through AddRange.
        /// </summary>
        private IEnumerable<IValidationConclusion> ValidateRule(WidthData rule)
        {
            var errors = new List<WidthValidationConclusion>();

            foreach (var widthByLayer in rule.WidthByLayerMap)
            {
                // Every test is strict, so equal values pass, and one bad value can trigger
                // several checks. For example, Minimum 10, Preferred 8, Maximum 12 gives a Minimum
                // error (10 > 8) and a Preferred error (8 < 10), while Maximum passes.
                if (widthByLayer.Minimum > widthByLayer.Preferred || widthByLayer.Minimum > widthByLayer.Maximum)
                {
                    var validationResult = new WidthValidationResult(widthByLayer, WidthObjectHasError.Minimum);
                    var widthError = new WidthValidationConclusion(conclusionKind, rule,
                        $"Minimum can not be greater than Preferred or Maximum",
                        validationKind, validationResult);
                    errors.Add(widthError);
                }
                if (widthByLayer.Preferred < widthByLayer.Minimum || widthByLayer.Preferred > widthByLayer.Maximum)
                {
                    var validationResult = new WidthValidationResult(widthByLayer, WidthObjectHasError.Preffered);
                    var widthError = new WidthValidationConclusion(conclusionKind, rule,
                        $"Preferred can not be less than Minimum or greater than Maximum",
                        validationKind, validationResult);
                    errors.Add(widthError);
                }
                // With Minimum 5, Preferred 15, Maximum 10, the Preferred check above and this one
                // both fire, giving two entries for the same layer while Minimum passes.
                if (widthByLayer.Maximum < widthByLayer.Preferred || widthByLayer.Maximum < widthByLayer.Minimum)
                {
                    var validationResult = new WidthValidationResult(widthByLayer, WidthObjectHasError.Maximum);
                    var widthError = new WidthValidationConclusion(conclusionKind, rule,
                        $"Maximum can not be less than Minimum or Preferred",
                        validationKind, validationResult);
                    errors.Add(widthError);
                }
            }

            // A rule whose layers are all in order, or that has no layer entries, yields no
            // conclusion.
            if (errors.Any())
            {
                yield return CreateConclusion(rule, $"Value erorrs in the '{rule.Name}'", errors);
            }
        }

        /// <summary>
        /// When internalConclusions is null the result has no children. Otherwise each given
        /// conclusion is added in order as an internal one.
        /// </summary>
        private IValidationConclusion CreateConclusion(object obj,
                                                       string description,
                                                       IEnumerable<IValidationConclusion> internalConclusions = null)
        {
            var conclusion = new ValidationConclusion(conclusionKind, obj, description, validationKind);
            if (internalConclusions != null)
            {
                foreach (var c in internalConclusions)
                {
                    conclusion.AddInternal(c);
                }
            }

            return conclusion;
        }
    }
}
