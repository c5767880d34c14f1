/*
 * Declares the COM interface the workspace manager uses to open, create, save and add documents,
 * load projects hidden, rename or revert project entities, run the open-file dialog and keep the
 * recent-documents list. It is IUnknown-based, so the native side calls by vtable slot and the
 * declaration order is part of the contract. Every bool, argument or return, is marshalled as one
 * byte; without MarshalAs(I1) the default four-byte Win32 BOOL would be used and the later
 * arguments would shift.
 */
using System.Runtime.InteropServices;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_Workspace;
using WS_Interfaces;

namespace DelphiObjects_Interfaces
{
    /// <summary>
    /// Opens, creates, saves and adds documents and projects for the workspace manager, and keeps the recent-documents list.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_LoadSaveManager
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocument OpenSingleDocument([MarshalAs(UnmanagedType.BStr)] string argFileName, [MarshalAs(UnmanagedType.I1)] bool argShow, [MarshalAs(UnmanagedType.I1)] bool argRestoreState, [MarshalAs(UnmanagedType.I1)] bool argAddToRecentDocuments, [MarshalAs(UnmanagedType.BStr)] string argDocumentKind);
        /// <summary>
        /// Takes exactly the parameters of OpenSingleDocument, and like it returns the opened
        /// document as an interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocument OpenSingleDocumentAndReportStatistics([MarshalAs(UnmanagedType.BStr)] string argFileName, [MarshalAs(UnmanagedType.I1)] bool argShow, [MarshalAs(UnmanagedType.I1)] bool argRestoreState, [MarshalAs(UnmanagedType.I1)] bool argAddToRecentDocuments, [MarshalAs(UnmanagedType.BStr)] string argDocumentKind);
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocument CreateNewDocumentFromDocumentKind([MarshalAs(UnmanagedType.BStr)] string argDocumentKind, [MarshalAs(UnmanagedType.I1)] bool aOpen, [MarshalAs(UnmanagedType.I1)] bool aShow);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SaveSingleDocument([MarshalAs(UnmanagedType.Interface)] IServerDocument argDocument, [MarshalAs(UnmanagedType.BStr)] string argFileFormat);
        /// <summary>
        /// TSaveMode is an enum passed by value, so its underlying size must match the native type.
        /// </summary>
        void ProcessDocumentForSave([MarshalAs(UnmanagedType.BStr)] string argDocumentPath, TSaveMode argSaveMode, [MarshalAs(UnmanagedType.BStr)] string argNewPath);
        void AddDocumentToProject([MarshalAs(UnmanagedType.Interface)] IServerDocument argDocument, [MarshalAs(UnmanagedType.Interface)] IProject argProject);
        void AddDocumentToActiveProject([MarshalAs(UnmanagedType.Interface)] IServerDocument argDocument);
        void LoadProjectHidden([MarshalAs(UnmanagedType.BStr)] string argProjectPath);
        void ExtractIntLibSources([MarshalAs(UnmanagedType.BStr)] string argFileName, [MarshalAs(UnmanagedType.I1)] bool argOpen);
        void ActivateDocumentDefaultPanel([MarshalAs(UnmanagedType.BStr)] string argDocumentKind);
        /// <summary>
        /// The paths arrive as an IStrings interface pointer rather than as a marshalled array.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ConfirmOpenDocumentsIfNecessary([MarshalAs(UnmanagedType.Interface)] IStrings argDocumentPaths, [MarshalAs(UnmanagedType.BStr)] string argCaption);
        // False when the entity could not be renamed or reverted.
        [return: MarshalAs(UnmanagedType.I1)]
        bool RenameOrRevertSingleEntity([MarshalAs(UnmanagedType.Interface)] IProject argProject, [MarshalAs(UnmanagedType.BStr)] string argOldPath, [MarshalAs(UnmanagedType.BStr)] string argNewPath, [MarshalAs(UnmanagedType.I1)] bool argRevert, [MarshalAs(UnmanagedType.I1)] bool argUpdateProject, [MarshalAs(UnmanagedType.I1)] bool argSaveProject);
        /// <summary>
        /// argPath is ref, so the callee can read the starting path and write a new one back;
        /// argDocumentPaths is out, so only the callee assigns it and the caller's value is never
        /// sent. The bool result comes back as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RunOpenDocumentDialog([MarshalAs(UnmanagedType.BStr)] string argCaption, [MarshalAs(UnmanagedType.I1)] bool argAllowMultiSelect, [MarshalAs(UnmanagedType.BStr)] ref string argPath, TFilterKind argFilterKind, int argFilterIndex, [MarshalAs(UnmanagedType.Interface)] out IStrings argDocumentPaths);
        void CrossProbeToTextFile([MarshalAs(UnmanagedType.BStr)] string argFileName, int argLine, int argColumn);
        void AddRecentDocument([MarshalAs(UnmanagedType.BStr)] string argDocumentPath, [MarshalAs(UnmanagedType.I1)] bool argOpened);
        void RemoveRecentDocumentPath([MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
        /// <summary>
        /// Takes a one-byte flag; AddRecentDocument and RemoveRecentDocumentPath are the other two
        /// members that touch the recent list.
        /// </summary>
        void SuppressAddingRecentDocuments([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
