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
        // Lets the user browse for a device sheet, starting from the given path (143's hierarchy
        // creator); false when the user cancels.
        [return: MarshalAs(UnmanagedType.I1)]
        bool BrowseDeviceSheet([MarshalAs(UnmanagedType.BStr)] ref string argFilePath, [MarshalAs(UnmanagedType.BStr)] out string argValue);

        // The project whose device sheet folder options are in use, switched while a project's sheets are
        // resolved; the folder list editor.
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IProject GetCurrentProject();
        void MakeCurrentProject([MarshalAs(UnmanagedType.Interface)] RT_Workspace.IProject argProject);
        void EditDeviceFolderList();
    }
}
