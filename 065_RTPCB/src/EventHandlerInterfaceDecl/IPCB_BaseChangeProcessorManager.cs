/*
 * Declares the base COM interface for a manager of PCB change processors, owned by an
 * IPCB_DataIntegrityMonitor through a get/set pair. It registers processors, takes events through
 * HandleEvent, stores and recalls the processors' state and unregisters them all. It also says
 * whether it is a deferred or instant manager and reports whether changes exist for an object set.
 */
using System;
using System.Runtime.InteropServices;

namespace EventHandlerInterfaceDecl
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("F2A0ECB4-DAE5-4E76-B872-D3BC3E914F51")]
    public interface IPCB_BaseChangeProcessorManager
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPCB_DataIntegrityMonitor GetState_Owner();
        void SetState_Owner([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPCB_DataIntegrityMonitor argOwner);
        /// <summary>
        /// These four members fill vtable slots and must stay in place so the methods after them
        /// keep their positions.
        /// </summary>
        void DoNotUse_GetState_ProcessorByName_2();
        void DoNotUse_GetState_AddedList_3();
        void DoNotUse_GetState_ModifiedList_4();
        void DoNotUse_GetState_DeletedList_5();
        void HandleEvent(TNewPCBEvent argEvent);
        void StoreProcessorsState();
        void RecallProcessorsState();
        void UnregisterAllProcessors();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean DefferedProcessorManager();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean InstantProcessorManager();
        /// <summary>
        /// The parameter is typed as IPCB_BaseChangeProcessor, so both deferred and instant
        /// processors, which derive from it, can be registered.
        /// </summary>
        void RegisterChangeProcessor([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPCB_BaseChangeProcessor argProcessor);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean ChangesExist(RT_PCB.TObjectSet argObjectSet);
    }
}
