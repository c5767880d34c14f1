using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using LibGit2Sharp;
using Xunit;

namespace Melnotro.Tests.VcsGit
{
    /// <summary>
    /// The check of a Git server's certificate that the provider hands LibGit2Sharp for its fetches,
    /// pushes, clones and remote listings, for a server outside the A365 family whose certificate
    /// the native library found invalid.
    /// </summary>
    public class CertificateCheckTests : IDisposable
    {
        // A self-signed certificate for git.example.com.
        private const string SelfSigned = "MIICLjCCAZegAwIBAgIUO/56mBbbtagD4KxNF6AnLaVCXPYwDQYJKoZIhvcNAQELBQAwGjEYMBYGA1UEAwwPZ2l0LmV4YW1wbGUuY29tMCAXDTI2MTIxNjIxMTg0N1oYDzIxMjYxMTIyMjExODQ3WjAaMRgwFgYDVQQDDA9naXQuZXhhbXBsZS5jb20wgZ8wDQYJKoZIhvcNAQEBBQADgY0AMIGJAoGBAK23lg9Fl5DAIhvNnN5ol2gHJ8xT3B2eziTZkyWKjUEf/2iWpxvcy7vjuVamrr4greNjn5+WsmScNkmtTuGr7ZEuLiQGaiwyhwGDxNkWSWD9Gcp/Hr3zwAy9dYGJ3vfErlIDp+gw8a5iVFpcNwZkZ6FDXR7YxdOQwi3WEX7UB2JDAgMBAAGjbzBtMB0GA1UdDgQWBBTEvJhyaH6SiY5tNglCt12ziIRGwjAfBgNVHSMEGDAWgBTEvJhyaH6SiY5tNglCt12ziIRGwjAPBgNVHRMBAf8EBTADAQH/MBoGA1UdEQQTMBGCD2dpdC5leGFtcGxlLmNvbTANBgkqhkiG9w0BAQsFAAOBgQAUp8e5KGlBdRdImj0k9/TZEUhbsD755nnZf+cGVByQE4AgGrsePX1dZrHxd49HYFtl46GN/e91wPzO9wZ6hHvCOEIioAcO3q4P78U4e0lm2ruCHXoOrRp07QyGlFBYGwYdxYtaXQbr9gHBUHpDu1ql/br/mEQA8oLxHArRPkE1EA==";

        public void Dispose()
        {
            DXP.GlobalVars.Client = null;
        }

        [Fact]
        public void A_self_signed_certificate_passes_for_its_own_host_only()
        {
            DXP.GlobalVars.Client = new Host.HostClient(TextWriter.Null, null, new Dictionary<string, string>());
            var serviceType = typeof(Melnotro.Vcs.Git.Bootstrapper).Assembly.GetType("Melnotro.Vcs.Git.Implementation.LibGit2.LibGitService");
            var check = serviceType.GetMethod("CertificateCheck", BindingFlags.NonPublic | BindingFlags.Instance);
            var service = FormatterServices.GetUninitializedObject(serviceType);
            var certificate = new ServerCertificate(new X509Certificate(Convert.FromBase64String(SelfSigned)));

            Assert.True((bool)check.Invoke(service, new object[] { certificate, false, "git.example.com" }));
            Assert.False((bool)check.Invoke(service, new object[] { certificate, false, "other.example.com" }));
        }

        private class ServerCertificate : CertificateX509
        {
            private readonly X509Certificate certificate;

            public ServerCertificate(X509Certificate certificate)
            {
                this.certificate = certificate;
            }

            public override X509Certificate Certificate => certificate;
        }
    }
}
