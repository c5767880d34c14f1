/*
 * Declares the COM contract through which native and managed code drive one kind of split-plane
 * violation object. Its members cover wrapper lifetime, copying and state stacking, flag and mask
 * settings, geometry queries, parameter import and export, and, at the end, the links that tie a
 * violation to its rule, its primitives and a connected copper group. The interface is
 * IUnknown-based, and COM interop builds its vtable only from the members declared on it. So the
 * order below is the slot order native callers index into, and inserting, removing or reordering
 * any member shifts every later slot. Marshalling attributes fix the binary form of each call:
 * one-byte booleans, BSTR strings, reference-counted interface pointers and bare IntPtr handles.
 */
using System;
using System.Runtime.InteropServices;

namespace BrokenSplitPlaneViolation_intf
{
    /// <summary>
    /// The Guid is the interface ID that native QueryInterface calls must match, so changing it
    /// breaks every native lookup of this interface. InterfaceIsIUnknown gives a vtable-only
    /// interface with no IDispatch, so callers can bind only by slot position, never by member name
    /// at run time.
    /// </summary>
    [ComVisible(true)]
    [Guid("3f6ae2eb-1262-5d95-a5ed-dec0e55ab4a6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDeadCopperSplitPlaneViolationImplementation : IBrokenSplitPlaneViolationImplementation, BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation, GenericViolation_intf.IViolationImplementation, AbstractViolation_intf.IAbstractViolationImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The native wrapper crosses as a bare IntPtr, so the marshaller neither AddRefs nor
        /// releases it; its lifetime is not covered by COM reference counting on this path.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        /// <summary>
        /// Declared as object but marshalled as an interface pointer, so a native caller receives a
        /// reference-counted IUnknown-based pointer rather than a VARIANT.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([MarshalAs(UnmanagedType.Interface)][In] object argValue);
        /// <summary>
        /// UnmanagedType.I1 makes the flag a single byte. Without it, a C# bool marshals as a
        /// four-byte Win32 BOOL, and a native side expecting one byte would read or write the wrong
        /// width. Every I1 attribute in this interface carries the same rule, for parameters and
        /// return values alike.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The quadtree node crosses as an untyped pointer in both directions, through this getter
        /// and the setter below. Nothing in the signature records its type or ownership, so managed
        /// code can only hold and pass it back.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// The target is passed [In], so only the pointer goes in and nothing is copied back. Any
        /// effect on the target has to happen through calls the callee makes on that object itself.
        /// </summary>
        void CopyTo([MarshalAs(UnmanagedType.Interface)][In] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// These four state calls sit in consecutive slots between CopyTo and the
        /// bounding-rectangle queries. Native callers depend on that position, not on the names.
        /// </summary>
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four ref ints marshal as pointers to 32-bit integers, and values written by the
        /// callee are copied back into the caller's variables. C# requires each variable to be
        /// definitely assigned before the call, for example all four set to 0. The
        /// bounding-rectangle variants further down use the same four-ref shape.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// These two InitAfterCreation overloads resolve by argument list for managed callers, but
        /// each still gets its own vtable slot in the order declared. Native callers therefore see
        /// two separate methods, the parameterless one first.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([MarshalAs(UnmanagedType.Interface)][In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// Guid is a 16-byte value type passed by value in both directions, so the getter returns a
        /// copy and the setter receives one.
        /// </summary>
        Guid GetGuid();
        void SetGuid([In] Guid argGuid);
        /// <summary>
        /// The setter widths match their getters further down: ushort for fields 1 and 3, byte for
        /// field 2. A mask that does not fit the declared width cannot be passed without an
        /// explicit cast that drops the high bits.
        /// </summary>
        void SetBitField1(ushort argMask);
        void SetBitField2(byte argMask);
        void SetBitField3(ushort argMask);
        /// <summary>
        /// The memory index is a plain int with no range declared here. Any bounds on it are not
        /// expressed in the interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([MarshalAs(UnmanagedType.I1)][In] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1([MarshalAs(UnmanagedType.I1)][In] bool argValue);
        void SetProperty_DanglingEnd2([MarshalAs(UnmanagedType.I1)][In] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw([MarshalAs(UnmanagedType.I1)][In] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([MarshalAs(UnmanagedType.I1)][In] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([MarshalAs(UnmanagedType.I1)][In] bool argValue);
        /// <summary>
        /// The layer-kind map crosses as a reference-counted interface pointer. The setter takes it
        /// [In], so the caller's reference is not replaced.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([MarshalAs(UnmanagedType.Interface)][In] RT_PCB.IMechanicalLayerKindMap argValue);
        /// <summary>
        /// The bitfield getters return ushort, byte and ushort, matching the widths accepted by
        /// SetBitField1, SetBitField2 and SetBitField3 above.
        /// </summary>
        ushort GetBitField1();
        byte GetState_BitField2();
        ushort GetState_BitField3();
        /// <summary>
        /// IndexForSave is a signed int, while vIndex and vTag are ushort and LocalUniqueID is
        /// uint. A value above 65535 cannot be stored through SetState_vIndex or SetState_vTag
        /// without a cast that truncates it.
        /// </summary>
        int GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        uint GetState_LocalUniqueID();
        ushort GetState_vIndex();
        ushort GetState_vTag();
        void SetState_IndexForSave([In] int argValue);
        void SetState_vIndex([In] ushort argValue);
        void SetState_vTag([In] ushort argValue);
        void SetState_InDRCCheck([MarshalAs(UnmanagedType.I1)][In] bool argValue);
        /// <summary>
        /// Paste and solder mask settings appear twice: once through the Direct accessors here, and
        /// once through the plain accessors after GetProperty_DMPrimitive. They are separate slots,
        /// and the interface itself does not say how the two sets relate.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
        int GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([In] int argValue);
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
        int GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([In] int argValue);
        /// <summary>
        /// The data-model primitive is returned as an interface pointer. It is the same interface
        /// type that Init and the second InitAfterCreation overload take as input.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        int GetState_PasteMaskExpansion();
        int GetState_PasteMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
        int GetState_SolderMaskExpansion();
        int GetState_SolderMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
        /// <summary>
        /// These setters take their values without [In], unlike the Direct setters above. For
        /// by-value int and enum parameters that attribute changes nothing, because such parameters
        /// are already marshalled in one direction only.
        /// </summary>
        void SetState_PasteMaskExpansion(int argValue);
        void SetState_PasteMaskManualExpansion(int argValue);
        void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(int argValue);
        void SetState_SolderMaskManualExpansion(int argValue);
        void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        /// <summary>
        /// Besides the overall Enabled flag, each of the Direct, vNet, vPolygon, vComponent,
        /// vCoordinate and vDimension variants has its own getter and setter slot, all one-byte
        /// booleans.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_Direct();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vNet();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vPolygon();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vComponent();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vCoordinate();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vDimension();
        void SetProperty_Enabled([MarshalAs(UnmanagedType.I1)][In] bool argValue);
        void SetProperty_Enabled_Direct([MarshalAs(UnmanagedType.I1)][In] bool argValue);
        void SetProperty_Enabled_vNet([MarshalAs(UnmanagedType.I1)][In] bool argValue);
        void SetProperty_Enabled_vPolygon([MarshalAs(UnmanagedType.I1)][In] bool argValue);
        void SetProperty_Enabled_vComponent([MarshalAs(UnmanagedType.I1)][In] bool argValue);
        void SetProperty_Enabled_vCoordinate([MarshalAs(UnmanagedType.I1)][In] bool argValue);
        void SetProperty_Enabled_vDimension([MarshalAs(UnmanagedType.I1)][In] bool argValue);
        /// <summary>
        /// DynamicDraw and DrawAsPreview use a Get_ and Set_ prefix without Property or State.
        /// Managed callers compile against the exact names, while native callers use only slot
        /// positions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw([MarshalAs(UnmanagedType.I1)][In] bool argValue);
        /// <summary>
        /// UniqueID crosses as a BSTR. For the return value, the marshaller turns the BSTR into a
        /// managed string and frees the native copy. For the setter, it allocates a BSTR for the
        /// duration of the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        void SetProperty_UniqueID([MarshalAs(UnmanagedType.BStr)][In] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([MarshalAs(UnmanagedType.I1)][In] bool argValue);
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        /// <summary>
        /// The pad owner is read and written as a primitive interface pointer. Like every [In]
        /// interface parameter here, the setter's argument is not copied back to the caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argValue);
        RT_PCB.TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer travels by value as a wrapper type in both the getter and the setter, so each
        /// call copies it.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// The DRC error color comes back as an unsigned 32-bit value. Its channel layout is not
        /// described by the interface.
        /// </summary>
        uint GetDRCErrorColor();
        RT_PCB.TDRCState GetDRCState();
        /// <summary>
        /// PasteMaskEnabled, PasteMaskManualEnabled, PasteMaskUsePercent and
        /// PasteMaskManualUsePercent are one-byte booleans. The two percentages beside them are
        /// doubles, a wider type than the int expansions used elsewhere.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent([MarshalAs(UnmanagedType.I1)][In] bool argValue);
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([MarshalAs(UnmanagedType.I1)][In] bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([In] double argValue);
        /// <summary>
        /// The OperState accessors from here on carry per-operation data: the modifying flag,
        /// selection memory flags, connected primitives, group links, preview settings, timestamps
        /// and indices.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
        byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The connective node, like the FFPGAPin value further down, is exchanged as a raw IntPtr
        /// with no type or ownership information.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(IntPtr argValue);
        /// <summary>
        /// Preview color is a uint and opacity is a float, a 4-byte single rather than a double. A
        /// native implementation must use the same widths.
        /// </summary>
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
        /// <summary>
        /// The polygon, component, coordinate, dimension and library-component links all use the
        /// group interface type. The net link, declared further down, uses the same type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IGroupImplementation argValue);
        IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(IntPtr argValue);
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// Deletion, touch and creation timestamps are unsigned 32-bit values. The interface gives
        /// no unit for them.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(uint argValue);
        uint GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(uint argValue);
        /// <summary>
        /// The violations container is exchanged as a container interface pointer. The setter takes
        /// it [In], so the caller keeps its own reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([MarshalAs(UnmanagedType.Interface)][In] AbstractContainer_intf.IContainerImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([MarshalAs(UnmanagedType.Interface)][In] RT_PCB.IPCB_SharedUnion argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// VNext, VPrev and VTail getters are grouped together, with the 3D-data getter between
        /// them and their setters. That interleaving is part of the slot layout and must stay as
        /// declared.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VPrev([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VTail([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IGroupImplementation argValue);
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(int argValue);
        uint GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(uint argValue);
        /// <summary>
        /// Keepout restrictions pass as a set value type, and InKeepoutRestriction further down
        /// takes the same type to test against.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// ExpressionResults_Set stores a boolean under an int index. Neither the index nor the
        /// stored value is range-checked by the signature.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        /// <summary>
        /// This call has two separate boolean results, each marshalled as one byte: the return
        /// value and the out parameter. The return value must not be read as the stored expression
        /// result. The out variable is filled on return, so the caller need not initialise it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        /// <summary>
        /// SwapLayerPairsForCustomMaskLayers and the custom pad shape import and export are
        /// separate from the general SetState_SwapLayerPairs and
        /// Import_FromParameters/Export_ToParameters slots further down.
        /// </summary>
        void SwapLayerPairsForCustomMaskLayers();
        void Export_ToParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface)][In] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface)][In] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Init takes the same data-model primitive interface as the second InitAfterCreation
        /// overload but occupies its own slot.
        /// </summary>
        void Init([MarshalAs(UnmanagedType.Interface)][In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The modify calls come in plain and Check-prefixed forms with matching flags: a push flag
        /// on begin, a pop flag on cancel, and both a finish flag and a pop flag on the combined
        /// end-or-cancel calls.
        /// </summary>
        void BeginModify([MarshalAs(UnmanagedType.I1)][In] bool argDoPushState);
        /// <summary>
        /// The event data passes as an untyped pointer. The interface does not state its layout or
        /// who frees it.
        /// </summary>
        void EndModify([In] IntPtr argEventData);
        void CancelModify([MarshalAs(UnmanagedType.I1)][In] bool argDoPopState);
        void EndCancelModify([MarshalAs(UnmanagedType.I1)][In] bool argDoFinishModify, [MarshalAs(UnmanagedType.I1)][In] bool argDoPopState);
        void CheckBeginModify([MarshalAs(UnmanagedType.I1)][In] bool argDoPushState);
        void CheckCancelModify([MarshalAs(UnmanagedType.I1)][In] bool argDoPopState);
        void CheckEndOrCancelModify([MarshalAs(UnmanagedType.I1)][In] bool argIsFinishModify, [MarshalAs(UnmanagedType.I1)][In] bool argDoPopState);
        void CheckEndModify([In] IntPtr argEventData);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// The viewable object ID and the location are returned as value types. Location is also
        /// reachable as separate x and y ints through the lowercase-named accessors below.
        /// </summary>
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        RT_PCB.TCoordPointWrapper GetState_Location();
        /// <summary>
        /// These accessors keep the lowercase 'state' spelling. Renaming them would break managed
        /// callers, which bind by name, but not native callers, which bind by slot.
        /// </summary>
        int Getstate_x();
        int Getstate_y();
        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(int argx);
        void Setstate_y(int argy);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        int ViolationCount();
        /// <summary>
        /// The ForJumping, ForSelection, Children, ForPainting and WithSolderMask variants all fill
        /// the four caller-initialised ref ints. Each is a separate slot with the same shape.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// The layer-specific rectangle query adds a one-byte boolean return on top of the four ref
        /// ints, so a caller can tell the outcome apart from the coordinates it receives.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// The object ID string returns as a BSTR that the marshaller converts and frees. The other
        /// string getters in this interface follow the same pattern.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute share one signature, an interface pointer in
        /// and a change scope out. PreProcess and PostProcess take no arguments and return nothing.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([MarshalAs(UnmanagedType.Interface)][In] object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        RT_PCB.TChangeScope Import_FromUser_Execute([MarshalAs(UnmanagedType.Interface)][In] object argGraphicalInterface);
        void Import_FromUser_PostProcess();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();
        /// <summary>
        /// Repositioning in the spatial tree and the warehouse registration calls below take either
        /// no argument or the board as a primitive interface pointer.
        /// </summary>
        void RepositionInSpatialTree();
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        void SetState_LayersUsed();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        void On_RegisterWithSpatialWarehouse([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The coordinate collection is passed by ref as an interface pointer. The callee can
        /// therefore hand back a different collection object, not just add to the one supplied, and
        /// the marshaller adjusts reference counts for whichever pointer comes back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// Each closest-point query returns a one-byte boolean and writes its result through ref
        /// ints. ClosestAnchor_Index uses one ref int for an index, while the coordinate variants
        /// use two for x and y.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
        /// <summary>
        /// AnchorIndexToCoord takes the index as input by value and reports the coordinates through
        /// two ref ints. It is the reverse shape of ClosestAnchor_Index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        /// <summary>
        /// SetState_FromParameters and PrepareForParametricPlacement take the same parameter-list
        /// interface and each returns a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([MarshalAs(UnmanagedType.Interface)][In] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([MarshalAs(UnmanagedType.Interface)][In] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Movement and rotation take int coordinates or offsets. Rotation angles are doubles, and
        /// the mirror and swap calls take an int axis plus a mirror-operation enum.
        /// </summary>
        void FreeRotate(int argx, int argy);
        void MoveByXY(int argx, int argy);
        void FastMoveByXY(int argx, int argy);
        void MoveToXY(int argx, int argy);
        void SetState_RotateBy(double argRotationAngle);
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Identifier();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DetailString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Handle();
        [return: MarshalAs(UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
        void ResetIndex();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();
        /// <summary>
        /// Parameter import and export come in an unsuffixed pair and in Version4, Version6,
        /// Version7 and Version3 pairs. Only Export_ToParameters_Version3 returns a value, a
        /// one-byte boolean, while the other exports return nothing.
        /// </summary>
        void Import_FromParameters([MarshalAs(UnmanagedType.Interface)][In] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters([MarshalAs(UnmanagedType.Interface)][In] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version4([MarshalAs(UnmanagedType.Interface)][In] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4([MarshalAs(UnmanagedType.Interface)][In] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version6([MarshalAs(UnmanagedType.Interface)][In] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6([MarshalAs(UnmanagedType.Interface)][In] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version7([MarshalAs(UnmanagedType.Interface)][In] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7([MarshalAs(UnmanagedType.Interface)][In] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// RequiredParamterSpace returns an int. The interface does not declare its unit.
        /// </summary>
        int RequiredParamterSpace();
        void Import_FromParameters_Version3([MarshalAs(UnmanagedType.Interface)][In] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([MarshalAs(UnmanagedType.Interface)][In] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// ApplyPadTransformation returns a primitive interface pointer, and
        /// RevertPadTransformation takes no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion returns an int for a given mask layer, and HasMaskExpansion returns a
        /// one-byte boolean for the same layer argument.
        /// </summary>
        int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        /// <summary>
        /// The container of touching primitives is passed [In], so it is not copied back. Any
        /// primitives the callee records must be added through calls on that container. The two
        /// trailing flags are separate one-byte booleans.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([MarshalAs(UnmanagedType.Interface)][In] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [MarshalAs(UnmanagedType.I1)][In] bool argIsLastState, [MarshalAs(UnmanagedType.I1)][In] bool argTreatViasAsTracks);
        void GetTouchedPadVia([MarshalAs(UnmanagedType.Interface)][In] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_Board([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The Calculated getters return ints, apart from Topology and PowerPlaneConnectStyle,
        /// which return enums, and PasteMaskEnabled, which returns a one-byte boolean.
        /// </summary>
        int GetState_Calculated_RoutingMinWidth();
        RT_PCB.TNetTopology GetState_Calculated_Topology();
        int GetState_Calculated_RoutingViaWidth();
        int GetState_Calculated_ReliefConductorWidth();
        int GetState_Calculated_ReliefEntries();
        int GetState_Calculated_ReliefAirGap();
        int GetState_Calculated_PasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Calculated_PasteMaskEnabled();
        int GetState_Calculated_SolderMaskExpansion();
        int GetState_Calculated_PowerPlaneClearance();
        int GetState_Calculated_PowerPlaneReliefExpansion();
        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// These two calls convert between an int mask expansion and a double percentage for a
        /// given layer. The formula is not visible in the interface.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField are separate slots with the same one-byte
        /// boolean parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
        /// <summary>
        /// From here to the In-group flags, most entries are getter and setter pairs of one-byte
        /// booleans. IsGroup, IsSmartUnion and IsElectricalPrim have getters only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimUsed();
        void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DRCError();
        void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag1();
        void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag2();
        void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag3();
        void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool EnableDraw();
        void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Moveable();
        void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUserRouted();
        void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TearDrop();
        void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting();
        void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Top();
        void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Bottom();
        void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Top();
        void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();
        void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Top();
        void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Bottom();
        void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();
        void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();
        void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsGroup();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsKeepout();
        void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSmartUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowGlobalEdit();
        void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PolygonOutline();
        void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TempLocked();
        void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InBoard();
        void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygon();
        void SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InComponent();
        void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InNet();
        void SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InCoordinate();
        void SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InDimension();
        void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygonUnshelving();
        void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsElectricalPrim();
        /// <summary>
        /// IsSaveable checks against a file-format version enum passed by value and returns a
        /// one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        /// <summary>
        /// The highlight color is returned as an unsigned 32-bit value, like the DRC and violation
        /// colors elsewhere in this interface.
        /// </summary>
        uint GetHighLightColor();
        /// <summary>
        /// The logical net, component and polygon come back as group interface pointers, while the
        /// logical differential pair comes back as a primitive interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalNet();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalComponent();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        int GetBoardOriginX();
        int GetBoardOriginY();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();
        /// <summary>
        /// CreateHandle and DestroyHandle take no arguments. HandleNeeded above returns a one-byte
        /// boolean that callers can check first.
        /// </summary>
        void CreateHandle();
        void DestroyHandle();
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// The eight preview arguments must match in width and order on the native side. They are a
        /// one-byte boolean, a uint color, a float opacity, two ints for z and height, and three
        /// floats for the scale factors.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        void GatherConnectedNets([MarshalAs(UnmanagedType.Interface)][In] AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap return one-byte booleans, while
        /// TryReplaceLayerByLayer returns nothing and takes the board first, reversing the argument
        /// order of the other two.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([MarshalAs(UnmanagedType.Interface)][In] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([MarshalAs(UnmanagedType.Interface)][In] RT_PCB.IMechanicalLayerKindMap argLayerMap, [MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argBoard, [MarshalAs(UnmanagedType.Interface)][In] RT_PCB.ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argPad);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSplitPlaneRegion();
        void SetKeepoutIfPrimOnKeepOutLayer();
        [return: MarshalAs(UnmanagedType.BStr)]
        string HelpObjectIDStrings();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsData3DDefined();
        void NewSharedUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        /// <summary>
        /// ExpandPrimitive hands a procedure interface to the callee as an [In] pointer.
        /// </summary>
        void ExpandPrimitive([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// The rule is read and written as a primitive interface pointer, and GetRuleKind returns
        /// its kind as an enum.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetRule();
        void SetRule([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argRule);
        RT_PCB.TRuleKind GetRuleKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();
        void SetProperty_Name([MarshalAs(UnmanagedType.BStr)][In] string argValue);
        void DoCrossProbe();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsCustomDrawViolation();
        /// <summary>
        /// This highlight call takes a group highlight manager and a one-byte masking flag. It is a
        /// separate slot from the parameterless HighLight above, which is spelled with a capital L,
        /// and from DoHighlight further down.
        /// </summary>
        void Highlight_IAbstractViolationImplementation([MarshalAs(UnmanagedType.Interface)][In] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [MarshalAs(UnmanagedType.I1)][In] bool argMasking);
        void MakeViolationLayerCurrent();
        /// <summary>
        /// The rule set is passed by reference but marked [In], so the marshaller treats it as
        /// input only and does not copy changes back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForAnyRuleKindInSet([In] ref RT_PCB.TRuleSet argRuleKindSet);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
        void ClearAndRemoveLinkFromRelatedPrimitive([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void UnlinkPrimitive([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void LinkToPrimitive([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void FillHighlightParameters([MarshalAs(UnmanagedType.Interface)][In] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// The violation's initialiser takes the rule and two primitives, all as [In] interface
        /// pointers. The split-plane initialisers at the end replace the second primitive with a
        /// group.
        /// </summary>
        void InitAfterCreation_IViolationImplementation([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argRule, [MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argP2);
        /// <summary>
        /// GetPrimitive1 and GetPrimitive2 are separate slots from GetState_Primitive1 and
        /// GetState_Primitive2 further down, although both pairs return the same interface type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
        void SetPrimitive1([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argPrim);
        void SetPrimitive2([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argPrim);
        /// <summary>
        /// The custom rectangle travels by value as a wrapper type. The setter marks it [In], which
        /// changes nothing for a by-value argument.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetCustomRect();
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
        void SetCustomRect([In] RT_PCB.TCoordRectWrapper argValue);
        /// <summary>
        /// IsWaiveable, IsWaived and the waived-info pair are separate slots. The waived info is
        /// exchanged as an [In] interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWaiveable();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWaived();
        uint GetViolationColor();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
        void SetWaivedInfo([MarshalAs(UnmanagedType.Interface)][In] RT_PCB.IPCB_WaivedViolationInfo argInfo);
        void SetState_Description([MarshalAs(UnmanagedType.BStr)][In] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Description();
        /// <summary>
        /// The sub-polygon indices are plain ints for each of the two primitives. They are distinct
        /// from the single OperState sub-poly index above.
        /// </summary>
        int GetSubPolyIndex1();
        int GetSubPolyIndex2();
        void SetSubPolyIndex1(int argValue);
        void SetSubPolyIndex2(int argValue);
        void Init_IViolationImplementation();
        void UpdateDisplayForAssociatedPrimitives();
        /// <summary>
        /// The two primitives are passed explicitly here, whereas
        /// UpdateDisplayForAssociatedPrimitives takes no arguments.
        /// </summary>
        void UpdateDisplayForAssociatedPrimitivesWithParams([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsViolationUnary();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SpecificDetailsString();
        void DoHighlight();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveDescription([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveKindDescription([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void RemovePrimitiveFromViolation([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValid();
        /// <summary>
        /// IsTheSameViolation compares against another object through the violation interface and
        /// returns a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTheSameViolation([MarshalAs(UnmanagedType.Interface)][In] GenericViolation_intf.IViolationImplementation argViolation);
        /// <summary>
        /// ReplacePrimitive1, ReplacePrimitive2 and AddInvolvedPrimitive each take one [In]
        /// primitive pointer. GetInvolvedPrims above returns the container of involved primitives.
        /// </summary>
        void ReplacePrimitive1([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void ReplacePrimitive2([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void AddInvolvedPrimitive([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDirectlyConnectedPrimitive([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// GetBoundingRect and SetBoundingRect use the rectangle wrapper by value. They are
        /// separate slots from GetCustomRect and SetCustomRect and from Get_BoundingRectangle.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetBoundingRect();
        void SetBoundingRect([In] RT_PCB.TCoordRectWrapper argValue);
        /// <summary>
        /// This initialiser and the one at the end have identical parameter lists: rule, first
        /// primitive and connected group. C# would reject two members with the same name and
        /// signature, so each must keep its own distinct name and slot.
        /// </summary>
        void InitAfterCreation_IBrokenSplitPlaneViolationImplementation([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argRule, [MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IGroupImplementation argConnectedStripObject);
        /// <summary>
        /// The connected copper group is read and written as a group interface pointer, the same
        /// type the two split-plane initialisers take as their last argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetProperty_ConnectedCopper();
        void SetProperty_ConnectedCopper([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IGroupImplementation argValue);
        void InitAfterCreation_IDeadCopperSplitPlaneViolationImplementation([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argRule, [MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IGroupImplementation argConnectedStripObject);
    }
}
