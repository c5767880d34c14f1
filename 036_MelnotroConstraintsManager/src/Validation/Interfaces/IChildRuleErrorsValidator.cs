/*
 * Validates rules as a whole through Validate, or the values of one rule, and returns validation
 * conclusions.
 */
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Abstractions;

namespace Melnotro.ConstraintsManager.Validation.Interfaces
{
    public interface IChildRuleErrorsValidator
    {
        IEnumerable<IValidationConclusion> Validate();

        IEnumerable<IValidationConclusion> ValidateRuleValues(IRuleData ruleDate);
    }
}
