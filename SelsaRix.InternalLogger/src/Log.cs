using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace SelsaRix.InternalLogger
{
    /// <summary>
    /// The log of the SelsaRix parts. <see cref="Init"/> names the folder and the level; each entry
    /// at or above the level goes as one line to "SelsaRix.log" in that folder (part-number reports
    /// to "PartNumber.log"). Before Init nothing is written, but warnings, errors and fatal entries
    /// are counted all the same.
    /// Levels: 0 Trace, 1 Debug, 2 Info, 3 Warn, 4 Error, 5 Fatal.
    /// </summary>
    public static class Log
    {
        public const string LogFileName = "SelsaRix.log";
        public const string PnLogFileName = "PartNumber.log";

        private static readonly object Sync = new object();
        private static string _folder;
        private static int _level = 2;

        public static int WarnMessageCount { get; private set; }
        public static int ErrorMessageCount { get; private set; }
        public static int FatalMessageCount { get; private set; }

        /// <summary>
        /// Sets the log folder (created when missing) and the lowest level written; the message
        /// counts start again from zero.
        /// </summary>
        public static void Init(string folder, int logLevel)
        {
            lock (Sync)
            {
                _folder = folder;
                _level = logLevel;
                WarnMessageCount = 0;
                ErrorMessageCount = 0;
                FatalMessageCount = 0;
                if (!string.IsNullOrEmpty(folder))
                    Directory.CreateDirectory(folder);
            }
        }

        public static void Trace(string format, params object[] args) { Write(0, null, format, args); }
        public static void Debug(string format, params object[] args) { Write(1, null, format, args); }
        public static void Debug(Exception exception, string format, params object[] args) { Write(1, exception, format, args); }
        public static void Info(string format, params object[] args) { Write(2, null, format, args); }
        public static void Warn(string format, params object[] args) { Write(3, null, format, args); }
        public static void Warn(Exception exception, string format, params object[] args) { Write(3, exception, format, args); }
        public static void Error(string format, params object[] args) { Write(4, null, format, args); }
        public static void Error(Exception exception, string format, params object[] args) { Write(4, exception, format, args); }
        public static void Fatal(Exception exception, string format, params object[] args) { Write(5, exception, format, args); }

        /// <summary>Writes a line of the part-number report, whatever the level.</summary>
        public static void InfoPartNumberReport(string message)
        {
            lock (Sync)
            {
                if (string.IsNullOrEmpty(_folder))
                    return;
                File.AppendAllText(Path.Combine(_folder, PnLogFileName),
                    string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} {1}{2}", DateTime.Now, message, Environment.NewLine));
            }
        }

        /// <summary>
        /// The links a dialog shows, with a row for the log file added (name, path). With
        /// <paramref name="asLink"/> false the row carries the folder of the log instead of the file.
        /// </summary>
        public static List<Tuple<string, string>> GetLogFilePath(List<Tuple<string, string>> links = null, bool asLink = true)
        {
            var result = links ?? new List<Tuple<string, string>>();
            var path = LogFilePath(LogFileName);
            if (path != null)
                result.Add(new Tuple<string, string>("Log file", asLink ? path : Path.GetDirectoryName(path)));
            return result;
        }

        /// <summary>The dialog rows (text, link, label) with the log file row added.</summary>
        public static List<Tuple<string, string, string>> GetLogFilePath(List<Tuple<string, string, string>> links)
        {
            var result = links ?? new List<Tuple<string, string, string>>();
            var path = LogFilePath(LogFileName);
            if (path != null)
                result.Add(new Tuple<string, string, string>(Path.GetFileName(path), path, "Log file: "));
            return result;
        }

        /// <summary>The link to the part-number report.</summary>
        public static List<Tuple<string, string>> GetPnLogFilePath()
        {
            var result = new List<Tuple<string, string>>();
            var path = LogFilePath(PnLogFileName);
            if (path != null)
                result.Add(new Tuple<string, string>("Part number log", path));
            return result;
        }

        private static string LogFilePath(string fileName)
        {
            var folder = _folder;
            return string.IsNullOrEmpty(folder) ? null : Path.Combine(folder, fileName);
        }

        private static void Write(int level, Exception exception, string format, object[] args)
        {
            lock (Sync)
            {
                if (level == 3) WarnMessageCount++;
                else if (level == 4) ErrorMessageCount++;
                else if (level == 5) FatalMessageCount++;

                if (level < _level || string.IsNullOrEmpty(_folder))
                    return;

                var message = args == null || args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args);
                var line = new StringBuilder()
                    .Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture))
                    .Append(' ').Append(LevelNames[level]).Append(' ').Append(message);
                if (exception != null)
                    line.Append(Environment.NewLine).Append(exception);
                line.Append(Environment.NewLine);
                File.AppendAllText(Path.Combine(_folder, LogFileName), line.ToString());
            }
        }

        private static readonly string[] LevelNames = { "TRACE", "DEBUG", "INFO", "WARN", "ERROR", "FATAL" };
    }
}
