/*
 * Severity of an IViolationInfo; Error comes first, so it is the zero default.
 */
namespace Melnotro.Altimade.Contracts.Enums
{
    public enum ViolationSeverity
    {
        Error, Warning, Info
    }
}
