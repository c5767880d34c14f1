using System;

namespace PartSource.Interface
{
    /// <summary>
    /// A part source's failure with the details to log beside its message.
    /// </summary>
    public class LogException : Exception
    {
        public LogException(string message, string details, Exception innerException)
            : base(message, innerException)
        {
            Details = details;
        }

        public string Details { get; }
    }
}
