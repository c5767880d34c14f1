/*
 * Extends IOptionsReader with typed writes, section erasure and Flush, so one object can both read
 * and write a store. Its own slots come after all of the IOptionsReader slots in the vtable.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Writes named option values, by section and name, to an options store; Flush stores them.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOptionsWriter : IOptionsReader
    {
        /// <summary>
        /// Writes take the same section and name pair that the reader methods read back, and bool
        /// again crosses as a one-byte I1.
        /// </summary>
        void WriteBoolean([In, MarshalAs(UnmanagedType.BStr)] string argSection, [In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void WriteInteger([In, MarshalAs(UnmanagedType.BStr)] string argSection, [In, MarshalAs(UnmanagedType.BStr)] string argName, [In] int argValue);
        void WriteDouble([In, MarshalAs(UnmanagedType.BStr)] string argSection, [In, MarshalAs(UnmanagedType.BStr)] string argName, [In] double argValue);
        void WriteString([In, MarshalAs(UnmanagedType.BStr)] string argSection, [In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void EraseSection([In, MarshalAs(UnmanagedType.BStr)] string argSection);
        void Flush();
    }
}
