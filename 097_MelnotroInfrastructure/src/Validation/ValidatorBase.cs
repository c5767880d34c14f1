namespace Melnotro.Infrastructure.Validation
{
    /// <summary>
    /// Base of the validators of TObject within TContext. The base Validate finds nothing.
    /// </summary>
    public abstract class ValidatorBase<TObject, TContext> : IValidator<TObject, TContext>
    {
        protected ValidatorBase(TObject objectToValidate, TContext validationContext)
        {
            ObjectToValidate = objectToValidate;
            ValidationContext = validationContext;
        }

        public TObject ObjectToValidate { get; }

        public TContext ValidationContext { get; }

        public virtual IValidationResult Validate() => new ValidationResult<TContext>(ValidationContext);
    }
}
