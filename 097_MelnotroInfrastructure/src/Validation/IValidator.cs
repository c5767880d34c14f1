namespace Melnotro.Infrastructure.Validation
{
    /// <summary>
    /// Validates one object, given when the validator is made.
    /// </summary>
    public interface IValidator<out TObject>
    {
        TObject ObjectToValidate { get; }

        IValidationResult Validate();
    }

    /// <summary>
    /// Validates one object against a context (for example the document that holds it).
    /// </summary>
    public interface IValidator<out TObject, out TContext> : IValidator<TObject>
    {
        TContext ValidationContext { get; }
    }
}
