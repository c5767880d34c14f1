/*
 * Declares the identity server calls: building an authorization URL, redeeming an authorization
 * code, exchanging or refreshing tokens, and listing client scopes. Token calls return
 * IdentityModel TokenResponse objects.
 */
using IdentityModel.Client;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Identity.Authentication
{
    public interface IAuthenticationServiceClient
    {
        string GetAuthorizationUrl(string codeChallenge, string requestId);
        /// <summary>
        /// The codeVerifier should pair with the codeChallenge that was given to
        /// GetAuthorizationUrl for the same login.
        /// </summary>
        Task<TokenResponse> RequestToken(string authorizationCode, string codeVerifier, CancellationToken cancellationToken);
        Task<TokenResponse> ExchangeToken(string accessToken, bool secure, CancellationToken cancellationToken);
        Task<TokenResponse> RefreshToken(string refreshToken, bool secure, CancellationToken cancellationToken);
        Task<IEnumerable<string>> RequestScopes(bool offlineAccess = false, CancellationToken cancellationToken = default);
    }
}
