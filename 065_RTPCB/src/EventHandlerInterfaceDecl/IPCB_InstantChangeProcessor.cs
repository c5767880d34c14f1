/*
 * Declares the COM interface for an instant PCB change processor. Every IPCB_BaseChangeProcessor
 * member is repeated with new and nothing is added. A COM-visible derived interface exposes only
 * what it declares, so the repetition places the base members in the leading vtable slots in their
 * original order.
 */
using System;
using System.Runtime.InteropServices;

namespace EventHandlerInterfaceDecl
{
    /// <summary>
    /// A separate IID distinguishes the instant processor from the base and deferred processor
    /// interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("288FC4E1-C2F9-489E-82D5-EAD503CE8171")]
    public interface IPCB_InstantChangeProcessor : IPCB_BaseChangeProcessor
    {
        /// <summary>
        /// Keep each repeated member's sequence, signature and MarshalAs settings identical to the
        /// base. Any drift makes native calls reach the wrong slot.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new IPCB_BaseChangeProcessorManager GetState_Owner();
        new void SetState_Owner([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPCB_BaseChangeProcessorManager argOwner);
        /// <summary>
        /// This slot-holding member sits third, as in the base, and must not be removed.
        /// </summary>
        new void DoNotUse_GetState_Name_2();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetState_IsSystemProcessor();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetState_SystemValid();
        new void SetState_SystemValid([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argValid);
        new System.Int32 GetState_Priority();
        /// <summary>
        /// HandleEvent receives the TNewPCBEvent struct by value, matching the base declaration.
        /// </summary>
        new void HandleEvent(TNewPCBEvent argEvent);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean DefferedProcessor();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean InstantProcessor();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean CanHandleEvent([System.Runtime.InteropServices.In] System.UInt16 argMsgID);
    }
}
