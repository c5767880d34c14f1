/*
 * Pairs an identity-provider id with a company display name, bound to the camelCase JSON keys
 * ssoIdpId and companyDisplayName.
 */
using Newtonsoft.Json;

namespace SelsaRix.GarmeTia.Models
{
    public class IdentityProvider
    {
        [JsonProperty("ssoIdpId")]
        public string SsoIdpId { get; set; }
        [JsonProperty("companyDisplayName")]
        public string CompanyDisplayName { get; set; }
    }
}
