using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace WS_Interfaces
{
    /// <summary>
    /// Host interface IDeviceSheetFolder: a folder of a project's device sheets and whether its
    /// subfolders count.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDeviceSheetFolder
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FolderPath();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IncludeSubFolders();
    }
}
