/*
 * Carries a ScheduleServiceErrorReason along with the message, so callers of the schedule service
 * can tell failure kinds apart without parsing text.
 */
using System;

namespace ComponentSync.Core.Schedule
{
    public class ScheduleServiceErrorException : Exception
    {
        public ScheduleServiceErrorException(string message, ScheduleServiceErrorReason reason, Exception innerException = null) : base(message, innerException)
        {
            this.Reason = reason;
        }

        public ScheduleServiceErrorReason Reason { get; }
    }
}
