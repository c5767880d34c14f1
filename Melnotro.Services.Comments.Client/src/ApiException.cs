using System;

namespace Melnotro.Services.Comments.Client
{
    /// <summary>
    /// A call the service answered with an error status: the status code and the response body.
    /// </summary>
    public class ApiException : Exception
    {
        public ApiException(string message, int statusCode, string response)
            : base(message + " (" + statusCode + ")")
        {
            StatusCode = statusCode;
            Response = response;
        }

        public int StatusCode { get; }

        public string Response { get; }
    }
}
