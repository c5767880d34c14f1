/*
 * Verification states of an item; NotStarted is the default value, zero.
 */
namespace Melnotro.Requirements.Contracts.Models
{
    public enum VerificationStatus
    {
        NotStarted,
        VerificationFailed,
        Verified,
        Skipped,
        Unspecified,
        Unverified,
        PartlyVerified,
    }
}
