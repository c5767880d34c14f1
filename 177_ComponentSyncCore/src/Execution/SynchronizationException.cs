/*
 * Exception thrown when synchronization cannot proceed, such as a failed upload or an unsupported
 * server; an inner exception is optional.
 */
using System;

namespace ComponentSync.Core.Execution
{
    public class SynchronizationException : Exception
    {
        public SynchronizationException(string message, Exception innerException)
            : base(message, innerException)
        {            
        }

        public SynchronizationException(string message)
            : base(message)
        {            
        }
    }
}
