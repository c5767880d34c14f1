/*
 * Declares three COM-visible, IUnknown-based interfaces that expose layer objects of a PCB data
 * model to unmanaged code: a general physical layer, an overlay layer and a paste-mask layer. .NET
 * COM interop builds a vtable only from the members written in the interface itself, so each
 * interface repeats the whole inherited member list in one fixed order. The overlay and paste-mask
 * interfaces then append one accessor each for their own data-model object. Native callers bind by
 * IID and by slot position, so the GUIDs and the member order together form the contract with
 * unmanaged code.
 */
using Melnotro.Edp.Classes;
using PCBDMSupport.DataModelWrapper_intf;
using System;
using System.Runtime.InteropServices;


namespace LayerObj_intf
{
    /// <summary>
    /// IID of the overlay-layer interface. Native code queries for this exact GUID, so changing it
    /// breaks every caller built against it. With InterfaceIsIUnknown the members below fill slots
    /// in declaration order straight after QueryInterface, AddRef and Release, in the same order as
    /// IPhysicalLayerImplementation, so any shared member sits at the same slot index in both.
    /// </summary>
    [Guid("d5b20f27-a369-5ef6-bbbc-1d5fbe021f6c")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOverlayLayerImplementation : IPhysicalLayerImplementation , ILayerObjectImplementation, IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The native wrapper travels as a raw IntPtr, so the marshaler does no reference counting
        /// on it, whereas the managed wrapper two members down is marshaled as an IUnknown pointer
        /// whose lifetime COM reference counting governs.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] Object argValue);
        /// <summary>
        /// Booleans here are marked I1, a one-byte value, in place of the two-byte VARIANT_BOOL
        /// that COM interop uses by default; the native declaration must use a one-byte type too,
        /// or values are read with the wrong width.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] Boolean argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four coordinates are ref parameters, so each is passed as a pointer that the callee
        /// reads on entry and may overwrite in place.
        /// </summary>
        void GetState_BoundingRectangle(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        /// <summary>
        /// No member sets PreserveSig, so COM sees each method as returning an HRESULT with the
        /// declared result as a trailing out parameter; this struct therefore comes back through a
        /// pointer, and a managed exception surfaces as a failing HRESULT.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        void InitAfterCreation();
        /// <summary>
        /// A weak reference held as an IntPtr is stored and returned without AddRef or Release by
        /// the marshaler.
        /// </summary>
        IntPtr GetProperty_PCBDMObjectWeakRef();
        void SetProperty_PCBDMObjectWeakRef([In] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetProperty_PCBDMObject();
        void RemoveCachedDMPointers();
        void SetDataModel([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argPCBDMObject);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean SupportsIntf([In] System.Guid argIID, IntPtr argIntf);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean SupportsWeakRef([In] System.Guid argIID, [Out] out IntPtr argIntfPtr);
        void DestroyPCBDMObject();
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerObject GetDMLayerObject();
        RT_PCB.TV7_LayerWrapper GetLayerID();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetIsDefault();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetLayerGUID();
        Int32 GetThickness();
        /// <summary>
        /// The GUID arrives as a BSTR string rather than a System.Guid, so its text form is what
        /// crosses the boundary.
        /// </summary>
        void SetLayerGUID([In, MarshalAs(UnmanagedType.BStr)] String argGUID);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMasterLayerStackImplementation GetOwnerLayerStack();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetUsedByPrims();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetName();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetOriginalName();
        void SetIsDefault([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void SetName([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        void SetUsedByPrims([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetUseInSingleLayerMode();
        void SetUseInSingleLayerMode([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void CopyFromDefault();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean SameAs([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetDisplayName(RT_PCB.TLayerNameDisplayMode argDisplayMode);
        /// <summary>
        /// The layer stack arrives as an [In] interface pointer that is only borrowed for the call;
        /// a callee that keeps it must take its own reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetDisplayNameWithLayerStackPosition(RT_PCB.TLayerNameDisplayMode argDisplayMode, [In, MarshalAs(UnmanagedType.Interface)] ILayerStackBaseImplementation argLayerStack);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsInLayerStack();
        RT_PCB.TV6_Layer V6_LayerID();
        RT_PCB.TV7_LayerWrapper PreviousLayer();
        RT_PCB.TV7_LayerWrapper NextLayer();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsAbove([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsBelow([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetVisibleInSingleLayerMode();
        void SetVisibleInSingleLayerMode([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_PhysicalLayer GetDMPhysicalLayer();
        Double GetProperty_ElectricalResistivity();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_IsAdditiveLayer();
        void SetProperty_ElectricalResistivity([In] Double argValue);
        void SetProperty_IsAdditiveLayer([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        /// <summary>
        /// This accessor is appended after the physical-layer members, so it takes the first slot
        /// past SetProperty_IsAdditiveLayer; inserting any member above it shifts this slot and
        /// every later one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_OverlayLayer GetDMOverlayLayer();
    }
    /// <summary>
    /// IID of the paste-mask-layer interface. Its layout matches the overlay interface slot for
    /// slot except for the final accessor, which returns the paste-mask data-model object instead
    /// of the overlay one.
    /// </summary>
    [Guid("2585165e-a04b-5508-9202-cdb598bc3883")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPasteMaskLayerImplementation : IPhysicalLayerImplementation, ILayerObjectImplementation, IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] Object argValue);
        /// <summary>
        /// argDestroyNativeWrapper is passed in as a one-byte value; without the I1 marking the
        /// native side would have to send a two-byte VARIANT_BOOL.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] Boolean argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        void GetState_BoundingRectangle(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        void InitAfterCreation();
        /// <summary>
        /// The weak reference is read and written as a raw pointer, so keeping the referenced
        /// object alive is up to the caller and not the interop layer.
        /// </summary>
        IntPtr GetProperty_PCBDMObjectWeakRef();
        void SetProperty_PCBDMObjectWeakRef([In] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetProperty_PCBDMObject();
        void RemoveCachedDMPointers();
        /// <summary>
        /// The data-model object arrives as an interface pointer; as with any [In] interface
        /// argument, a callee that stores it must hold its own reference.
        /// </summary>
        void SetDataModel([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argPCBDMObject);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean SupportsIntf([In] System.Guid argIID, IntPtr argIntf);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean SupportsWeakRef([In] System.Guid argIID, [Out] out IntPtr argIntfPtr);
        void DestroyPCBDMObject();
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerObject GetDMLayerObject();
        RT_PCB.TV7_LayerWrapper GetLayerID();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetIsDefault();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetLayerGUID();
        /// <summary>
        /// The thickness comes back as a 32-bit signed integer through the retval slot.
        /// </summary>
        Int32 GetThickness();
        void SetLayerGUID([In, MarshalAs(UnmanagedType.BStr)] String argGUID);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMasterLayerStackImplementation GetOwnerLayerStack();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetUsedByPrims();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetName();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetOriginalName();
        void SetIsDefault([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void SetName([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        void SetUsedByPrims([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetUseInSingleLayerMode();
        void SetUseInSingleLayerMode([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void CopyFromDefault();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean SameAs([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetDisplayName(RT_PCB.TLayerNameDisplayMode argDisplayMode);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetDisplayNameWithLayerStackPosition(RT_PCB.TLayerNameDisplayMode argDisplayMode, [In, MarshalAs(UnmanagedType.Interface)] ILayerStackBaseImplementation argLayerStack);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsInLayerStack();
        /// <summary>
        /// The V6 layer value is returned as a value type through the retval pointer, so its size
        /// must match on both sides.
        /// </summary>
        RT_PCB.TV6_Layer V6_LayerID();
        RT_PCB.TV7_LayerWrapper PreviousLayer();
        RT_PCB.TV7_LayerWrapper NextLayer();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsAbove([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsBelow([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetVisibleInSingleLayerMode();
        void SetVisibleInSingleLayerMode([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_PhysicalLayer GetDMPhysicalLayer();
        Double GetProperty_ElectricalResistivity();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_IsAdditiveLayer();
        void SetProperty_ElectricalResistivity([In] Double argValue);
        void SetProperty_IsAdditiveLayer([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        /// <summary>
        /// This is the only member that sets the paste-mask interface apart from
        /// IPhysicalLayerImplementation, and it sits in the last slot of its vtable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_PasteMaskLayer GetDMPasteMaskLayer();
    }
    /// <summary>
    /// IID of the base physical-layer interface. Listing it as a base of the overlay and paste-mask
    /// interfaces does not hand them its slots in COM, which is why they redeclare every member. In
    /// C# the redeclared members hide the inherited ones; a public method with a matching signature
    /// implements all of them at once, while an explicit implementation covers only the one
    /// interface it names.
    /// </summary>
    [Guid("9461b759-f031-56b2-aed0-7c6900cb0eeb")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPhysicalLayerImplementation : ILayerObjectImplementation, IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] Object argValue);
        /// <summary>
        /// The Boolean argument is marked I1, one byte wide, to match the other Booleans in these
        /// interfaces.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] Boolean argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The quad-tree node is held as a raw IntPtr, so this interface neither reference-counts
        /// it nor checks whether it is still valid.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The coordinates are passed by reference as four separate Int32 pointers, while the
        /// method that follows returns the same kind of rectangle as one struct.
        /// </summary>
        void GetState_BoundingRectangle(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        void InitAfterCreation();
        IntPtr GetProperty_PCBDMObjectWeakRef();
        void SetProperty_PCBDMObjectWeakRef([In] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetProperty_PCBDMObject();
        void RemoveCachedDMPointers();
        /// <summary>
        /// The data-model object is passed as an [In] interface pointer, borrowed for the duration
        /// of the call.
        /// </summary>
        void SetDataModel([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argPCBDMObject);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean SupportsIntf([In] System.Guid argIID, IntPtr argIntf);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean SupportsWeakRef([In] System.Guid argIID, [Out] out IntPtr argIntfPtr);
        void DestroyPCBDMObject();
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerObject GetDMLayerObject();
        RT_PCB.TV7_LayerWrapper GetLayerID();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetIsDefault();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetLayerGUID();
        Int32 GetThickness();
        void SetLayerGUID([In, MarshalAs(UnmanagedType.BStr)] String argGUID);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMasterLayerStackImplementation GetOwnerLayerStack();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetUsedByPrims();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetName();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetOriginalName();
        void SetIsDefault([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void SetName([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        void SetUsedByPrims([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetUseInSingleLayerMode();
        void SetUseInSingleLayerMode([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void CopyFromDefault();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean SameAs([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetDisplayName(RT_PCB.TLayerNameDisplayMode argDisplayMode);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetDisplayNameWithLayerStackPosition(RT_PCB.TLayerNameDisplayMode argDisplayMode, [In, MarshalAs(UnmanagedType.Interface)] ILayerStackBaseImplementation argLayerStack);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsInLayerStack();
        RT_PCB.TV6_Layer V6_LayerID();
        RT_PCB.TV7_LayerWrapper PreviousLayer();
        RT_PCB.TV7_LayerWrapper NextLayer();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsAbove([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsBelow([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetVisibleInSingleLayerMode();
        void SetVisibleInSingleLayerMode([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_PhysicalLayer GetDMPhysicalLayer();
        /// <summary>
        /// Double marshals as an eight-byte IEEE floating-point value, returned through the retval
        /// pointer.
        /// </summary>
        Double GetProperty_ElectricalResistivity();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_IsAdditiveLayer();
        /// <summary>
        /// The resistivity setter takes the same eight-byte double that the getter returns.
        /// </summary>
        void SetProperty_ElectricalResistivity([In] Double argValue);
        void SetProperty_IsAdditiveLayer([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
    }
}
