/*
 * Static logging facade over one shared ILogger created by Initialize. Every public method routes
 * to the matching logger level. Format overloads build the message with string.Format first, and
 * exception overloads write the exception's full ToString text with an optional message in front.
 * Until Initialize succeeds, every call does nothing.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using RT_LoggerInterfaces;
using DXP;

namespace Melnotro.Designer.Engagement
{
    public static class Logger
    {
        /// <summary>
        /// Stays null if Initialize was never called or the client API or log manager was missing;
        /// each level method checks it with ?.
        /// </summary>
        static ILogger? logger;

        public static void Initialize(string label)
        {
            // A second call replaces the existing logger.
            logger = DXP.GlobalVars.ClientApi?.GetLogManager()?.CreateLogger(label);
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

        /// <summary>
        /// Example: the message "Load failed" with an InvalidOperationException logs "Load failed:
        /// System.InvalidOperationException: ..." including the stack trace; a null message logs
        /// the exception text alone.
        /// </summary>
        private static void Log(Action<string> log, Exception exception, string? message = null)
        {
            string detail = ExceptionToString(exception);
            if (message != null)
            {
                log(string.Format("{0}: {1}", message, detail));
            }
            else
            {
                log(detail);
            }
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
        /// string.Format throws FormatException when the placeholders do not match the parameters,
        /// and it does so even when no logger exists.
        /// </summary>
        public static void Debug(string message, params object[] parameters)
        {
            Debug(string.Format(message, parameters));
        }

        public static void Info(string message, params object[] parameters)
        {
            Info(string.Format(message, parameters));
        }

        /// <summary>
        /// Passing the method group Fatal binds to the Fatal(string) overload, the only one that
        /// matches Action&lt;string&gt;.
        /// </summary>
        public static void Fatal(Exception exception, string? message = null)
        {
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
        /// The message is built before the call, so the condition only skips writing it.
        /// </summary>
        public static void DebugIf(bool condition, string message)
        {
            LogIf(Debug, condition, message);
        }

        public static void WarnIf(bool condition, string message)
        {
            LogIf(Warn, condition, message);
        }
    }
}
