/*
 * Signals that the user stopped a synchronization. The message is always the localized "stopped"
 * text, and an inner exception is optional.
 */
using System;
using ComponentSync.Core.Resources;

namespace ComponentSync.Core.Execution
{
    public class SynchronizationStoppedByUserException : Exception
    {
        public SynchronizationStoppedByUserException(Exception innerException = null)
            : base(LocalizedStrings.Message_SynchronizationStopped, innerException)
        {
        }
    }
}
