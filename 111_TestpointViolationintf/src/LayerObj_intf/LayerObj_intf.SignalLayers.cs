/*
 * Declares three COM interfaces that native and managed code use to call layer-object
 * implementations: one for signal layers, one for solder mask layers and one for trace impedance
 * entries. Each is IUnknown-based with a fixed IID, so callers reach a member by its vtable slot
 * position, and the order of declarations here is the binary contract. For IUnknown interfaces
 * .NET places only the members declared on the interface itself into its vtable, so each interface
 * restates its bases' members before adding its own. Marshaling attributes fix the wire types:
 * one-byte booleans, BSTR strings, interface pointers and raw nint handles.
 */
namespace LayerObj_intf {
    /// <summary>
    /// Signal layer interface. Because the type is IUnknown-only and not IDispatch, there is no
    /// late binding by name; callers must use the IID in the Guid attribute and the slot order
    /// below. Changing the Guid, or inserting, removing or reordering a member, breaks any native
    /// caller built against the current layout. New members are only slot-compatible when appended
    /// after the last one.
    /// </summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("12588f1d-099f-577a-a0cd-3aa0c05cd49e")]
    public interface ISignalLayerImplementation : IElectricalLayerImplementation, IPhysicalLayerImplementation, ILayerObjectImplementation, PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation {
        /// <summary>
        /// The wrapper handle is passed as a plain nint, so the marshaller neither adds nor
        /// releases a reference and does no conversion; the caller alone decides how that pointer
        /// is kept alive.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        void SetNativeWrapper(nint argValue);
        /// <summary>
        /// The managed wrapper crosses as a COM interface pointer, so a native caller receives an
        /// IUnknown-based pointer rather than a handle like the one in the pair above.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The I1 attribute makes the flag a single byte. Without it, the default bool marshaling
        /// is a four-byte Win32 BOOL, which would misread whatever the native side passes.
        /// </summary>
        void DoDispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The quad tree node is exchanged as a raw pointer in both directions; the marshaller
        /// attaches no ownership or lifetime to it.
        /// </summary>
        nint GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([System.Runtime.InteropServices.InAttribute()] nint argValue);
        /// <summary>
        /// Returns a new contained object typed as the base interface; the copy mode enum crosses
        /// as its underlying integer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// The target object is In-only, so the interface pointer is passed to the callee, and
        /// nothing the callee does to the reference itself flows back to the caller.
        /// </summary>
        void CopyTo([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four coordinates are blittable 32-bit ints passed by reference, so the callee can
        /// read the caller's values and overwrite them in place. The same bounds can also be
        /// obtained as one struct return value from the next member.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        void InitAfterCreation();
        /// <summary>
        /// The weak reference is a raw pointer, unlike the strong data model interface returned by
        /// GetProperty_PCBDMObject. Passing it as nint means the marshaller takes no reference on
        /// the object it points to.
        /// </summary>
        nint GetProperty_PCBDMObjectWeakRef();
        void SetProperty_PCBDMObjectWeakRef([System.Runtime.InteropServices.InAttribute()] nint argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetProperty_PCBDMObject();
        void RemoveCachedDMPointers();
        void SetDataModel([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argPCBDMObject);
        /// <summary>
        /// The IID is passed by value, and argIntf is a by-value nint. The callee therefore cannot
        /// return a pointer through it, unlike SupportsWeakRef below, whose out parameter does
        /// carry one back.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SupportsIntf([System.Runtime.InteropServices.InAttribute()] System.Guid argIID, nint argIntf);
        /// <summary>
        /// Returns a one-byte success flag and writes a raw pointer through the out parameter. The
        /// marshaller passes only the address of the nint, so the caller gets whatever the callee
        /// stores there without any reference counting.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SupportsWeakRef([System.Runtime.InteropServices.InAttribute()] System.Guid argIID, out nint argIntfPtr);
        void DestroyPCBDMObject();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerObject GetDMLayerObject();
        RT_PCB.TV7_LayerWrapper GetLayerID();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsDefault();
        /// <summary>
        /// The string comes back as a BSTR; the marshaller converts it to a managed string and
        /// frees the BSTR, so the caller does not own native memory.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetLayerGUID();
        int GetThickness();
        /// <summary>
        /// For each BStr input the marshaller allocates a BSTR for the duration of the call and
        /// frees it afterwards, so the callee must copy the text if it keeps it.
        /// </summary>
        void SetLayerGUID([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argGUID);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IMasterLayerStackImplementation GetOwnerLayerStack();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetUsedByPrims();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetName();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetOriginalName();
        void SetIsDefault([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetName([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        void SetUsedByPrims([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetUseInSingleLayerMode();
        void SetUseInSingleLayerMode([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void CopyFromDefault();
        /// <summary>
        /// Takes any layer object through the shared layer object interface, so a signal layer can
        /// be compared with a layer of another kind.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SameAs([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDisplayName(RT_PCB.TLayerNameDisplayMode argDisplayMode);
        /// <summary>
        /// Same display mode as GetDisplayName, plus a layer stack interface pointer that the
        /// position in the name is taken relative to.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDisplayNameWithLayerStackPosition(RT_PCB.TLayerNameDisplayMode argDisplayMode, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ILayerStackBaseImplementation argLayerStack);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsInLayerStack();
        /// <summary>
        /// The two layer identifier types differ here: a plain enum result, whereas PreviousLayer
        /// and NextLayer return the wrapper struct by value.
        /// </summary>
        RT_PCB.TV6_Layer V6_LayerID();
        RT_PCB.TV7_LayerWrapper PreviousLayer();
        RT_PCB.TV7_LayerWrapper NextLayer();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsAbove([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsBelow([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetVisibleInSingleLayerMode();
        void SetVisibleInSingleLayerMode([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_PhysicalLayer GetDMPhysicalLayer();
        /// <summary>
        /// Doubles are blittable and pass by value with no marshaling attribute, which also holds
        /// for the resistivity setter below.
        /// </summary>
        double GetProperty_ElectricalResistivity();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsAdditiveLayer();
        void SetProperty_ElectricalResistivity([System.Runtime.InteropServices.InAttribute()] double argValue);
        void SetProperty_IsAdditiveLayer([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_ElectricalLayer GetDMElectricalLayer();
        /// <summary>
        /// The signal layer and solder mask layer interfaces have identical member sequences up to
        /// the additive layer setter, so their first slots line up. From here each adds members of
        /// its own, starting with the electrical layer data model accessor.
        /// </summary>
        int GetCopperThickness();
        RT_PCB.TCopperOrientation GetCopperOrientation();
        RT_PCB.TRouteLayer GetRoutingLayerDirection();
        void SetCopperThickness(int argValue);
        void SetRoutingLayerDirection(RT_PCB.TRouteLayer argValue);
        void SetCopperOrientation(RT_PCB.TCopperOrientation argValue);
        /// <summary>
        /// Takes the other layer through the electrical layer interface and returns an int count or
        /// distance, so only layers exposed as electrical can be passed.
        /// </summary>
        int StackDistanceToLayer([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IElectricalLayerImplementation argLayer);
        /// <summary>
        /// The nearest plane above and below come back as internal plane interface pointers,
        /// declared as a pair in that order.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IInternalPlaneImplementation NearestPlaneAbove();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IInternalPlaneImplementation NearestPlaneBelow();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IDielectricLayerImplementation Dielectric();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_SignalLayer GetDMSignalLayer();
        /// <summary>
        /// The placement enum crosses as its underlying integer, like every other RT_PCB enum in
        /// these signatures.
        /// </summary>
        RT_PCB.TComponentPlacementType GetComponentPlacement();
        void SetComponentPlacement(RT_PCB.TComponentPlacementType argValue);
    }
    /// <summary>
    /// Solder mask layer interface. Its base list includes the dielectric layer interface, so after
    /// the members shared with the signal layer it restates the dielectric members before adding
    /// its own. The same IID and slot-order rules apply as for the signal layer interface.
    /// </summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("0942c5d1-8ac9-5dc5-968e-09f4476dc251")]
    public interface ISolderMaskLayerImplementation : IDielectricLayerImplementation, IPhysicalLayerImplementation, ILayerObjectImplementation, PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation {
        /// <summary>
        /// The wrapper, state, bounding box, data model and layer members repeat the signal layer
        /// declarations one for one, so a given slot holds the same method in both interfaces up to
        /// the additive layer setter.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        void SetNativeWrapper(nint argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
        void DoDispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        nint GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([System.Runtime.InteropServices.InAttribute()] nint argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        void CopyTo([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        void InitAfterCreation();
        nint GetProperty_PCBDMObjectWeakRef();
        void SetProperty_PCBDMObjectWeakRef([System.Runtime.InteropServices.InAttribute()] nint argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetProperty_PCBDMObject();
        void RemoveCachedDMPointers();
        void SetDataModel([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argPCBDMObject);
        /// <summary>
        /// As in the signal layer interface, argIntf is by value here, while SupportsWeakRef
        /// returns its pointer through an out parameter.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SupportsIntf([System.Runtime.InteropServices.InAttribute()] System.Guid argIID, nint argIntf);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SupportsWeakRef([System.Runtime.InteropServices.InAttribute()] System.Guid argIID, out nint argIntfPtr);
        void DestroyPCBDMObject();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerObject GetDMLayerObject();
        RT_PCB.TV7_LayerWrapper GetLayerID();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsDefault();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetLayerGUID();
        int GetThickness();
        void SetLayerGUID([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argGUID);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IMasterLayerStackImplementation GetOwnerLayerStack();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetUsedByPrims();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetName();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetOriginalName();
        void SetIsDefault([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetName([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        void SetUsedByPrims([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetUseInSingleLayerMode();
        void SetUseInSingleLayerMode([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void CopyFromDefault();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SameAs([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDisplayName(RT_PCB.TLayerNameDisplayMode argDisplayMode);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDisplayNameWithLayerStackPosition(RT_PCB.TLayerNameDisplayMode argDisplayMode, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ILayerStackBaseImplementation argLayerStack);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsInLayerStack();
        RT_PCB.TV6_Layer V6_LayerID();
        RT_PCB.TV7_LayerWrapper PreviousLayer();
        RT_PCB.TV7_LayerWrapper NextLayer();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsAbove([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsBelow([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetVisibleInSingleLayerMode();
        void SetVisibleInSingleLayerMode([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_PhysicalLayer GetDMPhysicalLayer();
        double GetProperty_ElectricalResistivity();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsAdditiveLayer();
        void SetProperty_ElectricalResistivity([System.Runtime.InteropServices.InAttribute()] double argValue);
        void SetProperty_IsAdditiveLayer([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The members differ from the signal layer interface from this slot on. The dielectric
        /// data model accessor and the height, material, type, constant and loss tangent members
        /// occupy the slots where the signal layer has its copper and routing members.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_DielectricLayer GetDMDielectricLayer();
        int GetHeight();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetMaterial();
        RT_PCB.TDielectricType GetDielectricType();
        double GetDielectricConstant();
        double GetDielectricLossTangent();
        /// <summary>
        /// The height is an int and the constant and loss tangent are doubles, mirroring their
        /// getters above in the same order.
        /// </summary>
        void SetHeight([System.Runtime.InteropServices.InAttribute()] int argValue);
        void SetMaterial([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        void SetDielectricType([System.Runtime.InteropServices.InAttribute()] RT_PCB.TDielectricType argValue);
        void SetDielectricConstant([System.Runtime.InteropServices.InAttribute()] double argValue);
        void SetDielectricLossTangent([System.Runtime.InteropServices.InAttribute()] double argValue);
        /// <summary>
        /// This parameter has no In attribute, but by-value parameters are In by default, so it
        /// marshals the same way as the flagged setters around it.
        /// </summary>
        void SetState_IsStiffener([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_IsStiffener();
        /// <summary>
        /// The solder mask data model accessor and the expansion pair are the final slots; any
        /// further member must be appended after SetExpansion to keep the earlier offsets.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_SolderMaskLayer GetDMSolderMaskLayer();
        int GetExpansion();
        void SetExpansion([System.Runtime.InteropServices.InAttribute()] int argValue);
    }
    /// <summary>
    /// Trace impedance interface. Its base list omits the layer interfaces, so it restates only the
    /// wrapper, contained object and data model members, ending at DestroyPCBDMObject, and then
    /// declares its own impedance members. It uses the same IUnknown layout and IID rules as the
    /// interfaces above.
    /// </summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("a8b83abf-9b11-50d8-88c2-e3bad9bbfc12")]
    public interface ITraceImpedanceImplementation : PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation {
        nint GetOrCreateNativeWrapper();
        void SetNativeWrapper(nint argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// As in the layer interfaces, the dispose flag is one byte because of the I1 attribute.
        /// </summary>
        void DoDispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        nint GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([System.Runtime.InteropServices.InAttribute()] nint argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        void CopyTo([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The bounds are passed as four by-reference ints, as for the layers, and can also be read
        /// as a single struct from the next member.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        void InitAfterCreation();
        nint GetProperty_PCBDMObjectWeakRef();
        void SetProperty_PCBDMObjectWeakRef([System.Runtime.InteropServices.InAttribute()] nint argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetProperty_PCBDMObject();
        void RemoveCachedDMPointers();
        void SetDataModel([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argPCBDMObject);
        /// <summary>
        /// The same by-value pointer for SupportsIntf and out pointer for SupportsWeakRef as in the
        /// other two interfaces.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SupportsIntf([System.Runtime.InteropServices.InAttribute()] System.Guid argIID, nint argIntf);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SupportsWeakRef([System.Runtime.InteropServices.InAttribute()] System.Guid argIID, out nint argIntfPtr);
        void DestroyPCBDMObject();
        /// <summary>
        /// This has a distinct name rather than being an overload of InitAfterCreation, and it
        /// takes the impedance profile, sub stack and layer together. The profile, sub stack and
        /// layer have getters in this interface but no setters, so this call is the only member
        /// here that supplies them. The layer struct is passed by value and marked In.
        /// </summary>
        void InitAfterCreation_ITraceImpedanceImplementation([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IImpedanceProfileImplementation argImpedanceProfile, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ILayerStackImplementation argSubStack, [System.Runtime.InteropServices.InAttribute()] RT_PCB.TV7_LayerWrapper argLayer);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_TraceImpedance GetDMTraceImpedance();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IImpedanceProfileImplementation GetImpedanceProfile();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ILayerStackImplementation GetSubStack();
        /// <summary>
        /// The layer and the two reference layers come back as wrapper structs by value. Only the
        /// reference layers can be changed later, through the setters below.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetLayer();
        RT_PCB.TV7_LayerWrapper GetRefTopLayer();
        RT_PCB.TV7_LayerWrapper GetRefBottomLayer();
        /// <summary>
        /// The enabled flag and the width and gap lock flags are each one byte on the wire.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsEnabled();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsTraceWidthLocked();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsTraceGapLocked();
        /// <summary>
        /// The calculated impedance and impedance error are doubles and can be written through
        /// setters as well as read.
        /// </summary>
        double GetCalculatedImpedance();
        double GetImpedanceError();
        /// <summary>
        /// The width, min width and max width are ints with no declared unit. Nothing in these
        /// declarations enforces min not above width not above max, so any ordering rule rests on
        /// the implementation.
        /// </summary>
        int GetTraceWidth();
        int GetTraceMinWidth();
        int GetTraceMaxWidth();
        double GetEtchFactor();
        /// <summary>
        /// The differential pair gap and its min and max bounds follow the same int triple pattern
        /// as the trace width.
        /// </summary>
        int GetDiffPairGap();
        int GetDiffPairMinGap();
        int GetDiffPairMaxGap();
        /// <summary>
        /// The propagation speed is a double, while the clearance to plane is an int, like the
        /// other distances.
        /// </summary>
        double GetPropagationSpeed();
        int GetClearanceToPlane();
        /// <summary>
        /// The solder mask flag is followed by two int thicknesses, one between traces and one on
        /// top of traces.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetUseSolderMask();
        int GetSolderMaskThicknessBetweenTraces();
        int GetSolderMaskThicknessOnTopOfTraces();
        /// <summary>
        /// The setters run in the same order as the getters from GetRefTopLayer to
        /// GetSolderMaskThicknessOnTopOfTraces, one per value. Their bool parameters carry I1
        /// attributes but no In attribute, which makes no difference for by-value parameters.
        /// </summary>
        void SetRefTopLayer(RT_PCB.TV7_LayerWrapper argValue);
        void SetRefBottomLayer(RT_PCB.TV7_LayerWrapper argValue);
        void SetIsEnabled([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetIsTraceWidthLocked([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetIsTraceGapLocked([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Because the calculated impedance and error have setters, a stored result can be
        /// overwritten directly, independently of the width and gap values it relates to.
        /// </summary>
        void SetCalculatedImpedance(double argValue);
        void SetImpedanceError(double argValue);
        void SetTraceWidth(int argValue);
        void SetTraceMinWidth(int argValue);
        void SetTraceMaxWidth(int argValue);
        void SetEtchFactor(double argValue);
        void SetDiffPairGap(int argValue);
        void SetDiffPairMinGap(int argValue);
        void SetDiffPairMaxGap(int argValue);
        void SetPropagationSpeed(double argValue);
        void SetClearanceToPlane(int argValue);
        void SetUseSolderMask([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetSolderMaskThicknessBetweenTraces(int argValue);
        void SetSolderMaskThicknessOnTopOfTraces(int argValue);
        /// <summary>
        /// Unlike Replicate, which takes a copy mode and returns the base contained object
        /// interface, this takes no arguments and returns the trace impedance interface directly,
        /// so callers need no cast or QueryInterface. As the final slot, it is where any new member
        /// must follow.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ITraceImpedanceImplementation Replicate_ITraceImpedanceImplementation();
    }
}
