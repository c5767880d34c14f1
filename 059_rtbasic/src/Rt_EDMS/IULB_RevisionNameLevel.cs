using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// One level of a revision naming scheme.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_RevisionNameLevel
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSequence();
        int GetMinimumWidth();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSeparator();
    }
}
