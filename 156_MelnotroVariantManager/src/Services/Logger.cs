/*
 * A static facade over a host logger named "VariantManager", created by Initialize. Before
 * Initialize succeeds, every call is dropped silently, because each level forwards through a
 * null-conditional. The format overloads apply string.Format before forwarding, and the exception
 * overloads render the whole exception with ToString.
 */
using System;
using DXP;
using RT_LoggerInterfaces;

namespace Melnotro.VariantManager.Services
{
    public static class Logger
    {
        private static ILogger? logger;

        public static void Initialize()
        {
            logger = GlobalVars.Client.GetClientAPI().GetLogManager().CreateLogger("VariantManager");
        }

        private static string ExceptionToString(Exception exception)
        {
            return exception.ToString();
        }

        private static void LogIf(Action<string> log, bool condition, string message)
        {
            if (condition)
            {
                log(message);
            }
        }

        private static void Log(Action<string> log, Exception exception, string? message = null)
        {
            var exceptionString = ExceptionToString(exception);

            // With message "Save failed", the logged text is "Save failed: " followed by
            // exception.ToString(); with no message, only the exception text is logged.
            log(message != null ? message + ": " + exceptionString : exceptionString);
        }

        public static void Fatal(string message)
        {
            logger?.Fatal(message);
        }

        public static void Info(string message)
        {
            logger?.Info(message);
        }

        public static void Debug(string message)
        {
            logger?.Debug(message);
        }

        public static void Trace(string message)
        {
            logger?.Trace(message);
        }

        public static void Error(string message)
        {
            logger?.Error(message);
        }

        public static void Warn(string message)
        {
            logger?.Warn(message);
        }

        /// <summary>
        /// string.Format runs even when no logger exists, and a malformed format string throws
        /// FormatException.
        /// </summary>
        public static void Debug(string message, params object[] parameters)
        {
            Debug(string.Format(message, parameters));
        }

        public static void Info(string message, params object[] parameters)
        {
            Info(string.Format(message, parameters));
        }

        public static void Fatal(Exception exception, string? message = null)
        {
            // The method group binds to the single-string Fatal overload, so the exception text
            // goes through the same null-conditional path.
            Log(Fatal, exception, message);
        }

        public static void Debug(Exception exception, string? message = null)
        {
            Log(Debug, exception, message);
        }

        public static void Trace(Exception exception, string? message = null)
        {
            Log(Trace, exception, message);
        }

        public static void Info(Exception exception, string? message = null)
        {
            Log(Info, exception, message);
        }

        public static void Error(Exception exception, string? message = null)
        {
            Log(Error, exception, message);
        }

        public static void Warn(string message, params object[] parameters)
        {
            Warn(string.Format(message, parameters));
        }

        public static void Trace(string message, params object[] parameters)
        {
            Trace(string.Format(message, parameters));
        }

        /// <summary>
        /// The message is built by the caller before the condition is tested.
        /// </summary>
        public static void DebugIf(bool condition, string message)
        {
            LogIf(Debug, condition, message);
        }
    }
}
