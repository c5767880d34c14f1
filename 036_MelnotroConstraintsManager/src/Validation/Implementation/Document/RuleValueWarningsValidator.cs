/*
 * Runs rule-value checks through one registered child, ClearanceNetScopeValidator, which receives
 * the Warning conclusion kind and the RuleValueWarnings validation kind. The document pass and the
 * single-rule pass both flatten the child's conclusions lazily, so each enumeration reruns the
 * child.
 */
using System.Collections.Generic;
using System.Linq;

using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Validation.Implementation.Rules;
using Melnotro.ConstraintsManager.Validation.Interfaces;

namespace Melnotro.ConstraintsManager.Validation.Implementation.Document
{
    public class RuleValueWarningsValidator : DocumentValidator, IRuleValueValidator
    {
        private List<IChildRuleErrorsValidator> validators = new List<IChildRuleErrorsValidator>();
        public RuleValueWarningsValidator(IConstraintDocument document) : base(document)
        {
            RegisterValidators();
        }

        private void RegisterValidators()
        {
            // The child follows the same IChildRuleErrorsValidator contract as the error pass, but
            // here it is given Warning and RuleValueWarnings instead of Error and RuleValueErrors.
            validators.Add(new ClearanceNetScopeValidator(Document, ConclusionKind, ValidationKind));
        }

        public override ValidationKind ValidationKind => ValidationKind.RuleValueWarnings;

        public override IEnumerable<IValidationConclusion> Validate()
        {
            return validators.SelectMany(v => v.Validate());
        }

        protected override ConclusionKind ConclusionKind => ConclusionKind.Warning;

        public IEnumerable<IValidationConclusion> ValidateRuleValues(IRuleData ruleDate)
        {
            return validators.SelectMany(v => v.ValidateRuleValues(ruleDate));
        }
    }
}
