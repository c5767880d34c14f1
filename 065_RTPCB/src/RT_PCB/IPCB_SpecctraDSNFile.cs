/*
 * Declares one check that reports whether a named file is valid for this file server.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The Specctra DSN file server.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_SpecctraDSNFile
    {
        /// <summary>
        /// The file name is passed as a BSTR, and the answer comes back as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValidSpecctraDSNFile([MarshalAs(UnmanagedType.BStr)] string argFileName);
    }
}
