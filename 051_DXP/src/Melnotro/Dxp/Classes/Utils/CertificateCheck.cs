using System;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Melnotro.Dxp.Classes.Utils
{
    /// <summary>
    /// The check of a server's certificate that the program's HTTP clients use: a certificate the
    /// system trusts for the server's name passes.
    /// </summary>
    public static class CertificateCheck
    {
        public static Func<HttpRequestMessage, X509Certificate2, X509Chain, SslPolicyErrors, bool> Callback { get; } =
            (request, certificate, chain, errors) => errors == SslPolicyErrors.None;
    }
}
