/*
 * Static logging facade shared process-wide. Callers install a section with SetLogSection. Every
 * level builds its message, but only Error reaches the section; Debug, Info and Warn are dropped.
 * ClearLogSection detaches the section so later errors go nowhere.
 */
using RT_Importer;
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace Melnotro.Importers.Allegro.FileReader.Common
{
    public static class BinaryFileReaderLogger
    {
        public enum LogLevel
        {
            Debug,
            Info,
            Warn,
            Error
        }

        private static ILogSection logSection;

        public static void SetLogSection(ILogSection newLogSection)
        {
            logSection = newLogSection;
        }

        public static void ClearLogSection()
        {
            logSection = null;
        }

        public static void LogDebug(string message)
        {
            Log(LogLevel.Debug, message);
        }

        public static void LogInfo(string message)
        {
            Log(LogLevel.Info, message);
        }
        /// <summary>
        /// The compiler fills in the caller's file path and line, so a warning reads like "msg
        /// (Reader.cs: 42)". Passing an empty path explicitly leaves the suffix off.
        /// </summary>
        public static void LogWarn(string message, [CallerFilePath] string path = null, [CallerLineNumber] int lineNumber = 0)
        {
            if(!string.IsNullOrEmpty(path))
            {
                message = $"{message} ({Path.GetFileName(path)}: {lineNumber})";
            }
            Log(LogLevel.Warn, message);
        }

        public static void LogError(string message, Exception ex = null)
        {
            var exMessage = ex == null ? string.Empty : $". Reason: {ex}";
            Log(LogLevel.Error, message + exMessage);
        }

        /// <summary>
        /// Null-conditional call: with no section set, even errors are discarded.
        /// </summary>
        private static void Log(LogLevel logLevel, string message)
        {
            if (logLevel == LogLevel.Error)
            {
                logSection?.AddLogText(TLogTextType.eLogTextType_Error, message);
            }
        }
    }
}
