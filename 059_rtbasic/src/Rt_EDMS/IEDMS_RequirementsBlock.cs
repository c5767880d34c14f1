using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A requirement block of the server's requirements manager.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_RequirementsBlock
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetID();
    }
}
