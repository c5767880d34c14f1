using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Identity.Authentication
{
    /// <summary>
    /// Provides functionality for performing authentication with the identity server once instatiated
    /// </summary>
    public interface IAuthenticationClient
    {
        /// <summary>
        /// Send an authorization request.  Makes use of the Proof Key for Code Exchange (PKCE) OpenId Connect for authentication.
        /// </summary>
        /// <returns>Awaitable <see cref="AuthResult" /> that will wait for the authentication process to complete
        /// and will indicates whether the authentication request succeded or failed and provides with the tokens on success</returns>
        /// <param name="offlineAccess">Include offline_access scope to indicate that this identity application needs to handle refresh tokens.</param>
        /// <param name="timeout">Specify a timeout (in seconds) to wait for the operation to complete.  Can be used to abort logins in the background.  Default is 0 to indicate there is no timeout.</param>
        /// <param name="cancellationToken">Cancellation Token to abort login operation from a user interface</param>
        Task<AuthResult> AuthorizeAsync(bool offlineAccess = false, int timeout = 0, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Send an authorization request.  Makes use of the Proof Key for Code Exchange (PKCE) OpenId Connect for authentication.
        /// </summary>
        /// <returns><see cref="AuthResult" /> that indicates whether the authentication request succeded or failed and provides with the tokens on success</returns>
        /// <param name="offlineAccess">Include offline_access scope to indicate that this identity application needs to handle refresh tokens.</param>
        /// <param name="timeout">Specify a timeout (in seconds) to wait for the operation to complete.  Can be used to abort logins in the background.  Default is 0 to indicate there is no timeout.</param>
        /// <param name="cancellationToken">Cancellation Token to abort login operation from a user interface</param>
        AuthResult Authorize(bool offlineAccess = false, int timeout = 0, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Terminate a login session immediately.  Does not send a logout request, just terminates the login session
        /// </summary>
        /// <param name="identityToken">When included will notify the identity server to logout the user associated with the specified identity token</param>
        void Logout(string identityToken = null);

        /// <summary>
        /// Request that the authentication service send a list of authorized scopes for the configured client
        /// </summary>
        /// <returns>An awaitable that when complete returns the list of scopes</returns>
        Task<IEnumerable<string>> GetClientScopes(bool offlineAccess = false, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Requests that the authentication service exchange a token for a different token type
        /// </summary>
        /// <param name="accessToken">The access token to exchange</param>
        /// <param name="secure">When true, the caller call Itar state for the server.</param>
        /// <param name="offlineAccess">Include offline_access scope to indicate that this identity application needs to handle refresh tokens.</param>
        /// <param name="timeout">Specify a timeout (in seconds) to wait for the operation to complete.  Can be used to abort logins in the background.  Default is 0 to indicate there is no timeout.</param>
        /// <param name="cancellationToken">Cancellation Token to abort login operation from a user interface</param>
        /// <returns><see cref="AuthResult" /> with a tokens on success.</returns>
        Task<AuthResult> ExchangeTokenAsync(string accessToken, bool secure, bool offlineAccess = false, int timeout = 0, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Requests that the authentication service exchange a token for a different token type
        /// </summary>
        /// <param name="accessToken">The access token to exchange</param>
        /// <param name="secure">When true, the caller call Itar state for the server.</param>
        /// <param name="offlineAccess">Include offline_access scope to indicate that this identity application needs to handle refresh tokens.</param>
        /// <param name="timeout">Specify a timeout (in seconds) to wait for the operation to complete.  Can be used to abort logins in the background.  Default is 0 to indicate there is no timeout.</param>
        /// <param name="cancellationToken">Cancellation Token to abort login operation from a user interface</param>
        /// <returns><see cref="AuthResult" /> with a tokens on success.</returns>
        AuthResult ExchangeToken(string accessToken, bool secure, bool offlineAccess = false, int timeout = 0, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Requests that the authentication service refresh a token
        /// </summary>
        /// <param name="refreshToken">The refresh token to exchange</param>
        /// <param name="secure">When true, the caller call Itar state for the server.</param>
        /// <param name="offlineAccess">Include offline_access scope to indicate that this identity application needs to handle refresh tokens.</param>
        /// <param name="timeout">Specify a timeout (in seconds) to wait for the operation to complete.  Can be used to abort logins in the background.  Default is 0 to indicate there is no timeout.</param>
        /// <param name="cancellationToken">Cancellation Token to abort login operation from a user interface</param>
        /// <returns>An awaitable <see cref="AuthResult" />, with a tokens on success.</returns>
        Task<AuthResult> RefreshTokenAsync(string refreshToken, bool secure, bool offlineAccess = false, int timeout = 0, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Requests that the authentication service refresh a token
        /// </summary>
        /// <param name="refreshToken">The refresh token to exchange</param>
        /// <param name="secure">When true, the caller call Itar state for the server.</param>
        /// <param name="offlineAccess">Include offline_access scope to indicate that this identity application needs to handle refresh tokens.</param>
        /// <param name="timeout">Specify a timeout (in seconds) to wait for the operation to complete.  Can be used to abort logins in the background.  Default is 0 to indicate there is no timeout.</param>
        /// <param name="cancellationToken">Cancellation Token to abort login operation from a user interface</param>
        /// <returns><see cref="AuthResult" />, with the tokens on success.</returns>
        AuthResult RefreshToken(string refreshToken, bool secure, bool offlineAccess = false, int timeout = 0, CancellationToken cancellationToken = default(CancellationToken));
    }
}
