using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A component item revision of a vault, with the revisions of its models.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_Component
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetFootprints();
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetSymbols();
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetSimulations();
        /// <summary>
        /// The item revision of the component (141 reads its GUIDs, comment and description).
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevision GetRevision();
    }
}
