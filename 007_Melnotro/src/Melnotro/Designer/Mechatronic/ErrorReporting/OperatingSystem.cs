/*
 * Builds a one-line operating system description for the report: name, bitness, service pack and
 * build number. The name is picked from Environment.OSVersion's platform and version numbers. On
 * NT versions 5 and 6, the product type from GetVersionEx separates workstation from server
 * editions, and for 6.2 and 6.3 the registry ProductName is preferred when present.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Melnotro.Designer.Mechatronic.ErrorReporting
{
    internal static class OperatingSystem
    {
        /// <summary>
        /// Values of the product type byte that GetVersionEx fills in. Only Workstation is compared
        /// against, so domain controllers and servers both take the server branch.
        /// </summary>
        private enum ProductType : byte
        {
            Workstation = 1,
            DomainController = 2,
            Server = 3
        }

        // OSVERSIONINFOEX
        //
        // https://msdn.microsoft.com/en-us/library/windows/desktop/ms724833(v=vs.85).aspx
        // https://msdn.microsoft.com/en-us/library/windows/desktop/ms724832(v=vs.85).aspx
        //
        private struct ExtendedVersion
        {
            /// <summary>
            /// Must hold the structure's marshalled size before the call, so the API knows the
            /// extended layout is being passed.
            /// </summary>
            public uint Size;
            public uint MajorVersion;
            public uint MinorVersion;
            public uint BuildNumber;
            public uint PlatformId;

            /// <summary>
            /// Fixed 128-character inline buffer for the API's service pack text field.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string CSDVersion;

            public ushort ServicePackMajor;
            public ushort ServicePackMinor;
            public ushort SuiteMask;
            public ProductType ProductType;
            public byte Reserved;
        }

        private static class NativeMethods
        {
            /// <summary>
            /// No CharSet is given, so the default ANSI marshalling applies to the string field and
            /// to the entry point lookup; the structure is marshalled in and out by ref.
            /// </summary>
            [DllImport("kernel32.dll", EntryPoint = "GetVersionEx", SetLastError = true)]
            public static extern bool GetExtendedVersion(ref ExtendedVersion info);
        }

        public static string Detect()
        {
            // Example: a 64-bit system reporting "Service Pack 1" and build 7601 gives "<name> x64
            // Service Pack 1 Build 7601". With no service pack the text has two spaces before
            // "Build".
            return string.Format("{0} x{1} {2} Build {3}", GetName(),
                GetBits(), Environment.OSVersion.ServicePack, Environment.OSVersion.Version.Build);
        }


        private static string GetName()
        {
            switch (Environment.OSVersion.Platform)
            {
                case PlatformID.Win32S:
                    return "Windows 3.1";
                case PlatformID.Win32Windows:
                    return GetWindows9xName();
                case PlatformID.Win32NT:
                    return GetWindowsNtName();
                case PlatformID.WinCE:
                    return "Windows CE";
                case PlatformID.Unix:
                    return "Unix";
                case PlatformID.Xbox:
                    return "Xbox";
                case PlatformID.MacOSX:
                    return "MacOSX";
                default:
                    return "Unknown";
            }
        }


        private static string GetWindows9xName()
        {
            var version = Environment.OSVersion.Version;
            // Version ranges decide the 9x name. For example, 4.10 with revision 2222 is above
            // 2000 but not above 2700, so it reads "Windows 98 SE".
            if (InRange(version.Major, 0, 3))
                return "Win32Windows";

            if (version.Major == 4)
            {
                if (InRange(version.Minor, 0, 9))
                {
                    if (version.Revision <= 1000)
                        return "Windows 95";
                    return "Windows 95 OSR-2";
                }

                if (version.Minor == 10)
                {
                    if (version.Revision > 2700)
                        return "Windows ME"; // Millenium Edition

                    if (version.Revision > 2000)
                        return "Windows 98 SE"; // Second Edition

                    return "Windows 98";
                }

                // Minor versions 11 to 90 are treated as ME; versions matching none of the
                // branches fall through to the catch-all name.
                if (InRange(version.Minor, 11, 90))
                    return "Windows ME";
            }

            return "Windows 9x New";
        }


        private static string OSProductName
        {
            get
            {
                // Read from the registry on every access. An absent key or value gives an empty
                // string, which the 6.2 and 6.3 branches test for.
                string path = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(path))
                {
                    if (key == null)
                        return string.Empty;

                    object value = key.GetValue("ProductName");
                    if (value == null)
                        return string.Empty;

                    return value.ToString();
                }
            }
        }


        private static string GetWindowsNtName()
        {
            Version version = Environment.OSVersion.Version;
            ExtendedVersion osInfo = new ExtendedVersion() { Size = (uint)Marshal.SizeOf(typeof(ExtendedVersion)) };
            // If the call leaves the structure unfilled, ProductType stays 0, which does not equal
            // Workstation and so selects the server names below.
            NativeMethods.GetExtendedVersion(ref osInfo);
            ProductType productType = osInfo.ProductType;

            if (InRange(version.Major, 0, 3))
                return "Windows NT 3";

            if (version.Major == 4)
                return "Windows NT 4";

            // http://msdn.microsoft.com/en-us/library/windows/desktop/ms724832(v=vs.85).aspx
            // https://msdn.microsoft.com/en-us/library/windows/desktop/ms724833(v=vs.85).aspx
            if (version.Major == 5)
            {
                switch (version.Minor)
                {
                    case 0:
                        return "Windows 2000";
                    case 1:
                        return "Windows XP";
                    default:
                        // Any 5.x minor above 1 is XP on a workstation and 2003 otherwise.
                        return (productType == ProductType.Workstation) ? "Windows XP" : "Windows 2003";
                }
            }

            string osProductName = OSProductName;

            // http://msdn.microsoft.com/en-us/library/windows/desktop/ms724832(v=vs.85).aspx
            // checked against: http://theoldnet.com/theoldnetblog/index.php/site/article/a_reference_for_os_version_numbers
            if (version.Major == 6)
            {
                switch (version.Minor)
                {
                    case 0:
                        return (productType == ProductType.Workstation) ? "Windows Vista" : "Windows 2008";
                    case 1:
                        return (productType == ProductType.Workstation) ? "Windows 7" : "Windows 2008 R2";
                    case 2:
                        // When ProductName is present it is returned verbatim instead of the fixed
                        // names.
                        if (string.IsNullOrEmpty(osProductName))
                            return (productType == ProductType.Workstation) ? "Windows 8" : "Windows 2012";
                        return osProductName;
                    case 3:
                        if (string.IsNullOrEmpty(osProductName))
                            return (productType == ProductType.Workstation) ? "Windows 8.1" : "Windows 2012 R2";
                        return osProductName;
                    default:
                        break;
                }
            }

            // http://msdn.microsoft.com/en-us/library/windows/desktop/ms724832(v=vs.85).aspx
            // https://msdn.microsoft.com/en-us/library/windows/desktop/ms724429(v=vs.85).aspx
            if (version.Major == 10)
            {
                // Every major version 10 reports "Windows 10". Versions not matched above, such as
                // 6.4 or a major of 7 to 9, fall through to "Windows NT New".
                return "Windows 10";
            }
            return "Windows NT New";
        }


        private static int GetBits()
        {
            return Environment.Is64BitOperatingSystem ? 64 : 32;
        }


        private static bool InRange(int value, int rangeStart, int rangeEnd)
        {
            // Both ends are inclusive: InRange(3, 0, 3) is true.
            return value >= rangeStart && value <= rangeEnd;
        }
    }
}
