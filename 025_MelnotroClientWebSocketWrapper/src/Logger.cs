/*
 * Sends this library's log output through one shared static logger obtained from the host client.
 * Until Initialize runs, every call is dropped because the logger field is null-checked.
 * Initialize also records the managed id of its calling thread. The exception overloads write the
 * optional message first and then the exception's full ToString text as a second entry at the same
 * level.
 */
using System;
using System.Threading;
using RT_ClientServerInterface;
using RT_LoggerInterfaces;

namespace Melnotro.ClientWebSocketWrapper
{
    public static class Logger
    {
        private static ILogger logger;
        private static int mainThreadId;

        public static void Initialize(IClient client)
        {
            mainThreadId = Thread.CurrentThread.ManagedThreadId;
            // The factory calls Initialize for every new socket, so each call replaces the logger
            // and thread id for all instances.
            logger = client.GetClientAPI().GetLogManager().CreateLogger("ClientWebSocketProvider");
        }

        public static int MainThreadId()
        {
            return mainThreadId;
        }

        private static string ExceptionToString(Exception exception)
        {
            return exception.ToString();
        }

        private static void LogIf(Action<string> log, bool condition, string message)
        {
            if (condition) log.Invoke(message);
        }

        private static void Log(Action<string> log, Exception exception, string message = null)
        {
            if (message != null) log(message);
            log(ExceptionToString(exception));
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

        /// <summary>
        /// Uses string.Format, so any braces in the message must be placeholders or escaped.
        /// </summary>
        public static void Debug(string message, params object[] parameters)
        {
            Debug(string.Format(message, parameters));
        }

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

        public static void DebugIf(bool condition, string message)
        {
            LogIf(Debug, condition, message);
        }
    }
}
