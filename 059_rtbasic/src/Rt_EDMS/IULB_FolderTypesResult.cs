using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The folder types a vault request found.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_FolderTypesResult : IEDM_AsyncResult
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetFolderTypes();
    }
}
