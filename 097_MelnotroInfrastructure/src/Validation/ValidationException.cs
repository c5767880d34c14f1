using System;
using System.Linq;

namespace Melnotro.Infrastructure.Validation
{
    /// <summary>
    /// Thrown when a validation found errors; the message lists them.
    /// </summary>
    public class ValidationException : Exception
    {
        public ValidationException(IValidationResult validationResult)
            : base(string.Join(Environment.NewLine, validationResult.Errors.Select(e => e.Content)))
        {
            ValidationResult = validationResult;
        }

        public IValidationResult ValidationResult { get; }
    }
}
