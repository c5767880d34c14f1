using System;
using System.Net;

namespace Melnotro.Rest.Http
{
    /// <summary>
    /// Ties an exception to the REST call it came from (client, method, status, response).
    /// </summary>
    public static class ExceptionExtensions
    {
        private const string RequestContextKey = "Melnotro.Rest.Http.RequestContext";

        public static Exception WithRequestContext(this Exception exception, RestHttpClientRequestInfo requestContext)
        {
            exception.Data[RequestContextKey] = requestContext;
            return exception;
        }

        /// <summary>
        /// The HTTP status of the response that caused the exception; null when the exception came
        /// from no response (no request context, or none was received).
        /// </summary>
        public static HttpStatusCode? GetStatusCode(this Exception exception)
            => (exception?.Data[RequestContextKey] as RestHttpClientRequestInfo)?.StatusCode;
    }
}
