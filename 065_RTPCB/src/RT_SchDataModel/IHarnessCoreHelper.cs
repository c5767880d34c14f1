/*
 * Defines the COM contract through which native code reaches the harness schematic editor's
 * helpers: filtering and selection, clipboard moves and paste, comment threads, interactive
 * location and rectangle picking, licence-level checks, and creation of document views. Every
 * member crosses the COM boundary, so each parameter carries explicit marshaling. Strings travel
 * as BSTRs, most booleans as one-byte values, and documents, views and panels as interface
 * pointers. The interface extends IBaseHelper.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_SchDataModel
{
    /// <summary>
    /// Native code binds to each method of an IUnknown-based interface by its vtable slot in
    /// declaration order, so reordering, inserting or removing members breaks callers built against
    /// the current layout. The Guid is the identity QueryInterface matches, so it must stay fixed.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("6A19B061-839E-44E4-B7B1-AE332BD9B35D")]
    public interface IHarnessCoreHelper : IBaseHelper
    {
        /// <summary>
        /// The filter and description are input-only BSTRs. argClearExisting crosses as a single
        /// byte, so the native side must declare it as a one-byte bool, not a four-byte BOOL.
        /// </summary>
        void DoFilter(
            [In, MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Document argDocument,
            [In, MarshalAs(UnmanagedType.BStr)] string argFilter,
            [MarshalAs(UnmanagedType.I1)] bool argClearExisting,
            [In, MarshalAs(UnmanagedType.BStr)] string argDescription);

        void FlushUndoIfNotGroupUndo(
            [MarshalAs(UnmanagedType.I1)] bool argForceFlush);

        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_Schematic.ISchTemplates SchTemplates();

        /// <summary>
        /// The document is typed as object with UnmanagedType.Interface, so it crosses as a plain
        /// IUnknown pointer and the callee must query it for any richer interface. argX and argY
        /// are 32-bit ints. The returned BSTR is allocated by the callee and freed by the marshaler
        /// after conversion to a string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string SetActiveCommentThreadShowPopup(
            [In, MarshalAs(UnmanagedType.Interface)] object argDocument,
            [In, MarshalAs(UnmanagedType.BStr)] string argThreadId,
            int argX,
            int argY);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFunctionalityLicenseLevelFull();

        [return: MarshalAs(UnmanagedType.BStr)]
        string SetActiveCommentThread(
            [In, MarshalAs(UnmanagedType.Interface)] object argDocument,
            [In, MarshalAs(UnmanagedType.BStr)] string argThreadId,
            [In, MarshalAs(UnmanagedType.I1)] bool argShowPopup);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ConfirmUserSelectedLockedObj(
            [In, MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Document argSchDocument);

        [return: MarshalAs(UnmanagedType.Interface)]
        object ClipboardRing_AddSchClipboard();

        void RunProjectSystemParametersManager(
            [In, MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Document argDocument);

        /// <summary>
        /// Both coordinates are passed by reference, so the caller's values reach the callee and
        /// whatever it writes back replaces them. The result is a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Document_GetXYLocationDialog(
            [In, MarshalAs(UnmanagedType.BStr)] string argPrompt,
            [In] Rt_Schematic.TUnit argUnit,
            ref int argXLocation,
            ref int argYLocation);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ChooseDistance(
            [In, MarshalAs(UnmanagedType.Interface)] object argSchView_Graphical);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ConfirmUserMovingLockedObject(
            [In, MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_GraphicalObject argObj);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PasteSpecial_RunPasteSpecial(
            [In, MarshalAs(UnmanagedType.Interface)] object argSchClipBoard,
            [In, MarshalAs(UnmanagedType.Interface)] object argSchDocument,
            [In, MarshalAs(UnmanagedType.Interface)] object argSchView);

        void Document_SelectionMemoryControl();

        /// <summary>
        /// Each ref bool is a one-byte in/out value, so the caller's variables must be initialised
        /// before the call and afterwards hold whatever the callee wrote.
        /// </summary>
        void Document_GetSelectionMemoryApplyOptionsFromIni(
            [MarshalAs(UnmanagedType.I1)] ref bool argZoom,
            [MarshalAs(UnmanagedType.I1)] ref bool argMask,
            [MarshalAs(UnmanagedType.I1)] ref bool argSelect,
            [MarshalAs(UnmanagedType.I1)] ref bool argClearExisting);

        void Update_StatusBar();

        /// <summary>
        /// argElapsedMilliseconds is an out 64-bit integer, so the caller need not initialise it.
        /// The returned object is an IUnknown pointer that the caller must cast to the type it
        /// expects.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object Editor_CommentThread_DoCreateCommentThread(
            [In, MarshalAs(UnmanagedType.Interface)] object argView,
            [In, MarshalAs(UnmanagedType.BStr)] string argManagedProjectGUID,
            [In, MarshalAs(UnmanagedType.BStr)] string argDocumentUniqId,
            out long argElapsedMilliseconds);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFunctionalityLicenseLevelViewer();

        /// <summary>
        /// Unlike the rest of this interface, these four ref bools use UnmanagedType.Bool, a
        /// four-byte Win32 BOOL, so the native signature must use 32-bit booleans for these slots.
        /// argCaption is a BSTR passed both ways, so the callee can replace the caller's string.
        /// </summary>
        void GetState_FilterSelect(
            [In, MarshalAs(UnmanagedType.Interface)] object argFilterPanel,
            [In, MarshalAs(UnmanagedType.BStr)] string argParameters,
            [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
            [MarshalAs(UnmanagedType.Bool)] ref bool argChecked,
            [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
            [MarshalAs(UnmanagedType.BStr)] ref string argCaption);

        /// <summary>
        /// argParameters is a StringBuilder marshaled as a pointer to a writable wide-character
        /// buffer sized by its Capacity. Text the callee writes, up to the terminating null, is
        /// copied back, so the caller must reserve enough capacity first.
        /// </summary>
        void EventsReview_StartReviewProcess(
            [In, MarshalAs(UnmanagedType.BStr)] string argManagedProjectGUID,
            [In, MarshalAs(UnmanagedType.Interface)] object argDocumentIntf,
            [In, MarshalAs(UnmanagedType.BStr)] string argCommentThreadId,
            [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

        void QuickReplicateSelectedObjects(
            [In, MarshalAs(UnmanagedType.Interface)] object argSchDocument,
            [In, MarshalAs(UnmanagedType.Interface)] object argView);

        void QuickReplicateSingleObject(
            [In, MarshalAs(UnmanagedType.Interface)] object argSchDocument,
            [In, MarshalAs(UnmanagedType.Interface)] object argView,
            [In, MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_GraphicalObject argHitObject);

        void MoveCursorForPreferences(
            [In, MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_GraphicalObject argGrafObject,
            [In, MarshalAs(UnmanagedType.Interface)] object argView);

        void ClipboardDragging(
            [In] TLocation argLocation,
            [In, MarshalAs(UnmanagedType.Interface)] object argSchDocument,
            [In, MarshalAs(UnmanagedType.Interface)] object argView);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ClipboardDoSelectionMove(
            [In] TLocation argLocation,
            [In, MarshalAs(UnmanagedType.Interface)] object argSchDocument,
            [In, MarshalAs(UnmanagedType.Interface)] object argView);

        /// <summary>
        /// argLocalWindowKind is a plain 32-bit int. The view and document use typed client-server
        /// interfaces, while the filter panel stays an untyped IUnknown.
        /// </summary>
        void FilterSelect(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocumentView argView,
            [In, MarshalAs(UnmanagedType.Interface)] object argFilterPanel,
            [In, MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocument argDocument,
            [In, MarshalAs(UnmanagedType.BStr)] string argParameters,
            [In, MarshalAs(UnmanagedType.BStr)] string argDocumentKind,
            int argLocalWindowKind);

        void SelectObjectsInside(
            [In] TLocation argLocation,
            [In, MarshalAs(UnmanagedType.Interface)] object argSchDocument,
            [In, MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocumentView argView,
            [In, MarshalAs(UnmanagedType.I1)] bool argEndAnalyticsTracking);

        /// <summary>
        /// argRect is a struct passed by reference, so the caller's rectangle goes in and is
        /// overwritten by what the callee writes. argByCenter is a one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Document_ChooseRectangleInteractively(
            ref Basic.TCoordRect argRect,
            [In, MarshalAs(UnmanagedType.BStr)] string argPrompt1,
            [In, MarshalAs(UnmanagedType.BStr)] string argPrompt2,
            [In, MarshalAs(UnmanagedType.I1)] bool argByCenter);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_ClientServerInterface.IServerDocumentViewWithWidgets CreateWDDocView(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocument argServerDocument,
            [In, MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Document argDocument);

        [return: MarshalAs(UnmanagedType.Interface)]
        object CreateMiniViewerManager(
            [In, MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Document argDocument);

        [return: MarshalAs(UnmanagedType.Interface)]
        object CreateSchExpressionEngineWrapper();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_ClientServerInterface.IServerDocumentView CreateHarnessLibraryDocumentView(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocument argServerDocument,
            [In, MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Document argDocument);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_ClientServerInterface.IServerDocumentView CreateHarnessLibraryPanelView(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocument argServerDocument);

        /// <summary>
        /// argLocation is an in/out struct: the caller's value goes in and any location the callee
        /// picks is written back. The message is an input-only BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ChooseLocation(
            [In, MarshalAs(UnmanagedType.Interface)] object argSchView_Graphical,
            [In, MarshalAs(UnmanagedType.BStr)] string argChooseObjectMessage,
            ref TLocation argLocation);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ConfirmUserLockedPrimitive(
            [In, MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_GraphicalObject argObj);

        /// <summary>
        /// argBarExtra and argDropShift are 32-bit ints marked In, copied to the callee and never
        /// returned.
        /// </summary>
        void ShowSelectionFilterForm(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocumentView argView,
            [In, MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Document argDocument,
            [In] int argBarExtra,
            [In] int argDropShift);

        int GetDpiScalingFactor();

        /// <summary>
        /// As with EventsReview_StartReviewProcess, the StringBuilder needs enough Capacity for any
        /// text the callee writes back.
        /// </summary>
        void CreateLibraryFromProject(
            [In, MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Document argDocument,
            [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

        /// <summary>
        /// argFormat is a BSTR passed by reference, so the callee can replace the caller's string,
        /// while argLoadFormat is input only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ConfirmSaveFormat(
            [In, MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Document argDocument,
            [MarshalAs(UnmanagedType.BStr)] ref string argFormat,
            [In, MarshalAs(UnmanagedType.BStr)] string argLoadFormat);
    }
}
