/*
 * Connects the WPF controls' UI logger to the client's log manager. Initialize adds an adapter
 * only when logging is enabled. The adapter forwards Debug, Info and Error messages to a logger
 * named "UILogger" that the manager creates.
 */
using Melnotro.Controls.Wpf.Reporting;
using DXP;
using RT_LoggerInterfaces;

namespace Melnotro.Edp.UI.Utils
{
    public static class UILoggerInitializer
    {
        public static void Initialize()
        {
            // The null-forgiving ! only silences nullable warnings and adds no runtime check.
            var logManager = GlobalVars.Client.GetClientAPI().GetLogManager()!;
            if (logManager.GetLoggingEnabled())
                UILogger.Logger.Add(new X2Logger(logManager));
        }

        private class X2Logger : Melnotro.Controls.Wpf.Reporting.ILogger
        {
            private readonly RT_LoggerInterfaces.ILogger logger;

            public X2Logger(ILogManager manager)
            {
                logger = manager.CreateLogger("UILogger");
            }

            public void Debug(string message)
            {
                logger.Debug(message);
            }

            public void Info(string message)
            {
                logger.Info(message);
            }

            public void Error(string message)
            {
                logger.Error(message);
            }
        }
    }
}
