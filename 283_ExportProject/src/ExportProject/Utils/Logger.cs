/*
 * Static logging facade over the host client's log manager. Initialize creates a logger named
 * "WebReviewDataExport" once. The level methods forward to that logger and do nothing while it is
 * null, so calls made before Initialize are dropped. Format overloads build the message with
 * string.Format. Exception overloads write an optional message and then the exception text, both
 * at the same level.
 */
using DXP;
using System;

namespace ExportProject.Utils
{
    public static class Logger
    {
        /// <summary>
        /// Null until Initialize runs; every level method checks it with the ?. operator.
        /// </summary>
        private static ILogger logger;
        private static bool initialised;

        /// <summary>
        /// Repeat calls do nothing once the logger exists. The flag is set only after CreateLogger
        /// returns.
        /// </summary>
        public static void Initialize()
        {
            if (!initialised)
            {
                logger = ILogManagerHelper.CreateLogger(IClientAPI_InterfaceHelper.GetLogManager(IClientHelper.GetClientAPI(GlobalVars.Client)), "WebReviewDataExport");
                initialised = true;
            }
        }

        private static string ExceptionToString(Exception exception)
        {
            return exception.ToString();
        }

        /// <summary>
        /// Logs only when Initialize has run and the caller's condition is true.
        /// </summary>
        private static void LogIf(Action<string> log, bool condition, string message)
        {
            if (initialised && condition)
                log(message);
        }

        /// <summary>
        /// Writes the message first, when one is given, and then the exception's full ToString text
        /// as a second entry. Nothing is written before Initialize.
        /// </summary>
        private static void Log(Action<string> log, Exception exception, string message = null)
        {
            if (initialised)
            {
                if (null != message)
                    log(message);
                log(ExceptionToString(exception));
            }
        }

        public static void Fatal(string message)
        {
            logger?.Fatal(message);
            PrintDebug(message);
        }

        public static void Info(string message)
        {
            logger?.Info(message);
            PrintDebug(message);
        }

        public static void Debug(string message)
        {
            logger?.Debug(message);
            PrintDebug(message);
        }

        /// <summary>
        /// Trace goes only to the logger, with no PrintDebug call.
        /// </summary>
        public static void Trace(string message)
        {
            logger?.Trace(message);
        }

        public static void Error(string message)
        {
            logger?.Error(message);
            PrintDebug(message);
        }

        public static void Warn(string message)
        {
            logger?.Warn(message);
            PrintDebug(message);
        }

        /// <summary>
        /// The message is a composite format string, so literal braces in it must be doubled or
        /// string.Format throws FormatException.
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
        /// Each exception overload passes the matching string-level method as the log action, so
        /// both entries go to that level.
        /// </summary>
        public static void Fatal(Exception exception, string message = null)
        {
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
        /// DebugIf(count == 0, "empty") writes only when count is 0 and the logger has been
        /// initialised.
        /// </summary>
        public static void DebugIf(bool condition, string message)
        {
            LogIf(Debug, condition, message);
        }

        private static void PrintDebug(string message)
        {
        }
    }
}
