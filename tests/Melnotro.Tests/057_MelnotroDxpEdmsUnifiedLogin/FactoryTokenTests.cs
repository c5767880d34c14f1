/*
 * Tests the unified-login Factory's token calls against an HttpListener on a free loopback port.
 * The constructor finds a port with a probe TcpListener, starts the listener on it, and runs Serve
 * in the background. Serve answers each request from its URL path and form body, and keeps the
 * decoded form in lastForm; the tests read lastForm after each call to check what was sent. The
 * Factory methods report success as a bool and return the token and the error message through out
 * parameters.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Dxp.Edms.UnifiedLogin;
using Xunit;

namespace Melnotro.Tests.UnifiedLogin
{
    /// <summary>
    /// The sign-in service's token jobs without a window: the synchronizer's refresh-to-access
    /// exchange (what ComponentSync calls) and the client's token exchange, against a token endpoint
    /// on this machine, and their error answers.
    /// </summary>
    public class FactoryTokenTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string baseUrl;
        /// <summary>
        /// Written by Serve on its own task and read by the test after the call returns; it holds
        /// only the last request.
        /// </summary>
        private string lastForm;

        public FactoryTokenTests()
        {
            // Port 0 makes the OS choose a free port. The probe is stopped right away so the
            // HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            baseUrl = $"http://localhost:{port}/";
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            // Serve runs without being awaited and ends when the listener closes.
            Task.Run(Serve);
        }

        /// <summary>
        /// Answers api/ClientScopes with one scope and connect/token: refresh token "good" and any
        /// exchange get tokens, anything else invalid_grant.
        /// </summary>
        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // Closing the listener makes GetContextAsync throw, which ends the loop.
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                string form;
                using (var reader = new StreamReader(context.Request.InputStream))
                    form = reader.ReadToEnd();
                // The body is URL-decoded so the checks below and the tests can match plain text
                // such as "a365:workspace:ws-1".
                lastForm = WebUtility.UrlDecode(form);
                string json;
                // The scopes endpoint is matched by path; token requests are told apart only by
                // their form content.
                if (context.Request.Url.AbsolutePath.EndsWith("/api/ClientScopes"))
                    json = "[\"openid\"]";
                else if (lastForm.Contains("grant_type=refresh_token") && lastForm.Contains("refresh_token=good"))
                    json = "{\"access_token\":\"access-1\",\"id_token\":\"id-1\",\"expires_in\":60}";
                else if (lastForm.Contains("grant-type:token-exchange"))
                    json = "{\"access_token\":\"exchanged-1\",\"expires_in\":60}";
                else
                {
                    // Any other grant, for example the refresh token "revoked", gets a 400 with
                    // invalid_grant.
                    context.Response.StatusCode = 400;
                    json = "{\"error\":\"invalid_grant\"}";
                }
                var bytes = Encoding.UTF8.GetBytes(json);
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                // Closing the response sends it; until then the client keeps waiting.
                context.Response.Close();
            }
        }

        /// <summary>
        /// Closing the listener also stops Serve.
        /// </summary>
        public void Dispose() => listener.Close();

        [Fact]
        public void SynchronizerExchangesRefreshTokenForAccessToken()
        {
            var ok = new Factory(true).SynchronizerExchangeRefreshToAccessToken(baseUrl, "good", out var token, out var error);

            Assert.True(ok, error);
            Assert.Equal("access-1", token);
            Assert.Equal(string.Empty, error);
            Assert.Contains("grant_type=refresh_token", lastForm);
            // The synchronizer must send its own client id in the form.
            Assert.Contains("client_id=<SYNCHRONIZER_APP_GUID>", lastForm);
        }

        [Fact]
        public void SynchronizerExchangeFailuresComeBackAsFalseWithMessage()
        {
            var factory = new Factory(true);

            // An empty address fails before any request is made, leaving an empty token and a
            // message naming the cause.
            Assert.False(factory.SynchronizerExchangeRefreshToAccessToken("", "good", out var token, out var error));
            Assert.Equal(string.Empty, token);
            Assert.Equal("Cannot exchange the synchronizer refresh token: The authentication service address is empty.", error);

            // The address is checked before the token.
            Assert.False(factory.SynchronizerExchangeRefreshToAccessToken(baseUrl, "", out _, out error));
            Assert.EndsWith("The refresh token is empty.", error);

            // A refused grant yields false and the prefixed message; the rest of the message comes
            // from the failure.
            Assert.False(factory.SynchronizerExchangeRefreshToAccessToken(baseUrl, "revoked", out token, out error));
            Assert.Equal(string.Empty, token);
            Assert.StartsWith("Cannot exchange the synchronizer refresh token: ", error);
        }

        [Fact]
        public void SecureExchangeReturnsTheSecureTokenForTheLowerCasedWorkspace()
        {
            // The arguments are the authentication address, the ITAR address, the workspace, the
            // subject token and the secure flag.
            var ok = new Factory(true).ExchangeToken(baseUrl, baseUrl + "itar", "WS-1", "subject-1", true, out var token, out var error);

            Assert.True(ok, error);
            Assert.Equal("exchanged-1", token);
            // The workspace id "WS-1" is lower-cased into the scope, giving "a365:workspace:ws-1"
            // after "openid".
            Assert.Contains("scope=openid a365:workspace:ws-1", lastForm);
            Assert.Contains("secure=1", lastForm);
        }

        [Fact]
        public void SecureExchangeNeedsItarAddressAndToken()
        {
            var factory = new Factory(true);

            // A secure exchange needs the ITAR address, and fails without making a request when it
            // is empty.
            Assert.False(factory.ExchangeToken(baseUrl, "", "ws", "subject", true, out var token, out var error));
            Assert.Equal(string.Empty, token);
            Assert.Equal("Cannot exchange the token: The ITAR service address is empty.", error);

            // This call is not secure, so the empty ITAR address is accepted and the empty access
            // token is what fails.
            Assert.False(factory.ExchangeToken(baseUrl, "", "ws", "", false, out _, out error));
            Assert.EndsWith("The access token is empty.", error);
        }
    }
}
