using System;

namespace Melnotro.Edp.PartSource.Melnotro.Exceptions
{
    /// <summary>
    /// A request the parts data service refused, with the service's error as inner exception.
    /// </summary>
    public class InvalidRequestException : Exception
    {
        public InvalidRequestException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
