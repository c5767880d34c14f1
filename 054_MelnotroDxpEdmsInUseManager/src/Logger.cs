using System;
using RT_LoggerInterfaces;

namespace Melnotro.Dxp.Edms.InUseManager
{
    /// <summary>
    ///     The in-use manager's log, written through the host's log manager
    /// </summary>
    internal sealed class Logger
    {
        private readonly ILogger logger;

        public Logger()
        {
            this.logger = DXP.GlobalVars.Client.GetClientAPI().GetLogManager().CreateLogger("InUseManager");
        }

        private static string ExceptionToString(Exception exception)
        {
            return exception.ToString();
        }

        /// <summary>
        /// The message line, when there is one, is written as its own entry before the full
        /// exception text, so one call makes one or two entries.
        /// </summary>
        private static void Log(Action<string> log, Exception exception, string message = null)
        {
            if (message != null)
                log.Invoke(message);

            // Exception.ToString includes the type, the message, the stack trace and any inner
            // exceptions.
            log.Invoke(ExceptionToString(exception));
        }

        #region ILogger implementation

        public void Fatal(string message)
        {
            logger.Fatal(message);
        }

        public void Info(string message)
        {
            logger.Info(message);
        }

        public void Debug(string message)
        {
            logger.Debug(message);
        }

        public void Trace(string message)
        {
            logger.Trace(message);
        }

        public void Error(string message)
        {
            logger.Error(message);
        }

        public void Warn(string message)
        {
            logger.Warn(message);
        }

        #endregion

        #region Extensions

        /// <summary>
        ///     Log critical exception with details.
        /// </summary>
        /// <param name="exception">Exception to log.</param>
        /// <param name="message">Message to log.</param>
        public void Fatal(Exception exception, string message = null)
        {
            // Method group overload resolution picks the string-only Fatal here, so this does not
            // call itself.
            Log(Fatal, exception, message);
        }

        /// <summary>
        ///     Log error exception with details.
        /// </summary>
        /// <param name="exception">Exception to log.</param>
        /// <param name="message">Message to log.</param>
        public void Error(Exception exception, string message = null)
        {
            Log(Error, exception, message);
        }

        /// <summary>
        ///     Log warning exception with details.
        /// </summary>
        /// <param name="exception">Exception to log.</param>
        /// <param name="message">Message to log.</param>
        public void Warn(Exception exception, string message = null)
        {
            Log(Warn, exception, message);
        }

        #endregion
    }
}
