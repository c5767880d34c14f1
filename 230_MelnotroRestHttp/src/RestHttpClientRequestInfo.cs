/*
 * Describes one client call and its response for error reporting; the constructor turns null
 * strings into empty ones, so readers never get null text properties.
 */
using System.Net;

namespace Melnotro.Rest.Http
{
    public sealed class RestHttpClientRequestInfo
    {
        public string ClientType { get; }
        public string ClientMethod { get; }
        public HttpStatusCode? StatusCode { get; }
        public string ResponseReasonPhrase { get; }
        public string ResponseContent { get; }

        public RestHttpClientRequestInfo(string clientType, string clientMethod, HttpStatusCode? statusCode, string responseReasonPhrase, string responseContent)
        {
            ClientType = clientType ?? string.Empty;
            ClientMethod = clientMethod ?? string.Empty;
            ResponseReasonPhrase = responseReasonPhrase ?? string.Empty;
            StatusCode = statusCode;
            ResponseContent = responseContent ?? string.Empty;
        }

        /// <summary>
        /// False for null, empty or whitespace-only response content.
        /// </summary>
        public bool HasContent() => !string.IsNullOrWhiteSpace(ResponseContent);
    }
}
