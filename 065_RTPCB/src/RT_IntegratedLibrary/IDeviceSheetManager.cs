using System;
using System.Runtime.InteropServices;

namespace RT_IntegratedLibrary
{
    /// <summary>
    /// Manages device sheets.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDeviceSheetManager
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string FindDeviceSheetPath([In, MarshalAs(UnmanagedType.BStr)] string argSheetFileName);
        int GetFoldersCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFolders_FolderPath(int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetFolders_SearchSubFolders(int argIndex);
    }
}
