using Melnotro.Dxp.Edms.UnifiedLogin.Helpers;
using Melnotro.Dxp.Edms.UnifiedLogin.Properties;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Edms.UnifiedLogin.Services;
using Melnotro.Identity.Authentication;

namespace Melnotro.Dxp.Edms.UnifiedLogin.Classes
{
    /// <summary>
    /// Both methods block their caller and return a finished AuthResult rather than a task.
    /// </summary>
    public static class TokenExchanger
    {
        /// <summary>
        /// Exchanges a refresh token for an access token.
        /// </summary>
        /// <param name="serverAddress">Server address needed to get the auth service url.</param>
        /// <param name="refreshToken">Refresh token to exchange to a valid access token.</param>
        /// <param name="applicationID">Application id.</param>
        /// <exception cref="ExchangeTokenException"><paramref name="refreshToken"/> or <paramref name="serverAddress"/> is empty.</exception>
        /// <returns>Current <see cref="AuthResult"/></returns>
        public static AuthResult ExchangeToken(string serverAddress, string refreshToken, string applicationID)
        {
            // The service endpoint lookup finishes before the token checks run, so an empty
            // refresh token still causes a server round trip before it is rejected.
            return RefreshToken(AsyncHelper.RunSync(() => ApiProxy.GetServiceEndpoint(serverAddress, Consts.ServiceKindAuthService)), refreshToken, applicationID);
        }

        /// <summary>
        /// Exchanges a refresh token for an access token.
        /// </summary>
        /// <param name="authServiceUrl">Auth service url.</param>
        /// <param name="refreshToken">Refresh token to exchange to a valid access token.</param>
        /// <param name="applicationID">Application id.</param>
        /// <exception cref="ExchangeTokenException"><paramref name="refreshToken"/> or <paramref name="authServiceUrl"/> is empty.</exception>
        /// <returns>Current <see cref="AuthResult"/></returns>
        public static AuthResult RefreshToken(string authServiceUrl, string refreshToken, string applicationID)
        {
            if (string.IsNullOrEmpty(authServiceUrl))
            {
                throw new ExchangeTokenException(Resources.ErrorAuthServiceAddressEmpty);
            }

            if (string.IsNullOrEmpty(refreshToken))
            {
                throw new ExchangeTokenException(Resources.ErrorRefreshTokenEmpty);
            }

            // The request is built only after both checks pass, so an empty service address or
            // refresh token never reaches ApiProxy.
            var request = new RefreshTokenRequest(applicationID, authServiceUrl, true, refreshToken);
            // Blocks the calling thread until the refresh completes, so on a WPF UI thread the
            // window stops responding for the duration of the network call.
            return AsyncHelper.RunSync(() => ApiProxy.RefreshToken(request));
        }
    }
}
