using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Melnotro.Rest.Http
{
    /// <summary>
    /// Sends the requests of a <see cref="RestHttpClient"/> and turns the responses into results or
    /// exceptions. A success response is read as JSON into the result type (a stream when the
    /// response has a streamable media type and a stream is asked for). An error response becomes,
    /// when its body parses as the error type, a <see cref="FaultException{TDetail}"/> of that type
    /// (code and reason from the body when it provides them, else the status); otherwise a
    /// <see cref="RestHttpClientUnexpectedResponseException"/>. Every such exception carries the
    /// request context (client, method, status, reason, body).
    /// </summary>
    internal sealed class HttpRequestExecutor
    {
        private readonly HttpClient client;
        private readonly ILogger logger;
        private readonly string clientType;
        private readonly Action<HttpRequestMessage> beforeSendRequest;
        private readonly Action<HttpRequestMessage> afterSendRequest;
        private readonly IReadOnlyCollection<string> streamableContentTypes;

        public HttpRequestExecutor(HttpClient client, ILogger logger, string clientType,
            Action<HttpRequestMessage> beforeSendRequest, Action<HttpRequestMessage> afterSendRequest,
            IReadOnlyCollection<string> streamableContentTypes)
        {
            this.client = client;
            this.logger = logger;
            this.clientType = clientType;
            this.beforeSendRequest = beforeSendRequest;
            this.afterSendRequest = afterSendRequest;
            this.streamableContentTypes = streamableContentTypes ?? Array.Empty<string>();
        }

        public async Task ExecuteHttpCallAsync(HttpRequestMessage message, CancellationToken cancellationToken, string caller)
        {
            using var response = await SendAsync(message, cancellationToken, caller).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                throw await ToExceptionAsync<UnspecifiedError>(response, caller).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// A custom error handler, when given, answers every error response in place of an exception.
        /// An empty success body gives null.
        /// </summary>
        public async Task<T> ExecuteHttpCallAsync<T, TError>(HttpRequestMessage message,
            Func<HttpResponseMessage, T> customErrorHandler, CancellationToken cancellationToken, string caller)
            where T : class
            where TError : class
        {
            var response = await SendAsync(message, cancellationToken, caller).ConfigureAwait(false);
            var keepResponse = false;
            try
            {
                if (!response.IsSuccessStatusCode)
                {
                    if (customErrorHandler != null)
                    {
                        return customErrorHandler(response);
                    }

                    throw await ToExceptionAsync<TError>(response, caller).ConfigureAwait(false);
                }

                if (response.Content == null)
                {
                    return null;
                }

                var mediaType = response.Content.Headers.ContentType?.MediaType;
                if (typeof(T).IsAssignableFrom(typeof(Stream))
                    && mediaType != null
                    && streamableContentTypes.Contains(mediaType, StringComparer.OrdinalIgnoreCase))
                {
                    // The caller owns the stream; the response stays open until it is disposed.
                    keepResponse = true;
                    return (T)(object)await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                }

                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (string.IsNullOrWhiteSpace(content))
                {
                    return null;
                }

                if (typeof(T) == typeof(string))
                {
                    return (T)(object)content;
                }

                try
                {
                    return JsonConvert.DeserializeObject<T>(content);
                }
                catch (JsonException x)
                {
                    var requestContext = new RestHttpClientRequestInfo(clientType, caller, response.StatusCode, response.ReasonPhrase, content);
                    throw new RestHttpClientUnexpectedResponseException(requestContext, x).WithRequestContext(requestContext);
                }
            }
            finally
            {
                if (!keepResponse)
                {
                    response.Dispose();
                }
            }
        }

        /// <summary>
        /// The exception for an error response whose body is known only as text, read as
        /// <see cref="UnspecifiedError"/>.
        /// </summary>
        public Exception FromKnownErrorFormats(Exception originalException, RestHttpClientRequestInfo requestContext)
            => FromKnownErrorFormats<UnspecifiedError>(originalException, requestContext);

        private Exception FromKnownErrorFormats<TError>(Exception originalException, RestHttpClientRequestInfo requestContext)
            where TError : class
        {
            var error = TryParseError<TError>(requestContext);
            if (error == null)
            {
                return new RestHttpClientUnexpectedResponseException(requestContext, originalException);
            }

            var provider = error as IFaultExceptionDataProvider;
            var reason = !string.IsNullOrEmpty(provider?.FaultReason)
                ? provider.FaultReason
                : !string.IsNullOrEmpty(requestContext.ResponseReasonPhrase)
                    ? requestContext.ResponseReasonPhrase
                    : requestContext.StatusCode?.ToString() ?? "Unknown error";
            var code = !string.IsNullOrEmpty(provider?.FaultCode)
                ? provider.FaultCode
                : requestContext.StatusCode?.ToString() ?? "Unknown";
            return new FaultException<TError>(error, new FaultReason(reason), new FaultCode(code));
        }

        private static TError TryParseError<TError>(RestHttpClientRequestInfo requestContext)
            where TError : class
        {
            if (!requestContext.HasContent())
            {
                return null;
            }

            try
            {
                // Only a JSON object is a known error format; text, HTML or arrays are not.
                var token = JToken.Parse(requestContext.ResponseContent);
                return token.Type == JTokenType.Object ? token.ToObject<TError>() : null;
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private async Task<Exception> ToExceptionAsync<TError>(HttpResponseMessage response, string caller)
            where TError : class
        {
            var content = response.Content == null
                ? null
                : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            var requestContext = new RestHttpClientRequestInfo(clientType, caller, response.StatusCode, response.ReasonPhrase, content);
            logger.LogWarning("{ClientType}.{ClientMethod}: {Method} {Uri} answered {StatusCode} {ReasonPhrase}",
                clientType, caller, response.RequestMessage?.Method, response.RequestMessage?.RequestUri,
                (int)response.StatusCode, response.ReasonPhrase);
            return FromKnownErrorFormats<TError>(null, requestContext).WithRequestContext(requestContext);
        }

        /// <summary>
        /// The hooks run around every send, the after-hook also when the send fails. A failure to
        /// reach the service (no response) becomes a
        /// <see cref="RestHttpClientUnexpectedResponseException"/> without status; timeouts and
        /// cancellations pass through.
        /// </summary>
        private async Task<HttpResponseMessage> SendAsync(HttpRequestMessage message, CancellationToken cancellationToken, string caller)
        {
            beforeSendRequest?.Invoke(message);
            try
            {
                return await client.SendAsync(message, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
            }
            catch (HttpRequestException x)
            {
                logger.LogError(x, "{ClientType}.{ClientMethod}: {Method} {Uri} failed", clientType, caller, message.Method, message.RequestUri);
                var requestContext = new RestHttpClientRequestInfo(clientType, caller, null, null, null);
                throw new RestHttpClientUnexpectedResponseException(requestContext, x).WithRequestContext(requestContext);
            }
            finally
            {
                afterSendRequest?.Invoke(message);
            }
        }
    }
}
