/*
 * Reads hardware and system properties through WMI queries and derives a machine identifier from
 * them. GetMachineId concatenates strings from six groups of properties (board, BIOS, CPU, disks,
 * video and computer system) and passes the result to NativeMd5.GetHash. The video getters expose
 * single values. Every lookup goes through GetPropertyValue, which catches failures of the query
 * and of reading each instance, and yields an empty string for anything it cannot read.
 */
using Melnotro.Infrastructure.Cryptography;
using System.Management;

namespace Melnotro.Performance
{
    public static class WmiUtils
    {
        private const string WmiClassBaseBoard = "Win32_BaseBoard";
        private const string WmiClassBios = "Win32_BIOS";
        private const string WmiClassProcessor = "Win32_Processor";
        private const string WmiClassDiskDrive = "Win32_DiskDrive";
        private const string WmiClassVideoController = "Win32_VideoController";
        private const string WmiClassComputerSystem = "Win32_ComputerSystem";

        public static string GetMachineId()
        {
            // Values are joined without separators, so the identifier depends on the exact order
            // of these calls and of the appends within each group.
            var id = GetBaseBoardInfo() + GetBiosInfo() + GetCpuInfo() + GetDiskInfo() +
                     GetVideoInfo() + GetComputerSystemInfo();

            // If every query returned nothing, the result is an empty string rather than a hash.
            if (!string.IsNullOrEmpty(id))
            {
                return NativeMd5.GetHash(id);
            }

            return string.Empty;
        }

        public static string GetVideoControllerName()
        {
            return GetPropertyValue(WmiClassVideoController, "Name");
        }

        public static string GetVideoDriverVersion()
        {
            return GetPropertyValue(WmiClassVideoController, "DriverVersion");
        }

        public static string GetVideoDriverDate()
        {
            return GetPropertyValue(WmiClassVideoController, "DriverDate");
        }

        static string GetBaseBoardInfo()
        {
            var sb = new System.Text.StringBuilder();

            sb.Append(GetPropertyValue(WmiClassBaseBoard, "Product"));
            sb.Append(GetPropertyValue(WmiClassBaseBoard, "Manufacturer"));
            sb.Append(GetPropertyValue(WmiClassBaseBoard, "SerialNumber"));

            return sb.ToString();
        }

        static string GetBiosInfo()
        {
            var sb = new System.Text.StringBuilder();

            sb.Append(GetPropertyValue(WmiClassBios, "Manufacturer"));
            sb.Append(GetPropertyValue(WmiClassBios, "SMBIOSBIOSVersion"));
            sb.Append(GetPropertyValue(WmiClassBios, "SerialNumber"));
            sb.Append(GetPropertyValue(WmiClassBios, "ReleaseDate"));
            sb.Append(GetPropertyValue(WmiClassBios, "Version"));

            return sb.ToString();
        }

        static string GetCpuInfo()
        {
            var sb = new System.Text.StringBuilder();

            sb.Append(GetPropertyValue(WmiClassProcessor, "UniqueId"));
            sb.Append(GetPropertyValue(WmiClassProcessor, "ProcessorId"));
            sb.Append(GetPropertyValue(WmiClassProcessor, "Name"));
            sb.Append(GetPropertyValue(WmiClassProcessor, "Manufacturer"));
            // Numeric properties such as NumberOfLogicalProcessors contribute their decimal text
            // form.
            sb.Append(GetPropertyValue(WmiClassProcessor, "NumberOfLogicalProcessors"));
            sb.Append(GetPropertyValue(WmiClassProcessor, "MaxClockSpeed"));

            return sb.ToString();
        }

        static string GetDiskInfo()
        {
            var sb = new System.Text.StringBuilder();

            sb.Append(GetPropertyValue(WmiClassDiskDrive, "Model"));
            sb.Append(GetPropertyValue(WmiClassDiskDrive, "SerialNumber"));
            sb.Append(GetPropertyValue(WmiClassDiskDrive, "FirmwareRevision"));
            sb.Append(GetPropertyValue(WmiClassDiskDrive, "Size"));

            return sb.ToString();
        }

        static string GetVideoInfo()
        {
            var sb = new System.Text.StringBuilder();

            // Same three properties as the public video getters, each queried again.
            sb.Append(GetPropertyValue(WmiClassVideoController, "Name"));
            sb.Append(GetPropertyValue(WmiClassVideoController, "DriverVersion"));
            sb.Append(GetPropertyValue(WmiClassVideoController, "DriverDate"));

            return sb.ToString();
        }

        static string GetComputerSystemInfo()
        {
            var sb = new System.Text.StringBuilder();

            // Because Name and Domain are included, the identifier changes when the computer is
            // renamed or moves to another domain.
            sb.Append(GetPropertyValue(WmiClassComputerSystem, "Name"));
            sb.Append(GetPropertyValue(WmiClassComputerSystem, "Domain"));
            sb.Append(GetPropertyValue(WmiClassComputerSystem, "Manufacturer"));
            sb.Append(GetPropertyValue(WmiClassComputerSystem, "Model"));
            sb.Append(GetPropertyValue(WmiClassComputerSystem, "TotalPhysicalMemory"));

            return sb.ToString();
        }

        static string GetPropertyValue(string wmiClass, string wmiProperty)
        {
            string value = string.Empty;
            ManagementObjectCollection mbsList;

            try
            {
                // Builds a WQL query that selects one property from one class. Any failure
                // building or running it yields an empty string.
                var searcher = new ManagementObjectSearcher("select " + wmiProperty + " from " + wmiClass);
                mbsList = searcher.Get();
            }
            catch
            {
                return string.Empty;
            }

            // Only the first instance with a readable value counts, so on a machine with two disks
            // only the first one listed contributes.
            foreach (ManagementObject mo in mbsList)
            {
                try
                {
                    // A null property value throws on ToString; the exception is swallowed and the
                    // next instance is tried. If no instance has a value, the result stays empty.
                    value = mo[wmiProperty].ToString().Trim();
                    break;
                }
                catch
                {
                }
            }

            return value;
        }
    }
}
