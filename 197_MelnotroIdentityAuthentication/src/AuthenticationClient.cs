/*
 * Runs the browser-based authorization code flow with PKCE, plus token exchange and refresh, and
 * turns the token responses into AuthResult objects. Each public async method wraps a private
 * worker in ExecuteWithTimeoutAsync, and each synchronous twin blocks on its async version. The
 * authorize and exchange paths first make sure the configuration holds scopes; if it has none,
 * they fetch scopes and store them on that shared configuration, so later calls reuse them. All
 * HTTP work is delegated to the action-wait and authentication service clients.
 */
using Melnotro.Identity.Authentication.Exceptions;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using IdentityModel.Client;
using System.Web;
using System.Runtime.InteropServices;

namespace Melnotro.Identity.Authentication
{
    public class AuthenticationClient : IAuthenticationClient
    {
        private readonly IAuthenticationClientConfiguration configuration;
        private readonly IActionWaitServiceClient actionWaitServiceClient;
        private readonly IAuthenticationServiceClient authenticationServiceClient;

        public AuthResult Authorize(
            bool offlineAccess = false,
            int timeout = 0,
            CancellationToken cancellationToken = default)
        {
            // Blocks until the async flow finishes; GetResult rethrows the original exception
            // rather than an AggregateException.
            return AuthorizeAsync(offlineAccess, timeout, cancellationToken).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public async Task<AuthResult> AuthorizeAsync(
            bool offlineAccess = false,
            int timeout = 0,
            CancellationToken cancellationToken = default)
        {
            return await ExecuteWithTimeoutAsync(
                ct => AuthorizeInternalAsync(
                    offlineAccess,
                    ct
                ),
                timeout,
                cancellationToken
            ).ConfigureAwait(false);
        }

        private async Task<AuthResult> AuthorizeInternalAsync(
             bool offlineAccess,
             CancellationToken cancellationToken)
        {
            // Scopes must be in place before GetAuthorizationUrl builds the scope parameter,
            // because that method throws when the scope set is empty.
            await EnsureScopes(offlineAccess, cancellationToken).ConfigureAwait(false);

            // The random id is sent both as the OAuth state in the browser URL and as the
            // request_id posted to the wait service, tying the awaited result to this sign-in.
            string requestId = Guid.NewGuid().ToString();
            // The verifier stays in memory and goes only into the token request; the browser URL
            // carries just its SHA-256 challenge.
            string codeVerifier = Helper.CreateVerifier();
            string challenge = Helper.CreateSha256Challenge(codeVerifier);

            // Started but not awaited yet, so the wait call is already in flight while the browser
            // is opened.
            var awaitTask = actionWaitServiceClient.Await(
                requestId,
                cancellationToken
            ).ConfigureAwait(false);

            Helper.OpenBrowser(
                authenticationServiceClient.GetAuthorizationUrl(challenge, requestId),
                configuration.BrowserLocation,
                configuration.BrowserStartupParameters
            );

            var headers = await awaitTask;

            // A non-empty error entry ends the flow as a cancellation; if no error is present and
            // the code key is missing, the dictionary lookup below throws KeyNotFoundException.
            if (headers.ContainsKey("error") && !string.IsNullOrEmpty(headers["error"]))
            {
                throw new AuthenticationCanceledException(headers["error"]);
            }

            string code = headers["code"];

            var response = await authenticationServiceClient.RequestToken(
                code,
                codeVerifier,
                cancellationToken
            ).ConfigureAwait(false);

            // Besides mapping the tokens, this may fetch a secure token when an Itar service URL
            // is configured.
            return await ToAuthResultAsync(response, cancellationToken).ConfigureAwait(false);

        }

        /// <summary>
        /// Creates its own HttpClient whose timeout is HttpTimeout seconds. For example, the
        /// default 600 gives a ten-minute limit per request, and that limit also bounds the wait
        /// call.
        /// </summary>
        public AuthenticationClient(
            IAuthenticationClientConfiguration configuration)
            : this(configuration, new HttpClient() { Timeout = new TimeSpan(0, 0, configuration.HttpTimeout) })
        {
        }

        /// <summary>
        /// Both service clients share this one HttpClient, and this class never disposes it.
        /// </summary>
        public AuthenticationClient(
            IAuthenticationClientConfiguration configuration,
            HttpClient httpClient)
        {
            this.configuration = configuration;
            authenticationServiceClient = new AuthenticationServiceClient(configuration, httpClient);
            actionWaitServiceClient = new ActionWaitServiceClient(configuration, httpClient);
        }

        /// <summary>
        /// Uses the given service clients as they are, so no HttpClient is created.
        /// </summary>
        public AuthenticationClient(
            IAuthenticationClientConfiguration configuration,
            IActionWaitServiceClient actionWaitServiceClient,
            IAuthenticationServiceClient authenticationServiceClient)
        {
            this.configuration = configuration;
            this.actionWaitServiceClient = actionWaitServiceClient;
            this.authenticationServiceClient = authenticationServiceClient;
        }

        private async Task<AuthResult> ToAuthResultAsync(
            TokenResponse value,
            CancellationToken cancellationToken)
        {
            // Error replies arrive as TokenResponse objects rather than exceptions, including
            // transport failures converted by the service client; here they are rethrown as a
            // plain Exception carrying the error text.
            if (value == null)
                throw new ArgumentNullException(nameof(value));

            if (value.IsError)
                throw new Exception(value.Error);

            var result = new AuthResult()
            {
                AccessToken = value.AccessToken,
                RefreshToken = value.RefreshToken,
                IdentityToken = value.IdentityToken,
                AccessTokenExpiresIn = value.ExpiresIn
            };

            // A secure token is requested only when there is an access token and an Itar service
            // URL. The access token is exchanged at the Itar endpoint (secure true). An error
            // reply aborts the whole result, while a null reply leaves SecureToken null and
            // SecureTokenExpiresIn 0.
            if (!string.IsNullOrEmpty(value.AccessToken) && !string.IsNullOrEmpty(configuration.ItarServiceUrl))
            {
                var secureResult = await authenticationServiceClient.ExchangeToken(value.AccessToken, true, cancellationToken).ConfigureAwait(false);
                if (secureResult != null && secureResult.IsError)
                    throw new Exception(secureResult.Error);
                result.SecureToken = secureResult?.AccessToken;
                result.SecureTokenExpiresIn = secureResult?.ExpiresIn ?? 0;
            }
            return result;
        }

        /// <summary>
        /// A timeout of zero or less runs the work with no limit. Otherwise the timeout is in
        /// milliseconds and races a Task.Delay: for example, with 5000 and work needing 7 seconds,
        /// TimeoutException is thrown after about 5 seconds.
        /// </summary>
        private static async Task<T> ExecuteWithTimeoutAsync<T>(
            Func<CancellationToken, Task<T>> valueFactory,
            int timeout,
            CancellationToken cancellationToken = default)
        {
            if (timeout <= 0)
            {
                return await valueFactory(cancellationToken).ConfigureAwait(false);
            }

            var valueTask = valueFactory(cancellationToken);
            var winner = await Task.WhenAny(valueTask, Task.Delay(timeout)).ConfigureAwait(false);
            return winner != valueTask
                ? throw new TimeoutException()
                : valueTask.Result;
        }

        /// <summary>
        /// Calls the service only while the configuration has no scopes, then stores them, so
        /// offlineAccess matters only on the call that fills them. The returned set also includes
        /// the workspace scope added by GetScopes.
        /// </summary>
        private async Task<IEnumerable<string>> EnsureScopes(
            bool offlineAccess,
            CancellationToken cancellationToken)
        {
            if (!configuration.HasScopes())
            {
                configuration.Scopes = await authenticationServiceClient.RequestScopes(offlineAccess, cancellationToken).ConfigureAwait(false);
            }
            return configuration.GetScopes();
        }

        public AuthResult ExchangeToken(
            string accessToken,
            bool secure,
            bool offlineAccess = false,
            int timeout = 0,
            CancellationToken cancellationToken = default)
        {
            return ExchangeTokenAsync(accessToken, secure, offlineAccess, timeout, cancellationToken).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public async Task<AuthResult> ExchangeTokenAsync(
            string accessToken,
            bool secure,
            bool offlineAccess = false,
            int timeout = 0,
            CancellationToken cancellationToken = default)
        {
            return await ExecuteWithTimeoutAsync(
                ct => ExchangeTokenInternalAsync(
                    accessToken,
                    secure,
                    offlineAccess,
                    ct
                ),
                timeout,
                cancellationToken
            ).ConfigureAwait(false);
        }

        private async Task<AuthResult> ExchangeTokenInternalAsync(
            string accessToken,
            bool secure,
            bool offlineAccess,
            CancellationToken cancellationToken)
        {
            await EnsureScopes(offlineAccess, cancellationToken).ConfigureAwait(false);

            var response = await authenticationServiceClient.ExchangeToken(
                accessToken,
                secure,
                cancellationToken
            ).ConfigureAwait(false);

            if (response.IsError)
            {
                throw new Exception(response.Error);
            }

            var result = new AuthResult()
            {
                IdentityToken = response.IdentityToken,
                RefreshToken = response.RefreshToken
            };

            // The secure flag decides which pair of AuthResult fields receives the returned access
            // token and expiry; no extra secure exchange happens on this path.
            if (secure)
            {
                result.SecureToken = response.AccessToken;
                result.SecureTokenExpiresIn = response.ExpiresIn;
            }
            else
            {
                result.AccessToken = response.AccessToken;
                result.AccessTokenExpiresIn = response.ExpiresIn;
            }
            return result;
        }

        /// <summary>
        /// Can trigger a scope fetch, which also writes the scopes onto the shared configuration.
        /// </summary>
        public Task<IEnumerable<string>> GetClientScopes(
            bool offlineAccess = false,
            CancellationToken cancellationToken = default)
        {
            return EnsureScopes(offlineAccess, cancellationToken);
        }

        public void Logout(string identityToken = null)
        {
            // Uses LogoutUrl when it is set; otherwise the end-session URL is derived from
            // AuthServiceUrl, and deriving it throws if AuthServiceUrl is empty.
            var connectEndSessionUrl = configuration.LogoutUrl ?? new AuthenticationUrlCollection(configuration).ConnectEndSessionUrl.AbsoluteUri;
            Helper.OpenBrowser(
                GetConnectEndSessionUrl(connectEndSessionUrl,identityToken),
                configuration.BrowserLocation,
                configuration.BrowserStartupParameters
            );
        }

        /// <summary>
        /// This form needs no configuration; an empty browserLocation means the default browser on
        /// Windows.
        /// </summary>
        public static void Logout(string logoutUrl, string identityToken, string browserLocation = "", string browserArgs = "")
        {
             logoutUrl = GetConnectEndSessionUrl(logoutUrl, identityToken);
            Helper.OpenBrowser(logoutUrl, browserLocation, browserArgs);
        }

        /// <summary>
        /// Returns the URL unchanged for a null or empty token. Otherwise it sets id_token_hint
        /// while keeping other query values, so a query x=1 with token t becomes
        /// x=1&amp;id_token_hint=t, and any earlier hint is replaced.
        /// </summary>
        private static string GetConnectEndSessionUrl(string connectEnsSessionUrl,string identityToken)
        {
            if (string.IsNullOrEmpty(identityToken))
            {
                return connectEnsSessionUrl;
            }
            UriBuilder uri = new UriBuilder(connectEnsSessionUrl);
            var query = HttpUtility.ParseQueryString(uri.Query);
            query["id_token_hint"] = identityToken;
            uri.Query = query.ToString();
            return uri.Uri.AbsoluteUri;
        }

        public AuthResult RefreshToken(
            string refreshToken,
            bool secure,
            bool offlineAccess = false,
            int timeout = 0,
            CancellationToken cancellationToken = default)
        {
            return RefreshTokenAsync(refreshToken, secure, offlineAccess, timeout, cancellationToken).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public async Task<AuthResult> RefreshTokenAsync(
            string refreshToken,
            bool secure,
            bool offlineAccess = false,
            int timeout = 0,
            CancellationToken cancellationToken = default)
        {
            return await ExecuteWithTimeoutAsync(
                ct => RefreshTokenInternalAsync(refreshToken, secure, offlineAccess, ct),
                timeout,
                cancellationToken
            ).ConfigureAwait(false);
        }

        private async Task<AuthResult> RefreshTokenInternalAsync(
              string refreshToken,
              bool secure,
              bool offlineAccess,
              CancellationToken cancellationToken)
        {
            // Unlike exchange, refresh does not load scopes first, and the refresh request carries
            // no scope field.
            var response = await authenticationServiceClient.RefreshToken(
                refreshToken,
                secure,
                cancellationToken
            ).ConfigureAwait(false);

            if (response.IsError)
            {
                throw new Exception(response.Error);
            }

            var result = new AuthResult()
            {
                IdentityToken = response.IdentityToken,
                RefreshToken = response.RefreshToken
            };

            if (secure)
            {
                result.SecureToken = response.AccessToken;
                result.SecureTokenExpiresIn = response.ExpiresIn;
            }
            else
            {
                result.AccessToken = response.AccessToken;
                result.AccessTokenExpiresIn = response.ExpiresIn;
            }
            return result;
        }
    }
}
