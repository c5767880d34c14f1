/*
 * Extension methods on IErrorHandlingService that filter its WarningsAndErrors entries by type or
 * level.
 */
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// This class provides additional methods for IErrorHandlingService interface
    /// without any api breaking changes.
    /// </summary>
    public static class ErrorHandlingServiceUtils
    {
        /// <summary>
        /// Always assigns a list of the messages from MicroSegment entries, which may be empty, and
        /// returns true only when the list holds at least one message.
        /// </summary>
        public static bool TryToGetMicroSegmentMessages(this IErrorHandlingService errorHandlingService,
            out List<string> microSegmentMessages)
        {
            microSegmentMessages = errorHandlingService.WarningsAndErrors
                .Where(m => m.Type == LogEntry.LogType.MicroSegment)
                .Select(m => m.Message)
                .ToList();

            return microSegmentMessages.Any();
        }

        /// <summary>
        /// Only the Error and Exception levels count; Critical and eLevel_Fatal entries do not.
        /// </summary>
        public static bool HasErrorOrExceptions(this IErrorHandlingService errorHandlingService)
        {
            return errorHandlingService.WarningsAndErrors.Any(entry =>
                entry.Level == LogEntry.Status.Error || entry.Level == LogEntry.Status.Exception);
        }

        /// <summary>
        /// Warning is the first Status member, so an entry whose Level was never set counts here.
        /// </summary>
        public static bool HasWarnings(this IErrorHandlingService errorHandlingService)
        {
            return errorHandlingService.WarningsAndErrors.Any(entry => entry.Level == LogEntry.Status.Warning);
        }
    }
}
