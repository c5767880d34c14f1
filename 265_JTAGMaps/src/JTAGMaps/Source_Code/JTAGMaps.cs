/*
 * Shared constants and native-layout types for the JTAG Maps code: message kinds, component
 * category names, drawing dimensions, chain and separator enums, and structs that mirror linked
 * native records. Each struct holds pointer-sized handles for its strings and next node, plus the
 * natural-order string comparison imported from the Windows shell library.
 */
using System.Runtime.InteropServices;

namespace JTAGMaps.Source_Code
{
    /// <summary>
    /// The AMT_ values are message kinds; AMT_ERROR is the value the server module passes with its
    /// fatal-error messages.
    /// </summary>
    internal static class Constants
    {
        public const int AMT_PASSED = 0;
        public const int AMT_FAIL = 1;
        public const int AMT_ERROR = 2;
        public const int AMT_WARNING = 3;
        public const int AMT_NOREPORT = 4;
        public const int AMT_INFO = 5;
        public const int AMT_INSTRUCTION = 6;
        public const int AMT_INFO_SILENT = 7;

        /// <summary>
        /// COMPCAT_UNKNOWN is the "&lt;Select&gt;" placeholder text, distinct from every real
        /// category name.
        /// </summary>
        public const string COMPCAT_UNKNOWN = "<Select>";
        public const string COMPCAT_BSCAN = "BoundaryScan";
        public const string COMPCAT_CONNECTOR = "Connector";
        public const string COMPCAT_CONNECTION = "Connection";
        public const string COMPCAT_RESISTOR = "Resistor";
        public const string COMPCAT_INDUCTOR = "Inductor";
        public const string COMPCAT_CAPACITOR = "Capacitor";
        public const string COMPCAT_PARALLEL = "Parallel";
        public const string COMPCAT_RESONATOR = "Resonator";

        /// <summary>
        /// Cell size and text Y offsets used when laying out device cells.
        /// </summary>
        public const int CGT_DEVICE_CELL_WIDTH = 72;
        public const int CGT_DEVICE_CELL_HEIGHT = 130;
        public const int CGT_TXT_Y_DTYPE1 = 8;
        public const int CGT_TXT_Y_DTYPE2 = 20;
        public const int CGT_TXT_Y_DTYPE3 = 14;
        public const int CGT_TXT_Y_DEVICE = 58;
        public const int CGT_TXT_Y_BOARD = 97;
    }

    public static class Definitions
    {
        public enum ChainCellMode
        {
            /// <summary>
            /// MODE_NOTINIT is -1 so it stays distinct from every valid mode, including MODE_NONE
            /// at 0.
            /// </summary>
            MODE_NOTINIT = -1,
            MODE_NONE = 0,
            MODE_TDI = 1,
            MODE_TDO = 2,
            MODE_CONNECT = 3,
            MODE_CHIP = 4,
        }

        public enum DevicePinSeparator
        {
            SEPARATOR_NONE = 0,
            SEPARATOR_SPACED_DASH = 1,
            SEPARATOR_DOT = 2,
        }
    }

    /// <summary>
    /// The nint fields are pointer-sized, so these structs change size between 32-bit and 64-bit
    /// processes, and each m_pNext holds the address of the next record.
    /// </summary>
    public struct JTQuickScanAlias
    {
        internal nint m_strId;
        internal nint m_pNext;
    }
    public struct JTQuickScanBoard
    {
        public int m_iType;
        internal nint m_strBoard;
        internal nint m_strBoardType;
        internal nint m_pNext;
    }
    public struct JTQuickScanChain
    {
        public int m_iTap;
        internal nint m_apDeviceList;
        internal nint m_pNext;
    }
    public struct JTQuickScanConnection
    {
        internal nint m_strPin1Nr;
        internal nint m_strPin2Nr;
        internal nint m_pNext;
    }
    public struct JTQuickScanConstraint
    {
        public int m_iType;
        internal nint m_strSubPart;
        internal nint m_strCondition;
        internal nint m_pNext;
    }

    public struct JTQuickScanDevice
    {
        internal nint m_strId;
        internal nint m_strType;
        internal nint m_strIDCode;
        internal nint m_pNext;
    }
    public struct JTQuickScanPackage
    {
        internal nint m_strId;
        public int m_iPinCount;
        internal nint m_pNext;
    }
    public struct JTQuickScanRecord
    {
        internal nint m_strObj;
        internal nint m_strId;
        internal nint m_strType;
        internal nint m_strDescr;
        public int m_iColor;
        internal nint m_pNext;
    }

    /// <summary>
    /// Skips the runtime security stack walk on each call into the native function.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static class SafeNativeMethods
    {
        /// <summary>
        /// Compares strings as Windows Explorer sorts file names, treating digit runs as numbers,
        /// so "Pin2" comes before "Pin10". The result is negative, zero or positive.
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int StrCmpLogicalW(string psz1, string psz2);
    }
}
