/*
 * Credential kinds for custom pricing APIs, written to JSON by name; ClientSecret, UserPass and
 * ApiKey take 1, 2 and 3.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartSources
{
	[JsonConverter(typeof(StringEnumConverter))]
	public enum CustomPricingApiCredentialType
	{
		Undefined = 0,
		ClientSecret,
		UserPass,
		ApiKey
	}
}
