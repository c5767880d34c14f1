/*
 * Holds the tokens from one authorize, exchange or refresh call; an expiry stays zero when its
 * token was not set.
 */
namespace Melnotro.Identity.Authentication
{
    public class AuthResult
    {
        public string? IdentityToken { get; set; }
        public string? AccessToken { get; set; }
        public string? SecureToken { get; set; }
        public string? RefreshToken { get; set; }
        public int AccessTokenExpiresIn { get; set; }
        public int SecureTokenExpiresIn { get; set; }
    }
}
