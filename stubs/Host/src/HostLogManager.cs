// Stands in for the native host program's log manager (RT_LoggerInterfaces.ILogManager): the host
// stand-in keeps no log, so logging is off and what a plug-in logs goes nowhere.
using RT_LoggerInterfaces;

namespace Host
{
    public sealed class HostLogManager : ILogManager
    {
        private readonly HostLogger logger = new HostLogger();

        public ILogger CreateLogger(string argName) => logger;

        public ILogger GetDefaultLogger() => logger;

        public bool GetLoggingEnabled() => false;

        public TLogLevel GetLogLevel() => TLogLevel.TLOG_FATAL;

        private sealed class HostLogger : ILogger
        {
            public void Trace(string argMessage) { }
            public void Debug(string argMessage) { }
            public void Info(string argMessage) { }
            public void Warn(string argMessage) { }
            public void Error(string argMessage) { }
            public void Fatal(string argMessage) { }
            public void LogStartProcess(string argProcessName, string argDetails) { }
            public void LogStopProcess(string argProcessName, string argDetails) { }
            public void Log(TLogLevel argLevel, string argMessage) { }
            public void LogStartProcess(string argProcessName, string argDetails, TLogLevel level) { }
            public long LogStopProcess(string argProcessName, string argDetails, TLogLevel level) => 0;
        }
    }
}
