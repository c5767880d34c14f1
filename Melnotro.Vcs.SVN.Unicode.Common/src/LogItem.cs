using System;

namespace Melnotro.Vcs.SVN.Unicode.Common
{
    /// <summary>
    /// One revision of an SVN log: its number, author, message and time.
    /// </summary>
    public class LogItem
    {
        public long Revision { get; }
        public string Author { get; }
        public string LogMessage { get; }
        public DateTime Time { get; set; }

        public LogItem(long revision, string author, string logMessage, DateTime time)
        {
            Revision = revision;
            Author = author;
            LogMessage = logMessage;
            Time = time;
        }
    }
}
