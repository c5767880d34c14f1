/*
 * Declares the COM interface for an instant change processor manager. All
 * IPCB_BaseChangeProcessorManager members are repeated with new, in base order, so they take the
 * first slots after IUnknown. Two members follow: one returns an undo/redo processor typed as an
 * instant processor, and one is a further instant-manager query.
 */
using System;
using System.Runtime.InteropServices;

namespace EventHandlerInterfaceDecl
{
    /// <summary>
    /// Its IID keeps the instant manager separately queryable from the base and deferred managers.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("E6453C55-8789-47ED-9ADC-B7D9D49B4DAF")]
    public interface IPCB_InstantChangeProcessorManager : IPCB_BaseChangeProcessorManager
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new IPCB_DataIntegrityMonitor GetState_Owner();
        new void SetState_Owner([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPCB_DataIntegrityMonitor argOwner);
        /// <summary>
        /// These four slot-holding members must keep their places so every later slot matches the
        /// base interface.
        /// </summary>
        new void DoNotUse_GetState_ProcessorByName_2();
        new void DoNotUse_GetState_AddedList_3();
        new void DoNotUse_GetState_ModifiedList_4();
        new void DoNotUse_GetState_DeletedList_5();
        new void HandleEvent(TNewPCBEvent argEvent);
        new void StoreProcessorsState();
        new void RecallProcessorsState();
        new void UnregisterAllProcessors();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean DefferedProcessorManager();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean InstantProcessorManager();
        new void RegisterChangeProcessor([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPCB_BaseChangeProcessor argProcessor);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean ChangesExist(RT_PCB.TObjectSet argObjectSet);
        /// <summary>
        /// Additions go only after the repeated base members. Inserting one earlier would shift the
        /// slots native callers rely on.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPCB_InstantChangeProcessor GetState_UndoRedoProcessor();
        /// <summary>
        /// The suffix separates this query from the redeclared InstantProcessorManager above. Each
        /// returns a one-byte boolean.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean InstantProcessorManager_IPCB_InstantChangeProcessorManager();
    }
}
