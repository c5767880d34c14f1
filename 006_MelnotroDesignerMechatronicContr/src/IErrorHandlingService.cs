using System;
using System.Collections.Generic;
using NLog;

namespace Melnotro.Designer.Mechatronic.Contracts
{

    /// <summary>
    /// Service for handling user errors that can occur during application run
    /// </summary>
    public interface IErrorHandlingService
    {

        /// <summary>
        /// Gets warnings and errors which occurred during the application session
        /// </summary>
        IEnumerable<LogEntry> WarningsAndErrors { get; }

        /// <summary>
        /// Clears warnings and errors
        /// </summary>
        void ClearLog();

        /// <summary>
        /// Transforms the warnings and errors into a simple, short text
        /// </summary>
        /// <returns>Warnings and errors texts as a single string</returns>
        string CreateShortReport();

        /// <summary>
        /// Transforms the warnings and errors into a detailed (with callstack information) text
        /// </summary>
        /// <returns>Detailed warnings and errors (with callstack information) texts as a single string</returns>
        string CreateDetailReport();

        /// <summary>
        /// Logs a simple error
        /// </summary>
        /// <param name="message">Error text</param>
        /// <param name="ex">Exception related to the error</param>        
        /// <param name="type">Log entry type</param>        
        void LogError(string message, Exception ex = null, LogEntry.LogType type = LogEntry.LogType.None, LogEntry.Status status = LogEntry.Status.Error, string objectId = null);

        /// <summary>
        /// Logs a warning
        /// </summary>
        /// <param name="message">Warning text</param>
        /// <param name="type">Log entry type</param>        
        void LogWarning(string message, LogEntry.LogType type = LogEntry.LogType.None, string objectId = null);

        /// <summary>
        /// Sets information about product
        /// </summary>
        /// <param name="productInformation">Information abaut product</param>
        void SetProductInformation(string productInformation);

        /// <summary>
        /// Application product information (name + full version)
        /// </summary>
        string ProductInformation { get; }
        /// <summary>
        /// Sets up logging to the given file; call it before relying on the Logger.
        /// </summary>
        void ConfigureLogging(string loggingFileName);

        /// <summary>
        /// The NLog logger used by this service.
        /// </summary>
        Logger Logger { get; }
    }
}
