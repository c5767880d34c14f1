/*
 * Declares the COM contract of a clipboard wrapper. It copies and pastes the selection of a
 * schematic document, copies into an ISchClipboard, returns the clipboard container and sets the
 * sheet-entries-only state. Copy and paste repeat ISchClipboard's signatures, but they mark
 * inbound interface arguments [In] and take the list for placed objects as an
 * IInterfaceListAdapter.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace SCHInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("E7A4863F-B104-4200-B69C-83C2EEC4891E")]
    public interface ISchClipboardWrapper
    {
        /// <summary>
        /// No placeholder slots come before these members, so DoSelectionCopy is slot 0 here.
        /// Reordering them shifts the slots of this interface only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DoSelectionCopy([MarshalAs(UnmanagedType.Interface), In] ISCH_DocumentInterface argSchDocument,[In][MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.I1)] bool argIgnoreReferencePoint, [MarshalAs(UnmanagedType.I1)] bool argDoSnapshot);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DoSelectionPaste([MarshalAs(UnmanagedType.Interface), In] ISCH_DocumentInterface argSchDocument, [MarshalAs(UnmanagedType.Interface), In] RT_ClientServerInterface.IServerDocumentView argView, [MarshalAs(UnmanagedType.I1)] bool argChooseLocation, [MarshalAs(UnmanagedType.I1)] bool argPasteWithShift, [MarshalAs(UnmanagedType.I1)] bool argResetUniqueIds, [MarshalAs(UnmanagedType.I1)] bool argDoSnapshot, [MarshalAs(UnmanagedType.I1)] bool argPersistentPaste, [MarshalAs(UnmanagedType.I1)] bool argResetUnionIndex, [MarshalAs(UnmanagedType.I1)] bool argSelectionMoving, [MarshalAs(UnmanagedType.I1)] bool argResetPartsDesignators, [MarshalAs(UnmanagedType.I1)] bool argForceInternalClipboard, [MarshalAs(UnmanagedType.I1)] bool argClearSelectionBeforePasteIfNotAborted, [MarshalAs(UnmanagedType.Interface), In] ISCH_DocumentInterface argSourceSchDocument, [MarshalAs(UnmanagedType.Interface), In] RT_InterfaceListAdapter.IInterfaceListAdapter argListToAddPlacedObjects, [MarshalAs(UnmanagedType.I1)] bool argCenterInDocument);

        /// <summary>
        /// The target ISchClipboard is passed in-only as an interface pointer, which ties this
        /// wrapper to the clipboard contract declared separately.
        /// </summary>
        void CopyTo([MarshalAs(UnmanagedType.Interface), In] ISchClipboard argClipboard);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IGraphicalObject GetClipboardContainer();

        /// <summary>
        /// argB is a one-byte boolean. In ISchClipboard the matching slot 4 is a DoNotUse
        /// placeholder, while this interface exposes the setter with an argument.
        /// </summary>
        void SetState_SheetEntriesOnly([MarshalAs(UnmanagedType.I1)] bool argB);
    }
}
