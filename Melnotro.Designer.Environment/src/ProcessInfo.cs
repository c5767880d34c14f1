using System;
using System.Diagnostics;

namespace Melnotro.Designer.Environment
{
    /// <summary>
    /// Details of the running process for error reports.
    /// </summary>
    public static class ProcessInfo
    {
        /// <summary>
        /// Private memory of the process, e.g. "512.00 MB".
        /// </summary>
        public static string GetMemory()
        {
            using var self = Process.GetCurrentProcess();
            return EnvironmentInfo.FormatSize(self.PrivateMemorySize64);
        }

        /// <summary>
        /// Time since the process started, e.g. "1 hour 2 minutes 3 seconds"; empty when the start
        /// time can't be read.
        /// </summary>
        public static string GetUptime()
        {
            try
            {
                using var self = Process.GetCurrentProcess();
                return EnvironmentInfo.Format(DateTime.Now - self.StartTime);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The process id in hexadecimal after a literal '$': id 4660 gives "$1234".
        /// </summary>
        public static string GetId()
        {
            using var self = Process.GetCurrentProcess();
            return $"${self.Id:X}";
        }
    }
}
