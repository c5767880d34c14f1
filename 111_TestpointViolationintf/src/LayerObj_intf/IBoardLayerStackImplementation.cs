/*
 * Declares the COM contract that managed code uses to call a native layer-stack object through its
 * vtable. No member has a body, so every call goes straight to the native object. The CLR reaches
 * each member by its slot position, so the order of declarations is binary layout: adding,
 * removing or reordering a member shifts every later slot and sends calls to the wrong native
 * entry. Across all members, strings travel as BSTRs, bools as single bytes, object references as
 * COM interface pointers and raw handles as pointer-sized nint values.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;

namespace LayerObj_intf
{
    /// <summary>
    /// The interface is based on IUnknown rather than IDispatch, so it has no late binding and only
    /// vtable calls work. The Guid is the IID that QueryInterface must match, so changing it makes
    /// casts from the native object fail. For COM interop the CLR builds this vtable from the
    /// members declared here only, not from those inherited from ILayerStackImplementation, so
    /// every slot the native object exposes must be listed in this interface in order.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("56be71a3-c869-562a-be8f-71b59d01fb6d")]
    public interface IBoardLayerStackImplementation : ILayerStackImplementation
    {
        /// <summary>
        /// nint is pointer-sized, 4 bytes in a 32-bit process and 8 in a 64-bit one, and the
        /// garbage collector does not track it, so the marshaler copies it as a plain number with
        /// no ownership or lifetime attached.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        void SetNativeWrapper(nint argValue);

        /// <summary>
        /// Interface marshaling hands the caller a runtime-callable wrapper around the returned
        /// IUnknown. The setter below passes the caller's object out as a COM interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// I1 makes the bool travel as one byte. Without it, the default bool marshaling is a
        /// 4-byte Win32 BOOL, which misreads the stack layout of a native method that expects a
        /// single byte.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        /// <summary>
        /// The return type comes from the ContainedObject_intf namespace and is written fully
        /// qualified because that namespace is not imported by a using directive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// This pair of members reads and writes one raw pointer value, passed by value in both
        /// directions.
        /// </summary>
        nint GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] nint argValue);

        /// <summary>
        /// Replicate returns a new interface reference, while CopyTo writes into one the caller
        /// supplies. Both take the same TCopyMode argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
        void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, TCopyMode argCopyMode);
        /// <summary>
        /// These parameterless members and PushState still occupy one vtable slot each, in exactly
        /// this order.
        /// </summary>
        void PushSelfOnly();
        void PushState(TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four ints are passed by reference, so the native side receives pointers to the
        /// caller's variables and can overwrite them. C# also requires the caller to assign all
        /// four before the call.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// This returns TCoordRectWrapper by value, unlike the ref-int form above.
        /// </summary>
        TCoordRectWrapper Get_BoundingRectangle();
        void InitAfterCreation();
        /// <summary>
        /// The weak-reference value crosses as a raw nint. Get_PCBDMObject below returns a
        /// marshaled interface instead.
        /// </summary>
        nint GetProperty_PCBDMObjectWeakRef();
        void SetProperty_PCBDMObjectWeakRef([In] nint argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetProperty_PCBDMObject();
        void RemoveCachedDMPointers();
        void SetDataModel([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argPCBDMObject);
        /// <summary>
        /// The Guid is passed by value as a 16-byte structure. argIntf is only a pointer value,
        /// with no reference counting applied by the marshaler.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsIntf([In] Guid argIID, nint argIntf);
        /// <summary>
        /// The out parameter needs no initial value. The callee supplies the pointer, and the
        /// one-byte bool comes back as the return value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsWeakRef([In] Guid argIID, out nint argIntfPtr);
        void DestroyPCBDMObject();

        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerStackBase GetDMLayerStackBase();
        /// <summary>
        /// For a BSTR return value, the marshaler copies the text into a managed string and then
        /// frees the native BSTR, so callers never free it themselves.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDisplayName(TLayerNameDisplayMode argDisplayMode);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsFlex();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetShowBottomDielectric();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetShowTopDielectric();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStackID();
        int GetStateID();
        int GetTotalThickness();
        /// <summary>
        /// The color is an unsigned 32-bit value, so a value with the high bit set stays positive
        /// rather than reading as a negative int.
        /// </summary>
        uint GetColor();
        void SetIsFlex([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// An [In] BStr argument is copied into a temporary BSTR for the call and released
        /// afterwards. A null string passes as a null BSTR pointer.
        /// </summary>
        void SetName([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetShowBottomDielectric([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetShowTopDielectric([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetStackID([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetColor([In] uint argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetSingleLayerModeIsActive();
        void SetSingleLayerModeIsActive([MarshalAs(UnmanagedType.I1)] bool argValue);
        int GetProperty_ID32Direct();

        /// <summary>
        /// GetLayer takes an int index, while GetLayerIndex goes the other way and returns an int
        /// for a layer object. The bound is reported separately by MaxLayerIndex.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerObjectImplementation GetLayer([In] int argIndex);
        int GetLayerIndex([In] [MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);
        int MaxLayerIndex();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled([In] [MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);
        void SetState_UsedByPrims([In] [MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer, [MarshalAs(UnmanagedType.I1)] bool argIsUsed);
        /// <summary>
        /// COM has no overload resolution. Each Find_DirectOrder overload is its own slot, and the
        /// native side tells them apart only by position: the first takes a layer wrapper, the
        /// second a type Guid plus a starting index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerObjectImplementation Find_DirectOrder([In] TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerObjectImplementation Find_DirectOrder([In] Guid argT, [In] int argStartIndex);
        void Clear();
        void ClearStackLayers();
        [return: MarshalAs(UnmanagedType.I1)]
        bool SameAs([In] [MarshalAs(UnmanagedType.Interface)] ILayerStackBaseImplementation argLayerStack);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsLayerInLayerStack([In] [MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsLayerInLayerStack([In] TV7_LayerWrapper argLayer);
        /// <summary>
        /// The two LayerNumberInStack overloads differ only in taking a wrapper or an interface,
        /// and they sit in adjacent slots in this order.
        /// </summary>
        int LayerNumberInStack([In] TV7_LayerWrapper argLayer);
        int LayerNumberInStack([In] [MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);
        int LayersNumberSpan([In] TV7_LayerWrapper argLayer1, [In] TV7_LayerWrapper argLayer2);
        /// <summary>
        /// Unlike LayersNumberSpan above, this member takes electrical-layer interfaces rather than
        /// wrappers.
        /// </summary>
        int LayerToLayerDistance([In] [MarshalAs(UnmanagedType.Interface)] IElectricalLayerImplementation argLayer1, [In] [MarshalAs(UnmanagedType.Interface)] IElectricalLayerImplementation argLayer2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSingleElectricalLayerSpan([In] TV7_LayerWrapper argLayer1, [In] TV7_LayerWrapper argLayer2);
        /// <summary>
        /// The three Count overloads take nothing, a type Guid, or a type Guid with start and stop
        /// layer objects, and they occupy three consecutive slots.
        /// </summary>
        int Count();
        int Count([In] Guid argT);
        int Count([In] Guid argT, [In] [MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argStart, [In] [MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argStop);
        /// <summary>
        /// The four Iterator overloads each return an iterator interface, selected by no argument,
        /// a Guid, a Guid with a start and stop pair, or a filter object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerObjectImplementationIterator Iterator();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerObjectImplementationIterator Iterator([In] Guid argT);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerObjectImplementationIterator Iterator([In] Guid argT, [In] [MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argStart, [In] [MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argStop);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerObjectImplementationIterator Iterator([In] [MarshalAs(UnmanagedType.Interface)] ILayerObjectFilter argFilter);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerObjectImplementation First([In] Guid argT);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerObjectImplementation Last([In] Guid argT);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerObjectImplementation Next([In] Guid argT, [In] [MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerObjectImplementation Previous([In] Guid argT, [In] [MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);
        /// <summary>
        /// These Next and Previous overloads take and return TV7_LayerWrapper by value. They sit
        /// right after the interface-returning forms of the same names.
        /// </summary>
        TV7_LayerWrapper Next([In] Guid argT, [In] TV7_LayerWrapper argLayer);
        TV7_LayerWrapper Previous([In] Guid argT, [In] TV7_LayerWrapper argLayer);
        /// <summary>
        /// Get_ZTop and Get_ZBottom take layer objects. The wrapper-taking variants appear further
        /// down under names suffixed with _ILayerStackImplementation and occupy different slots.
        /// </summary>
        int Get_ZTop([In] [MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);
        int Get_ZBottom([In] [MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsInStackOrder([In] [MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer1, [In] [MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Intersects([In] [MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argTopSideLayer, [In] [MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argBottomSideLayer, [In] [MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);
        void IncrementState();
        [return: MarshalAs(UnmanagedType.I1)]
        bool LayerUsedByPrims([In] [MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);
        [return: MarshalAs(UnmanagedType.I1)]
        bool LayerEnabled([In] [MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);
        int GetElectricalLayerPosInStack([In] TV7_LayerWrapper argLayer);
        /// <summary>
        /// Here the position is a plain int combined with a TLayerPartition value.
        /// GetElectricalLayerPosInStack above produces an int position from a wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerObjectImplementation GetElectricalLayer(int argPositionInStack, TLayerPartition argLayerPartition);
        /// <summary>
        /// InitAfterCreation, this member and the two _IBoardLayerStackImplementation overloads at
        /// the end are four separate slots. A call reaches only the one named.
        /// </summary>
        void InitAfterCreation_ILayerStackImplementation();
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerStack GetDMLayerStack();
        TV7_LayerWrapper GetBottomLayer();
        TV7_LayerWrapper GetBottomSignalLayer();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsService();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerPairListImplementation GetLayerPairs();
        TLayerStackStyle GetLayerStackStyle();
        [return: MarshalAs(UnmanagedType.Interface)]
        IMasterLayerStackImplementation GetMasterStack();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOwnerBoard();
        TLayerStackType GetStackType();
        TV7_LayerWrapper GetTopLayer();
        TV7_LayerWrapper GetTopSignalLayer();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUsedByPrims();
        void SetIsService([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetStackType([In] TLayerStackType argValue);
        void SetUsedByPrims([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsSingleLayer();
        /// <summary>
        /// The layer counts declared here are returned as ints, and each of the three has its own
        /// slot.
        /// </summary>
        TCopperSide GetState_CopperSide();
        int LayerCount();
        int SignalLayerCount();
        int PlaneLayerCount();
        /// <summary>
        /// LayerSet takes a type Guid and returns an IPCB_LayerSet interface, unlike the iterator
        /// members that follow.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerSet LayerSet([In] Guid argT);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerObjectImplementationIterator LayerIterator();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerObjectImplementationIterator SignalLayerIterator();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerObjectImplementationIterator InternalPlaneLayerIterator();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerObjectImplementationIterator LayerIterator([In] TV7_LayerWrapper argStartLayer, [In] TV7_LayerWrapper argStopLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        IElectricalLayerImplementation GetState_FirstLayerObject();
        [return: MarshalAs(UnmanagedType.Interface)]
        IElectricalLayerImplementation GetState_LastLayerObject();
        [return: MarshalAs(UnmanagedType.Interface)]
        IElectricalLayerImplementation GetState_NextLayerObject([In] [MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argReferenceLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        IElectricalLayerImplementation GetState_PreviousLayerObject([In] [MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argReferenceLayer);
        /// <summary>
        /// The eight EditorOrder members each take and return a TV7_LayerWrapper by value, in four
        /// Next/Previous pairs.
        /// </summary>
        TV7_LayerWrapper NextLayer_EditorOrder(TV7_LayerWrapper argLayer);
        TV7_LayerWrapper NextElectricalLayer_EditorOrder(TV7_LayerWrapper argLayer);
        TV7_LayerWrapper NextMechanicalLayer_EditorOrder(TV7_LayerWrapper argLayer);
        TV7_LayerWrapper NextCoverlayOutlineLayer_EditorOrder(TV7_LayerWrapper argLayer);
        TV7_LayerWrapper PreviousLayer_EditorOrder(TV7_LayerWrapper argLayer);
        TV7_LayerWrapper PreviousElectricalLayer_EditorOrder(TV7_LayerWrapper argLayer);
        TV7_LayerWrapper PreviousMechanicalLayer_EditorOrder(TV7_LayerWrapper argLayer);
        TV7_LayerWrapper PreviousCoverlayOutlineLayer_EditorOrder(TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        IInternalPlaneImplementation GetState_LastInternalPlane();
        /// <summary>
        /// The caller supplies the pair-list interface, and the method returns nothing, so any
        /// result must be written into that list.
        /// </summary>
        void GetState_AllUsedDrillLayerPairs([In] [MarshalAs(UnmanagedType.Interface)] ILayerPairListImplementation argLayerPairsList);
        /// <summary>
        /// Both neighbours come back through out parameters, so the caller passes uninitialized
        /// variables and reads them after the call.
        /// </summary>
        void GetAdjacentLayersForLayer([In] TV7_LayerWrapper argLayer, [In] Guid argT, out TV7_LayerWrapper argAboveLayer, out TV7_LayerWrapper argBelowLayer);
        void GetAdjacentSignalLayersForLayer([In] TV7_LayerWrapper argSignalLayer, out TV7_LayerWrapper argboveSignalLayer, out TV7_LayerWrapper argBelowSignalLayer);
        int Get_ZTop_ILayerStackImplementation([In] TV7_LayerWrapper argLayer);
        int Get_ZBottom_ILayerStackImplementation([In] TV7_LayerWrapper argLayer);
        /// <summary>
        /// LayerObject maps a wrapper to an interface reference, and LayerName maps one to a BSTR
        /// that the marshaler frees after copying.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerObjectImplementation LayerObject([In] TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.BStr)]
        string LayerName([In] TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Intersects_ILayerStackImplementation([In] TV7_LayerWrapper argTopSideLayer, [In] TV7_LayerWrapper argBottomSideLayer, [In] TV7_LayerWrapper argLayer);

        /// <summary>
        /// Dielectric_Top and Dielectric_Bottom return ISolderMaskLayerImplementation references
        /// with no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISolderMaskLayerImplementation Dielectric_Top();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISolderMaskLayerImplementation Dielectric_Bottom();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSingleSignalLayerOnTopSide();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSingleSignalLayerOnBottomSide();

        /// <summary>
        /// These two overloads are told apart by the native side only by slot: one takes no
        /// arguments, the other takes a master layer stack interface.
        /// </summary>
        void InitAfterCreation_IBoardLayerStackImplementation();
        void InitAfterCreation_IBoardLayerStackImplementation([In] [MarshalAs(UnmanagedType.Interface)] IMasterLayerStackImplementation argMasterLayerStack);
        /// <summary>
        /// This is the last declared slot, so a new member belongs after it only if the native
        /// object exposes a matching entry at that position.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_BoardLayerStack GetDMBoardLayerStack();
    }
}
