using System;
using System.Collections.Generic;

namespace Melnotro.Controls.Wpf.Reporting
{
    /// <summary>
    /// The UI's log: what the views report goes to every sink the host added. With no sink added it
    /// is disabled, and callers skip building their entries.
    /// </summary>
    public class UILogger
    {
        private readonly List<ILogger> loggers = new List<ILogger>();

        private UILogger()
        {
        }

        public static UILogger Logger { get; } = new UILogger();

        /// <summary>Whether any sink receives the entries.</summary>
        public bool IsEnabled
        {
            get
            {
                lock (loggers)
                    return loggers.Count > 0;
            }
        }

        public void Add(ILogger logger)
        {
            if (logger == null)
                throw new ArgumentNullException(nameof(logger));
            lock (loggers)
                loggers.Add(logger);
        }

        /// <summary>
        /// Logs a failed command as an error entry, for example
        /// "Command Export failed; parameters: C:\a.xlsx; details: IOException ...". Empty parts are left out.
        /// </summary>
        public void CommandError(string command, string parameters, string context, string details)
        {
            var message = "Command " + command + " failed";
            if (!string.IsNullOrEmpty(parameters))
                message += "; parameters: " + parameters;
            if (!string.IsNullOrEmpty(context))
                message += "; context: " + context;
            if (!string.IsNullOrEmpty(details))
                message += "; details: " + details;

            ILogger[] sinks;
            lock (loggers)
                sinks = loggers.ToArray();
            foreach (var sink in sinks)
                sink.Error(message);
        }
    }
}
