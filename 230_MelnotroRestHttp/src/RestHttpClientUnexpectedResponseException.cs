/*
 * Exposes the status code and response text of an unexpected response, read from the
 * RestHttpClientRequestInfo it wraps.
 */
using System;
using System.Net;

namespace Melnotro.Rest.Http
{
    public sealed class RestHttpClientUnexpectedResponseException : Exception
    {
        private readonly RestHttpClientRequestInfo requestContext;

        /// <summary>
        /// Passing null as the message makes Exception supply its default message.
        /// </summary>
        public RestHttpClientUnexpectedResponseException(RestHttpClientRequestInfo requestContext, Exception innerException)
            : base(null, innerException)
        {
            this.requestContext = requestContext;
        }

        public HttpStatusCode? HttpStatusCode => requestContext.StatusCode;

        public string ResponseString => requestContext.ResponseContent;
    }
}
