/*
 * A static facade that sends messages to one logger named "LicensePage", obtained from the host
 * client's log manager. Until Initialize has run, each level method does nothing, because it
 * forwards through a null-conditional call. Format overloads run string.Format first and then pass
 * the text to the plain overload. Exception overloads turn the exception into its ToString text,
 * prefixed with "message: " when a message is given, and route it through the matching string
 * overload.
 */
using System;
using RT_LoggerInterfaces;
using System.Diagnostics;
using RT_ClientServerInterface;
using DXP;

namespace Melnotro.License.FrameViews.Services
{
    public static class Logger
    {
        /// <summary>
        /// Stays null until Initialize runs; a later Initialize call replaces it.
        /// </summary>
        private static ILogger logger;

        public static void Initialize()
        {            
            // Depends on GlobalVars.Client being set, because the whole call chain is dereferenced
            // without checks.
            logger = GlobalVars.Client.GetClientAPI().GetLogManager().CreateLogger("LicensePage");
        }
        
        private static string ExceptionToString(Exception exception)
        {
            return exception.ToString();
        }

        /// <summary>
        /// The caller builds the message before the condition is tested, so it is built even when
        /// nothing is logged.
        /// </summary>
        private static void LogIf(Action<string> log, bool condition, string message)
        {
            if (condition)
            {
                log(message);
            }
        }

        private static void Log(Action<string> log, Exception exception, string message = null)
        {
            var informationString = ExceptionToString(exception);
            // For example, message "Load failed" with an exception gives "Load failed: " followed
            // by the exception's full ToString text, including the stack trace.
            log(message != null ? message + ": " + informationString : informationString);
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
        /// string.Format runs before the null logger check in Debug(string), so a malformed format
        /// string throws even when no logger is set.
        /// </summary>
        public static void Debug(string message, params object[] parameters)
        {
            Debug(string.Format(message, parameters));
        }

        public static void Info(string message, params object[] parameters)
        {
            Info(string.Format(message, parameters));
        }

        public static void Fatal(Exception exception, string message = null)
        {
            // The method group Fatal binds to the Fatal(string) overload, because Log expects an
            // Action<string>; the other exception overloads bind the same way.
            Log(Fatal, exception, message);
        }

        public static void Debug(Exception exception, string message = null)
        {
            Log(Debug, exception, message);
        }

        public static void Trace(Exception exception, string message = null)
        {
            Log(Trace, exception, message);
        }

        public static void Info(Exception exception, string message = null)
        {
            Log(Info, exception, message);
        }

        public static void Error(Exception exception, string message = null)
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
        /// Only Debug has a conditional variant.
        /// </summary>
        public static void DebugIf(bool condition, string message)
        {
            LogIf(Debug, condition, message);
        }
    }
}
