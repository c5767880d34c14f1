/*
 * Collects warnings and errors in an in-memory list for reports, and also writes them to an NLog
 * file logger once logging is configured. LogError is the single entry point: LogWarning and any
 * other caller pass through it, so each call both stores a LogEntry and forwards the message to
 * NLog. The short and detail reports only read the stored list, which grows until ClearLog empties
 * it. ConfigureLogging must run before anything reaches the file, because until then the logger
 * field is null and the NLog calls are skipped.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Utils;
using NLog;
using NLog.Config;
using NLog.Layouts;
using NLog.Targets;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Text;

namespace Melnotro.Designer.Mechatronic.Services
{
    /// <summary>
    /// Exported through MEF under IErrorHandlingService, so consumers import the interface rather
    /// than this class.
    /// </summary>
    [Export(typeof(IErrorHandlingService))]
    class ErrorHandlingService : IErrorHandlingService
    {
        /// <summary>
        /// Holds entries for the whole session in call order; both reports walk it, and only
        /// ClearLog removes entries.
        /// </summary>
        private List<LogEntry> log = new List<LogEntry>();
        /// <summary>
        /// Null until ConfigureLogging runs, so earlier LogError and SetProductInformation calls
        /// are stored in the list but written nowhere.
        /// </summary>
        private Logger nlog;
        private string productInformation;

        private const string LoggingSubPath = "Melnotro\\Melnotro CoDesigner";

        private const string McadLogger = "MCAD";

        public IEnumerable<LogEntry> WarningsAndErrors
        {
            get
            {
                return log;
            }
        }

        public string ProductInformation => productInformation;

        public Logger Logger => nlog;

        public void ClearLog()
        {
            log.Clear();
        }

        public string CreateShortReport()
        {
            StringBuilder report = new StringBuilder();
            foreach (var entry in log)
            {
                report.AppendLine(entry.Level.ToString() + ": " + entry.Message);
            }
            return report.ToString();
        }

        /// <summary>
        /// Prints the same first line per entry as CreateShortReport, then adds indented lines only
        /// for the optional parts that are present.
        /// </summary>
        public string CreateDetailReport()
        {
            StringBuilder report = new StringBuilder();
            foreach (var entry in log)
            {
                report.AppendLine(entry.Level.ToString() + ": " + entry.Message);
                if (!string.IsNullOrEmpty(entry.Details))
                    report.AppendLine("\tDetails: " + entry.Details);
                if (entry.ExceptionCode.HasValue)
                    report.AppendLine("\tException code: " + entry.ExceptionCode.Value.ToString());
                if (!string.IsNullOrEmpty(entry.ExceptionString))
                    report.AppendLine("\tException message: " + entry.ExceptionString);
            }
            return report.ToString();
        }

        /// <summary>
        /// Stores the entry first and then writes to NLog at a level chosen from the final status.
        /// </summary>
        public void LogError(string message, Exception ex = null, LogEntry.LogType type = LogEntry.LogType.Undefined, LogEntry.Status status = LogEntry.Status.Error, string objectId = null)
        {
            // An Error that carries an exception is promoted to Exception, except for
            // InformationMessageException. For example, LogError("x", new IOException()) becomes
            // Exception and is written with the exception attached, while an
            // InformationMessageException stays Error and only the message is written. Warnings
            // keep their status even with an exception.
            if (LogEntry.Status.Error == status &&
                ex != null &&
                !(ex is InformationMessageException))
                status = LogEntry.Status.Exception;

            log.Add(new LogEntry()
            {
                Type = type,
                Level = status,
                Message = message,
                Details = ex?.Message,
                ExceptionCode = ex?.HResult,
                ExceptionString = ex?.ToString(),
                ObjectId = objectId,
            });

            if (status == LogEntry.Status.Exception)
                nlog?.Error(ex, message);
            else if (status == LogEntry.Status.Warning)
                nlog?.Warn(message);
            else
                nlog?.Error(message);
        }

        public void LogWarning(string message, LogEntry.LogType type = LogEntry.LogType.Undefined, string objectId = null)
        {
            LogError(message, null, type, LogEntry.Status.Warning, objectId);
        }

        public void SetProductInformation(string productInformation)
        {
            this.productInformation = productInformation;
            // The text is written at Warn level, so it reaches the file under any configured
            // minimum up to Warn.
            nlog?.Warn(productInformation);
        }

        public void ConfigureLogging(string loggingFileName)
        {
            // The log file goes under the user's local application data folder, in LoggingSubPath,
            // with CreateDirs creating missing folders.
            var localFolderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), LoggingSubPath);

            // Step 1. Create configuration object 
            var config = LogManager.Configuration ?? new LoggingConfiguration();

            // Step 2. Create targets and add them to the configuration 
            var mcadFile = new FileTarget
            {
                Name = McadLogger,
                CreateDirs = true,
                FileName = Path.Combine(localFolderPath, loggingFileName),
                Layout = @"${longdate}|${threadid}|${level}|${logger}: ${message} ${onexception:${newline}${exception:maxInnerExceptionLevel=10:format=toString}}",
                ReplaceFileContentsOnEachWrite = false,
                KeepFileOpen = true,
                Encoding = Encoding.UTF8,
                ArchiveAboveSize = 52428800
            };
            // The file stays open between writes, and NLog archives it once it exceeds 52428800
            // bytes (50 MiB). The layout adds the exception text, down to ten inner levels, only
            // when an exception is attached.
            config.AddTarget(McadLogger, mcadFile);

            // Step 3. Set rules to send messages to the target 
            config.LoggingRules.Add(new LoggingRule("Melnotro.Designer.Mechatronic.*", LogLevel.FromOrdinal(LocalSettingsUtils.LoggingLevel), mcadFile));
            // The first rule covers loggers named under the Mechatronic namespace, and this one
            // covers the logger fetched below by the name MCAD. LoggingLevel is read as an NLog
            // level ordinal, for example 2 for Info.
            config.LoggingRules.Add(new LoggingRule(McadLogger, LogLevel.FromOrdinal(LocalSettingsUtils.LoggingLevel), mcadFile));

            // Step 4. Activate the configuration
            LogManager.Configuration = config;
            // Loggers created before this call would otherwise keep the old rules.
            LogManager.ReconfigExistingLoggers();
            this.nlog = LogManager.GetLogger(McadLogger);
        }
    }
}
