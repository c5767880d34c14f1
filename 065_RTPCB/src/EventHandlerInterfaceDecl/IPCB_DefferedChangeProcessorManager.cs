/*
 * Declares the COM interface for a deferred change processor manager. It first redeclares every
 * IPCB_BaseChangeProcessorManager member with new, in the base order, so they fill the first
 * vtable slots after IUnknown. It then adds two members: one returns the net connectivity
 * processor typed as a deferred processor, and one is a further deferred-manager query.
 */
using System;
using System.Runtime.InteropServices;

namespace EventHandlerInterfaceDecl
{
    /// <summary>
    /// This IID identifies the deferred manager separately from the base manager and the instant
    /// manager.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("B26BA857-679C-41D5-A73F-5112CF32BEC8")]
    public interface IPCB_DefferedChangeProcessorManager : IPCB_BaseChangeProcessorManager
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new IPCB_DataIntegrityMonitor GetState_Owner();
        new void SetState_Owner([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPCB_DataIntegrityMonitor argOwner);
        /// <summary>
        /// These four slot-holding members must stay where they are so later slots line up with the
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
        /// New members come only after all redeclared ones. Putting one earlier would shift the
        /// base slots that native callers use.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPCB_DefferedChangeProcessor GetState_NetConnectivityProcessor();
        /// <summary>
        /// The suffixed name keeps it distinct from the redeclared DefferedProcessorManager above.
        /// Both return a one-byte boolean.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean DefferedProcessorManager_IPCB_DefferedChangeProcessorManager();
    }
}
