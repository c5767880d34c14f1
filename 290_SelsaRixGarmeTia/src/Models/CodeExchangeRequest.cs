/*
 * Carries an authorization code, its redirect URI and a code verifier, written under the
 * snake_case JSON keys code, redirect_uri and code_verifier.
 */
using Newtonsoft.Json;

namespace SelsaRix.GarmeTia.Models
{
    // Code exchange request class
    public class CodeExchangeRequest
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("redirect_uri")]
        public string RedirectURI { get; set; }

        [JsonProperty("code_verifier")]
        public string CodeVerifier { get; set; }
    }
}
