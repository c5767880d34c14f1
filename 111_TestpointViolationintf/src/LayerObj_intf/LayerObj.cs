/*
 * Declares two COM-visible interfaces, one for a list of drill layer pairs and one for a layer
 * stack. Both are IUnknown-based, so each method's position in its declaration is its vtable slot.
 * The base-interface members are restated at the top of each interface, in the same order, so both
 * vtables begin with the same layout. After that block, the pair list adds indexed access, add,
 * delete, lookup and enumeration. The stack adds property accessors, layer lookups by index, type
 * GUID or layer value, iterators and Z queries. Strings cross as BSTRs, bools as single bytes and
 * objects as COM interface pointers.
 */
namespace LayerObj_intf
{
    using global::System.Runtime.InteropServices;

    /// <summary>
    /// The GUID is the interface identity COM callers bind to. Changing it, or inserting, removing
    /// or reordering any member below, shifts the slots existing native callers use. Inherited
    /// members are restated here because COM interop builds an interface's vtable only from the
    /// members declared directly on it.
    /// </summary>
    [ComVisible(true), Guid("0e10a896-728f-57d8-9ae4-1d1fe55b3dab"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILayerPairListImplementation : PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// Native and managed wrapper references cross as a raw IntPtr and a marshaled object. Each
        /// Get/Set pair takes consecutive slots, so their order must stay as declared.
        /// </summary>
        unsafe System.IntPtr GetOrCreateNativeWrapper();
        unsafe void SetNativeWrapper(System.IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        unsafe object GetOrCreateManagedWrapper();
        unsafe void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The bool is marshaled as one byte (I1) instead of the default four-byte Win32 BOOL, so
        /// the native side must read or write a single byte.
        /// </summary>
        unsafe void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        unsafe ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The tree node crosses as an untyped IntPtr, so the marshaler neither converts it nor
        /// reference-counts it.
        /// </summary>
        unsafe System.IntPtr GetProperty_vQuadTreeNode();
        unsafe void SetProperty_vQuadTreeNode([In] System.IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        unsafe ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        unsafe void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        unsafe void PushSelfOnly();
        unsafe void PushState(RT_PCB.TCopyMode argCopyMode);
        unsafe void PopState();
        unsafe void ClearLastState();
        /// <summary>
        /// The four coordinates come back through ref parameters, so the callee writes straight
        /// into the caller's variables. Get_BoundingRectangle below returns a TCoordRectWrapper
        /// struct by value instead.
        /// </summary>
        unsafe void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        unsafe RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        unsafe void InitAfterCreation();
        /// <summary>
        /// The weak reference is a raw IntPtr with no reference counting by the marshaler.
        /// GetProperty_PCBDMObject, by contrast, returns a marshaled interface that the interop
        /// layer wraps and reference-counts.
        /// </summary>
        unsafe System.IntPtr GetProperty_PCBDMObjectWeakRef();
        unsafe void SetProperty_PCBDMObjectWeakRef([In] System.IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        unsafe PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetProperty_PCBDMObject();
        unsafe void RemoveCachedDMPointers();
        unsafe void SetDataModel([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argPCBDMObject);
        [return: MarshalAs(UnmanagedType.I1)]
        unsafe bool SupportsIntf([In] System.Guid argIID, System.IntPtr argIntf);
        [return: MarshalAs(UnmanagedType.I1)]
        unsafe bool SupportsWeakRef([In] System.Guid argIID, out System.IntPtr argIntfPtr);
        unsafe void DestroyPCBDMObject();
        /// <summary>
        /// The two overloads of this name occupy separate, consecutive vtable slots in declaration
        /// order. The second also receives the data-model layer pair list.
        /// </summary>
        unsafe void InitAfterCreation_ILayerPairListImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        unsafe void InitAfterCreation_ILayerPairListImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerPairList argDMLayerPairList);
        [return: MarshalAs(UnmanagedType.Interface)]
        unsafe PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerPairList GetDMLayerPairList();
        [return: MarshalAs(UnmanagedType.Interface)]
        unsafe LayerObj_intf.IDrillLayerPairImplementation GetProperty_Item(int argIndex);
        unsafe void SetProperty_Item(int argIndex, [In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IDrillLayerPairImplementation argValue);
        unsafe int Add([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IDrillLayerPairImplementation argItem);
        unsafe void Delete(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        unsafe LayerObj_intf.IDrillLayerPairImplementation GetState_LayerPairByPair(RT_PCB.TV7_LayerWrapper argLowLayer, RT_PCB.TV7_LayerWrapper argHighLayer, RT_PCB.TDrillLayerPairType argDrillLayerPairType);
        /// <summary>
        /// Unlike GetState_LayerPairByPair, this lookup also takes counter-hole parameters and
        /// returns an int position rather than the pair object.
        /// </summary>
        unsafe int GetState_LayerPairIndex(RT_PCB.TV7_LayerWrapper argLowLayer, RT_PCB.TV7_LayerWrapper argHighLayer, RT_PCB.TDrillLayerPairType argDrillLayerPairType, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_CounterHoleParams argCounterHoleParams);
        unsafe void SetState_Default();
        unsafe void SetLength([In] int argValue);
        unsafe void DisposeAllLayerPairs();
        [return: MarshalAs(UnmanagedType.Interface)]
        unsafe LayerObj_intf.IDrillLayerPairImplementationEnumerator GetEnumerator();
        unsafe int Count();
        unsafe int IndexOf([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IDrillLayerPairImplementation argDrillLayerPair);
        unsafe void Clear();
        [return: MarshalAs(UnmanagedType.I1)]
        unsafe bool HasMicroViaTypes();
    }
    /// <summary>
    /// Second interface, with its own GUID. It repeats the same base member block in identical
    /// order before its own members, so its first slots line up with those of the pair list
    /// interface.
    /// </summary>
    [ComVisible(true), Guid("95723306-1cf1-5ed9-8750-56a88ec1ac0c"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILayerStackBaseImplementation : PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        unsafe System.IntPtr GetOrCreateNativeWrapper();
        unsafe void SetNativeWrapper(System.IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        unsafe object GetOrCreateManagedWrapper();
        unsafe void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        unsafe void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        unsafe ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        unsafe System.IntPtr GetProperty_vQuadTreeNode();
        unsafe void SetProperty_vQuadTreeNode([In] System.IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        unsafe ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        unsafe void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        unsafe void PushSelfOnly();
        unsafe void PushState(RT_PCB.TCopyMode argCopyMode);
        unsafe void PopState();
        unsafe void ClearLastState();
        unsafe void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        unsafe RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        unsafe void InitAfterCreation();
        unsafe System.IntPtr GetProperty_PCBDMObjectWeakRef();
        unsafe void SetProperty_PCBDMObjectWeakRef([In] System.IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        unsafe PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetProperty_PCBDMObject();
        unsafe void RemoveCachedDMPointers();
        unsafe void SetDataModel([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argPCBDMObject);
        [return: MarshalAs(UnmanagedType.I1)]
        unsafe bool SupportsIntf([In] System.Guid argIID, System.IntPtr argIntf);
        [return: MarshalAs(UnmanagedType.I1)]
        unsafe bool SupportsWeakRef([In] System.Guid argIID, out System.IntPtr argIntfPtr);
        unsafe void DestroyPCBDMObject();
        /// <summary>
        /// The stack-specific members start here, directly after the restated base block. Their
        /// slot numbers therefore depend on that block's length.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        unsafe PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerStackBase GetDMLayerStackBase();
        [return: MarshalAs(UnmanagedType.BStr)]
        unsafe string GetDisplayName(RT_PCB.TLayerNameDisplayMode argDisplayMode);
        [return: MarshalAs(UnmanagedType.I1)]
        unsafe bool GetIsFlex();
        [return: MarshalAs(UnmanagedType.BStr)]
        unsafe string GetName();
        [return: MarshalAs(UnmanagedType.I1)]
        unsafe bool GetShowBottomDielectric();
        [return: MarshalAs(UnmanagedType.I1)]
        unsafe bool GetShowTopDielectric();
        [return: MarshalAs(UnmanagedType.BStr)]
        unsafe string GetStackID();
        unsafe int GetStateID();
        unsafe int GetTotalThickness();
        unsafe uint GetColor();
        unsafe void SetIsFlex([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// For [In] BStr parameters the marshaler allocates a BSTR for the call and releases it
        /// afterwards, so native code must copy the text if it keeps it.
        /// </summary>
        unsafe void SetName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        unsafe void SetShowBottomDielectric([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        unsafe void SetShowTopDielectric([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        unsafe void SetStackID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        unsafe void SetColor([In] uint argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        unsafe bool GetSingleLayerModeIsActive();
        unsafe void SetSingleLayerModeIsActive([MarshalAs(UnmanagedType.I1)] bool argValue);
        unsafe int GetProperty_ID32Direct();
        [return: MarshalAs(UnmanagedType.Interface)]
        unsafe LayerObj_intf.ILayerObjectImplementation GetLayer([In] int argIndex);
        unsafe int GetLayerIndex([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argLayer);
        unsafe int MaxLayerIndex();
        [return: MarshalAs(UnmanagedType.I1)]
        unsafe bool GetState_Enabled([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argLayer);
        unsafe void SetState_UsedByPrims([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argLayer, [MarshalAs(UnmanagedType.I1)] bool argIsUsed);
        /// <summary>
        /// Find_DirectOrder has two overloads: one takes a layer value, the other a type GUID plus
        /// a start index. Each occupies its own slot in declaration order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        unsafe LayerObj_intf.ILayerObjectImplementation Find_DirectOrder([In] RT_PCB.TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        unsafe LayerObj_intf.ILayerObjectImplementation Find_DirectOrder([In] System.Guid argT, [In] int argStartIndex);
        unsafe void Clear();
        unsafe void ClearStackLayers();
        [return: MarshalAs(UnmanagedType.I1)]
        unsafe bool SameAs([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerStackBaseImplementation argLayerStack);
        [return: MarshalAs(UnmanagedType.I1)]
        unsafe bool IsLayerInLayerStack([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        unsafe bool IsLayerInLayerStack([In] RT_PCB.TV7_LayerWrapper argLayer);
        unsafe int LayerNumberInStack([In] RT_PCB.TV7_LayerWrapper argLayer);
        unsafe int LayerNumberInStack([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argLayer);
        unsafe int LayersNumberSpan([In] RT_PCB.TV7_LayerWrapper argLayer1, [In] RT_PCB.TV7_LayerWrapper argLayer2);
        unsafe int LayerToLayerDistance([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IElectricalLayerImplementation argLayer1, [In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IElectricalLayerImplementation argLayer2);
        [return: MarshalAs(UnmanagedType.I1)]
        unsafe bool IsSingleElectricalLayerSpan([In] RT_PCB.TV7_LayerWrapper argLayer1, [In] RT_PCB.TV7_LayerWrapper argLayer2);
        /// <summary>
        /// The three Count overloads differ by filter: none, a type GUID, or a GUID plus start and
        /// stop layers. The Iterator overloads below follow the same pattern and add a form that
        /// takes a filter object.
        /// </summary>
        unsafe int Count();
        unsafe int Count([In] System.Guid argT);
        unsafe int Count([In] System.Guid argT, [In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argStart, [In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argStop);
        [return: MarshalAs(UnmanagedType.Interface)]
        unsafe LayerObj_intf.ILayerObjectImplementationIterator Iterator();
        [return: MarshalAs(UnmanagedType.Interface)]
        unsafe LayerObj_intf.ILayerObjectImplementationIterator Iterator([In] System.Guid argT);
        [return: MarshalAs(UnmanagedType.Interface)]
        unsafe LayerObj_intf.ILayerObjectImplementationIterator Iterator([In] System.Guid argT, [In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argStart, [In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argStop);
        [return: MarshalAs(UnmanagedType.Interface)]
        unsafe LayerObj_intf.ILayerObjectImplementationIterator Iterator([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectFilter argFilter);
        [return: MarshalAs(UnmanagedType.Interface)]
        unsafe LayerObj_intf.ILayerObjectImplementation First([In] System.Guid argT);
        [return: MarshalAs(UnmanagedType.Interface)]
        unsafe LayerObj_intf.ILayerObjectImplementation Last([In] System.Guid argT);
        /// <summary>
        /// Next and Previous each have an object overload and a TV7_LayerWrapper overload. The
        /// value forms are declared after both object forms, which fixes that slot order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        unsafe LayerObj_intf.ILayerObjectImplementation Next([In] System.Guid argT, [In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        unsafe LayerObj_intf.ILayerObjectImplementation Previous([In] System.Guid argT, [In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argLayer);
        unsafe RT_PCB.TV7_LayerWrapper Next([In] System.Guid argT, [In] RT_PCB.TV7_LayerWrapper argLayer);
        unsafe RT_PCB.TV7_LayerWrapper Previous([In] System.Guid argT, [In] RT_PCB.TV7_LayerWrapper argLayer);
        /// <summary>
        /// Get_ZTop and Get_ZBottom return plain ints, so any unit or origin is a convention of the
        /// implementation, not of the interface.
        /// </summary>
        unsafe int Get_ZTop([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argLayer);
        unsafe int Get_ZBottom([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        unsafe bool IsInStackOrder([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argLayer1, [In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argLayer2);
        [return: MarshalAs(UnmanagedType.I1)]
        unsafe bool Intersects([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argTopSideLayer, [In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argBottomSideLayer, [In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argLayer);
        unsafe void IncrementState();
        [return: MarshalAs(UnmanagedType.I1)]
        unsafe bool LayerUsedByPrims([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argLayerObject);
        [return: MarshalAs(UnmanagedType.I1)]
        unsafe bool LayerEnabled([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argLayerObject);
        /// <summary>
        /// GetElectricalLayerPosInStack maps a layer value to an int position. GetElectricalLayer
        /// goes the other way: it takes an int position plus a TLayerPartition and returns a layer
        /// object as a COM interface.
        /// </summary>
        unsafe int GetElectricalLayerPosInStack([In] RT_PCB.TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        unsafe LayerObj_intf.ILayerObjectImplementation GetElectricalLayer(int argPositionInStack, RT_PCB.TLayerPartition argLayerPartition);
    }
}
