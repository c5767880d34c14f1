/*
 * Sequential, 8-byte-packed structs pair a name with a count or with X/Y sizes, alongside a
 * callback that reports whether a named technology set is supported.
 */
using System.Runtime.InteropServices;

namespace RT_Security
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct TCountTechnologySetInfo
    {
        public string DoNotUse_Name;
        public int Count;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct TSizeTechnologySetInfo
    {
        public string DoNotUse_Name;
        public float XSize;
        public float YSize;
    }

    /// <summary>
    /// The result marshals as a one-byte boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    public delegate bool TCheckTechnologySetSupportFunc(string ATechnologySet);
}
