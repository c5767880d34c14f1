/*
 * Holds one HttpClient, shared by all requests and built on first use from Settings. Endpoint and
 * Proxy must be set before that point, because later changes never reach the client.
 */
using System;
using System.Net.Http;

namespace Melnotro.Designer.Personalization.Client
{
    internal static class Infrastructure
    {
        private static readonly Lazy<HttpClient> LazyHttpClient = new Lazy<HttpClient>(InitializeHttpClient);

        public static HttpClient HttpClient => LazyHttpClient.Value;

        private static HttpClient InitializeHttpClient() => new HttpClient(new HttpClientHandler
        {
            Proxy = Settings.Proxy
        }){BaseAddress = Settings.Endpoint};
    }
}
