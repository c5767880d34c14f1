using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Melnotro.Designer.Environment
{
    /// <summary>
    /// Machine details as strings for error reports. A value that can't be read gives an empty
    /// string, never an exception, so a report header is always complete.
    /// </summary>
    public static class EnvironmentInfo
    {
        /// <summary>
        /// The user name, e.g. "jdoe".
        /// </summary>
        public static string GetUser()
        {
            return Read(() => System.Environment.UserName);
        }

        /// <summary>
        /// The OS version string with its bitness, e.g. "Microsoft Windows NT 10.0.19045.0 64-bit".
        /// </summary>
        public static string GetOperationSystem()
        {
            return Read(() => $"{System.Environment.OSVersion.VersionString} {(System.Environment.Is64BitOperatingSystem ? 64 : 32)}-bit");
        }

        /// <summary>
        /// Time since the system started, e.g. "2 days 3 hours 5 minutes 1 second". The tick count
        /// is read as unsigned, so it is right for 49.7 days after boot.
        /// </summary>
        public static string GetSystemUptime()
        {
            return Read(() => Format(TimeSpan.FromMilliseconds((uint)System.Environment.TickCount)));
        }

        /// <summary>
        /// The logical processor count and, where Windows names it, the processor, e.g.
        /// "8 x Intel64 Family 6 Model 158 Stepping 10, GenuineIntel".
        /// </summary>
        public static string GetProcessor()
        {
            return Read(() =>
            {
                var count = System.Environment.ProcessorCount;
                var name = System.Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER");
                return string.IsNullOrEmpty(name) ? count.ToString() : $"{count} x {name}";
            });
        }

        /// <summary>
        /// Free and total physical memory in whole MB, e.g. "4096/16384 MB (free/total)".
        /// </summary>
        public static string GetPhysicalMemory()
        {
            return Read(() =>
            {
                var status = new MemoryStatus { Length = (uint)Marshal.SizeOf(typeof(MemoryStatus)) };
                if (!GlobalMemoryStatusEx(ref status))
                {
                    return string.Empty;
                }
                return $"{status.AvailablePhysical / 1024 / 1024}/{status.TotalPhysical / 1024 / 1024} MB (free/total)";
            });
        }

        /// <summary>
        /// Free space of the drive the program runs from, e.g. "(C:\) 12.00 GB".
        /// </summary>
        public static string GetDiskSpace()
        {
            return Read(() =>
            {
                var drive = new DriveInfo(Path.GetPathRoot(AppDomain.CurrentDomain.BaseDirectory));
                return $"({drive.Name}) {FormatSize(drive.AvailableFreeSpace)}";
            });
        }

        /// <summary>
        /// The primary screen as width x height, e.g. "1920x1080".
        /// </summary>
        public static string GetDisplay()
        {
            return Read(() => $"{GetSystemMetrics(0)}x{GetSystemMetrics(1)}"); // SM_CXSCREEN, SM_CYSCREEN
        }

        /// <summary>
        /// Non-zero parts only, with plurals; a zero span gives an empty string.
        /// </summary>
        internal static string Format(TimeSpan time)
        {
            var parts = new System.Collections.Generic.List<string>();
            void Add(int value, string unit)
            {
                if (value > 0)
                {
                    parts.Add(value == 1 ? $"{value} {unit}" : $"{value} {unit}s");
                }
            }

            Add(time.Days, "day");
            Add(time.Hours, "hour");
            Add(time.Minutes, "minute");
            Add(time.Seconds, "second");
            return string.Join(" ", parts);
        }

        /// <summary>
        /// The largest binary unit below 1024 with two decimals, e.g. 1536 gives "1.50 KB".
        /// </summary>
        internal static string FormatSize(long size)
        {
            if (size < 1024)
                return $"{size:F} Bytes";
            if (size < 1024 * 1024)
                return $"{size / 1024.0:F} KB";
            if (size < 1024 * 1024 * 1024)
                return $"{size / 1024.0 / 1024:F} MB";
            return $"{size / 1024.0 / 1024 / 1024:F} GB";
        }

        private static string Read(Func<string> read)
        {
            try
            {
                return read() ?? string.Empty;
            }
            catch
            {
                // Off Windows the user32/kernel32 calls are missing; the field is left empty.
                return string.Empty;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct MemoryStatus
        {
            public uint Length;
            public uint MemoryLoad;
            public ulong TotalPhysical;
            public ulong AvailablePhysical;
            public ulong TotalPageFile;
            public ulong AvailablePageFile;
            public ulong TotalVirtual;
            public ulong AvailableVirtual;
            public ulong AvailableExtendedVirtual;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GlobalMemoryStatusEx(ref MemoryStatus buffer);

        [DllImport("user32.dll")]
        private static extern int GetSystemMetrics(int index);
    }
}
