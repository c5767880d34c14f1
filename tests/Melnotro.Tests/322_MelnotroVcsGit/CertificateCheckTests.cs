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
            var certificate = new ServerCertificate(new X509Certificate(Convert.FromBase64String(DotNetSupport.CertificateValidationTests.SelfSigned)));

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
