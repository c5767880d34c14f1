/*
 * Declares a COM interface for a data integrity monitor. It reports its owner as a raw pointer and
 * whether that owner is a PCB board, and gets and sets a system-disabled flag. It also dispatches
 * messages, stores and recalls processor state, unregisters all processors and returns the
 * undo/redo instant processor.
 */
using System;
using System.Runtime.InteropServices;

namespace EventHandlerInterfaceDecl
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("AAAA38B4-0B4E-48E4-B8F3-EB31E4A60F0B")]
    public interface IPCB_DataIntegrityMonitor
    {
        /// <summary>
        /// The owner is a bare pointer, unlike the interface-typed owners of processors and
        /// managers.
        /// </summary>
        IntPtr GetState_Owner();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_SystemDisabled();
        void SetState_SystemDisabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argDisabled);
        void DoNotUse_GetState_ProcessorByName_3();
        /// <summary>
        /// All four message arguments are raw values: source, destination and data as pointers, and
        /// the ID as a UInt16, the same fields TNewPCBEvent holds.
        /// </summary>
        void DispatchMessage(IntPtr argSource, IntPtr argDestination, System.UInt16 argMessageID, IntPtr argMessageData);
        void StoreProcessorsState();
        void RecallProcessorsState();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPCB_InstantChangeProcessor GetState_UndoRedoProcessor();
        void UnregisterAllProcessors();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_OwnerIsPCBBoard();
    }
}
