namespace Melnotro.Infrastructure.Validation
{
    /// <summary>
    /// Finds the validator for an object within a context.
    /// </summary>
    public interface IValidatorProvider
    {
        /// <summary>
        /// The validator registered for TObject within TContext, made for this object and context;
        /// null when none is registered.
        /// </summary>
        IValidator<TObject, TContext> GetValidatorFor<TObject, TContext>(TObject objectToValidate, TContext validationContext);
    }
}
