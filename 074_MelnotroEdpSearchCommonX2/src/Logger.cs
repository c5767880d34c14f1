/*
 * Adapts the host's log manager to ILogger through one logger named "ComponentSearch", created in
 * the constructor. The level methods forward to it and do nothing if the created logger is null.
 * Exception overloads write the optional message and then the exception text as two separate
 * entries at the same level.
 */
using System;
using Melnotro.Edp.Search.Common.Interfaces;
using RT_ClientAPIInterfaces;
using LogLevel = RT_LoggerInterfaces.TLogLevel;

namespace Melnotro.Edp.Search.Common.X2
{
    public sealed class Logger : ILogger
    {
        private readonly RT_LoggerInterfaces.ILogger logger;

        public Logger()
        {
            logger = DXP.GlobalVars.Client.GetClientAPI().GetLogManager().CreateLogger("ComponentSearch");
        }
        
        public void Fatal(string message) => logger?.Fatal(message);
        public void Info(string message) => logger?.Info(message);
        public void Debug(string message) => logger?.Debug(message);
        public void Trace(string message) => logger?.Trace(message);

        /// <summary>
        /// The message is formatted with string.Format; for example, Debug("{0} items", 3) logs "3
        /// items".
        /// </summary>
        public void Debug(string message, params object[] parameters) => Debug(string.Format(message, parameters));

        public void Fatal(Exception exception, string message = null) => Log(Fatal, exception, message);
        public void Debug(Exception exception, string message = null) => Log(Debug, exception, message);
        public void Trace(Exception exception, string message = null) => Log(Trace, exception, message);

        /// <summary>
        /// Logs only when the condition is true, but the message is already built by the caller.
        /// </summary>
        public void DebugIf(bool condition, string message) => LogIf(Debug, condition, message);

        private static string ExceptionToString(Exception exception) => exception.ToString();

        private static void LogIf(Action<string> log, bool condition, string message)
        {
            if (condition)
            {
                log(message);
            }
        }

        private static void Log(Action<string> log, Exception exception, string message = null)
        {
            if (message != null)
            {
                log(message);
            }
            // Exception.ToString gives the type, message and stack trace in one entry, written
            // after the optional message.
            log(ExceptionToString(exception));
        }
    }
}
