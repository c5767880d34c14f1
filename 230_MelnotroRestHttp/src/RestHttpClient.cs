/*
 * Provides a base for typed REST clients: derived classes build HttpRequestMessage objects through
 * the Build...Message helpers or the Get/Post/Put/Delete shortcuts, and send them with
 * ExecuteHttpCallAsync. The constructor normalizes the API version and derives the versioned base
 * URL that HttpMessageBuilder resolves endpoints against. It then either takes an injected
 * HttpClient or builds one with decompression, proxy and timeout settings. Each builder helper
 * creates the message, then adds the Accept and session headers through the virtual
 * AddRequestMessageHeaders. HttpRequestExecutor receives the BeforeSendRequest and
 * AfterSendRequest hooks, so every send through ExecuteHttpCallAsync passes through them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using CredentialManagement;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;

namespace Melnotro.Rest.Http
{
    public abstract class RestHttpClient : IDisposable
    {
        /// <summary>
        /// Shared array used when a derived class does not override StreamableContentTypes.
        /// </summary>
        private static readonly string[] DefaultStreamableContentTypes = { "application/octet-stream" };
        /// <summary>
        /// Marker value for ApiVersion meaning no version segment is added to the URL;
        /// NormalizeApiVersion also returns it for null or empty input.
        /// </summary>
        public const string Unversioned = "unversioned";
        private readonly HttpMessageBuilder builder;
        private readonly HttpRequestExecutor executor;
        protected HttpClient Client { get; }
        /// <summary>
        /// Holds either Unversioned or a MAJOR.MINOR string such as "1.2".
        /// </summary>
        protected string ApiVersion { get; }
        protected string VersionedServiceUrl { get; }
        /// <summary>
        /// Unversioned root; it becomes the HttpClient BaseAddress, while requests are built
        /// against VersionedServiceUrl.
        /// </summary>
        public Uri ServiceUrl { get; }

        /// <summary>The settings the client was built with; each request reads its timeout from them when it is sent.</summary>
        public RestHttpClientSettings Configuration { get; }

        #region Constructors

        /// <summary>
        /// Convenience overload that packs the arguments into a RestHttpClientSettings, so it
        /// always builds its own HttpClient and uses a null logger.
        /// </summary>
        protected RestHttpClient(string serviceUrl, string apiVersion, IWebProxy proxyOverride = null, TimeSpan? defaultTimeout = null)
            : this(new RestHttpClientSettings
            {
                ServiceUrl = serviceUrl,
                ApiVersion = apiVersion,
                ProxyOverride = proxyOverride,
                DefaultRequestTimeout = defaultTimeout
            })
        { }

        /// <summary>
        /// Returns a collection of media types that describe the format of requested streamable response content.
        /// </summary>
        /// <remarks>
        /// Use this property to enable deserializing file-like structures from responses,
        /// where the file is embedded in the serialized object as a serialized Stream.
        /// This works only on a JSON serializer, but can be expanded.
        /// If not specified by the derived class, the default value is octet-stream.
        /// </remarks>
        protected virtual IReadOnlyCollection<string> StreamableContentTypes { get; } =
            DefaultStreamableContentTypes;

        /// <summary>
        /// Order matters: the version is normalized before the versioned URL is built, and the
        /// builder and executor are created last because they take the finished URL and Client. An
        /// invalid version string throws before any HttpClient exists, and new Uri throws on a
        /// relative or malformed ServiceUrl. An injected httpClient still gets its BaseAddress
        /// overwritten with ServiceUrl and is disposed by Dispose like one built here.
        /// </summary>
        protected RestHttpClient(RestHttpClientSettings settings, HttpClient httpClient = null, ILogger logger = null)
        {
            ApiVersion = UrlHelper.NormalizeApiVersion(settings.ApiVersion);
            VersionedServiceUrl = UrlHelper.BuildVersionedUrl(settings.ServiceUrl, ApiVersion);
            ServiceUrl = new Uri(settings.ServiceUrl);
            Client = httpClient ?? BuildHttpClient(settings);
            Client.BaseAddress = ServiceUrl;
            Configuration = settings;
            builder = new HttpMessageBuilder(VersionedServiceUrl);
            // The hooks are passed as delegates bound to this instance, so overrides in derived
            // classes run on every send; the client name is the same GetType().Name that
            // TryParseServiceException records.
            executor = new HttpRequestExecutor(
                Client,
                logger ?? NullLogger<RestHttpClient>.Instance,
                GetType().Name,
                BeforeSendRequest,
                AfterSendRequest,
                StreamableContentTypes);

            return;

            // Only used when no HttpClient is injected, so CustomizeHttpClientHandler and the
            // legacy certificate switch have no effect on an injected client.
            HttpClient BuildHttpClient(RestHttpClientSettings x)
            {
                var handler = new HttpClientHandler
                {
                    AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate,
                    Proxy = ProxyUtils.GetClientWebProxy(new Uri(x.ServiceUrl), x.ProxyOverride)
                };
                // The AppContext switch is evaluated once through the Lazy, so changing it after
                // its first read has no effect unless the Lazy itself is replaced.
                if (RestHttpClientConfiguration.IsLegacyCertificateValidationCallbackEnabled.Value)
                {
                    handler.ServerCertificateCustomValidationCallback = RestHttpClientConfiguration.LegacyServerCertificateValidationCallback;
                }
                // Runs after the defaults are set, so an override can replace the proxy,
                // decompression or certificate callback.
                CustomizeHttpClientHandler(handler);
                var httpClient1 = new HttpClient(handler.WithTimeout(x.DefaultRequestTimeout));
                httpClient1.DefaultRequestHeaders.Accept.Clear();
                httpClient1.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // Disables HttpClient's built-in 100-second default so it cannot cancel a request;
                // time limits come instead from DefaultRequestTimeout, passed to the handler
                // wrapper above and set on each request in BeforeSendRequest.
                httpClient1.Timeout = TimeSpan.FromMilliseconds(Timeout.Infinite);
                return httpClient1;
            }
        }

        #endregion

        #region Http Call Execution

        protected HttpRequestMessage BuildPostRequestMessage(string endpoint, string sessionId, JContainer postBody)
        {
            var message = builder.BuildHttpRequestMessage(HttpMethod.Post, endpoint, postBody);
            AddRequestMessageHeaders(message, sessionId);
            return message;
        }

        /// <summary>
        /// Same as the overload above plus an AFSGlobalSessionID header, which is skipped when
        /// globalSessionId is null or empty.
        /// </summary>
        protected HttpRequestMessage BuildPostRequestMessage(string endpoint, string sessionId, string globalSessionId, JContainer postBody = null)
        {
            var message = builder.BuildHttpRequestMessage(HttpMethod.Post, endpoint, postBody);
            AddRequestMessageHeaders(message, sessionId);
            AddGlobalSessionIdHeader(message, globalSessionId);
            return message;
        }

        /// <summary>
        /// Serializing the DTO, including any stream content, is left to HttpMessageBuilder; only
        /// the headers are added here.
        /// </summary>
        protected HttpRequestMessage BuildPostRequestMessageWithStream(string endpoint, string sessionId, object dto)
        {
            var message = builder.BuildPostRequestMessageWithStream(endpoint, dto);
            AddRequestMessageHeaders(message, sessionId);
            return message;
        }

        /// <summary>
        /// The query string is appended to the endpoint before the builder combines it with the
        /// versioned URL; acceptHeader replaces the JSON media type for calls expecting other
        /// response formats.
        /// </summary>
        protected HttpRequestMessage BuildGetRequestMessage(
            string endpoint,
            string sessionId = null,
            string acceptHeader = "application/json",
            IEnumerable<KeyValuePair<string, string>> queryValues = null)
        {
            var message = builder.BuildHttpRequestMessage(
                HttpMethod.Get,
                endpoint + queryValues.ToQueryString(),
                null);
            AddRequestMessageHeaders(message, sessionId, acceptHeader);
            return message;
        }

        /// <summary>
        /// REPORT is not a predefined HttpMethod, so a custom one is created; the body goes to the
        /// builder like any other body.
        /// </summary>
        protected HttpRequestMessage BuildReportRequestMessage(string endpoint, string sessionId, JContainer reportBody)
        {
            var message = builder.BuildHttpRequestMessage(new HttpMethod("REPORT"), endpoint, reportBody);
            AddRequestMessageHeaders(message, sessionId);
            return message;
        }

        protected HttpRequestMessage BuildPutRequestMessage(string endpoint, string sessionId, JContainer putBody)
        {
            var message = builder.BuildHttpRequestMessage(HttpMethod.Put, endpoint, putBody);
            AddRequestMessageHeaders(message, sessionId);
            return message;
        }

        protected HttpRequestMessage BuildPatchRequestMessage(string endpoint, string sessionId, JContainer patchBody)
        {
            var message = builder.BuildHttpRequestMessage(new HttpMethod("PATCH"), endpoint, patchBody);
            AddRequestMessageHeaders(message, sessionId);
            return message;
        }

        protected HttpRequestMessage BuildDeleteRequestMessage(string endpoint, string sessionId, JContainer deleteBody = null)
        {
            var message = builder.BuildHttpRequestMessage(HttpMethod.Delete, endpoint, deleteBody);
            AddRequestMessageHeaders(message, sessionId);
            return message;
        }

        /// <summary>
        /// All three parameter dictionaries are optional and handed to the builder as they are;
        /// httpMethod lets the same form be sent with POST, PUT or another verb.
        /// </summary>
        protected HttpRequestMessage BuildMultipartFormDataMessage(string endpoint, string sessionId, HttpMethod httpMethod,
            IDictionary<string, MultipartFormDataFile> fileParameters = null,
            IDictionary<string, string> stringParameters = null,
            IDictionary<string, JContainer> jsonParameters = null)
        {
            var message = builder.BuildMultipartFormDataMessage(httpMethod, endpoint,
                fileParameters,
                stringParameters,
                jsonParameters);
            AddRequestMessageHeaders(message, sessionId);
            return message;
        }

        /// <summary>
        /// Adds to, rather than replaces, the request's Accept list. The Authorization header uses
        /// the custom scheme AFSSessionID with the raw session id as its parameter, and is left out
        /// when sessionId is null or empty, so anonymous calls just pass null.
        /// </summary>
        protected virtual void AddRequestMessageHeaders(HttpRequestMessage message, string sessionId,
            string acceptHeader = "application/json")
        {
            message.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptHeader));
            if (!string.IsNullOrEmpty(sessionId))
            {
                message.Headers.Authorization = new AuthenticationHeaderValue("AFSSessionID", sessionId);
            }
        }

        protected virtual void AddGlobalSessionIdHeader(HttpRequestMessage message, string globalSessionId)
        {
            if (!string.IsNullOrEmpty(globalSessionId))
            {
                message.Headers.Add("AFSGlobalSessionID", globalSessionId);
            }
        }

        /// <summary>
        /// Called by the executor before each send. It tries to set the configured default timeout
        /// on the request and adds User-Agent, X-Request-ID and X-Request-Dpth;
        /// TryAddWithoutValidation skips header-value parsing. Overrides should call the base
        /// method or the timeout and these headers are lost.
        /// </summary>
        protected virtual void BeforeSendRequest(HttpRequestMessage request)
        {
            var userAgent = ServiceCallerContext.Current.GetUserAgentToSend(GetType().Name);
            request.TrySetTimeout(Configuration.DefaultRequestTimeout);
            foreach (var kvp in userAgent)
            {
                request.Headers.TryAddWithoutValidation(kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// Called by the executor after each send; empty by default.
        /// </summary>
        protected virtual void AfterSendRequest(HttpRequestMessage message)
        {
        }

        /// <summary>
        /// Allows derived classes to customize the configuration of `HttpClientHandler` for advanced scenarios.
        /// </summary>
        /// <param name="httpClientHandler">The `HttpClientHandler` instance to be customized.</param>
        /// <remarks>
        /// The method is optional, and the base class implementation serves the common case.
        /// To run the default configuration through, use <c>base.CustomizeHttpClientHandler(httpClientHandler);</c>
        /// </remarks>
        protected virtual void CustomizeHttpClientHandler(HttpClientHandler httpClientHandler)
        {
            // left blank intentionally
        }

        /// <summary>
        /// Sends a request that yields no result; caller defaults to the calling method's name
        /// through CallerMemberName.
        /// </summary>
        protected Task ExecuteHttpCallAsync(HttpRequestMessage message, CancellationToken cancellationToken = default,
            [CallerMemberName] string caller = null)
        {
            return executor.ExecuteHttpCallAsync(message, cancellationToken, caller);
        }

        /// <summary>
        /// Fixes the error type to UnspecifiedError; customErrorHandler is passed through to the
        /// executor untouched.
        /// </summary>
        protected Task<T> ExecuteHttpCallAsync<T>(HttpRequestMessage message,
            CancellationToken cancellationToken = default,
            Func<HttpResponseMessage, T> customErrorHandler = null,
            [CallerMemberName] string caller = null)
            where T : class
        {
            return executor.ExecuteHttpCallAsync<T, UnspecifiedError>(message, customErrorHandler, cancellationToken, caller);
        }

        /// <summary>
        /// Unlike the overload above, customErrorHandler comes before cancellationToken, so callers
        /// naming a TError type must pass arguments in this order or by name.
        /// </summary>
        protected Task<T> ExecuteHttpCallAsync<T, TError>(HttpRequestMessage message,
            Func<HttpResponseMessage, T> customErrorHandler = null,
            CancellationToken cancellationToken = default,
            [CallerMemberName] string caller = null)
            where T : class
            where TError : class
            => executor.ExecuteHttpCallAsync<T, TError>(message, customErrorHandler, cancellationToken, caller);

        /// <summary>
        /// Lets derived code that caught an exception itself turn a raw response string into the
        /// same exception form the executor produces; no reason phrase is known here, so it is
        /// stored as an empty string.
        /// </summary>
        protected Exception TryParseServiceException(string response, HttpStatusCode? statusCode, Exception originalException, [CallerMemberName] string caller = null)
        {
            var requestContext = new RestHttpClientRequestInfo(GetType().Name, caller, statusCode, null, response);
            return executor.FromKnownErrorFormats(originalException, requestContext).WithRequestContext(requestContext);
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Only the managed HttpClient is released, and only on a call from Dispose, not from the
        /// finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Client.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Calls Dispose(false), which does nothing in this class; Dispose suppresses this
        /// finalizer once the object is disposed.
        /// </summary>
        ~RestHttpClient()
        {
            Dispose(false);
        }

        #endregion

        /// <summary>
        /// requestBody must serialize to a JSON object, as JObject.FromObject throws for arrays or
        /// primitive values. The message is built directly instead of through
        /// BuildPostRequestMessage, but gets the same headers.
        /// </summary>
        protected virtual async Task PostAsync<TRequest>(string endpoint, TRequest requestBody,
            string sessionId = null, string globalSessionId = null, CancellationToken cancellationToken = default)
        {
            var convertedPostBody = JObject.FromObject(requestBody);
            var message = builder.BuildHttpRequestMessage(HttpMethod.Post, endpoint, convertedPostBody);
            AddRequestMessageHeaders(message, sessionId);
            AddGlobalSessionIdHeader(message, globalSessionId);
            await ExecuteHttpCallAsync(message, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Posts the request body to the target endpoint and returns the JSON response serialized in TResponse.
        /// </summary>
        /// <param name="endpoint">Target REST URI.</param>
        /// <param name="requestBody">Serialized (JSON) request body.</param>
        /// <param name="sessionId">Optional session ID</param>
        /// <param name="globalSessionId">Optional global session ID</param>
        /// <typeparam name="TRequest">The request type.</typeparam>
        /// <typeparam name="TResponse">The response type when the response is a JSON.</typeparam>
        /// <returns>JSON-deserialized response as TResponse object.</returns>
        protected virtual async Task<TResponse> PostAsync<TRequest, TResponse>(string endpoint,
            TRequest requestBody,
            string sessionId = null,
            string globalSessionId = null,
            CancellationToken cancellationToken = default)
            where TResponse : class
        {
            var convertedPostBody = JObject.FromObject(requestBody);
            var message = builder.BuildHttpRequestMessage(HttpMethod.Post, endpoint, convertedPostBody);
            AddRequestMessageHeaders(message, sessionId);
            AddGlobalSessionIdHeader(message, globalSessionId);

            return await ExecuteHttpCallAsync<TResponse>(message, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// TResponse for the ExecuteHttpCallAsync&lt;T&gt; overload is inferred from
        /// customErrorHandler's type, which is why the handler is passed third.
        /// </summary>
        protected virtual async Task<TResponse> GetAsync<TResponse>(string address,
            IEnumerable<KeyValuePair<string, string>> queryValues, string sessionId,
            CancellationToken cancellationToken = default,
            Func<HttpResponseMessage, TResponse> customErrorHandler = null)
            where TResponse : class
        {
            var message = BuildGetRequestMessage(address, sessionId, queryValues: queryValues);

            return await ExecuteHttpCallAsync(message, cancellationToken, customErrorHandler).ConfigureAwait(false);
        }

        protected virtual async Task<TResponse> GetAsync<TResponse>(string address, string sessionId,
            CancellationToken cancellationToken = default)
            where TResponse : class
        {
            var message = BuildGetRequestMessage(address, sessionId);

            return await ExecuteHttpCallAsync<TResponse>(message, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// The query string is appended here and the call then goes through the plain DeleteAsync
        /// overload, so an override of that overload also covers this one.
        /// </summary>
        protected virtual Task DeleteAsync(string address, IEnumerable<KeyValuePair<string, string>> queryParameters, string sessionId,
            CancellationToken cancellationToken = default)
        {
            return DeleteAsync(address + queryParameters.ToQueryString(), sessionId, cancellationToken);
        }

        protected virtual Task DeleteAsync(string address, string sessionId, CancellationToken cancellationToken = default)
        {
            var message = BuildDeleteRequestMessage(address, sessionId);
            return ExecuteHttpCallAsync(message, cancellationToken);
        }

        /// <summary>
        /// Same JObject requirement as PostAsync; the response body is not returned.
        /// </summary>
        protected virtual Task PutAsync<TRequest>(string address, TRequest requestBody, string sessionId,
            CancellationToken cancellationToken = default)
        {
            var convertedPostBody = JObject.FromObject(requestBody);
            var message = BuildPutRequestMessage(address, sessionId, convertedPostBody);

            return ExecuteHttpCallAsync(message, cancellationToken);
        }

        protected virtual Task<TResponse> PutAsync<TRequest, TResponse>(string address, TRequest requestBody, string sessionId,
            CancellationToken cancellationToken = default)
            where TResponse : class
        {
            var convertedPostBody = JObject.FromObject(requestBody);
            var message = BuildPutRequestMessage(address, sessionId, convertedPostBody);

            return ExecuteHttpCallAsync<TResponse>(message, cancellationToken);
        }
    }
}
