/*
 * Converts the contracts model's verification status into the client enum with the same member
 * names, called as an extension method on the model value.
 */
using Melnotro.Requirements.Client;

namespace Melnotro.Requirements.DataProvider.APIAdapters
{
    internal static class ModelToDto
    {
        public static VerificationStatus ToDto(this Contracts.Models.VerificationStatus status)
        {
            // Mapping is by name, not by numeric value, so the two enums may number their members
            // differently; any other value, such as an out-of-range integer cast to the enum,
            // becomes Unspecified instead of throwing.
            return status switch
            {
                Contracts.Models.VerificationStatus.Unspecified => VerificationStatus.Unspecified,
                Contracts.Models.VerificationStatus.Unverified => VerificationStatus.Unverified,
                Contracts.Models.VerificationStatus.PartlyVerified => VerificationStatus.PartlyVerified,
                Contracts.Models.VerificationStatus.Verified => VerificationStatus.Verified,
                _ => VerificationStatus.Unspecified
            };
        }
    }
}
