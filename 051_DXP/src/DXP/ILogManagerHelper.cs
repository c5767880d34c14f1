using RT_LoggerInterfaces;

namespace DXP
{
    /// <summary>
    /// Calls on a log manager given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class ILogManagerHelper
    {
        public static ILogger CreateLogger(ILogManager logManager, string argName) => logManager.CreateLogger(argName);
    }
}
