/*
 * Event data that carries a progress status text and the Cancel flag inherited from
 * CancelEventArgs.
 */
using System.ComponentModel;

namespace ComponentSync.Core.Execution
{
    public class SynchronizationProgressEventArgs : CancelEventArgs
    {
        public SynchronizationProgressEventArgs(string statusText)
        {
            // A null status becomes an empty string, so Status is never null.
            Status = statusText ?? string.Empty;
        }

        public string Status { get; }
    }
}
