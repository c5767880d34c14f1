/*
 * Static facade over a host ILogger that Initialize creates with a label and that every level
 * method uses. Until Initialize succeeds, or when the client API or log manager is missing, the
 * logger stays null and every call does nothing. Exception overloads log the exception's full
 * ToString, prefixed by an optional message. The params overloads format with string.Format first.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Melnotro.Comments
{
    using DXP;
    using RT_LoggerInterfaces;

    public static class Logger
    {
        private const string cLoggerDXP = "DXP";
        private static ILogger logger = null;

        public static void Initialize(string label)
        {
            // Calling this again replaces the logger; a missing client API or log manager leaves
            // it null.
            logger = GlobalVars.ClientApi?.GetLogManager()?.CreateLogger(label);
        }

        private static string ExceptionToString(Exception exception) => exception.ToString();

        private static void LogIf(Action<string> log, bool condition, string message)
        {
            if (condition)
                log(message);
        }
        
        private static void Log(Action<string> log, Exception exception, string? message = null)
        {
            string exceptionString = ExceptionToString(exception);
            
            // With a message the output is "message: exception text", for example "Save failed:
            // System.IO.IOException: ...".
            if (message != null)
                log($"{message}: {exceptionString}");
            else
                log(exceptionString);
        }

        // Fatal
        public static void Fatal(string message) => logger?.Fatal(message);
        public static void Fatal(Exception exception, string? message = null) => Log(Fatal, exception, message);

        // Info
        public static void Info(string message) => logger?.Info(message);        
        public static void Info(Exception exception, string? message = null) => Log(Info, exception, message);
        /// <summary>
        /// string.Format runs even when no logger is set, so a mismatched format string throws
        /// FormatException regardless.
        /// </summary>
        public static void Info(string message, params object[] parameters) => Info(string.Format(message, parameters));
        
        // Debug
        public static void Debug(string message) => logger?.Debug(message);
        public static void Debug(Exception exception, string? message = null) => Log(Debug, exception, message);
        public static void Debug(string message, params object[] parameters) => Debug(string.Format(message, parameters));
        /// <summary>
        /// The caller builds the message whether or not the condition holds.
        /// </summary>
        public static void DebugIf(bool condition, string message) => LogIf(Debug, condition, message);
        
        // Trace
        public static void Trace(string message) => logger?.Trace(message);
        public static void Trace(Exception exception, string? message = null) => Log(Trace, exception, message);
        public static void Trace(string message, params object[] parameters) => Trace(string.Format(message, parameters));
        
        // Error
        public static void Error(string message) => logger?.Error(message);
        public static void Error(Exception exception, string? message = null) => Log(Error, exception, message);
        
        // Warn
        public static void Warn(string message) => logger?.Warn(message);
        public static void Warn(string message, params object[] parameters) => Warn(string.Format(message, parameters));
        public static void WarnIf(bool condition, string message) => LogIf(Warn, condition, message);
    }
}
