using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The host's local snippets: the snippet folders (refreshed from disk), a snippet's creation
    /// from the current selection, its edit, deletion and placement, and the folder dialogs.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILocalSnippetManager
    {
        void RefreshFoldersStructure();
        int GetFolderCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILocalSnippetFolder GetFolder(int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefaultPath();
        /// <summary>Asks the user for a folder, starting at the given one; empty when none was chosen.</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string ChooseFolder([In, MarshalAs(UnmanagedType.BStr)] string argFolderPath);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ConfigFolders();
        [return: MarshalAs(UnmanagedType.I1)]
        bool CreateSnippet([In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argDescription,
            [In, MarshalAs(UnmanagedType.BStr)] string argFolderPath);
        [return: MarshalAs(UnmanagedType.I1)]
        bool EditSnippet([In, MarshalAs(UnmanagedType.BStr)] string argDataFullFileName, [In, MarshalAs(UnmanagedType.BStr)] string argName,
            [In, MarshalAs(UnmanagedType.BStr)] string argDescription, [In, MarshalAs(UnmanagedType.BStr)] string argNewTargetPath);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DeleteSnippet([In, MarshalAs(UnmanagedType.BStr)] string argDataFullFileName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanPlaceSnippet([In, MarshalAs(UnmanagedType.BStr)] string argDataFullFileName);
        void PlaceSnippet([In, MarshalAs(UnmanagedType.BStr)] string argDataFullFileName, [MarshalAs(UnmanagedType.I1)] bool argPlaceAsBlock);
    }
}
