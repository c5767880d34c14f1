using System;
using System.Runtime.InteropServices;
using Rt_EDMS;

namespace Rt_EDesignData
{
    /// <summary>
    /// The design data server's dialogs: browsing a vault's component types and folders. Each
    /// returns true when the user confirmed a choice, which comes back through its ref arguments.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDesignData_GUIActions
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool BrowseComponentType([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault, [In, MarshalAs(UnmanagedType.BStr)] string argCaption, [MarshalAs(UnmanagedType.BStr)] ref string argComponentTypeGUID);
        [return: MarshalAs(UnmanagedType.I1)]
        bool BrowseFolders([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault, [In, MarshalAs(UnmanagedType.BStr)] string argFocusedFolderGUID, [In, MarshalAs(UnmanagedType.BStr)] string argExcludedFolderGUID, [In, MarshalAs(UnmanagedType.Interface)] object argOwner, [MarshalAs(UnmanagedType.Interface)] ref IULB_Folder argFolder, [MarshalAs(UnmanagedType.BStr)] ref string argRelativePath, [In, MarshalAs(UnmanagedType.BStr)] string argFolderTypeFilter);
        [return: MarshalAs(UnmanagedType.I1)]
        bool BatchItemComponentTypeChange([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault, [In, MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.IStrings argItemGUIDs, [In, MarshalAs(UnmanagedType.BStr)] string argComponentTypeToFocus, [MarshalAs(UnmanagedType.BStr)] out string argErrorMessage);
    }
}
