using System.Collections.Generic;

namespace Melnotro.Infrastructure.Validation
{
    /// <summary>
    /// The findings of a validation and the context it ran in.
    /// </summary>
    public interface IValidationResult
    {
        object ValidationContext { get; }

        IEnumerable<ValidationAnnotation> Annotations { get; }

        IEnumerable<ValidationAnnotation> Errors { get; }

        bool HasErrors { get; }

        IEnumerable<ValidationAnnotation> GetAnnotationsForTarget(object target);

        IEnumerable<ValidationAnnotation> GetErrorsForTarget(object target);

        IEnumerable<ValidationAnnotation> GetErrorsForProperty(string propertyName);

        IValidationResult Clone();
    }
}
