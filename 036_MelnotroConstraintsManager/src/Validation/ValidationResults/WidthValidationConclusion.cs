/*
 * A validation conclusion that carries a WidthValidationResult beside the common fields. The
 * common fields go unchanged to the ValidationConclusion base, and the width result is set only in
 * the constructor.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Validation.Implementation.Models;
using Melnotro.ConstraintsManager.Validation.Interfaces;

namespace Melnotro.ConstraintsManager.Validation.ValidationResults
{
    public class WidthValidationConclusion : ValidationConclusion
    {
        public WidthValidationConclusion(
            ConclusionKind kind,
            object obj,
            string description,
            ValidationKind validationKind,
            WidthValidationResult widthValidationResult)
            : base(kind, obj, description, validationKind)
        {
            WidthValidationResult = widthValidationResult;
        }

        public WidthValidationResult WidthValidationResult { get; }
    }
}
