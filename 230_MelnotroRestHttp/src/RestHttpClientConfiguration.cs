/*
 * Holds the opt-in AppContext switch and the certificate callback that RestHttpClient installs on
 * a handler it builds itself when the switch is on.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;

namespace Melnotro.Rest.Http
{
    public static class RestHttpClientConfiguration
    {
        private const string SwitchName = "Switch.Melnotro.Network.LegacyServerCertificateValidationCallback";

        /// <summary>
        /// Defers to the process-wide ServicePointManager callback when one is set; with none, a
        /// certificate is accepted only if there are no SSL policy errors.
        /// </summary>
        public static bool LegacyServerCertificateValidationCallback(
            HttpRequestMessage request,
            X509Certificate2 certificate,
            X509Chain chain,
            SslPolicyErrors policyErrors)
                => ServicePointManager.ServerCertificateValidationCallback?.Invoke(request, certificate, chain, policyErrors) ?? policyErrors == SslPolicyErrors.None;

        /// <summary>
        /// PublicationOnly lets several threads evaluate the switch at once, but all of them see
        /// the one value that gets published.
        /// </summary>
        internal static Lazy<bool> IsLegacyCertificateValidationCallbackEnabled { get; set; } = new(
            () => AppContext.TryGetSwitch(SwitchName, out var switchValue) && switchValue,
            LazyThreadSafetyMode.PublicationOnly);
    }
}
