using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// The data model of a project, which knows the interfaces of its documents and objects (read
    /// between BeginRead and EndRead).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUnifiedDataModel
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsDocumentInterface([In, MarshalAs(UnmanagedType.BStr)] string argDocumentId, [MarshalAs(UnmanagedType.Interface)] out object argDocumentInterface);
        void BeginRead();
        void EndRead();
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsInterface([In, MarshalAs(UnmanagedType.BStr)] string argHandle, [MarshalAs(UnmanagedType.Interface)] out object argInterface);
        /// <summary>
        /// The document at the path, loaded if it is not yet (141 reads it; 167's UnifiedDataModel answers it).
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object LoadDocumentByPath([In, MarshalAs(UnmanagedType.BStr)] string argFullPath);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDocumentPath([In, MarshalAs(UnmanagedType.BStr)] string argHandle);
        /// <summary>
        /// Whether the document at the path is being loaded now (086 reads it; 167's UnifiedDataModel answers it).
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InDocumentLoading([In, MarshalAs(UnmanagedType.BStr)] string argFullPath);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FindDocumentInterfaceByPath([In, MarshalAs(UnmanagedType.BStr)] string argFullPath, [MarshalAs(UnmanagedType.Interface)] out object argDocumentInterface);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsDocument([In, MarshalAs(UnmanagedType.BStr)] string argDocumentID, Guid argIID, [MarshalAs(UnmanagedType.Interface)] out object argIntf);
        // What 167's documents tell the model (its UnifiedDataModel answers them): a write
        // bracket, a document changed, renamed, released, unloaded or removed, an object made global.
        void BeginWrite();
        void EndWrite();
        void DocumentChanged([In, MarshalAs(UnmanagedType.BStr)] string argFullPath, [In, MarshalAs(UnmanagedType.BStr)] string argNewID);
        void DocumentPathChanged([In, MarshalAs(UnmanagedType.BStr)] string argOldPath, [In, MarshalAs(UnmanagedType.BStr)] string argNewPath);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ReleaseDocument([In, MarshalAs(UnmanagedType.BStr)] string argDocumentID);
        [return: MarshalAs(UnmanagedType.I1)]
        bool UnloadDocument([In, MarshalAs(UnmanagedType.BStr)] string argDocumentID);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveDocument([In, MarshalAs(UnmanagedType.BStr)] string argDocumentID);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveDocumentByPath([In, MarshalAs(UnmanagedType.BStr)] string argFullPath);
        void MakeGlobal([MarshalAs(UnmanagedType.Interface)] object argObject);
    }
}
