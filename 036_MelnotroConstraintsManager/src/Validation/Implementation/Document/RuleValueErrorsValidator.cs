/*
 * Combines three child validators, WidthRuleValueErrorsValidator,
 * DiffPairsRoutingRuleValueErrorsValidator and RoutingViasRuleValueErrorsValidator, into one
 * rule-value error pass. The whole-document pass and the single-rule pass both ask every child in
 * registration order and flatten their conclusions lazily, so each enumeration reruns the
 * children. Each child receives this class's Error conclusion kind and RuleValueErrors validation
 * kind.
 */
using System.Collections.Generic;
using System.Linq;

using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Validation.Implementation.Rules;

namespace Melnotro.ConstraintsManager.Validation.Implementation.Document
{
    public class RuleValueErrorsValidator : DocumentValidator, IRuleValueValidator
    {
        private List<IChildRuleErrorsValidator> validators = new List<IChildRuleErrorsValidator>();

        public RuleValueErrorsValidator(IConstraintDocument document) : base(document)
        {
            // Runs after the base constructor has received the document, and the list already
            // exists from its field initializer, so registration can pass Document on to the
            // children.
            RegisterValidators();
        }

        private void RegisterValidators()
        {
            validators.Add(new WidthRuleValueErrorsValidator(Document, ConclusionKind, ValidationKind));
            validators.Add(new DiffPairsRoutingRuleValueErrorsValidator(Document, ConclusionKind, ValidationKind));
            validators.Add(new RoutingViasRuleValueErrorsValidator(Document, ConclusionKind, ValidationKind));
        }

        public override ValidationKind ValidationKind => ValidationKind.RuleValueErrors;

        protected override ConclusionKind ConclusionKind => ConclusionKind.Error;

        public override IEnumerable<IValidationConclusion> Validate()
        {
            return validators.SelectMany(v => v.Validate());
        }

        public IEnumerable<IValidationConclusion> ValidateRuleValues(IRuleData ruleDate)
        {
            return validators.SelectMany(v => v.ValidateRuleValues(ruleDate));
        }
    }
}
