/*
 * Declares the base COM interface for a PCB change processor. It holds an owning processor manager
 * through a get/set pair and reports whether it is a system processor, its system-valid flag and
 * its priority. It also says whether it is deferred or instant, says whether it can handle a
 * message ID, and takes events as TNewPCBEvent values.
 */
using System;
using System.Runtime.InteropServices;

namespace EventHandlerInterfaceDecl
{
    /// <summary>
    /// The deferred and instant processor interfaces derive from this one, so this IID and slot
    /// order form the shared base.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("192A7D0A-273B-4D97-866D-75816AE3AAB6")]
    public interface IPCB_BaseChangeProcessor
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPCB_BaseChangeProcessorManager GetState_Owner();
        void SetState_Owner([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPCB_BaseChangeProcessorManager argOwner);
        /// <summary>
        /// This member holds a vtable slot. Removing it would move every later method up one slot.
        /// </summary>
        void DoNotUse_GetState_Name_2();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_IsSystemProcessor();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_SystemValid();
        void SetState_SystemValid([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argValid);
        System.Int32 GetState_Priority();
        /// <summary>
        /// The event is passed by value as the sequentially laid out TNewPCBEvent struct.
        /// </summary>
        void HandleEvent(TNewPCBEvent argEvent);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean DefferedProcessor();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean InstantProcessor();
        /// <summary>
        /// The message ID is a UInt16, the same type as TNewPCBEvent.ID.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean CanHandleEvent([System.Runtime.InteropServices.In] System.UInt16 argMsgID);
    }
}
