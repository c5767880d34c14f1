using System.Collections.Generic;
using Melnotro.ConstraintsManager.Abstractions;

namespace Melnotro.ConstraintsManager.Validation.Interfaces
{
    /// <summary>
    /// Provides methods for rule validation
    /// </summary>
    public interface IRuleValueValidator
    {
        /// <summary>
        /// Method will validate all values in rule object specific for rule type.
        /// </summary>
        /// <param name="ruleDate">Rule object for validation</param>
        /// <returns>Set of <see cref="IValidationConclusion"/></returns>
        IEnumerable<IValidationConclusion> ValidateRuleValues(IRuleData ruleDate);
    }
}
