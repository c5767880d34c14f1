/*
 * Builds the identification and tracing headers that RestHttpClient.BeforeSendRequest adds to each
 * request, all from one shared instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace Melnotro.Rest.Http
{
    internal sealed class ServiceCallerContext
    {
        public static ServiceCallerContext Current { get; } = new ServiceCallerContext();

        private const string UserAgent = "User-Agent";
        private const string XRequestId = "X-Request-ID";
        private const string XRequestDepth = "X-Request-Dpth";

        /// <summary>
        /// TrimEnd is needed because the base directory usually ends with a separator, and
        /// Path.GetFileName would then return an empty string instead of the folder name.
        /// </summary>
        private static string HostServiceName { get; } = Path.GetFileName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\'));

        private string ActivityId { get; }
        private int ActivityDepth { get; }

        private ServiceCallerContext()
        {
            ActivityId = string.Empty;

            ActivityDepth = 1;
        }

        /// <summary>
        /// Returns a new dictionary per call; the depth is sent as ActivityDepth + 1, which is
        /// always 2 because the depth is fixed at 1.
        /// </summary>
        public IDictionary<string, string> GetUserAgentToSend(string className)
            => new Dictionary<string, string>
        {
            { UserAgent, $"{HostServiceName}-{className}" },
            { XRequestId, ActivityId },
            { XRequestDepth, $"{ActivityDepth + 1}" }
        };
    }
}
