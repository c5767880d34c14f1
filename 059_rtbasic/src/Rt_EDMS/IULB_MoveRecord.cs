using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A record to move: its GUID and the GUID of the folder it moves into.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_MoveRecord
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParentGUID();
    }
}
