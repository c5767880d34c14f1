using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A document opened by a server: its file, kind, views and modified state.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IServerDocument
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFileName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SetFileName([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetKind();
        int GetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocumentView GetView([In] int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocumentView GetViewByName([In, MarshalAs(UnmanagedType.BStr)] string argViewName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerModule GetServerModule();
        void Focus();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetModified();
        void SetModified([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsShown();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DoFileSave([In, MarshalAs(UnmanagedType.BStr)] string argKind);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DoFileLoad();
        double GetFileModifiedDate();
        void SetFileModifiedDate([In] double argValue);
        void UpdateModifiedDate();
        void AcquireFileOwnership();
        void ReleaseFileOwnership();
        void AcquireDataFileHandle();
        void ReleaseDataFileHandle();
        void NotifyViews([In, MarshalAs(UnmanagedType.Interface)] INotification argNotification);
        /// <summary>True when the document can read itself again from its file.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsReload();
        /// <summary>The document's logical object at the index of its logical objects list; null for none.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_EDPLogicalObject EDP_TestGetLogicalObjectAtIndex(int argIndex);
        /// <summary>Writes the objects the view selects (by the mode) to a snippet file at the path; false when the document makes no snippets.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CreateSnippetFile([MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [In, MarshalAs(UnmanagedType.BStr)] string argSnippetFilePath, TSnippetCreationMode argMode, [MarshalAs(UnmanagedType.I1)] bool argContextSensitive);

        // The files outside the document that it refers to (null when it refers to none); with
        // argCheckForExistence only those that exist.
        [return: MarshalAs(UnmanagedType.Interface)]
        IExternalFiles GetExternalFiles([MarshalAs(UnmanagedType.I1)] bool argCheckForExistence);

        /// <summary>When the document was last edited (an OLE Automation date).</summary>
        double GetDocumentModifiedDate();

        /// <summary>Adds a view to the document's views (the PDN analyzer, 271, adds its violations panel to a board's document).</summary>
        void AddView([MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView);

        /// <summary>The view a snippet or a picture of the document is made from (the PDN and SI analyzers, 296 and 309, render a board's); null for none.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocumentView GetSnippetView();
    }
}
