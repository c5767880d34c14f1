/*
 * Declares a COM-visible contract, with no implementation here, through which schematic documents,
 * views, graphical objects, lists, strings, flags, coordinates and enums pass between managed and
 * native code. Marshaling attributes on parameters and returns fix the native layout: strings
 * travel as BSTRs, most flags as single bytes, and objects as COM interface pointers. Callers get
 * values back through return values and through ref and out parameters, which the marshaler copies
 * back after each call. Because the interface is an IUnknown-based vtable, where each member sits
 * in the declaration is part of the binary contract.
 */
using System;

namespace RT_SchDataModel
{
    /// <summary>
    /// Native code asks for this interface by the Guid through QueryInterface, so changing the Guid
    /// makes existing callers fail to find it. InterfaceIsIUnknown gives a plain vtable with no
    /// IDispatch, so callers bind by slot. After IUnknown's three methods, the slots follow the
    /// order of the members below, and inserting, removing or reordering a member shifts every
    /// later slot. The interop layer does not place the inherited IBaseHelper members in this
    /// vtable, so native callers reach them only through that interface.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.Guid("80420141-9387-4975-80E2-0522234D7FDC")]
    public interface ISchDataModelHelper : IBaseHelper
    {
        /// <summary>
        /// No member is marked PreserveSig, so each native slot returns an HRESULT, and a declared
        /// return value becomes a trailing out parameter. A failure on one side surfaces as an
        /// exception or a failing HRESULT on the other. Here both strings are In-only BSTRs and the
        /// flag is one byte, so a native side that expects a four-byte BOOL would misread it.
        /// </summary>
        void DoFilter([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Document argDocument, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argFilter, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argClearExisting, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argDescription);
        /// <summary>
        /// The one-byte flag is the only input and there is no return value, so apart from a
        /// failing HRESULT raised as an exception, the caller gets nothing back from this call.
        /// </summary>
        void FlushUndoIfNotGroupUndo([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argForceFlush);
        /// <summary>
        /// Returns a typed interface pointer. A null native pointer arrives as a null reference, so
        /// callers must check it before use.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Rt_Schematic.ISchTemplates SchTemplates();
        /// <summary>
        /// This slot and SetActiveCommentThread both take the document as an untyped pointer and a
        /// thread id as a BSTR, and both return a BSTR. This one passes two 32-bit integers where
        /// the other passes a one-byte flag. The marshaler frees the returned BSTR once it has
        /// built the managed string.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string SetActiveCommentThreadShowPopup([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argDocument, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argThreadId, int argX, int argY);
        /// <summary>
        /// The result is one byte converted to bool, and any nonzero byte reads as true.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsFunctionalityLicenseLevelFull();
        /// <summary>
        /// The flag is In only and sent as one byte. With no ref or out parameters, the returned
        /// string is the only value that comes back.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string SetActiveCommentThread([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argDocument, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argThreadId, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argShowPopup);
        /// <summary>
        /// The document is typed as ISch_Document rather than object, so managed callers can pass
        /// only objects that implement it. The one-byte result is the only output.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ConfirmUserSelectedLockedObj([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Document argSchDocument);
        /// <summary>
        /// Takes no arguments and returns an untyped interface pointer. Callers must cast it to the
        /// interface they need, and the cast throws at run time if the object does not implement
        /// that interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object ClipboardRing_AddSchClipboard();
        /// <summary>
        /// The document is In only, so the caller's variable still refers to the same object after
        /// the call. Only the HRESULT comes back.
        /// </summary>
        void RunProjectSystemParametersManager([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Document argDocument);
        /// <summary>
        /// The prompt and unit go in by value, and the unit travels as its enum's underlying
        /// integer. The two 32-bit coordinates are by reference: the callee reads the caller's
        /// starting values and can overwrite them. The one-byte result comes back separately from
        /// those coordinates.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Document_GetXYLocationDialog([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argPrompt, [System.Runtime.InteropServices.In()] Rt_Schematic.TUnit argUnit, ref int argXLocation, ref int argYLocation);
        /// <summary>
        /// The view is accepted as an untyped interface pointer, so the type of what is passed is
        /// checked only when the other side queries it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ChooseDistance([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argSchView_Graphical);
        /// <summary>
        /// Takes one graphical object through its typed interface. There are no out parameters, so
        /// the one-byte result is the only output.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ConfirmUserMovingLockedObject([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_GraphicalObject argObj);
        /// <summary>
        /// The clipboard, document and view are all untyped object pointers. If two arguments are
        /// swapped at a call site, the code still compiles but the wrong objects reach each
        /// position.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PasteSpecial_RunPasteSpecial([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argSchClipBoard, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argSchDocument, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argSchView);
        /// <summary>
        /// Neither takes nor returns a value, so only the HRESULT comes back.
        /// </summary>
        void Document_SelectionMemoryControl();
        /// <summary>
        /// Four flags go by reference, one byte each, and the marshaler copies them in and back
        /// out. C# requires all four to be assigned before the call, and afterwards they hold
        /// whatever the callee wrote.
        /// </summary>
        void Document_GetSelectionMemoryApplyOptionsFromIni([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] ref bool argZoom, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] ref bool argMask, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] ref bool argSelect, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] ref bool argClearExisting);
        /// <summary>
        /// No arguments and no result beyond the HRESULT.
        /// </summary>
        void Update_StatusBar();
        /// <summary>
        /// The view goes in as an untyped pointer and the two identifiers as BSTRs. An interface
        /// pointer and a 64-bit out value both come back. A managed implementation must assign the
        /// out value on every return path.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object Editor_CommentThread_DoCreateCommentThread([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argView, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argManagedProjectGUID, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argDocumentUniqId, out long argElapsedMilliseconds);
        /// <summary>
        /// A second parameterless one-byte query. Native callers bind to its slot position, not its
        /// name.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsFunctionalityLicenseLevelViewer();
        /// <summary>
        /// Unlike every other bool parameter in this interface, the three ref flags here are
        /// marshaled as four-byte Win32 BOOLs, so the native side reads and writes 32-bit integers
        /// for them. Switching them to I1 would change the binary layout. The caption is a BSTR by
        /// reference, so the callee may return a different string, which the marshaler converts
        /// back.
        /// </summary>
        void GetState_FilterSelect([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argFilterPanel, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argParameters, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)] ref bool argEnabled, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)] ref bool argChecked, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)] ref bool argVisible, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string argCaption);
        /// <summary>
        /// The StringBuilder is marshaled as a wide-character buffer sized from its Capacity, and
        /// the callee may write into it. Callers must set a Capacity large enough for any text they
        /// expect back, because text beyond that buffer cannot return.
        /// </summary>
        void EventsReview_StartReviewProcess([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argManagedProjectGUID, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argDocumentIntf, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argCommentThreadId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters);
        /// <summary>
        /// The document and view are both untyped In pointers. There is no result, so nothing
        /// returns except a failing HRESULT.
        /// </summary>
        void QuickReplicateSelectedObjects([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argSchDocument, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argView);
        /// <summary>
        /// Takes the same document and view pair as QuickReplicateSelectedObjects, plus a typed
        /// graphical object. All three are In-only interface pointers.
        /// </summary>
        void QuickReplicateSingleObject([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argSchDocument, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argView, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_GraphicalObject argHitObject);
        /// <summary>
        /// The graphical object comes first and the view second, unlike the document-first order of
        /// the methods around it. Because the view is untyped, a misplaced argument here still
        /// compiles.
        /// </summary>
        void MoveCursorForPreferences([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_GraphicalObject argGrafObject, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argView);
        /// <summary>
        /// TLocation is copied by value and marked In, so any change the callee makes to it never
        /// reaches the caller.
        /// </summary>
        void ClipboardDragging([System.Runtime.InteropServices.In()] rt_basic.TLocation argLocation, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argSchDocument, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argView);
        /// <summary>
        /// Takes the same three inputs as ClipboardDragging, in the same order, but this slot also
        /// returns a one-byte result.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClipboardDoSelectionMove([System.Runtime.InteropServices.In()] rt_basic.TLocation argLocation, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argSchDocument, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argView);
        /// <summary>
        /// The view and document are typed server interfaces, while the filter panel stays untyped
        /// and is the only input that escapes compile-time checks. Two BSTRs and a 32-bit integer
        /// follow them, in that fixed order.
        /// </summary>
        void FilterSelect([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocumentView argView, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argFilterPanel, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocument argDocument, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argParameters, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argDocumentKind, int argLocalWindowKind);
        /// <summary>
        /// The location is copied in by value, the document is untyped and the view is typed. The
        /// one-byte flag is the last argument of the native slot.
        /// </summary>
        void SelectObjectsInside([System.Runtime.InteropServices.In()] rt_basic.TLocation argLocation, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argSchDocument, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocumentView argView, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argEndAnalyticsTracking);
        /// <summary>
        /// The rectangle goes by reference, so the callee sees the caller's current value and any
        /// rectangle it writes is copied back. The two prompts and the flag are In only.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Document_ChooseRectangleInteractively(ref Basic.TCoordRect argRect, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argPrompt1, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argPrompt2, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argByCenter);
        /// <summary>
        /// Both inputs are typed interfaces. The result is a typed view interface, and it arrives
        /// as a null reference if the native side returns a null pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_ClientServerInterface.IServerDocumentViewWithWidgets CreateWDDocView([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocument argServerDocument, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Document argDocument);
        /// <summary>
        /// The typed document goes in, and an untyped pointer comes back that callers must cast
        /// before use.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object CreateMiniViewerManager([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Document argDocument);
        /// <summary>
        /// Takes no inputs and returns an untyped object, so a failing cast is the first sign that
        /// the wrong kind of object came back.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object CreateSchExpressionEngineWrapper();
        /// <summary>
        /// The graphical object goes in as an In interface pointer. The BSTR result is converted to
        /// a managed string and freed by the marshaler, so the caller holds no native string
        /// afterwards.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetNetNameForObject([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_GraphicalObject argnObject);
        /// <summary>
        /// The argument is In only, so the caller's variable still refers to the same object after
        /// the call.
        /// </summary>
        void FreeWrapper([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argObject);
        /// <summary>
        /// The coordinate is a 32-bit integer by reference, read on entry and copied back on
        /// return. The unit travels as its enum's underlying integer, the prompt as a BSTR and the
        /// flag as one byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetCoord(ref int argCoord, Rt_Schematic.TUnit argUnit, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argPrompt, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argCheckMinSize);
        /// <summary>
        /// Takes the same typed graphical object as GetNetNameForObject, but returns a typed INet
        /// pointer instead of a string.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_Workspace.INet GetHarnessNetFromHarnessNetObject([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_GraphicalObject argnObject);
        /// <summary>
        /// This slot, Document_CreateLibraryViewNotifier and Document_GetExpressionManager share
        /// one shape: a typed document in and an untyped object out. Calling the wrong one still
        /// compiles, and only a later cast can reveal the mistake.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object Document_CreateViewNotifier([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Document argDocument);
        /// <summary>
        /// Returns an untyped object that must be cast before use.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object Document_CreateLibraryViewNotifier([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Document argDocument);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object Document_GetExpressionManager([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Document argDocument);
        /// <summary>
        /// The color is an unsigned 32-bit value passed through unchanged. The wire goes in as a
        /// typed interface pointer next to the document.
        /// </summary>
        void Document_Zoom_Underlined([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Document argDocument, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Wire argWire, uint argUnderlineColor);
        /// <summary>
        /// The device context is an IntPtr, passed through as a pointer-sized handle. The marshaler
        /// neither owns nor releases it, so the caller stays responsible for its lifetime. The two
        /// print values are plain 32-bit integers and the PDF flag is one byte.
        /// </summary>
        void Document_RedrawToDC([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Document argDocument, System.IntPtr argDC, int argPrintKind, int argPrintWhat, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argExportToPDF);
        /// <summary>
        /// Takes the same document and print integers as Document_RedrawToDC, but the target is an
        /// untyped interface pointer instead of a raw handle. The missing In attribute does not
        /// change direction, because a by-value interface pointer goes in only.
        /// </summary>
        void Document_RedrawTo([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Document argDocument, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicCanvas, int argPrintKind, int argPrintWhat);
        /// <summary>
        /// The target enum goes in as its underlying integer, the context object as an untyped
        /// pointer, and the two flags as single bytes. Three 32-bit out counters come back after
        /// the call, and a managed implementation must assign all three on every path.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Document_UpdatePartsToLatestRevision([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Document argDocument, Rt_Schematic.TUpdatePartTarget argTarget, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argContextObject, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argNeedConfirm, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argClearMessages, out int argUpdatedCount, out int argUpToDateCount, out int argErrorCount);
        /// <summary>
        /// The file-name BSTR has no In attribute but, as a by-value string, still travels one way
        /// only. The two flags are single bytes.
        /// </summary>
        void Document_CreateLibraryFromProject([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Document argDocument, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argddLibToProject, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argFileName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argRunQuiet);
        /// <summary>
        /// The location is a struct by reference, so the callee can read the caller's starting
        /// point and write a new one back.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Document_ChooseLocationInteractively(ref rt_basic.TLocation argLocation, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argPrompt);
        /// <summary>
        /// Only a typed document goes in, and no value returns.
        /// </summary>
        void Document_OptimizeUseOfPolylines([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Document argDocument);
        /// <summary>
        /// The rectangle and the selection mode both go by reference, so the callee may change
        /// either one. The one-byte flag goes in by value.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Document_ChooseSelectionRectangleWithStartLocation(ref Basic.TCoordRect argRect, ref Rt_Schematic.TRectangleSelectionMode argMode, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsModeChangeAllowed);
        /// <summary>
        /// The vertices are a reference to an untyped interface pointer, so the callee can replace
        /// the object itself, not only change it. After the call, the caller's variable may refer
        /// to a different object.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Document_ChoosePolygon(Rt_Schematic.TChoosePolygonMode argMode, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argStartLocationPrompt, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argProcessPrompt, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref object argVertices);
        /// <summary>
        /// Two locations go by reference, each with its own prompt, and the callee may rewrite
        /// both.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Document_ChooseLine(ref rt_basic.TLocation argLocation1, ref rt_basic.TLocation argLocation2, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argPrompt1, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argPrompt2);
        /// <summary>
        /// The label has no In attribute, which does not change direction for a by-value interface
        /// pointer. The result comes back as a BSTR.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string TLabel_GetVcsRevisionString([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Label argL);
        /// <summary>
        /// This slot and the next two all take a typed polyline and return one byte. Only
        /// Polyline_Import_FromUser_Vertex adds a 32-bit index.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Polyline_Import_FromUser([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Polyline argPolyline);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Polyline_Import_FromUser_VertexReadOnly([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Polyline argPolyline);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Polyline_Import_FromUser_Vertex([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Polyline argPolyline, int argVertexIndex);
        /// <summary>
        /// Takes a single typed NoERC object, where the next slot takes a list instead.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool NoERC_Import_FromUser([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_NoERC argNoERC);
        /// <summary>
        /// The list goes as an interface pointer by value, so the caller's reference stays the
        /// same. Any change reaches the caller only through the list object itself.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool NoERC_Import_FromUser_MultipleNoErc([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argNoErcs);
        /// <summary>
        /// The eight interface arguments lack In attributes, but by-value interface pointers go in
        /// only by default. The six lists are passed by value, so anything the callee records in
        /// them reaches the caller through those list objects, and callers must pass real lists for
        /// anything to come back.
        /// </summary>
        void TIntelligentWire_GetHotObjectsFromHotSpots([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Document argDocument, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argHotSpotArray, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argWireArray, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argBusArray, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argWireObjectArray, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argBusObjectArray, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argBusOnBusEntryArray, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argBusEntryArray);
        /// <summary>
        /// The wire is untyped and the document typed. The result is a typed graphical object
        /// pointer, which arrives as a null reference when the native side returns none.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Rt_Schematic.ISch_GraphicalObject TIntelligentWire_GetObjectAtInitialVertex([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argWire, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Document argSch_Document);
        /// <summary>
        /// Takes the same two inputs as the previous slot, but returns no value.
        /// </summary>
        void TIntelligentWire_SetStateFromStartLocation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argWire, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Document argSch_Document);
        /// <summary>
        /// A typed port goes in and a BSTR comes out, freed by the marshaler after conversion.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string TPort_GetState_NetNamesForPort([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Port argPort);
        /// <summary>
        /// A typed map definer goes in and a one-byte result comes out, with no other outputs.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MapDefiner_Import_FromUser([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_MapDefiner argMapDefiner);
        /// <summary>
        /// The one-byte flag after the implementation goes in by value, and only the one-byte
        /// result returns.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Implementation_Map_Import_FromUser([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Implementation argImplementation, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argllowOneToMany);
        /// <summary>
        /// The document is untyped and has no In attribute, and only the HRESULT returns.
        /// </summary>
        void ServerDocument_ClearUndoRedoStacks([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argDocument);
        /// <summary>
        /// Takes a typed library and a one-byte flag, and returns a one-byte result.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SchLib_ShowLibraryEditorWorkSpace([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Lib argSchLib, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argForceLinkToVault);
        /// <summary>
        /// This slot and SchLib_CreateLibraryValidator take the same typed library and return
        /// different typed interfaces. The returned pointer is the only output.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Rt_Schematic.ISch_LibraryRuleChecker SchLib_LibraryRuleChecker_Create([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Lib argSchLib);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Rt_Schematic.ISch_LibraryValidator SchLib_CreateLibraryValidator([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Lib argSchLib);
        /// <summary>
        /// The component and the pin list go in as interface pointers. The list reference is
        /// passed, not replaced.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Component_EditPinsWithSelection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Component argComponent, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argSelectedPins);
        /// <summary>
        /// argSheetPath is a by-value BSTR even without In. argFileName is an out BSTR: the callee
        /// allocates it, the marshaler frees it after conversion, and a managed implementation must
        /// assign it on every path.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SheetSymbol_SelectSchSheetFileName([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_SheetSymbol argSheetSymbol, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argSheetPath, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string argFileName);
        /// <summary>
        /// Uses the same out file-name pattern as SheetSymbol_SelectSchSheetFileName, but starts
        /// from a current name string instead of a sheet symbol.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SelectSchematicFileName([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argCurrentFileName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argSheetPath, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string argFileName);
        /// <summary>
        /// Has no return attribute, so the enum result travels as its underlying integer. The flag
        /// is one byte.
        /// </summary>
        Rt_Schematic.TSourceChangeAction Component_RunComponentSourceChangedDialog([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argllowSelectNew);
        /// <summary>
        /// The path goes in as a BSTR and a BSTR comes back.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Image_InsertPicture([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argPath);
        /// <summary>
        /// One-byte result, where any nonzero byte reads as true.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool VFS_FileExists([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argFileName);
        /// <summary>
        /// Takes two BSTRs in a fixed base-then-relative order. Both are strings, so swapping them
        /// still compiles.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string VFS_ExpandRelativePath([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argBasePath, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argRelativePath);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string VFS_ExtractFileDrive([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argFileName);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string VFS_GetFileEditorName([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argFileName);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string VFS_ExtractFileName([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argFileName);
        /// <summary>
        /// Takes three separate BSTRs, in the fixed order drive, path, file name, and returns one
        /// BSTR.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string VFS_MakePath([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argDrive, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argPath, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argFileName);
        /// <summary>
        /// Returns a plain 32-bit integer through the HRESULT-transformed signature. The second
        /// argument is a by-value integer, so its In attribute changes nothing.
        /// </summary>
        int VFS_FindFirst([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argPath, [System.Runtime.InteropServices.In()] int argttr);
        /// <summary>
        /// The cache file name goes by reference: the caller's string goes in, and the callee's
        /// string comes back to replace it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FileCache_CacheDDBLibraryDocument([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argDDBLibAddress, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string argCacheFileName);
        /// <summary>
        /// Adds a model name between the address and the by-reference cache name. All three are
        /// BSTRs.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FileCache_CacheDDBLibraryDocumentModel([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argDDBLibAddress, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argModelName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string argCacheFileName);
        /// <summary>
        /// A single byte goes in and nothing comes out.
        /// </summary>
        void SetCommandShowStatus([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argStatus);
        /// <summary>
        /// Takes four BSTR inputs in a fixed order. Since all are strings, misordered arguments
        /// still compile.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDocumentRevisionFromGUIDs([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argVaultGUID, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argRevisionGUID, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argProjectPath, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argFileExt);
        /// <summary>
        /// Shares its exact signature with HandleMoveOtherObjects, with both arguments untyped, so
        /// the compiler cannot tell a call to one from a call meant for the other.
        /// </summary>
        void HandleDropOtherObjects([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argDocument, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argDragDropInfo);
        void HandleMoveOtherObjects([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argDocument, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argDragDropInfo);
        /// <summary>
        /// The two object sets go by reference but are marked In, so the marshaler is not asked to
        /// copy them back. The location is copied by value.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Rt_Schematic.ISch_HitTest CreateFilteredHitTest([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_GraphicalObject argObject, [System.Runtime.InteropServices.In()] rt_basic.TLocation argLocation, [System.Runtime.InteropServices.In()] ref Rt_Schematic.TObjectSet argObjectSet, [System.Runtime.InteropServices.In()] ref Rt_Schematic.TObjectSet argParentObjectSet);
        /// <summary>
        /// The object id enum goes in as its underlying integer between the document and the
        /// message.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Rt_Schematic.ISch_GraphicalObject ChooseGrafObject([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Document argDocument, Rt_Schematic.TObjectId argObjectId, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argMessage);
        /// <summary>
        /// Mixes BSTRs, a one-byte flag and an enum as inputs, and returns a BSTR.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ChooseDocument([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argDocumentKind, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argCurrentDocumentPath, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argExcludeCurrentDocument, RT_Workspace.TChooseDocumentMode argChooseDocumentMode, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argMessage);
        /// <summary>
        /// The sheet symbol is typed and the two identifiers go as BSTRs. No value returns.
        /// </summary>
        void UpdateSheetSymbolFromVault([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_SheetSymbol argSheetSymbol, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argVaultGUID, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argRevisionGUID);
        /// <summary>
        /// Takes a typed document and returns an untyped object that must be cast before use.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object Document_GetDialogManager([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Document argDocument);
        /// <summary>
        /// Takes nine values by reference: a BSTR, three enums and five one-byte flags. Each is
        /// copied in from the caller and back from the callee, so C# requires every one to be
        /// assigned before the call.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FindReplace_Import_FromUser_Find([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string argFindText, ref Rt_Schematic.TFindReplaceIdentifierScope argIdentifierScope, ref Rt_Schematic.TFindReplaceSheetScope argDocumentScope, ref Rt_Schematic.TFindReplaceSelectionCriteria argSelectionScope, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] ref bool argCaseSensitive, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] ref bool argNavigateAfterFind, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] ref bool argWholeWordOnly, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] ref bool argIsRegEx, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] ref bool argMaskMatching);
        /// <summary>
        /// Mixes In interface pointers with two by-reference values, a BSTR and a one-byte flag,
        /// which the callee can update.
        /// </summary>
        void FindReplace_RunTextFindNavigateDialog([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IFindReplaceAsync argFindReplace, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argFindText, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IFoundObjects argFoundObjects, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string argLastNavigated, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] ref bool argNewSearch);
        /// <summary>
        /// The search text and scope are both out, so their incoming values are never read, and a
        /// managed implementation must assign both.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FindReplace_RunJumpComponentDialog([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argAllowSearchInPhysical, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string argSearchText, out Rt_Schematic.TFindReplaceSheetScope argDocumentScope);
        /// <summary>
        /// Takes nine by-reference values like FindReplace_Import_FromUser_Find, adding a replace
        /// text and a prompt flag. Each one is read on entry and copied back on return.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FindReplace_Import_FromUser_Replace([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string argTextToFind, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string argReplaceText, ref Rt_Schematic.TFindReplaceIdentifierScope argIdentifierScope, ref Rt_Schematic.TFindReplaceSheetScope argSheetScope, ref Rt_Schematic.TFindReplaceSelectionCriteria argSelectionScope, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] ref bool argCaseSensitive, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] ref bool argPromptOnReplace, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] ref bool argWholeWordOnly, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] ref bool argIsRegEx);
        /// <summary>
        /// Takes no inputs and returns a one-byte result.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FindReplace_NavigateNext();
        /// <summary>
        /// The full document path goes in as a BSTR and a BSTR comes back.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string EDMS_EDPUtilities_GetModelDisplayNameFromFlagFilesFileLessEditing([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argFullDocumentPath);
        /// <summary>
        /// The output string goes by reference, so its starting value reaches the callee. The
        /// maximum length is a plain 32-bit integer and the case option an enum.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetShortTextProperties_GetShortString([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string argOutputString, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argPrompt, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLabel, int argMaxLen, Rt_Schematic.TUpperLowerCase argCase);
        /// <summary>
        /// Takes a typed library and returns no value.
        /// </summary>
        void SchLibraryDocument_ModelManager([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Lib argLibrary);
        /// <summary>
        /// The display mode name goes by reference and may be replaced by the callee.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SchLibraryDocument_EditAlternateSymbolName([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string argDisplayModeName);
        /// <summary>
        /// Takes no inputs and returns a one-byte result.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetShowCommentThreads();
        /// <summary>
        /// A list of objects goes in and a single typed object comes out, which arrives as a null
        /// reference when the native side returns none.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Rt_Schematic.ISch_GraphicalObject ResolveHitTestAmbiguity([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);
        /// <summary>
        /// Takes no inputs and returns a typed interface declared in this namespace.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IConnectivityHighlighter CreateConnectivityHighlighter();
        /// <summary>
        /// A typed server document and a one-byte flag go in, and a typed highlighter comes out.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ISchHighlighter CreateSchHighlighter([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocument argServerDocument, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argUseScrapDocument);
        /// <summary>
        /// The hit object and the list are both In. The list can only be filled through the list
        /// object itself.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ImportFromUser_BreakUnion([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_GraphicalObject argHitObject, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argToRemoveList);
        /// <summary>
        /// A one-byte flag and two alignment values all go by reference, so each is read from the
        /// caller and written back.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Import_FromUser_ObjectAligner([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] ref bool argMoveToGrid, ref TAlignmentMode argHorizontalAlign, ref TAlignmentMode argVerticalAlign);
        /// <summary>
        /// The view is untyped, the message is a BSTR, and the hit location goes by reference so
        /// the callee can update it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Events_ChooseLocation([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argSchView, ref rt_basic.TLocation argHitLocation, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argMessage);
        /// <summary>
        /// Takes no inputs and returns an untyped pointer that must be cast before use.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object Clipboard_Create();
        /// <summary>
        /// Takes no inputs and returns a typed adapter interface from another namespace.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_InterfaceListAdapter.IInterfaceListAdapter CreateInterfaceListAdapter();
        /// <summary>
        /// The keys and actions go as BSTRs. The delimiter is a char with no MarshalAs, so its
        /// native width follows the default char marshaling.
        /// </summary>
        void ShowHotKeyListDialog([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argKeys, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argActions, char argDelimiterChar);
        /// <summary>
        /// An unsigned 32-bit value and a shift-state value go in by value, and the result is a
        /// BSTR.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDescriptionWithShortCut(uint argWParam, rt_basic.TShiftState argShiftState);
    }
}
