/*
 * Exposes one process-wide logger, created once in the static constructor from the client API's
 * log manager under the name "PDNAK", and forwards each call to it. The level-named methods call
 * the logger directly, while Log and the process start/stop pair go through ILoggerHelper. If
 * creating the logger throws, the type fails to initialize and each later call throws
 * TypeInitializationException.
 */
using DXP;
using static DXP.ILogManagerHelper;
using static DXP.IClientAPI_InterfaceHelper;
using static DXP.IClientHelper;
using static DXP.ILoggerHelper;
using static DXP.GlobalVars;
using RT_LoggerInterfaces;

namespace PDNAnalyzer.Contracts.Helpers
{
    public static class SystemLogger
    {
        private static ILogger logger;
        static SystemLogger()
        {
            logger = CreateLogger(GetLogManager(GetClientAPI(Client)), "PDNAK");
        }

        public static void Log(TLogLevel logLevel, string message)
        {
            ILoggerHelper.Log(logger, logLevel, message);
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
            ILoggerHelper.LogStartProcess(logger, processName, description, logLevel);            
        }
        /// <summary>
        /// Returns the value from ILoggerHelper.LogStopProcess unchanged.
        /// </summary>
        public static long LogStopProcess(string processName, string description, TLogLevel logLevel)
        {
            return ILoggerHelper.LogStopProcess(logger, processName, description, logLevel);
        }
    }
}
