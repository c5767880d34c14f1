/*
 * Static facade over one logger named "CollaborativeEditing", created from the client's log
 * manager. Each method forwards straight to that instance. LogStartProcess and LogStopProcess take
 * a process name, a description and a level.
 */
using RT_LoggerInterfaces;

namespace TeldeZa.Contracts
{
    public static class SystemLogger
    {
        private static ILogger logger;

        /// <summary>
        /// Runs once, on first use of any member. If this line throws, the type initializer fails,
        /// and every later call to this class throws TypeInitializationException.
        /// </summary>
        static SystemLogger() 
        {
            logger = DXP.GlobalVars.Client.GetClientAPI().GetLogManager().CreateLogger("CollaborativeEditing");
        }

        public static void Log(TLogLevel logLevel, string message)
        {
            logger.Log(logLevel, message);
        }

        public static void Debug(string message)
        {
            logger.Debug(message);
        }

        public static void Error(string message)
        {
            logger.Error(message);
        }

        public static void Fatal(string message)
        {
            logger.Fatal(message);
        }

        public static void Info(string message)
        {
            logger.Info(message);
        }

        public static void Trace(string message)
        {
            logger.Trace(message);
        }

        public static void Warn(string message)
        {
            logger.Warn(message);
        }

        public static void LogStartProcess(string processName, string description, TLogLevel logLevel)
        {
            logger.LogStartProcess(processName, description, logLevel);
        }

        /// <summary>
        /// Returns the logger's long result unchanged.
        /// </summary>
        public static long LogStopProcess(string processName, string description, TLogLevel logLevel)
        {
            return logger.LogStopProcess(processName, description, logLevel);
        }
    }
}
