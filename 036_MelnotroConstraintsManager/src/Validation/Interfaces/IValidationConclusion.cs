using System.Collections.Generic;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Validation.Validators;

namespace Melnotro.ConstraintsManager.Validation.Interfaces
{
    /// <summary>
    /// Represents validation result
    /// </summary>
    public interface IValidationConclusion
    {
        /// <summary>
        /// Type of validation problem
        /// </summary>
        ConclusionKind Kind { get; }

        /// <summary>
        /// Object for which error has been found 
        /// </summary>
        object Object { get; }

        /// <summary>
        /// Description of error
        /// </summary>
        string Description { get; }

        /// <summary>
        /// The validation pass that produced this conclusion, so results can be cleared per kind.
        /// </summary>
        ValidationKind ValidationKind { get; }
        /// <summary>
        /// Nested conclusions grouped under this one.
        /// </summary>
        IEnumerable<IValidationConclusion> InternalConclusions { get; }
    }
}
