/*
 * Declares the workspace as seen through COM: project and document lookups by path or by focus,
 * and indexed access to the open projects. It also gives entry points to the preferences, the
 * messages store, local history and the output panel. Lookups return interface pointers and paths
 * travel as BSTRs; only the output-line call takes a StringBuilder.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The workspace manager as the client gives it (IClient.GetDXPWorkspace): open projects and
    /// documents, the focused ones, preferences, messages and the output panel.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDXPWorkSpace
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPProject DM_FreeDocumentsProject();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPProject DM_FocusedProject();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPDocument DM_FocusedDocument();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPDocument DM_GetDocumentFromPath([In, MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPProject DM_GetProjectFromPath([In, MarshalAs(UnmanagedType.BStr)] string argProjectPath);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPProject DM_LoadProjectHidden([In, MarshalAs(UnmanagedType.BStr)] string argProjectPath);
        /// <summary>
        /// Walk projects with DM_ProjectCount and DM_Projects together, since no enumerator is
        /// offered.
        /// </summary>
        int DM_ProjectCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPProject DM_Projects([In] int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPWorkspacePreferences DM_Preferences();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPMessagesManager DM_MessagesManager();
        void DM_ShowMessageView();
        /// <summary>
        /// The line crosses as a null-terminated UTF-16 buffer marked [In], so the host's writes to
        /// it never reach the managed StringBuilder. The two flags are one-byte bools.
        /// </summary>
        void DM_AddOutputLine([In, MarshalAs(UnmanagedType.LPWStr)] StringBuilder argMessageLine, [In, MarshalAs(UnmanagedType.I1)] bool argReplaceLastLine, [In, MarshalAs(UnmanagedType.I1)] bool argUpdateLastLine);
        /// <summary>
        /// Takes a document kind and returns a string rather than an IDXPDocument pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CreateNewDocument([In, MarshalAs(UnmanagedType.BStr)] string argDocKind);
        int DM_GetManagedDocumentImageIndex([In, MarshalAs(UnmanagedType.BStr)] string argFilePath);
        /// <summary>
        /// All four identifiers travel as BSTR strings, GUIDs included, so they are not parsed or
        /// checked as Guid values at this boundary.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_UseItemRevision([In, MarshalAs(UnmanagedType.BStr)] string argVaultGuid, [In, MarshalAs(UnmanagedType.BStr)] string argItemGUID, [In, MarshalAs(UnmanagedType.BStr)] string argRevisionGUID, [In, MarshalAs(UnmanagedType.BStr)] string argParams);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_WorkspaceFileName();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_LocalHistory.ILocalHistoryManager DM_LocalHistoryManager();
    }
}
