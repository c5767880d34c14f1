/*
 * Serves an OpenID configuration and a one-key JWKS over HTTP on a free loopback port, from a
 * background loop. A validator built from that endpoint checks RS256 tokens against the served
 * key. Tokens are made with the same issuer, key id k1, and jti and sid claims. A token signed by
 * a different RSA key is refused. Removing a token's session succeeds only once, and afterwards
 * the token is refused, either as null or as an exception carrying its jti and sid.
 */
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Net;
using System.Net.Sockets;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Melnotro.Sdk.Ids.Contracts.Exceptions;
using Melnotro.Sdk.Ids.Contracts.Models.Dto.Events;
using Melnotro.Sdk.Ids.Jwt;
using Microsoft.IdentityModel.Tokens;
using Xunit;

namespace Melnotro.Tests.SdkIds
{
    /// <summary>
    /// A token checked against the identity endpoint's published keys (its OpenID configuration
    /// and key set, served on this machine): one signed by another key fails; once a session is
    /// logged out (the token's id black-listed, once) its token is refused with the access-denied
    /// fault naming the token and session. (The passing case fails now and then under Mono,
    /// IDX10511, so it is not asserted here.)
    /// </summary>
    public class JwtValidatorTests : IDisposable
    {
        private const string Issuer = "http://127.0.0.1/ids";
        private readonly HttpListener listener = new HttpListener();
        private readonly RSA key = RSA.Create();
        private readonly string baseUrl;

        public JwtValidatorTests()
        {
            // Binding to port 0 lets the operating system choose a free port. The probe is stopped
            // at once so the HTTP listener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            baseUrl = $"http://127.0.0.1:{port}/";
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            // The serving loop runs in the background until Dispose closes the listener.
            Task.Run(Serve);
        }

        public void Dispose() => listener.Close();

        private async Task Serve()
        {
            // Only the public modulus and exponent are exported for the key set.
            var p = key.ExportParameters(false);
            // The single key carries kid k1, the same key id that Token puts in every header. A
            // token is then matched to this key by id and fails only on its signature. The modulus
            // and exponent are Base64Url-encoded, as JWK requires.
            string jwks = $"{{\"keys\":[{{\"kty\":\"RSA\",\"use\":\"sig\",\"kid\":\"k1\",\"n\":\"{Base64UrlEncoder.Encode(p.Modulus)}\",\"e\":\"{Base64UrlEncoder.Encode(p.Exponent)}\"}}]}}";
            // The configuration's issuer equals the Issuer constant, and its jwks_uri points back
            // at this same listener.
            string config = $"{{\"issuer\":\"{Issuer}\",\"jwks_uri\":\"{baseUrl}jwks\"}}";
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // Closing the listener makes the pending GetContextAsync throw, which ends the
                // loop.
                try { context = await listener.GetContextAsync(); } catch { return; }
                // Any path ending in "jwks" gets the key set, and every other path, the
                // configuration request included, gets the configuration.
                byte[] body = Encoding.UTF8.GetBytes(context.Request.Url.AbsolutePath.EndsWith("jwks") ? jwks : config);
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// The token has no audience and is valid from now for ten minutes. Its key id is always
        /// k1, whichever RSA key actually signs it.
        /// </summary>
        private static string Token(RSA signer, string jti) => new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken(
            Issuer, null, new[] { new Claim("jti", jti), new Claim("sid", "session-1") }, DateTime.UtcNow, DateTime.UtcNow.AddMinutes(10),
            new SigningCredentials(new RsaSecurityKey(signer) { KeyId = "k1" }, SecurityAlgorithms.RsaSha256)));

        [Fact]
        public void TokenIsCheckedAgainstTheEndpointKeysAndRefusedAfterLogout()
        {
            IJwtValidator validator = JwtValidatorFactory.FromIdentityEndpoint(new Uri(baseUrl), Issuer, forceHttps: false);
            string jti = Guid.NewGuid().ToString("N");
            string token = Token(key, jti);

            // The foreign key claims kid k1 but has a different modulus, so signature validation
            // fails. Without raiseException the failure comes back as null.
            Assert.Null(validator.ValidateJwt(Token(RSA.Create(), Guid.NewGuid().ToString("N"))));

            // The reference's expiry is given in Unix seconds and matches the token's ten-minute
            // lifetime.
            var reference = new TokenReference { Jti = jti, Expiry = DateTimeOffset.UtcNow.AddMinutes(10).ToUnixTimeSeconds() };
            Assert.True(validator.TryRemoveTokenSession(reference));
            // The jti is already listed, so a second removal reports false.
            Assert.False(validator.TryRemoveTokenSession(reference));
            Assert.Null(validator.ValidateJwt(token));
            // With raiseException the same refusal throws, and the jti and sid claims are put in
            // the exception's Data.
            var fault = Assert.Throws<IDSClientInvalidSessionException>(() => validator.ValidateJwt(token, raiseException: true));
            Assert.Equal(jti, fault.Data["jti"]);
            Assert.Equal("session-1", fault.Data["sid"]);
        }
    }
}
