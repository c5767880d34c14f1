/*
 * Severity levels of validation results; Error is the only one.
 */
namespace Melnotro.Infrastructure.Validation
{
    public enum ValidationSeverity
    {
        Error
    }
}
