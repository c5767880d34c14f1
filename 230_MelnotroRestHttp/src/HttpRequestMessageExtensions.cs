using System;
using System.Net.Http;

namespace Melnotro.Rest.Http
{
    /// <summary>
    /// Per-request timeouts: a request carries its own timeout, which <see cref="TimeoutHandler"/>
    /// applies in place of the handler's default.
    /// </summary>
    internal static class HttpRequestMessageExtensions
    {
        private const string TimeoutPropertyKey = "Melnotro.Rest.Http.RequestTimeout";

        /// <summary>
        /// Sets the timeout unless the request already has one or the value is null, so a timeout
        /// set by the client method wins over the default.
        /// </summary>
        public static void TrySetTimeout(this HttpRequestMessage request, TimeSpan? timeout)
        {
            if (timeout.HasValue && !request.Properties.ContainsKey(TimeoutPropertyKey))
            {
                request.Properties[TimeoutPropertyKey] = timeout.Value;
            }
        }

        public static TimeSpan? GetTimeout(this HttpRequestMessage request)
            => request.Properties.TryGetValue(TimeoutPropertyKey, out var value) && value is TimeSpan timeout
                ? timeout
                : (TimeSpan?)null;

        /// <summary>
        /// Wraps the handler so that each request is cut off after its timeout (or the default).
        /// </summary>
        public static HttpMessageHandler WithTimeout(this HttpMessageHandler handler, TimeSpan? defaultTimeout)
            => new TimeoutHandler(handler, defaultTimeout);
    }
}
