using RT_LoggerInterfaces;

namespace DXP
{
    /// <summary>
    /// Calls on a logger given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class ILoggerHelper
    {
        public static void Log(ILogger logger, TLogLevel argLevel, string argMessage) => logger.Log(argLevel, argMessage);

        public static void LogStartProcess(ILogger logger, string argProcessName, string argDetails, TLogLevel level) => logger.LogStartProcess(argProcessName, argDetails, level);

        public static long LogStopProcess(ILogger logger, string argProcessName, string argDetails, TLogLevel level) => logger.LogStopProcess(argProcessName, argDetails, level);
    }
}
