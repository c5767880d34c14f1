/*
 * Holds the provider id string "se" under the SiliconExpert name.
 */
namespace Melnotro.Services.ComponentHealth.Contracts
{
    public class ExtraIssuesProviderIds
    {
        public const string SiliconExpert = "se";
    }
}
