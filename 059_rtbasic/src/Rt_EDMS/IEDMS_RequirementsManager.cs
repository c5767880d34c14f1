using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The server's requirements manager: whether it is configured, the requirement block a project is
    /// linked to, the user's choice of a block to link and the link itself.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_RequirementsManager
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsConfigured();
        [return: MarshalAs(UnmanagedType.I1)]
        bool SelectBlockToLink([In, MarshalAs(UnmanagedType.BStr)] string argProjectGUID, [MarshalAs(UnmanagedType.Interface)] out IEDMS_RequirementsBlock argBlock);
        void LinkProject([In, MarshalAs(UnmanagedType.BStr)] string argProjectGUID, [In, MarshalAs(UnmanagedType.BStr)] string argBlockID);
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_RequirementsBlock GetLinkedBlock([In, MarshalAs(UnmanagedType.BStr)] string argProjectGUID);
    }
}
