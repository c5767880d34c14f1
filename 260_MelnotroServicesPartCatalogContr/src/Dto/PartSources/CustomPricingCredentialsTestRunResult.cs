/*
 * Results of testing custom pricing credentials; the members after Undefined take 1 through 4.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartSources
{
	public enum CustomPricingCredentialsTestRunResult
	{
		Undefined = 0,
		Success,
		FailedCredentials,
		CredentialTypeIsNotSupported,
		FailedToCheckCredentials
	}
}
