using System;
using DXP;

namespace Melnotro.Dxp.Classes
{
    /// <summary>
    /// The log of this assembly, written through the host's log manager under the name "DXP". It
    /// writes nothing while the client API or its log manager is unavailable.
    /// </summary>
    public static class Logger
    {
        private static RT_LoggerInterfaces.ILogger logger;

        private static RT_LoggerInterfaces.ILogger Instance
        {
            get
            {
                if (logger == null)
                {
                    try
                    {
                        logger = GlobalVars.ClientAPI?.GetLogManager()?.CreateLogger("DXP");
                    }
                    catch (TypeInitializationException)
                    {
                        // No host exports to ask (DxpImports), so there is no log to write to.
                    }
                }
                return logger;
            }
        }

        public static void Error(Exception ex)
        {
            Instance?.Error(ex.ToString());
        }

        public static void Error(string message)
        {
            Instance?.Error(message);
        }

        public static void Error(Exception ex, string message)
        {
            Instance?.Error(message + Environment.NewLine + ex);
        }

        public static void Warn(string message)
        {
            Instance?.Warn(message);
        }

        public static void WarnIf(bool condition, string message)
        {
            if (condition)
            {
                Warn(message);
            }
        }

        public static void Debug(this string message)
        {
            Instance?.Debug(message);
        }

        /// <summary>
        /// With arguments, the message is a composite format string (string.Format).
        /// </summary>
        public static void Trace(string message, params object[] args)
        {
            Instance?.Trace(args == null || args.Length == 0 ? message : string.Format(message, args));
        }

        /// <summary>The start and the end of a named process (with its details) in the log.</summary>
        public static void LogStartProcess(string processName, string details)
        {
            Instance?.LogStartProcess(processName, details);
        }

        public static void LogStopProcess(string processName, string details)
        {
            Instance?.LogStopProcess(processName, details);
        }
    }
}
