/*
 * Reports free and total physical memory in whole megabytes by filling a MEMORYSTATUSEX-shaped
 * structure through GlobalMemoryStatusEx.
 */
using System.Runtime.InteropServices;

namespace Melnotro.Designer.Mechatronic.ErrorReporting
{
    internal class PhysicalMemory
    {
        private struct Status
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

        private static class NativeMethods
        {
            [DllImport("kernel32.dll", EntryPoint = "GlobalMemoryStatusEx", SetLastError = true)]
            public static extern bool GetMemoryStatus(ref Status buffer);
        }


        public static string Detect()
        {
            // Length must hold the structure's marshalled size before the call, or the API rejects
            // the buffer.
            Status status = new Status { Length = (uint)Marshal.SizeOf(typeof(Status)) };
            NativeMethods.GetMemoryStatus(ref status);
            // Integer division truncates: 8,589,934,592 bytes becomes 8192 MB, and any remainder
            // below 1 MB is dropped.
            ulong available = status.AvailablePhysical / 1024 / 1024;
            ulong total = status.TotalPhysical / 1024 / 1024;

            return $"{available}/{total} MB (free/total)";
        }
    }
}
