using System;
using System.Diagnostics;

namespace Melnotro.Designer.Mechatronic.ErrorReporting
{
    public static class ProcessInfo
    {
        /// <summary>
        /// Retrieves the private memory usage of the process.
        /// </summary>
        public static string GetMemory()
        {
            Process self = Process.GetCurrentProcess();
            return Size.Format(self.PrivateMemorySize64);
        }


        /// <summary>
        /// Retrieves the time since the main component of the process is loaded.
        /// </summary>
        public static string GetUptime()
        {
            Process self = Process.GetCurrentProcess();
            // Uses local time on both sides. This can throw if the start time of the process
            // cannot be read.
            TimeSpan duration = DateTime.Now - self.StartTime;
            return duration.Format();
        }


        /// <summary>
        /// Retrieves the process id in hexadecimal format.
        /// </summary>
        public static string GetId()
        {
            Process self = Process.GetCurrentProcess();
            // The first '$' is a literal prefix, so process id 4660 gives "$1234".
            return $"${self.Id:X}";
        }
    }
}
