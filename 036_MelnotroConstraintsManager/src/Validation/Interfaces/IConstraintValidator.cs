using Melnotro.ConstraintsManager.Abstractions;
using System.Collections.Generic;

namespace Melnotro.ConstraintsManager.Validation.Interfaces
{
    /// <summary>
    /// Provide methods for constraint validation
    /// </summary>
    public interface IConstraintValidator
    {
        /// <summary>
        /// Method will return validation conclusions for contraint.
        /// </summary>
        /// <param name="constraint">validating <see cref="IConstraintData"/>constraint</param>
        /// <returns>Set of <see cref="IValidationConclusion"/> says if there are problems with constraint</returns>
        IEnumerable<IValidationConclusion> ValidateConstraint(IConstraintData constraint);
    }
}
