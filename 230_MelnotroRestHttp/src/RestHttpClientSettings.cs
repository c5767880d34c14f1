/*
 * Mutable settings that RestHttpClient reads in its constructor, except DefaultRequestTimeout,
 * which BeforeSendRequest rereads on every send.
 */
using System;
using System.Net;

namespace Melnotro.Rest.Http
{
    /// <summary>
    /// Adds no members; only the type argument sets it apart from the base class.
    /// </summary>
    public class RestHttpClientSettings<TClient> : RestHttpClientSettings
    {
    }

    public class RestHttpClientSettings
    {
        public RestHttpClientSettings()
        {
        }

        public RestHttpClientSettings(string serviceUrl, string apiVersion, TimeSpan? defaultRequestTimeout = default, IWebProxy proxyOverride = default)
        {
            ServiceUrl = serviceUrl;
            ApiVersion = apiVersion;
            DefaultRequestTimeout = defaultRequestTimeout;
            ProxyOverride = proxyOverride;
        }

        public string ServiceUrl { get; set; }
        public string ApiVersion { get; set; }
        /// <summary>
        /// Null means no default timeout; Timeout.InfiniteTimeSpan likewise disables it in
        /// TimeoutHandler.
        /// </summary>
        public TimeSpan? DefaultRequestTimeout { get; set; }

        public IWebProxy ProxyOverride { get; set; }

    }
}
