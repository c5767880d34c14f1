using Melnotro.ConstraintsManager.Abstractions;
using System;

namespace Melnotro.ConstraintsManager.Validation.Interfaces
{
    /// <summary>
    /// Provides methods for different validation operations with document and objects
    /// </summary>
    public interface IValidationService
    {
        /// <summary>
        /// Validates document for errors, see <see cref="ValidationKind"/>
        /// </summary>
        void ValidateDocument();

        /// <summary>
        /// Validates constraint for errors according to <see cref="ValidationKind"/>
        /// </summary>
        /// <param name="constraint">Constraint for validation</param>
        /// <param name="validationKind">Kind of validation</param>
        void ValidateConstraint(IConstraintData constraint, ValidationKind validationKind);

        /// <summary>
        /// Clears validation results for given constraint
        /// </summary>
        /// <param name="constraint">constraint to remove validation results</param>
        void  ClearValidationForConstraint(IConstraintData constraint);

        /// <summary>
        /// Validates rule for errors according to <see cref="ValidationKind"/>
        /// </summary>
        /// <param name="rule">Rule for validation</param>
        /// <param name="validationKind">Kind of validation</param>
        void ValidateRule(IRuleData rule, ValidationKind validationKind);

        /// <summary>
        /// Summary of the latest document validation.
        /// </summary>
        ValidationBrief DocumentValidationResults { get;}

        /// <summary>
        /// Raised when the document results change.
        /// </summary>
        event EventHandler<ValidationEventArgs> OnDocumentValidationResultsChanged;

        /// <summary>
        /// Adds an outputer that takes validation conclusions.
        /// </summary>
        void AddOutputer(IValidationConclusionOutputer outputer);
    }
}
