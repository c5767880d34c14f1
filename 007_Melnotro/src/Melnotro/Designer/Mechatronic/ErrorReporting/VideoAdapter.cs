/*
 * Reads a description and driver version for a display adapter through the Windows SetupAPI, for
 * use as a report value. Detect opens a set of present devices of the display class and takes the
 * first device. It then sets that device's installation parameters, builds its compatible driver
 * list, reads the first entry, and formats the result as a description plus a dotted version.
 * Every native call must succeed in that order, and the first failure returns an empty string. The
 * device set is a SafeHandle, so the using declaration frees it on every exit path.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace Melnotro.Designer.Mechatronic.ErrorReporting
{
    internal static class VideoAdapter
    {
        /// <summary>
        /// Device class GUIDs passed to GetClassDevices.
        /// </summary>
        private static class DeviceClasses
        {
            public static readonly Guid Display = new Guid("4d36e968-e325-11ce-bfc1-08002be10318");
        }

        /// <summary>
        /// Owns the handle returned by GetClassDevices, where a failed call yields -1 and counts as
        /// invalid. ReleaseHandle destroys the native device list when the handle is disposed.
        /// </summary>
        private class DeviceSet : SafeHandleMinusOneIsInvalid
        {
            public DeviceSet() : base(true)
            {
            }

            protected override bool ReleaseHandle()
            {
                return NativeMethods.DestroyDeviceList(handle);
            }
        }

        /// <summary>
        /// Flag values for GetClassDevices. Detect uses only Present, which limits the set to
        /// devices currently attached.
        /// </summary>
        [Flags]
        private enum DeviceClassFlags : uint
        {
            Default = 0x1,
            Present = 0x2,
            AllClasses = 0x4,
            Profile = 0x8,
            DeviceInterface = 0x10
        }

        /// <summary>
        /// These sequential layouts mirror the native SetupAPI structures. Size must hold the
        /// marshalled size of the struct before each call, because the native functions check it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct DeviceInfo
        {
            public int Size;
            public Guid ClassGuid;
            public uint Instance;
            public IntPtr Reserved;
        }

        private enum DriverType : uint
        {
            Class = 0x1,
            Compatible = 0x2
        }

        /// <summary>
        /// When set in the extended install flags, InstalledDriver restricts the driver list built
        /// next to the driver already installed on the device.
        /// </summary>
        [Flags]
        private enum InstallationExtendedFlags : int
        {
            InstalledDriver = 0x4000000
        }
        
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct InstallationParameters
        {
            public int Size;
            public int Flags;
            public InstallationExtendedFlags ExtendedFlags;
            public IntPtr Parent;
            public IntPtr InstallMessageHandler;
            public IntPtr InstallMessageHandlerContext;
            public IntPtr FileQueue;
            public IntPtr ClassInstallReserved;
            public int Reserved;
            /// <summary>
            /// A fixed inline buffer of 260 UTF-16 characters, marshalled as a string.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string DriverPath;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
        private struct DriverInfo
        {
            public int Size;
            public DriverType DriverType;
            public IntPtr Reserved;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string DeviceDescription;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string Manufacturer;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string ProviderName;
            public long DriverDate;
            /// <summary>
            /// Packs four 16-bit version parts, most significant first; ExtractVersion unpacks
            /// them.
            /// </summary>
            public ulong DriverVersion;
        }

        private static class NativeMethods
        {
            [DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Unicode, EntryPoint = "SetupDiGetClassDevs")]
            public static extern DeviceSet GetClassDevices(
                ref Guid @class,
                string enumerator,
                IntPtr parent,
                DeviceClassFlags flags);
            
            [DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Unicode, EntryPoint = "SetupDiDestroyDeviceInfoList")]
            public static extern bool DestroyDeviceList(IntPtr set);

            [DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Unicode, EntryPoint = "SetupDiEnumDeviceInfo")]
            public static extern bool EnumerateDevices(DeviceSet set, uint memberIndex, ref DeviceInfo device);

            [DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Unicode, EntryPoint = "SetupDiBuildDriverInfoList")]
            public static extern bool BuildDriverList(DeviceSet set, ref DeviceInfo device, DriverType driverType);

            [DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Unicode, EntryPoint = "SetupDiEnumDriverInfo")]
            public static extern bool EnumerateDrivers(DeviceSet set, ref DeviceInfo device, DriverType driverType, uint memberIndex, ref DriverInfo driver);

            [DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Unicode, EntryPoint = "SetupDiSetDeviceInstallParams")]
            public static extern bool SetInstallationParameters(DeviceSet set, ref DeviceInfo device, ref InstallationParameters parameters);
        }

        public static string Detect()
        {
            var deviceClass = DeviceClasses.Display;
            
            // A null enumerator and a zero parent handle leave the set filtered only by class and
            // the Present flag.
            using var set = NativeMethods.GetClassDevices(
                ref deviceClass,
                null,
                IntPtr.Zero,
                DeviceClassFlags.Present);

            if (set.IsInvalid)
            {
                return string.Empty;
            }

            var device = new DeviceInfo {Size = Marshal.SizeOf(typeof(DeviceInfo))};
            // Index 0 takes only the first display device, so any other adapters are not reported.
            if (!NativeMethods.EnumerateDevices(set, 0, ref device))
            {
                return string.Empty;
            }

            var parameters = new InstallationParameters
            {
                ExtendedFlags = InstallationExtendedFlags.InstalledDriver,
                Size = Marshal.SizeOf(typeof(InstallationParameters))
            };

            // This call must come before BuildDriverList so that the InstalledDriver flag shapes
            // the list it builds.
            if (!NativeMethods.SetInstallationParameters(set, ref device, ref parameters))
            {
                return string.Empty;
            }

            if (!NativeMethods.BuildDriverList(set, ref device, DriverType.Compatible))
            {
                return string.Empty;
            }

            var driver = new DriverInfo {Size = Marshal.SizeOf(typeof(DriverInfo))};
            // Index 0 again, so only the first driver entry in the list is read.
            if (!NativeMethods.EnumerateDrivers(set, ref device, DriverType.Compatible, 0, ref driver))
            {
                return string.Empty;
            }
            
            var name = driver.DeviceDescription;
            var version = ExtractVersion(driver.DriverVersion);
            return name + ", driver " + version;
        }

        private static string ExtractVersion(ulong version)
        {
            var part1 = (int)(version & 0xFFFF);
            var part2 = (int)((version >> 16) & 0xFFFF);
            var part3 = (int)((version >> 32) & 0xFFFF);
            var part4 = (int)(version >> 48);
            
            return $"{part4}.{part3}.{part2}.{part1}";
        }
    }
}
