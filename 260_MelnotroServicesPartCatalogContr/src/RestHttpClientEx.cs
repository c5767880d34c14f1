/*
 * Extends RestHttpClient with typed helpers that build GET, DELETE, PUT and POST requests with the
 * base class's Build...RequestMessage methods and run them through ExecuteHttpCallAsync. Bodies
 * are first turned into Newtonsoft JSON trees: JObject for single objects and JArray for lists.
 * Query parameters are form-url-encoded into a string that is appended to the address. The session
 * id goes into each builder. The global session id is either attached afterwards with
 * AddGlobalSessionIdHeader (GET and one PUT overload) or handed to the POST builder. Several
 * shorter overloads fill the missing arguments with null and call a fuller one, so a change there
 * reaches them too.
 */
using Melnotro.Rest.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Services.PartCatalog.Contracts
{
    /// <summary>
    /// This is an extended version of the class `<see cref="RestHttpClient"/>`. It adds methods for `PUT`
    /// and `DELETE` requests.
    /// </summary>
    public class RestHttpClientEx : RestHttpClient
    {
        /// <summary>
        /// Trims trailing slashes from the URL and packs it with the version, timeout and proxy
        /// into PartCatalogClientSettings before delegating. A null httpClient is passed on to the
        /// base constructor as null.
        /// </summary>
        public RestHttpClientEx(
            string serviceUrl,
            string apiVersion,
            TimeSpan? requestTimeout,
            IWebProxy? proxyOverride = null,
            HttpClient? httpClient = null
        ) : this(new PartCatalogClientSettings(GetApiUrl(serviceUrl), apiVersion, requestTimeout, proxyOverride), httpClient)
        {
        }

        public RestHttpClientEx(PartCatalogClientSettings settings, HttpClient httpClient)
            : base(settings, httpClient)
        {
        }

        private static string GetApiUrl(string componentsServiceUrl)
        {
            // Removes every trailing '/', so "base/" and "base//" both become "base". A null URL
            // throws a NullReferenceException here.
            return componentsServiceUrl.TrimEnd('/');
        }

        protected virtual Task<TResponse> GetAsync<TResponse>(string address, IEnumerable<KeyValuePair<string, string>>? queryParameters, string? sessionId, CancellationToken cancellationToken = default) where TResponse : class
        {
            // This overload and the next one route to the full GET overload with no global session
            // id; the next one also sends no query string.
            return GetAsync<TResponse>(address, queryParameters, sessionId, null, cancellationToken);
        }

        protected virtual Task<TResponse> GetAsync<TResponse>(string address, string? sessionId, CancellationToken cancellationToken = default) where TResponse : class
        {
            return GetAsync<TResponse>(address, null, sessionId, null, cancellationToken);
        }

        protected virtual async Task<TResponse> GetAsync<TResponse>(string address, IEnumerable<KeyValuePair<string, string>>? queryParameters, string? sessionId, string? globalSessionId, CancellationToken cancellationToken = default) where TResponse : class
        {
            // Null parameters leave the address untouched. Otherwise the encoded string, which
            // begins with '?' when it is not empty, is appended directly, so the address must not
            // already hold a query.
            var query = queryParameters != null ? address + await GetQueryStringAsync(queryParameters, cancellationToken) : address;
            var request = BuildGetRequestMessage(query, sessionId);
            // The header is added after the message is built, so it is set on the same request
            // object that ExecuteHttpCallAsync sends.
            AddGlobalSessionIdHeader(request, globalSessionId);
            return await ExecuteHttpCallAsync<TResponse>(request, cancellationToken);
        }

        /// <summary>
        /// Uses FormUrlEncodedContent only as an encoder: pairs become key=value joined by '&amp;'
        /// with form encoding, so [("q","a b"),("n","2")] gives "?q=a+b&amp;n=2". An empty sequence
        /// yields an empty string and no '?'. The token is discarded, so encoding cannot be
        /// cancelled.
        /// </summary>
        private async Task<string> GetQueryStringAsync(IEnumerable<KeyValuePair<string, string>> queryValues, CancellationToken _)
        {
            // This check also covers DeleteAsync, which passes its query parameters here without a
            // null check of its own.
            if (queryValues == null)
                return string.Empty;

            using var content = new FormUrlEncodedContent(queryValues);
            var stringResult = await content.ReadAsStringAsync();
            return string.IsNullOrEmpty(stringResult) ? string.Empty : "?" + stringResult;
        }

        protected virtual async Task DeleteAsync(string address, IEnumerable<KeyValuePair<string, string>>? queryParameters, string sessionId, CancellationToken cancellationToken = default)
        {
            // The query string is built first and the result goes to the two-argument DeleteAsync,
            // so both delete overloads share one request builder.
            var query = address + await GetQueryStringAsync(queryParameters, cancellationToken);
            await DeleteAsync(query, sessionId, cancellationToken);
        }

        protected virtual Task DeleteAsync(string address, string sessionId, CancellationToken cancellationToken = default)
        {
            var request = BuildDeleteRequestMessage(address, sessionId);
            return ExecuteHttpCallAsync(request, cancellationToken);
        }
        
        protected virtual Task<TResponse> DeleteWithArrayBodyAsync<TBodyItem, TResponse>(string address, IReadOnlyList<TBodyItem> requestBody, string sessionId, CancellationToken cancellationToken = default) where TResponse : class
        {
            // Serialized as a JSON array so that the DELETE carries a list body; an empty list is
            // sent as [].
            var body = JArray.FromObject(requestBody);
            var request = BuildDeleteRequestMessage(address, sessionId, body);
            return ExecuteHttpCallAsync<TResponse>(request, cancellationToken);
        }

        protected virtual Task PutAsync<TRequest>(string address, TRequest requestBody, string sessionId, CancellationToken cancellationToken = default)
        {
            return PutAsync(address, requestBody, sessionId, null, cancellationToken);
        }

        protected virtual Task PutAsync<TRequest>(string address, TRequest requestBody, string sessionId, string? globalSessionId, CancellationToken cancellationToken = default)
        {
            // JObject.FromObject requires TRequest to serialize to a JSON object; a list or a
            // plain value throws here, before any request is made.
            var body = JObject.FromObject(requestBody);
            var request = BuildPutRequestMessage(address, sessionId, body);
            AddGlobalSessionIdHeader(request, globalSessionId);
            return ExecuteHttpCallAsync(request, cancellationToken);
        }

        /// <summary>
        /// Unlike the overload above, this one sends no global session id and reads a typed
        /// response.
        /// </summary>
        protected virtual Task<TResponse> PutAsync<TRequest, TResponse>(string address, TRequest requestBody, string sessionId, CancellationToken cancellationToken = default) where TResponse : class
        {
            var body = JObject.FromObject(requestBody);
            var request = BuildPutRequestMessage(address, sessionId, body);
            return ExecuteHttpCallAsync<TResponse>(request, cancellationToken);
        }
        
        protected virtual Task PostAsync<TRequest>(string address, TRequest requestBody, string sessionId, CancellationToken cancellationToken = default)
        {
            return PostAsync(address, requestBody, sessionId, null, cancellationToken);
        }

        protected virtual async Task PostAsync<TRequest>(string address, TRequest requestBody, string sessionId, string? globalSessionId, CancellationToken cancellationToken = default)
        {
            var body = JObject.FromObject(requestBody);
            // The POST builders take the global session id directly, whereas GET and PUT add the
            // header after building.
            var request = BuildPostRequestMessage(address, sessionId, globalSessionId, body);
            await ExecuteHttpCallAsync(request, cancellationToken);
        }

        protected virtual async Task<TResponse> PostAsync<TRequest, TResponse>(string address, TRequest requestBody, string sessionId, string? globalSessionId, CancellationToken cancellationToken = default) where TResponse : class
        {
            var body = JObject.FromObject(requestBody);
            var request = BuildPostRequestMessage(address, sessionId, globalSessionId, body);
            return await ExecuteHttpCallAsync<TResponse>(request, cancellationToken);
        }

        protected virtual async Task<TResponse> PostWithArrayBodyAsync<TRequestItem, TResponse>(string address,
            IReadOnlyList<TRequestItem> requestBody, string sessionId, string? globalSessionId, CancellationToken cancellationToken = default) where TResponse : class
        {
            // Array bodies use JArray.FromObject, so any list serializes here; the single-object
            // overloads above use JObject and need an object.
            var body = JArray.FromObject(requestBody);
            var request = BuildPostRequestMessage(address, sessionId, globalSessionId, body);
            return await ExecuteHttpCallAsync<TResponse>(request, cancellationToken);
        }
        
        /// <summary>
        /// Body-less POSTs: this one reads a typed response, and the next one only waits for
        /// completion.
        /// </summary>
        protected virtual async Task<TResponse> PostAsync<TResponse>(string address, string? sessionId, string? globalSessionId, CancellationToken cancellationToken = default) where TResponse : class
        {
            var request = BuildPostRequestMessage(address, sessionId, globalSessionId);
            return await ExecuteHttpCallAsync<TResponse>(request, cancellationToken);
        }

        protected virtual async Task PostAsync(string address, string? sessionId, string? globalSessionId, CancellationToken cancellationToken = default)
        {
            var request = BuildPostRequestMessage(address, sessionId, globalSessionId);
            await ExecuteHttpCallAsync(request, cancellationToken);
        }
    }
}
