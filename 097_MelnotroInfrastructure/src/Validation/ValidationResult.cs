using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Infrastructure.Validation
{
    /// <summary>
    /// Findings gathered from one or more validations. Targets are matched by reference.
    /// </summary>
    public class ValidationResult : IValidationResult
    {
        /// <summary>An empty result, annotations to be added.</summary>
        public ValidationResult()
            : this(null, null)
        {
        }

        public ValidationResult(IEnumerable<ValidationAnnotation> annotations)
            : this(null, annotations)
        {
        }

        public ValidationResult(object validationContext, IEnumerable<ValidationAnnotation> annotations)
        {
            ValidationContext = validationContext;
            Annotations = annotations == null ? new List<ValidationAnnotation>() : new List<ValidationAnnotation>(annotations);
        }

        public object ValidationContext { get; }

        public IList<ValidationAnnotation> Annotations { get; }

        IEnumerable<ValidationAnnotation> IValidationResult.Annotations => Annotations;

        public IEnumerable<ValidationAnnotation> Errors => Annotations.Where(a => a.Severity == ValidationSeverity.Error);

        public bool HasErrors => Errors.Any();

        public void Add(ValidationAnnotation annotation)
        {
            Annotations.Add(annotation);
        }

        /// <summary>
        /// Adds the other result's findings after these.
        /// </summary>
        public void Merge(IValidationResult other)
        {
            if (other == null)
                return;
            foreach (var annotation in other.Annotations.ToList())
                Annotations.Add(annotation);
        }

        /// <summary>
        /// Drops every finding about the target, so it can be validated afresh.
        /// </summary>
        public void ClearForTarget(object target)
        {
            foreach (var annotation in Annotations.Where(a => ReferenceEquals(a.Target, target)).ToList())
                Annotations.Remove(annotation);
        }

        public IEnumerable<ValidationAnnotation> GetAnnotationsForTarget(object target) =>
            Annotations.Where(a => ReferenceEquals(a.Target, target)).ToList();

        public IEnumerable<ValidationAnnotation> GetErrorsForTarget(object target) =>
            Errors.Where(a => ReferenceEquals(a.Target, target)).ToList();

        public IEnumerable<ValidationAnnotation> GetErrorsForProperty(string propertyName) =>
            Errors.Where(a => a.PropertyName == propertyName).ToList();

        /// <summary>
        /// A copy whose findings no longer change with this result.
        /// </summary>
        public ValidationResult Clone() => new ValidationResult(ValidationContext, Annotations);

        IValidationResult IValidationResult.Clone() => Clone();
    }

    /// <summary>
    /// A result whose context has a known type.
    /// </summary>
    public class ValidationResult<TContext> : ValidationResult
    {
        public ValidationResult(TContext validationContext)
            : base(validationContext, null)
        {
        }

        public ValidationResult(TContext validationContext, IEnumerable<ValidationAnnotation> annotations)
            : base(validationContext, annotations)
        {
        }

        public new TContext ValidationContext => (TContext)base.ValidationContext;
    }
}
