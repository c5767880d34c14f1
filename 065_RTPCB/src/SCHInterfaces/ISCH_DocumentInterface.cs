/*
 * Declares a COM-visible interface, derived from IUnknown, for an open schematic or library
 * document: its name, undo stack, data and sheet views, templates, release calls, scope and
 * highlighting. Because it is IUnknown-based, each method is a vtable slot taken in declaration
 * order. Inserting, removing or reordering members moves every later slot and breaks native
 * callers. Booleans cross as one byte and strings as BSTR.
 */
using System.Runtime.InteropServices;
using rt_basic;
using RT_ClientServerInterface;

namespace SCHInterfaces
{
    /// <summary>
    /// The editor side of an open schematic document (sheet or library). ISCHLibrary_DocumentInterface
    /// derives from it and repeats these slots first, in this order; its own slots start after
    /// ChooseGraphicalObject.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISCH_DocumentInterface
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDocumentName();
        int GetLocalWindowKind();
        [return: MarshalAs(UnmanagedType.Interface)]
        IUndoRedo GetUndoRedo();

        /// <summary>
        /// This member keeps its place in the slot table; deleting it would shift every method
        /// after it down by one slot.
        /// </summary>
        void DoNotUse_GetPanel_3();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDocument GetData();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchLib GetSchLib();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISheet GetSheet();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISCH_GraphicalViewInterface GetFirstGraphicalView();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISCHFilter_ViewInterface GetFilterView();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDocument GetIData();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchLib GetISchLibrary();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISheet GetISchSheet();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDocument GetIDataWrapped();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchLib GetISchLibraryWrapped();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISheet GetISchSheetWrapped();
        void SetGridToCurrentGridPreset([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView);
        /// <summary>
        /// The success flag is the one-byte result, and argErrorMsg is passed by reference as a
        /// BSTR so the callee can write text back to the caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool LinkDocumentToReleaseVault([MarshalAs(UnmanagedType.BStr)] string argParameters, [MarshalAs(UnmanagedType.BStr)] ref string argErrorMsg);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ReleaseDocument([MarshalAs(UnmanagedType.BStr)] string argParameters, [MarshalAs(UnmanagedType.BStr)] ref string argErrorMsg);
        /// <summary>
        /// COM has no overloading, so the two RefreshTemplatesList overloads are two consecutive
        /// slots, with the parameterless one first; swapping them swaps the slots.
        /// </summary>
        void RefreshTemplatesList();
        void RefreshTemplatesList([MarshalAs(UnmanagedType.I1)] bool argForceRefresh);
        [return: MarshalAs(UnmanagedType.I1)]
        bool UseTemplatesFromServer();
        [return: MarshalAs(UnmanagedType.Interface)]
        IInterfaceList GetLocalTemplates();
        [return: MarshalAs(UnmanagedType.Interface)]
        IInterfaceList GetServerTemplates();
        /// <summary>
        /// argSilent and argRunSilent each cross as a single byte to match the native boolean, not
        /// the four-byte default.
        /// </summary>
        void ClearTemplate([MarshalAs(UnmanagedType.I1)] bool argSilent);
        void SetTemplateFromFile([In, MarshalAs(UnmanagedType.BStr)] string argFileName, [MarshalAs(UnmanagedType.I1)] bool argRunSilent);
        void SetTemplateFromVault([In, MarshalAs(UnmanagedType.BStr)] string argHRID);
        TChosenDocumentScope GetDocumentScope();
        void SetDocumentScope(TChosenDocumentScope argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IGraphicalObject ChooseGraphicalObject([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, Rt_Schematic.TObjectId argObjectID, [In, MarshalAs(UnmanagedType.BStr)] string argInfo);
        /// <summary>
        /// The object list crosses as an interface pointer, and argClearExisting crosses as one
        /// byte.
        /// </summary>
        void Navigate_HighlightObjectList([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argObjectList, RT_Workspace.THighlightMethodSet argHighlightMethods, [MarshalAs(UnmanagedType.I1)] bool argClearExisting);
        void SetState_ActivePage([MarshalAs(UnmanagedType.BStr)] string argPageName);
    }
}
