using System;
using Melnotro.Alnevio.Dto;

namespace Melnotro.Alnevio.Exceptions
{
    /// <summary>
    /// A request the service refused as bad (HTTP 400), with the error code and message it sent.
    /// </summary>
    public class AlnevioRequestException : Exception
    {
        public AlnevioRequestException(ErrorInfo responseStatus)
            : base(responseStatus?.Message)
        {
            this.ResponseStatus = responseStatus;
        }

        public ErrorInfo ResponseStatus { get; }
    }
}
