/*
 * Declares the COM contract for a schematic clipboard, reached through an IUnknown vtable. It
 * covers clearing, copying, cutting and pasting the selection of a schematic document in a view,
 * rubber-stamp placement, and queries on what the clipboard holds. Methods are bound by slot
 * position, so declaration order is part of the contract. The DoNotUse members take no arguments
 * here and only hold their slots.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace SCHInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("C07EA357-6401-4395-AD2F-319971ECAF84")]
    public interface ISchClipboard
    {
        /// <summary>
        /// Each DoNotUse member holds one vtable slot, and its suffix is its index in declaration
        /// order: this one is slot 0, DoSelectionClear is 7 and DoSelectionPaste is 10. Removing or
        /// reordering any member shifts every later slot, and calls would then reach the wrong
        /// native method.
        /// </summary>
        void DoNotUse_GetState_SheetEntriesOnly_0();
        void DoNotUse_GetState_HarnessEntriesOnly_1();
        void DoNotUse_GetState_CopyPinsOnly_2();
        void DoNotUse_GetState_HighLevelCodeEntriesOnly_3();
        void DoNotUse_SetState_SheetEntriesOnly_4();
        void DoNotUse_SetState_HarnessEntriesOnly_5();
        void DoNotUse_SetState_HighLevelCodeEntriesOnly_6();
        void DoSelectionClear([MarshalAs(UnmanagedType.Interface), In] ISCH_DocumentInterface argSchDocument);

        /// <summary>
        /// The return value is marshalled as a one-byte boolean instead of the four-byte Win32 BOOL
        /// default, so the managed and native widths agree. Every I1 flag in this interface works
        /// the same way.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DoSelectionCopy([MarshalAs(UnmanagedType.Interface)] ISCH_DocumentInterface argSchDocument, [MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.I1)] bool argIgnoreReferencePoint, [MarshalAs(UnmanagedType.I1)] bool argDoSnapshot);

        /// <summary>
        /// argParameters is passed as a writable, null-terminated UTF-16 buffer sized from the
        /// StringBuilder's capacity, so native code can write into it. Unlike copy and paste, cut
        /// returns no result.
        /// </summary>
        void DoSelectionCut([MarshalAs(UnmanagedType.Interface)] ISCH_DocumentInterface argSchDocument, [MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.I1)] bool argCopyImage);

        /// <summary>
        /// All fifteen arguments are bound in exactly this order. Here argListToAddPlacedObjects is
        /// an rt_basic.IInterfaceList, while the wrapper's paste takes an adapter interface in the
        /// same position.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DoSelectionPaste([MarshalAs(UnmanagedType.Interface)] ISCH_DocumentInterface argSchDocument, [MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocumentView argView, [MarshalAs(UnmanagedType.I1)] bool argChooseLocation, [MarshalAs(UnmanagedType.I1)] bool argPasteWithShift, [MarshalAs(UnmanagedType.I1)] bool argResetUniqueIds, [MarshalAs(UnmanagedType.I1)] bool argDoSnapshot, [MarshalAs(UnmanagedType.I1)] bool argPersistentPaste, [MarshalAs(UnmanagedType.I1)] bool argResetUnionIndex, [MarshalAs(UnmanagedType.I1)]bool argSelectionMoving, [MarshalAs(UnmanagedType.I1)] bool argResetPartsDesignators, [MarshalAs(UnmanagedType.I1)] bool argForceInternalClipboard, [MarshalAs(UnmanagedType.I1)] bool argClearSelectionBeforePasteIfNotAborted, [MarshalAs(UnmanagedType.Interface)] ISCH_DocumentInterface argSourceSchDocument, [MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argListToAddPlacedObjects, [MarshalAs(UnmanagedType.I1)] bool argCenterInDocument);

        /// <summary>
        /// Slots 11 through 15 are held without real signatures.
        /// </summary>
        void DoNotUse_DoSelectionMove_11();
        void DoNotUse_DoSelectionQuickReplicate_12();
        void DoNotUse_DoCopyComponents_13();
        void DoNotUse_DoPasteComponents_14();
        void DoNotUse_DoPasteArray_15();

        /// <summary>
        /// Rubber stamping takes an ISCH_GraphicalViewInterface, not the IServerDocumentView used
        /// by copy, cut and paste.
        /// </summary>
        void DoRubberStamp([MarshalAs(UnmanagedType.Interface)] ISCH_DocumentInterface argSchDocument, [MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
    
        /// <summary>
        /// This takes the same argForceInternalClipboard and argSelectionMoving flags that
        /// DoSelectionPaste receives.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool NothingToPaste([MarshalAs(UnmanagedType.Interface)] ISCH_DocumentInterface argSchDocument, [MarshalAs(UnmanagedType.I1)] bool argForceInternalClipboard, [MarshalAs(UnmanagedType.I1)] bool argSelectionMoving);
        
        void DoNotUse_MoveContainerTo_18();
        void DoNotUse_SetContainerLocation_19();
        
        /// <summary>
        /// Slot 20 returns the clipboard's container as an interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IGraphicalObject ClipboardContainer();
        
        void DoNotUse_CopyTo_21();
        
        /// <summary>
        /// The queries at slots 22 to 24 each return a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ContainsOnlyLibraryObjects();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool ContainsOnlyHarnessLibraryObjects();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool InRubberStampMode();
        
        void DoNotUse_ContainsOnlyObjects_25();
        void DoNotUse_I_ObjectAddress_26();
        void DoNotUse_GetHandle_27();
    }
}
