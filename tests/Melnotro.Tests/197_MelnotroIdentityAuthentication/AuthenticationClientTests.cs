/*
 * Tests AuthenticationClient and AuthenticationServiceClient by giving their HttpClient a handler
 * that records each request with its body and answers from a function. Every test builds its own
 * client from Configuration. It then reads the recorded URLs and form fields to check the grant
 * sent and the endpoint chosen by call type and secure flag. It also checks how error answers,
 * network failures, timeouts and an empty scope list come back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Melnotro.Identity.Authentication;
using Melnotro.Identity.Authentication.Exceptions;
using Xunit;

namespace Melnotro.Tests.IdentityAuthentication
{
    /// <summary>
    /// The authentication client against a recording HTTP handler: which request each job sends to
    /// which endpoint, how the answers and failures come back.
    /// </summary>
    public class AuthenticationClientTests
    {
        private sealed class RecordingHandler : HttpMessageHandler
        {
            private readonly Func<HttpRequestMessage, HttpResponseMessage> answer;
            public readonly List<(HttpRequestMessage Request, string Body)> Requests = new List<(HttpRequestMessage, string)>();

            public RecordingHandler(Func<HttpRequestMessage, HttpResponseMessage> answer) => this.answer = answer;

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // The body is read and stored as text during the send, so Form can parse it after
                // the client has finished with the request.
                var body = request.Content == null ? null : await request.Content.ReadAsStringAsync();
                Requests.Add((request, body));
                return answer(request);
            }

            /// <summary>
            /// Splits a form-urlencoded body into decoded name/value pairs; a field sent twice
            /// would make ToDictionary throw.
            /// </summary>
            public Dictionary<string, string> Form(int index) =>
                Requests[index].Body.Split('&').Select(p => p.Split('='))
                    .ToDictionary(p => WebUtility.UrlDecode(p[0]), p => WebUtility.UrlDecode(p[1]));
        }

        private static HttpResponseMessage Json(HttpStatusCode status, string json) =>
            new HttpResponseMessage(status) { Content = new StringContent(json, Encoding.UTF8, "application/json") };

        /// <summary>
        /// The auth URL has no trailing slash and the ITAR URL has one, yet both become
        /// .../connect/token in the tests below.
        /// </summary>
        private static AuthenticationClientConfiguration Configuration() => new AuthenticationClientConfiguration
        {
            ApplicationId = "app-1",
            AuthServiceUrl = "http://localhost/auth",
            ItarServiceUrl = "http://localhost/itar/",
            Scopes = new List<string> { "openid" },
            WorkspaceId = "ws1",
        };

        [Fact]
        public void SecureExchangePostsTokenExchangeToItarEndpointAndReturnsSecureToken()
        {
            var handler = new RecordingHandler(r => Json(HttpStatusCode.OK,
                "{\"access_token\":\"secure-1\",\"expires_in\":60,\"token_type\":\"Bearer\"}"));
            var client = new AuthenticationClient(Configuration(), new HttpClient(handler));

            // secure: true sends the request to the ITAR service and puts the answer in the Secure
            // fields, leaving AccessToken null.
            var result = client.ExchangeToken("subject-1", secure: true);

            Assert.Equal("secure-1", result.SecureToken);
            Assert.Equal(60, result.SecureTokenExpiresIn);
            Assert.Null(result.AccessToken);
            Assert.Equal("http://localhost/itar/connect/token", handler.Requests[0].Request.RequestUri.AbsoluteUri);
            var form = handler.Form(0);
            Assert.Equal("urn:ietf:params:oauth:grant-type:token-exchange", form["grant_type"]);
            Assert.Equal("subject-1", form["subject_token"]);
            Assert.Equal("urn:ietf:params:oauth:token-type:access_token", form["subject_token_type"]);
            // The scope is the workspace scope built from WorkspaceId, a365:workspace:ws1, plus
            // the configured openid; it is sorted because the order within the space-separated
            // string is not part of the check.
            Assert.Equal(new[] { "a365:workspace:ws1", "openid" }, form["scope"].Split(' ').OrderBy(s => s, StringComparer.Ordinal));
            Assert.Equal("1", form["secure"]);
            Assert.Equal("app-1", form["client_id"]);
            // No secret configured: a public client sends none.
            Assert.False(form.ContainsKey("client_secret"));
        }

        [Fact]
        public void RefreshPostsRefreshGrantToAuthEndpointWithoutScopesOrSecureFlag()
        {
            var handler = new RecordingHandler(r => Json(HttpStatusCode.OK,
                "{\"access_token\":\"access-2\",\"refresh_token\":\"refresh-2\",\"id_token\":\"id-2\",\"expires_in\":30}"));
            var configuration = Configuration();
            configuration.Scopes = null;
            configuration.ClientSecret = "secret";
            var client = new AuthenticationClient(configuration, new HttpClient(handler));

            // Even with Scopes null only one request is sent, so refreshing does not fetch scopes,
            // unlike the exchange in the scope test below.
            var result = client.RefreshToken("refresh-1", secure: false);

            Assert.Equal("access-2", result.AccessToken);
            Assert.Equal("refresh-2", result.RefreshToken);
            Assert.Equal("id-2", result.IdentityToken);
            Assert.Single(handler.Requests);
            Assert.Equal("http://localhost/auth/connect/token", handler.Requests[0].Request.RequestUri.AbsoluteUri);
            var form = handler.Form(0);
            Assert.Equal("refresh_token", form["grant_type"]);
            Assert.Equal("refresh-1", form["refresh_token"]);
            // A configured ClientSecret is sent as client_secret.
            Assert.Equal("secret", form["client_secret"]);
            Assert.False(form.ContainsKey("secure"));
            Assert.False(form.ContainsKey("scope"));
        }

        [Fact]
        public void ServerErrorAndNetworkFailureBecomeExceptionsWithTheirText()
        {
            var refused = new AuthenticationClient(Configuration(), new HttpClient(new RecordingHandler(r =>
                Json(HttpStatusCode.BadRequest, "{\"error\":\"invalid_grant\"}"))));
            // The error field of the 400 answer becomes the message; Assert.Throws requires
            // exactly Exception, not a subclass.
            Assert.Equal("invalid_grant", Assert.Throws<Exception>(() => refused.RefreshToken("old", false)).Message);

            // The HttpRequestException thrown by the handler comes out as a plain Exception whose
            // message includes its text.
            var unreachable = new AuthenticationClient(Configuration(), new HttpClient(new RecordingHandler(r =>
                throw new HttpRequestException("no route"))));
            Assert.Contains("no route", Assert.Throws<Exception>(() => unreachable.ExchangeToken("subject", false)).Message);
        }

        [Fact]
        public void ExchangeWithoutConfiguredScopesAsksTheServiceAndRejectsAnEmptyList()
        {
            var handler = new RecordingHandler(r => Json(HttpStatusCode.OK, "[]"));
            var configuration = Configuration();
            configuration.Scopes = null;
            var client = new AuthenticationClient(configuration, new HttpClient(handler));

            // With no configured scopes, the exchange first asks the ClientScopes API, and an
            // empty JSON array ends it with an AuthException.
            var error = Assert.Throws<AuthException>(() => client.ExchangeToken("subject", false));

            Assert.Contains("scopes are empty", error.Message);
            var query = HttpUtility.ParseQueryString(handler.Requests[0].Request.RequestUri.Query);
            Assert.Equal("/auth/api/ClientScopes", handler.Requests[0].Request.RequestUri.AbsolutePath);
            Assert.Equal("app-1", query["clientId"]);
            Assert.Equal("False", query["includeOfflineAccess"]);
        }

        private sealed class SlowHandler : HttpMessageHandler
        {
            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // Task.Delay here ignores the cancellation token, so the 2000 ms wait always runs
                // to its end and the client must give up on its own.
                await Task.Delay(2000);
                return Json(HttpStatusCode.OK, "{\"access_token\":\"late\"}");
            }
        }

        [Fact]
        public void SlowAnswerPastTheTimeoutThrowsTimeoutException()
        {
            var client = new AuthenticationClient(Configuration(), new HttpClient(new SlowHandler()));

            // A timeout of 100 is far below the handler's 2000 ms delay, and the failure surfaces
            // as TimeoutException.
            Assert.Throws<TimeoutException>(() => client.RefreshToken("r", false, timeout: 100));
        }

        [Fact]
        public void AuthorizationUrlCarriesPkceChallengeStateAndRedirect()
        {
            // The handler answers null, which is enough because only the returned URL string is
            // inspected.
            var service = new AuthenticationServiceClient(Configuration(), new HttpClient(new RecordingHandler(r => null)));

            var url = new Uri(service.GetAuthorizationUrl("challenge-1", "request-1"));

            Assert.Equal("/auth/connect/authorize", url.AbsolutePath);
            var query = HttpUtility.ParseQueryString(url.Query);
            Assert.Equal("app-1", query["client_id"]);
            Assert.Equal("code", query["response_type"]);
            Assert.Equal("challenge-1", query["code_challenge"]);
            Assert.Equal("S256", query["code_challenge_method"]);
            Assert.Equal("request-1", query["state"]);
            // The authorize path and the redirect URI are both built on AuthServiceUrl, and the
            // challenge is passed through unchanged with the S256 method.
            Assert.Equal("http://localhost/auth/api/AuthComplete", query["redirect_uri"]);
        }
    }
}
