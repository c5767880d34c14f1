/*
 * Static facade over one host logger, which Initialize creates from the client API's log manager.
 * Every call forwards through a null-conditional, so logging is silently skipped before Initialize
 * or when the client API or log manager is absent. Format overloads apply string.Format first.
 * Exception overloads log the exception text, optionally prefixed by a message. The If variants
 * log only when their condition holds.
 */
using System;

namespace Melnotro.DesignReuse
{
    public static class Logger
    {
        /// <summary>
        /// Replaced by each Initialize call, so the last label given is the one in use.
        /// </summary>
        private static RT_LoggerInterfaces.ILogger logger;

        public static void Initialize(string label)
        {
            logger = DXP.GlobalVars.ClientApi?.GetLogManager()?.CreateLogger(label);
        }

        private static string ExceptionToString(Exception exception)
        {
            return exception.ToString();
        }

        private static void LogIf(Action<string> log, bool condition, string message)
        {
            if (condition)
                log(message);
        }

        /// <summary>
        /// Joins the parts as "message: exception text", so message "Load failed" gives "Load
        /// failed: " followed by the exception's ToString output. The exception must not be null,
        /// because ToString is called on it.
        /// </summary>
        private static void Log(Action<string> log, Exception exception, string message = null)
        {
            string exceptionText = Logger.ExceptionToString(exception);
            if (message != null)
                log($"{message}: {exceptionText}");
            else
                log(exceptionText);
        }

        public static void Fatal(string message) => logger?.Fatal(message);

        public static void Info(string message) => logger?.Info(message);

        public static void Debug(string message) => logger?.Debug(message);

        public static void Trace(string message) => logger?.Trace(message);

        public static void Error(string message) => logger?.Error(message);

        public static void Warn(string message) => logger?.Warn(message);

        /// <summary>
        /// Formatting happens while the argument is evaluated, so string.Format still runs even
        /// when no logger exists.
        /// </summary>
        public static void Debug(string message, params object[] parameters) => Debug(string.Format(message, parameters));
        
        public static void Info(string message, params object[] parameters)
        {
            Logger.Info(string.Format(message, parameters));
        }
        public static void Fatal(Exception exception, string message = null) => Log(Fatal, exception, message);

        public static void Debug(Exception exception, string message = null) => Log(Debug, exception, message);

        public static void Trace(Exception exception, string message = null) => Log(Trace, exception, message);

        public static void Info(Exception exception, string message = null) => Log(Info, exception, message);

        public static void Error(Exception exception, string message = null) => Log(Error, exception, message);

        public static void Warn(string message, params object[] parameters) => Warn(string.Format(message, parameters));
        
        public static void Trace(string message, params object[] parameters) => Trace(string.Format(message, parameters));
        
        public static void DebugIf(bool condition, string message) => LogIf(Debug, condition, message);

        public static void WarnIf(bool condition, string message) => LogIf(Warn, condition, message);
    }
}
