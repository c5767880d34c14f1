using System;
using DXP;
using RT_LoggerInterfaces;

namespace VaultExplorer.Common.Managers
{
    /// <summary>
    /// The vault explorer's log, written through the host's log manager. Every call does nothing
    /// until Initialize has produced a logger.
    /// </summary>
    public static class Logger
    {
        private static ILogger logger;

        public static void Initialize(string label = "VaultExplorer")
        {
            // Without a client API or log manager the logger stays null and every call is dropped.
            logger = GlobalVars.ClientApi?.GetLogManager()?.CreateLogger(label);
        }

        private static void Log(Action<string> log, Exception exception, string message)
        {
            // Without a message only the exception text is logged; with one the line reads
            // "message: exception".
            log(message != null ? $"{message}: {exception}" : exception.ToString());
        }

        public static void Trace(string message) => logger?.Trace(message);

        public static void Debug(string message) => logger?.Debug(message);

        /// <summary>The message is the format filled with the arguments (string.Format).</summary>
        public static void Debug(string format, params object[] args) => logger?.Debug(string.Format(format, args));

        public static void Info(string message) => logger?.Info(message);

        public static void Warn(string message) => logger?.Warn(message);

        public static void Error(string message) => logger?.Error(message);

        public static void Fatal(string message) => logger?.Fatal(message);

        public static void Trace(Exception exception, string message = null) => Log(Trace, exception, message);

        public static void Debug(Exception exception, string message = null) => Log(Debug, exception, message);

        public static void Info(Exception exception, string message = null) => Log(Info, exception, message);

        public static void Warn(Exception exception, string message = null) => Log(Warn, exception, message);

        public static void Error(Exception exception, string message = null) => Log(Error, exception, message);

        public static void Fatal(Exception exception, string message = null) => Log(Fatal, exception, message);

        /// <summary>
        /// The caller evaluates the condition and builds the message, even when nothing is logged.
        /// </summary>
        public static void DebugIf(bool condition, string message)
        {
            if (condition)
            {
                Debug(message);
            }
        }
    }
}
