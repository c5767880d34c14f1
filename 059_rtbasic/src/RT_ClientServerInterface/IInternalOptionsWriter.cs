/*
 * Declares typed writers for named internal options over COM, one per value type. Each returns
 * nothing, so a failure shows only as a COMException raised from the host's HRESULT.
 */
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Writes new values of the registered internal options by name.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInternalOptionsWriter
    {
        void WriteBoolean([In, MarshalAs(UnmanagedType.BStr)] string argValueName, [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void WriteDouble([In, MarshalAs(UnmanagedType.BStr)] string argValueName, [In] double argValue);
        void WriteInteger([In, MarshalAs(UnmanagedType.BStr)] string argValueName, [In] int argValue);
        /// <summary>
        /// Both the name and the value cross as BSTRs.
        /// </summary>
        void WriteString([In, MarshalAs(UnmanagedType.BStr)] string argValueName, [In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
