/*
 * Fetches Initializer's private static ServerCertificateValidationCallback by reflection and binds
 * it as a RemoteCertificateValidationCallback. It then calls the callback with a built chain under
 * three combinations of host and policy errors. A HostClient is placed in DXP.GlobalVars before
 * the calls, and Dispose clears it again so that later tests do not see it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using Melnotro.DotNetSupport;
using Xunit;

namespace Melnotro.Tests.DotNetSupport
{
    /// <summary>
    /// The server certificate check that the start-up installs while self-signed certificates are
    /// allowed (the default), for a server outside the A365 family.
    /// </summary>
    public class CertificateValidationTests : IDisposable
    {
        // A self-signed certificate for git.example.com.
        internal const string SelfSigned = "MIICLjCCAZegAwIBAgIUO/56mBbbtagD4KxNF6AnLaVCXPYwDQYJKoZIhvcNAQELBQAwGjEYMBYGA1UEAwwPZ2l0LmV4YW1wbGUuY29tMCAXDTI2MTIxNjIxMTg0N1oYDzIxMjYxMTIyMjExODQ3WjAaMRgwFgYDVQQDDA9naXQuZXhhbXBsZS5jb20wgZ8wDQYJKoZIhvcNAQEBBQADgY0AMIGJAoGBAK23lg9Fl5DAIhvNnN5ol2gHJ8xT3B2eziTZkyWKjUEf/2iWpxvcy7vjuVamrr4greNjn5+WsmScNkmtTuGr7ZEuLiQGaiwyhwGDxNkWSWD9Gcp/Hr3zwAy9dYGJ3vfErlIDp+gw8a5iVFpcNwZkZ6FDXR7YxdOQwi3WEX7UB2JDAgMBAAGjbzBtMB0GA1UdDgQWBBTEvJhyaH6SiY5tNglCt12ziIRGwjAfBgNVHSMEGDAWgBTEvJhyaH6SiY5tNglCt12ziIRGwjAPBgNVHRMBAf8EBTADAQH/MBoGA1UdEQQTMBGCD2dpdC5leGFtcGxlLmNvbTANBgkqhkiG9w0BAQsFAAOBgQAUp8e5KGlBdRdImj0k9/TZEUhbsD755nnZf+cGVByQE4AgGrsePX1dZrHxd49HYFtl46GN/e91wPzO9wZ6hHvCOEIioAcO3q4P78U4e0lm2ruCHXoOrRp07QyGlFBYGwYdxYtaXQbr9gHBUHpDu1ql/br/mEQA8oLxHArRPkE1EA==";

        /// <summary>
        /// xUnit calls this after the test, resetting the shared static client even if an assertion
        /// failed.
        /// </summary>
        public void Dispose()
        {
            DXP.GlobalVars.Client = null;
        }

        [Fact]
        public void A_self_signed_certificate_passes_and_a_name_mismatch_fails()
        {
            // The client writes to TextWriter.Null and gets an empty settings dictionary, so the
            // callback sees the default settings.
            DXP.GlobalVars.Client = new Host.HostClient(TextWriter.Null, null, new Dictionary<string, string>());
            var callback = (RemoteCertificateValidationCallback)Delegate.CreateDelegate(typeof(RemoteCertificateValidationCallback),
                typeof(Initializer).GetMethod("ServerCertificateValidationCallback", BindingFlags.NonPublic | BindingFlags.Static));
            var certificate = new X509Certificate2(Convert.FromBase64String(SelfSigned));
            var chain = new X509Chain();
            // NoCheck skips revocation lookups, so building the chain needs no network.
            chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            // Build fills in the chain's elements and status, which the callback receives
            // alongside the certificate.
            chain.Build(certificate);

            // A request to the certificate's own host with only a chain error is accepted.
            Assert.True(callback(WebRequest.Create("https://git.example.com/"), certificate, chain, SslPolicyErrors.RemoteCertificateChainErrors));
            // A different host, reported with a name mismatch as well, is rejected.
            Assert.False(callback(WebRequest.Create("https://other.example.com/"), certificate, chain, SslPolicyErrors.RemoteCertificateNameMismatch | SslPolicyErrors.RemoteCertificateChainErrors));
            // With no certificate and no chain at all, the callback refuses.
            Assert.False(callback(WebRequest.Create("https://other.example.com/"), null, null, SslPolicyErrors.RemoteCertificateNotAvailable));
        }
    }
}
