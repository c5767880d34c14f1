using RT_Workspace;
using DXP;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Changes
{
    /// <summary>
    /// Used to create pin swap log file entries.
    /// </summary>
    static class PinSwapLogger
    {
        /// <summary>
        /// Every method below has an empty body, so logging does nothing whatever this flag holds.
        /// </summary>
        const bool LogFileEnabled = false;

        static System.IO.StreamWriter LogFile { get; set; }
        public static void Open() { }

        public static void Close() { }

        public static void SaveLogFile() { }

        public static void Log(string s)
        {
        }
    }
}
