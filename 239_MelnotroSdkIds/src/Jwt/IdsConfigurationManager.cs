/*
 * Fetches the client configuration (accepted token issuers and unified login URL) from a service's
 * api/clientconfig endpoint and caches it for one day per configuration URL. The async and sync
 * paths build the same URL and go through one shared MemoryCacheAdaptor. When a fetch yields null,
 * they dispose the cache entry so nothing is stored and the next call fetches again. The single
 * shared instance sends its async requests through SharedHttpClient.Instance.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Melnotro.Sdk.Ids.Jwt
{
    internal sealed class OAuthConfig
    {
        public List<string> AcceptedTokenIssuers { get; set; }

        public string UnifiedLoginUrl { get; set; }
    }

    internal sealed class IdsConfigurationManager
    {
        /// <summary>
        /// Process-wide instance; the cache lives in it, so every caller shares the cached
        /// configurations.
        /// </summary>
        public static IdsConfigurationManager Instance { get; } =
            new IdsConfigurationManager(SharedHttpClient.Instance, new MemoryCacheAdaptor<OAuthConfig>());

        /// <summary>
        /// Lifetime of a successfully fetched configuration before the next call fetches it again.
        /// </summary>
        private static readonly TimeSpan ExpireTimeIdsConfig = TimeSpan.FromDays(1);

        private readonly MemoryCacheAdaptor<OAuthConfig> configCache;
        private readonly HttpClient http;

        private IdsConfigurationManager(HttpClient http, MemoryCacheAdaptor<OAuthConfig> configCache)
        {
            this.http = http;
            this.configCache = configCache;
        }

        public Task<OAuthConfig> GetConfigurationAsync(Uri rootUrl, CancellationToken cancellation)
        {
            // The cache key is the absolute config URL, so roots that differ only by a trailing
            // slash share one entry.
            var configUrl = GetConfigUrl(rootUrl);
            return configCache.GetOrCreateAsync(configUrl.AbsoluteUri, async entry =>
            {
                var response = await GetResponseAsync<OAuthConfig>(http, configUrl, cancellation).ConfigureAwait(false);
                if (response == null)
                {
                    // Disposing the entry tells the adaptor to return the value without caching
                    // it, so a failed fetch is retried on the next call.
                    entry.Dispose();
                    return null;
                }

                entry.AbsoluteExpirationRelativeToNow = ExpireTimeIdsConfig;
                return response;
            });
        }

        public OAuthConfig GetConfiguration(Uri rootUrl)
        {
            var configUrl = GetConfigUrl(rootUrl);
            return configCache.GetOrCreate(configUrl.AbsoluteUri, entry =>
            {
                var response = GetResponse<OAuthConfig>(configUrl);
                if (response == null)
                {
                    entry.Dispose();
                    return null;
                }

                entry.AbsoluteExpirationRelativeToNow = ExpireTimeIdsConfig;
                return response;
            });
        }

        /// <summary>
        /// The slash is needed because relative resolution replaces the last path segment: root
        /// "/ids" plus "api/clientconfig" would give "/api/clientconfig", while "/ids/" gives
        /// "/ids/api/clientconfig".
        /// </summary>
        private static Uri GetConfigUrl(Uri rootUrl)
        {
            var url = new UriBuilder(rootUrl);
            if (!url.Path.EndsWith("/"))
            {
                url.Path += "/";
            }

            return new Uri(url.Uri, "api/clientconfig");
        }

        private static async Task<TResponse> GetResponseAsync<TResponse>(
            HttpClient http,
            Uri configUrl,
            CancellationToken cancellation)
        {
            // ResponseHeadersRead lets the status be checked before the body is read; a
            // non-success status yields default (null) instead of throwing, which the caller
            // treats as "do not cache".
            using (var request = new HttpRequestMessage(HttpMethod.Get, configUrl))
            {
                request.Headers.Accept.Clear();
                request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                using (var response = await http.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellation).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        return default(TResponse);
                    }

                    var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    return JsonConvert.DeserializeObject<TResponse>(json);
                }
            }
        }

        /// <summary>
        /// Synchronous twin with no status check of its own; what happens on an HTTP failure
        /// depends on SharedHttpClient.GetString.
        /// </summary>
        private static TResponse GetResponse<TResponse>(Uri configUrl)
        {
            var json = SharedHttpClient.GetString(configUrl);

            return JsonConvert.DeserializeObject<TResponse>(json);
        }
    }
}
