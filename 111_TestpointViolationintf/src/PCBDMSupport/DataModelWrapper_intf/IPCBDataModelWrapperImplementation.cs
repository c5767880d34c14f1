/*
 * Declares the IUnknown-based COM contract for a wrapper around a data-model object. It covers
 * wrapper bookkeeping, a LastState property alongside push, pop and clear state calls, an opaque
 * quad-tree node pointer, and bounding-rectangle reads. The data-model object is reached either as
 * a weak pointer or as an IPCBDM_ClientMapper interface. Member order fixes the vtable layout, and
 * pointer-sized values cross as native integers.
 */
#region ***Namespaces***
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using RT_PCB;
using BaseImplementation_intf;
using ContainedObject_intf;
#endregion //***Namespaces***

namespace PCBDMSupport.DataModelWrapper_intf
{
    // Interface to a Wrapper of a Managed PCBDM Object.
    [Guid("87e6e401-67ec-52da-bc4e-d832a918cb54")]
    [ComVisible(true)]
    [InterfaceType( ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDataModelWrapperImplementation : IContainedObjectImplementation, IBaseImplementation
    {
        // IBaseImplementation============================================================================
        [return: MarshalAs(UnmanagedType.SysInt)]
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper([In, MarshalAs(UnmanagedType.SysInt)] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Object GetOrCreateManagedWrapper();
        void SetManagedWrapper([MarshalAs(UnmanagedType.Interface), In] Object argValue);
        void DoDispose([MarshalAs(UnmanagedType.I1)] Boolean argDestroyNativeWrapper);
        // IPCBDataModelWrapperImplementation.Property Functions-----------------------------------------
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The node pointer crosses as a pointer-sized integer, and interop passes it through
        /// without reading it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.SysInt)]
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In, MarshalAs(UnmanagedType.SysInt)] IntPtr argValue);

        // Other Functions------------------------------------------------------
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, TCopyMode argCopyMode);
        void PushSelfOnly();
        /// <summary>
        /// PushSelfOnly takes no TCopyMode, while PushState takes one, just as Replicate and CopyTo
        /// do.
        /// </summary>
        void PushState(TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// All four coordinates are ref, so the caller must assign them before the call. The low
        /// and high corners are read back from them afterwards.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// Returns the rectangle as a single TCoordRectWrapper value, with no MarshalAs, instead of
        /// through four ref integers.
        /// </summary>
        TCoordRectWrapper Get_BoundingRectangle();
        void InitAfterCreation();
        // ---------------------------------------------------------------------
        [return: MarshalAs(UnmanagedType.SysInt)]
        IntPtr GetProperty_PCBDMObjectWeakRef();
        void SetProperty_PCBDMObjectWeakRef([In, MarshalAs(UnmanagedType.SysInt)] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetProperty_PCBDMObject();
        void RemoveCachedDMPointers();
        void SetDataModel([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argPCBDMObject);
        /// <summary>
        /// argIID is passed by value as a 16-byte GUID and argIntf as a raw pointer, and the answer
        /// comes back as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean SupportsIntf([In] Guid argIID, [MarshalAs(UnmanagedType.SysInt)] IntPtr argIntf);
        /// <summary>
        /// Unlike SupportsIntf, this method returns the pointer through an out parameter that the
        /// callee assigns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean SupportsWeakRef([In] Guid argIID, out IntPtr argIntfPtr);
        void DestroyPCBDMObject();
        // End Property Functions===================================================================
        
    };
}
