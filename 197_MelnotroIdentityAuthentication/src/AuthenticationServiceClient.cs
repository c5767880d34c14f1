/*
 * Builds and sends the OAuth requests: the browser authorization URL with a PKCE challenge, the
 * authorization-code, token-exchange and refresh-token posts, and a GET for the client's scopes.
 * The token calls share one pattern: check the application id, build form content, then let
 * PerformTokenRequest turn the reply, or any failure other than cancellation, into a
 * TokenResponse. Callers therefore inspect IsError instead of catching. The secure flag selects
 * the Itar token endpoint and adds a secure field. Scopes are read from the configuration on each
 * call, so they must already be filled for the URL and exchange paths.
 */
using Melnotro.Identity.Authentication.Exceptions;
using IdentityModel.Client;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace Melnotro.Identity.Authentication
{
    public class AuthenticationServiceClient : IAuthenticationServiceClient
    {
        private readonly IAuthenticationUrlCollection authUrls;
        private readonly IAuthenticationClientConfiguration configuration;
        private readonly HttpClient httpClient;

        public AuthenticationServiceClient(
            IAuthenticationClientConfiguration configuration,
            HttpClient httpClient)
        {
            this.configuration = configuration;
            this.httpClient = httpClient;
            authUrls = new AuthenticationUrlCollection(configuration);
        }

        /// <summary>
        /// The redirect URI here is the auth-complete endpoint, and RequestToken sends the same
        /// value with the code, as the token endpoint requires them to match.
        /// </summary>
        public string GetAuthorizationUrl(string codeChallenge, string requestId)
        {
            // A collection parsed from an empty string URL-encodes its values in ToString, so the
            // space-separated scopes and the redirect URI are escaped.
            var parsedQuery = HttpUtility.ParseQueryString(string.Empty);
            parsedQuery["client_id"] = configuration.ApplicationId;
            parsedQuery["response_type"] = "code";
            parsedQuery["scope"] = GetScopes();
            parsedQuery["redirect_uri"] = new AuthenticationUrlCollection(configuration).AuthCompleteUrl.AbsoluteUri;
            parsedQuery["code_challenge"] = codeChallenge;
            parsedQuery["state"] = requestId;
            parsedQuery["code_challenge_method"] = "S256";

            // Assigning Query replaces any query already present on the authorize URL.
            var uri = new UriBuilder(new AuthenticationUrlCollection(configuration).ConnectAuthorizeUrl)
            {
                Query = parsedQuery.ToString()
            };

            return uri.Uri.AbsoluteUri;
        }

        public async Task<TokenResponse> RequestToken(
            string authorizationCode,
            string codeVerifier,
            CancellationToken cancellationToken)
        {
            // Empty strings fail just like null, and all three checks run before any HTTP call is
            // made.
            if (string.IsNullOrEmpty(configuration.ApplicationId))
            {
                throw new ArgumentNullException("configuration.ApplicationId");
            }
            if (string.IsNullOrEmpty(authorizationCode))
            {
                throw new ArgumentNullException("authorizationCode");
            }

            if (string.IsNullOrEmpty(codeVerifier))
            {
                throw new ArgumentNullException("codeVerifier");
            }

            using (var request = new HttpRequestMessage(HttpMethod.Post, authUrls.ConnectTokenUrl))
            {
                request.Content = CreateTokenRequestContent(
                    authorizationCode,
                    codeVerifier,
                    configuration.ApplicationId,
                    configuration.ClientSecret,
                    authUrls.AuthCompleteUrl.AbsoluteUri);
                return await PerformTokenRequest(
                    httpClient,
                    request,
                    cancellationToken
                ).ConfigureAwait(false);
            }
        }

        public async Task<TokenResponse> ExchangeToken(
            string accessToken,
            bool secure,
            CancellationToken cancellationToken)
        {
            if (string.IsNullOrEmpty(configuration.ApplicationId))
            {
                throw new ArgumentNullException("configuration.ApplicationId");
            }
            // GetTokenEndpoint throws when secure is true but no Itar service URL is configured.
            using (var request = new HttpRequestMessage(HttpMethod.Post, GetTokenEndpoint(secure)))
            {
                // GetScopes throws when there are no scopes and no workspace id, so exchange needs
                // scopes loaded or preset beforehand.
                request.Content = CreateTokenExchangeContent(
                    accessToken,
                    secure,
                    GetScopes(),
                    configuration.ApplicationId,
                    configuration.ClientSecret);
                return await PerformTokenRequest(
                    httpClient,
                    request,
                    cancellationToken
                ).ConfigureAwait(false);
            }
        }

        public async Task<TokenResponse> RefreshToken(
            string refreshToken,
            bool secure,
            CancellationToken cancellationToken)
        {
            if (string.IsNullOrEmpty(configuration.ApplicationId))
            {
                throw new ArgumentNullException("configuration.ApplicationId");
            }

            using (var request = new HttpRequestMessage(HttpMethod.Post, GetTokenEndpoint(secure)))
            {
                request.Content = CreateTokenRefreshContent(
                    refreshToken,
                    secure,
                    configuration.ApplicationId,
                    configuration.ClientSecret);
                return await PerformTokenRequest(
                    httpClient,
                    request,
                    cancellationToken
                ).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Sends clientId and includeOfflineAccess, which bool.ToString writes as True or False,
        /// and expects a JSON array of strings. An error status, an empty body that deserializes to
        /// null, or an empty array all throw AuthException.
        /// </summary>
        public async Task<IEnumerable<string>> RequestScopes(
            bool offlineAccess = false,
            CancellationToken cancellationToken = default)
        {
            if (string.IsNullOrEmpty(configuration.ApplicationId))
            {
                throw new ArgumentNullException("configuration.ApplicationId");
            }
            var parsedQuery = HttpUtility.ParseQueryString(string.Empty);
            parsedQuery["clientId"] = configuration.ApplicationId;
            parsedQuery["includeOfflineAccess"] = offlineAccess.ToString();
            var uri = new UriBuilder(authUrls.ClientScopesUrl)
            {
                Query = parsedQuery.ToString()
            };

            using (var response = await httpClient.GetAsync(uri.Uri, HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    throw new AuthException("Authentication Service response error: " + response.ReasonPhrase);
                }
                var responseJson = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                var scopesString = JsonConvert.DeserializeObject<List<string>>(responseJson);
                if (scopesString == null || scopesString.Count == 0)
                {
                    throw new AuthException("Authentication Service response error: scopes are empty");
                }
                return scopesString;
            }
        }

        private Uri GetTokenEndpoint(bool secure)
        {
            // Plain requests go to the token URL under AuthServiceUrl, and secure ones to the
            // token URL under ItarServiceUrl.
            return !secure ? authUrls.ConnectTokenUrl : authUrls.ConnectTokenItarUrl;
        }

        private string GetScopes()
        {
            // Joins scopes with single spaces, so openid and profile become "openid profile". An
            // empty result throws, which happens when Scopes is null or empty and no workspace id
            // is set.
            var scopesString = string.Join(" ", configuration.GetScopes());
            if (string.IsNullOrEmpty(scopesString))
            {
                throw new ArgumentNullException("configuration.Scopes");
            }
            return scopesString;
        }

        private static FormUrlEncodedContent CreateTokenRequestContent(
            string authorizationCode,
            string codeVerifier,
            string clientId,
            string clientSecret,
            string redirectUrl)
        {
            // Capacity 6 covers the four fields plus client_id and client_secret.
            var content = new List<KeyValuePair<string, string>>(6)
            {
                new KeyValuePair<string, string>("grant_type", "authorization_code"),
                new KeyValuePair<string, string>("code", authorizationCode),
                new KeyValuePair<string, string>("redirect_uri", redirectUrl),
                new KeyValuePair<string, string>("code_verifier", codeVerifier)
            };
            AddClientIdAndSecret(clientId, clientSecret, content);
            return new FormUrlEncodedContent(content);
        }

        private static FormUrlEncodedContent CreateTokenExchangeContent(
            string accessToken,
            bool secure,
            string scopes,
            string clientId,
            string clientSecret)
        {
            // The capacity is only a starting size; secure, client_id and client_secret can bring
            // the list to seven entries.
            var content = new List<KeyValuePair<string, string>>(5)
            {
                new KeyValuePair<string, string>("grant_type", "urn:ietf:params:oauth:grant-type:token-exchange"),
                new KeyValuePair<string, string>("subject_token", accessToken),
                new KeyValuePair<string, string>("subject_token_type", "urn:ietf:params:oauth:token-type:access_token"),
                new KeyValuePair<string, string>("scope", scopes)
            };
            // Secure and client fields go last; form order does not change their meaning.
            AddSecureIfNeeded(secure, content);
            AddClientIdAndSecret(clientId, clientSecret, content);

            return new FormUrlEncodedContent(content);
        }

        private static FormUrlEncodedContent CreateTokenRefreshContent(
            string refreshToken,
            bool secure,
            string clientId,
            string clientSecret)
        {
            var content = new List<KeyValuePair<string, string>>(4)
            {
                new KeyValuePair<string, string>("grant_type", "refresh_token"),
                new KeyValuePair<string, string>("refresh_token", refreshToken)
            };
            AddSecureIfNeeded(secure, content);
            AddClientIdAndSecret(clientId, clientSecret, content);

            return new FormUrlEncodedContent(content);
        }

        private static void AddSecureIfNeeded(bool secure, List<KeyValuePair<string, string>> data)
        {
            if (secure)
            {
                data.Add(new KeyValuePair<string, string>("secure", "1"));
            }
        }

        private static void AddClientIdAndSecret(string clientId, string clientSecret, List<KeyValuePair<string, string>> content)
        {
            content.Add(new KeyValuePair<string, string>("client_id", clientId));
            // client_secret is added only when one is configured, so without it just client_id is
            // posted.
            if (!string.IsNullOrEmpty(clientSecret))
            {
                content.Add(new KeyValuePair<string, string>("client_secret", clientSecret));
            }
        }

        /// <summary>
        /// Every exception except OperationCanceledException becomes an error TokenResponse.
        /// HttpClient timeouts surface as TaskCanceledException, a kind of
        /// OperationCanceledException, so both timeouts and cancellation still reach the caller as
        /// exceptions.
        /// </summary>
        private static async Task<TokenResponse> PerformTokenRequest(
            HttpClient http, 
            HttpRequestMessage request, 
            CancellationToken cancellationToken)
        {
            try
            {
                using (var response = await http.SendAsync(request, HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false))
                {
                    // IdentityModel parses the body into a TokenResponse and reports non-success
                    // statuses through IsError and Error instead of throwing.
                    return await ProtocolResponse.FromHttpResponseAsync<TokenResponse>(response).ConfigureAwait(false);
                }
            }
            catch (Exception ex) when (!(ex is OperationCanceledException))
            {
                return ProtocolResponse.FromException<TokenResponse>(ex);
            }
        }
    }
}
