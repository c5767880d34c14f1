using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The folders a vault edit request added or changed.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_FoldersResult : IEDM_AsyncBasicResult
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_Folder GetFirstFolder();
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetFolders();
    }
}
