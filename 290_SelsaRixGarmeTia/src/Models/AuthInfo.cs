/*
 * Two plain structs whose snake_case public fields match token response keys by name: one holds
 * access and refresh tokens, the other holds scope, an ID token and an xsrf value. Because they
 * are structs, a missing expires_in reads as 0.
 */
using SelsaRix.GarmeTia.Enums;
using SelsaRix.GarmeTia.Services;

namespace SelsaRix.GarmeTia.Models
{
    public struct AccessTokenInfo
    {
        public string access_token;
        public string refresh_token;
        public string token_type;
        public int expires_in;
    }

    public struct TokenInfo
    {
        public string token_type;
        public int expires_in;
        public string access_token;
        public string scope;
        public string id_token;
        public string xsrf;
    }

}
