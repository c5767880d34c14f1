/*
 * Carries the credential type, client id and user name with no secret fields;
 * CustomPricingApiCredentials adds the secrets. Null strings are still written to JSON as explicit
 * nulls.
 */
using Newtonsoft.Json;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartSources
{
    public class CustomPricingApiCredentialsPublicInfo
    {
        public CustomPricingApiCredentialType CredentialsType { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public string? ClientId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public string? UserName { get; set; }
    }
}
