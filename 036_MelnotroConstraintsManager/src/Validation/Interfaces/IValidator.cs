using System.Collections.Generic;

namespace Melnotro.ConstraintsManager.Validation.Interfaces
{
    /// <summary>
    /// Provides methods for constraint validation
    /// </summary>
    public interface IValidator
    {
        /// <summary>
        /// Kind of conclusions this validator produces.
        /// </summary>
        ValidationKind ValidationKind { get; }
        /// <summary>
        /// Switch for turning this validator on or off.
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Method will run validation.
        /// </summary>
        /// <returns>List of validations results <see cref="IValidationConclusion"/></returns>
        IEnumerable<IValidationConclusion> Validate();
    }
}
