/*
 * Gathers host details for the crash report, such as processor, operating system, memory, network,
 * disk and uptime, each as a display string. Most getters delegate to Display, OperatingSystem,
 * PhysicalMemory, VideoAdapter, Size or the TimeSpan Format extension; the rest read the registry,
 * performance counters and .NET environment APIs directly. Several getters turn expected lookup
 * failures into an empty string, so one missing detail does not stop the report from being built.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace Melnotro.Designer.Mechatronic.ErrorReporting
{
    public static class EnvironmentInfo
    {
        /// <summary>
        /// Retrieves the processor identication string.
        /// </summary>
        public static string GetProcessor()
        {
            int count = Environment.ProcessorCount;

            // Zero gives an empty string. With several logical processors the count is prefixed to
            // the name read for processor 0 only; e.g. 4 give "4 x " followed by that name.
            switch (count)
            {
                case 0:
                    return "";
                case 1:
                    return GetProcessor(0);
                default:
                    string name = GetProcessor(0);
                    return $"{count} x {name}";
            }
        }


        /// <summary>
        /// Retrieves a string representing the operation system version.
        /// </summary>
        public static string GetOperationSystem()
        {
            return OperatingSystem.Detect();
        }


        /// <summary>
        /// Retrieves the amount of available and total physical memory.
        /// </summary>
        public static string GetPhysicalMemory()
        {
            return PhysicalMemory.Detect();
        }


        /// <summary>
        /// Retrieves a string representing the display settings of all adapters.
        /// </summary>
        public static string GetDisplay()
        {
            return Display.Identify();
        }


        /// <summary>
        /// Retrieves the display device count.
        /// </summary>
        public static string GetDisplayNumber()
        {
            return Display.Count().ToString();
        }


        /// <summary>
        /// Retrieves a string representing the ip address.
        /// </summary>
        public static string GetNetworkAddress()
        {
            try
            {
                NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
                if (interfaces.Length == 0)
                    return string.Empty;

                // Only the first interface in the returned array is inspected, and of its unicast
                // addresses only the first IPv4 one is returned; IPv6 addresses are skipped.
                var addresses = interfaces[0].GetIPProperties().UnicastAddresses
                    .Select(a => a.Address)
                    .Where(a => a.AddressFamily == AddressFamily.InterNetwork);

                var ip = addresses.FirstOrDefault();
                if (ip == null)
                    return string.Empty;

                return ip.ToString();
            }
            catch (NetworkInformationException)
            {
                return string.Empty;
            }

        }

        public static string GetMacAddress()
        {
            try
            {
                NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
                if (interfaces.Length == 0)
                    return string.Empty;

                // BitConverter writes the bytes as hyphen-separated hex pairs, e.g.
                // 00-1A-2B-3C-4D-5E; an interface with no hardware address yields an empty string.
                return BitConverter.ToString(interfaces[0].GetPhysicalAddress().GetAddressBytes());
            }
            catch (NetworkInformationException)
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// Retrieves the user name and whether he/she is an administator.
        /// </summary>
        public static string GetUser()
        {
            string user = Environment.UserName;
            // Appends " <admin>" when the current Windows identity is in the built-in
            // Administrators role.
            if (IsAdministrator())
                user += " <admin>";

            return user;
        }


        /// <summary>
        /// Retrieves the max. directx version supported.
        /// </summary>
        public static string GetDirectX()
        {
            Version ver = Environment.OSVersion.Version;
            // Maps the OS version number to a DirectX version string: 6.1 to 11.0, 6.2 to 11.1,
            // 6.3 to 11.2 and 10 to 12.0. Version 6.0 and any other version give an empty string.
            switch (ver.Major)
            {
                case 6:
                    switch (ver.Minor)
                    {
                        case 1:
                            return "11.0";
                        case 2:
                            return "11.1";
                        case 3:
                            return "11.2";
                        default:
                            break;
                    }
                    break;
                case 10:
                    return "12.0";
            }
            return string.Empty;
        }


        /// <summary>
        /// Retrieves the free disk space of the system drive and of the executable's drive.
        /// </summary>
        public static string GetDiskSpace()
        {
            try
            {
                var builder = new StringBuilder();

                DriveInfo systemDrive = new DriveInfo(Environment.SystemDirectory);
                // DriveInfo accepts a full path and uses its root, so both objects resolve to
                // drive roots such as C:\.
                DriveInfo executableDrive = new DriveInfo(Process.GetCurrentProcess().MainModule.FileName);

                WriteInfo(systemDrive, builder);
                // The executable's drive is written only when it differs from the system drive,
                // after one space, e.g. "(C:\) 12.50 GB (D:\) 300.00 GB".
                if (!systemDrive.Name.Equals(executableDrive.Name))
                {
                    builder.Append(" ");
                    WriteInfo(executableDrive, builder);
                }

                return builder.ToString();
            }
            catch (UnauthorizedAccessException)
            {
                return string.Empty;
            }
            catch (IOException)
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// Retrieves the system time since last boot.
        /// </summary>
        public static string GetSystemUptime()
        {
            TimeSpan uptime;
            try
            {
                using (PerformanceCounter counter = new PerformanceCounter("System", "System Up Time"))
                {
                    // The first NextValue on a new counter returns 0, so the counter is read twice
                    // and the second value is used.
                    counter.NextValue();    // Call this an extra time before reading its value
                    uptime = TimeSpan.FromSeconds(counter.NextValue());
                }
            }
            catch
            {
                // Any failure yields TimeSpan.MinValue, whose components are all negative, so
                // Format skips each of them and returns an empty string.
                uptime = TimeSpan.MinValue;
            }

            return uptime.Format();
        }


        public static string GetVideoAdapter()
        {
            return VideoAdapter.Detect();
        }


        private static bool IsAdministrator()
        {
            WindowsIdentity user = WindowsIdentity.GetCurrent();
            // A null identity is treated as not an administrator.
            return (user == null) ? false : new WindowsPrincipal(user).IsInRole(WindowsBuiltInRole.Administrator);
        }

        private static string GetProcessor(int index)
        {
            string key = $@"HARDWARE\DESCRIPTION\System\CentralProcessor\{index}";
            using (RegistryKey subKey = Registry.LocalMachine.OpenSubKey(key))
            {
                // A missing key or value gives an empty string rather than an exception.
                if (subKey == null)
                    return string.Empty;

                object name = subKey.GetValue("ProcessorNameString");
                if (name == null)
                    return string.Empty;

                // Trims the name and collapses each run of whitespace to one space, e.g. "  Some
                // CPU  " becomes "Some CPU".
                return Regex.Replace(name.ToString().Trim(), @"\s+", " ");
            }
        }

        private static void WriteInfo(DriveInfo drive, StringBuilder builder)
        {
            string name = drive.Name;
            // TotalFreeSpace counts all free space on the volume, regardless of the current user's
            // disk quota.
            string size = Size.Format(drive.TotalFreeSpace);
            builder.AppendFormat("({0}) {1}", name, size);
        }

    }
}
