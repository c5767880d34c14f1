/*
 * Declares one IUnknown-based COM interface through which native and managed code reach a single
 * object. The object carries primitive state (wrappers, copies, pushed state, geometry, flags,
 * masks, parameter import and export), rule state (names, scope expressions, priority, checks,
 * grid text) and, at the end, a layer-to-boolean map. No member has a body here, so every result
 * comes from the implementing class; this declaration fixes the slot order, the parameter shapes
 * and how each value is marshaled. Paired names such as BeginModify with EndModify or
 * CancelModify, PushState with PopState, and the three Import_FromUser steps are declared as
 * independent slots, so any call order they need is enforced by the implementation, not by this
 * contract.
 */
using System;
using System.Runtime.InteropServices;

namespace Rule_RoutingLayers_intf
{
    /// <summary>
    /// ComVisible(true) exposes the interface to COM even where the assembly default hides types.
    /// InterfaceIsIUnknown gives it a plain vtable with no IDispatch slots, and the Guid is the
    /// interface ID clients request through QueryInterface. Native callers bind by slot position:
    /// after the three IUnknown slots, members take slots in the order written below, and the
    /// listed base interfaces add no slots to this COM vtable. Inserting, deleting or reordering a
    /// member, or changing a signature, shifts or breaks later slots for existing native clients,
    /// so a changed layout calls for a new Guid.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("f463b8d8-ce3c-515b-8462-12552f11dfb9")]
    public interface IRoutingLayersRuleImplementation :
        Rule_Abstract_intf.IRuleImplementation,
        Datalib0_intf.IPrimitiveImplementation,
        ContainedObject_intf.IContainedObjectImplementation,
        BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The native wrapper travels as a raw IntPtr, so the marshaler does no reference counting
        /// or conversion on it. Whoever creates or stores the pointer manages its lifetime, and
        /// IntPtr.Zero passes through as an ordinary value.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        /// <summary>
        /// Takes the pointer as a plain IntPtr; nothing in the signature ties it to the value
        /// GetOrCreateNativeWrapper returns or releases a pointer stored earlier.
        /// </summary>
        void SetNativeWrapper(IntPtr argValue);
        /// <summary>
        /// The managed wrapper is typed as object but marked UnmanagedType.Interface, which for
        /// System.Object marshals as an IUnknown pointer; a null return crosses as a null interface
        /// pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        /// <summary>
        /// The matching setter takes the same IUnknown-style argument, marked In so the caller's
        /// reference is not copied back.
        /// </summary>
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The bool crosses as one byte because of I1, instead of the two-byte VARIANT_BOOL that
        /// COM interop uses for bool by default; a native caller passes a single byte where zero is
        /// false and any other value is true.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// Returns the snapshot as an IContainedObjectImplementation interface pointer, the same
        /// type Replicate returns and CopyTo accepts as its target.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The node link is an untyped IntPtr paired with SetProperty_vQuadTreeNode; no marshaling
        /// or lifetime handling applies, so a stored pointer stays valid only as long as its native
        /// owner keeps it alive.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);
        /// <summary>
        /// Replicate takes an RT_PCB.TCopyMode by value and returns a new object through its
        /// interface, whereas CopyTo takes the target as an In interface argument plus the same
        /// mode, so there the caller supplies the object instead of receiving one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        void CopyTo(
            [In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP,
            RT_PCB.TCopyMode argCopyMode
        );
        /// <summary>
        /// PushSelfOnly takes no mode while PushState takes a TCopyMode, and PopState and
        /// ClearLastState take nothing; the signatures do not show how deep pushes may nest, so
        /// balancing pushes with pops follows the implementation.
        /// </summary>
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four ref ints pass the caller's variables by reference and the callee writes the
        /// rectangle into them. Because int is blittable, the native side works on the caller's
        /// storage directly, and any value the caller placed there first is visible to the callee.
        /// </summary>
        void GetState_BoundingRectangle(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY
        );
        /// <summary>
        /// Returns one RT_PCB.TCoordRectWrapper instead of filling four variables; it is a separate
        /// slot from GetState_BoundingRectangle, so nothing here forces the two to report the same
        /// rectangle.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// InitAfterCreation is overloaded; COM sees the two forms as two slots in this order, and
        /// type-library export renames the second, so native callers choose the overload by
        /// position, not by name.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The owner board is returned and set as an IPrimitiveImplementation interface pointer,
        /// the same type used for the board in On_RegisterWithSpatialWarehouse, SetState_Board and
        /// the TryReplace members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The Guid is a 16-byte value type passed by value, so the setter receives a copy and
        /// cannot change the caller's Guid; ResetGuids further down is a separate slot with no
        /// argument.
        /// </summary>
        Guid GetGuid();
        void SetGuid([In] Guid argGuid);
        /// <summary>
        /// The three bit-field setters take masks of different widths, ushort, byte and ushort,
        /// matching the return types of GetBitField1, GetState_BitField2 and GetState_BitField3. A
        /// wider value cast down before the call loses its high bits, so 0x1FF cast to byte arrives
        /// as 0xFF.
        /// </summary>
        void SetBitField1(ushort argMask);
        void SetBitField2(byte argMask);
        void SetBitField3(ushort argMask);
        /// <summary>
        /// The selection memory is addressed by a plain int index; the signature sets no range, so
        /// which indexes are accepted and what happens outside them depend on the implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        void SetProperty_InSelectionMemory(
            int argMemoryIndex,
            [MarshalAs(UnmanagedType.I1)] bool argValue
        );
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_DanglingEnd2([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw([
            In,
            MarshalAs(UnmanagedType.I1)
        ] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([
            In,
            MarshalAs(UnmanagedType.I1)
        ] bool argValue);
        /// <summary>
        /// WasInBoard has a getter and no setter among these members, unlike InBackground and the
        /// flags above it, so it cannot be written through this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer kind map crosses as an RT_PCB.IMechanicalLayerKindMap interface pointer, the
        /// same type that TryReplaceLayerByKind and TryReplaceLayerByKindMap accept.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] RT_PCB.IMechanicalLayerKindMap argValue);
        ushort GetBitField1();
        byte GetState_BitField2();
        ushort GetState_BitField3();
        /// <summary>
        /// IndexForSave is a signed int, while vIndex and vTag are ushort and so hold 0 to 65535; a
        /// larger int cast down before the call wraps, so 65536 arrives as 0.
        /// </summary>
        int GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        /// <summary>
        /// LocalUniqueID is a uint with a getter only in this interface; GetProperty_UniqueID
        /// further down is a separate string-valued property.
        /// </summary>
        uint GetState_LocalUniqueID();
        ushort GetState_vIndex();
        ushort GetState_vTag();
        void SetState_IndexForSave([In] int argValue);
        void SetState_vIndex([In] ushort argValue);
        void SetState_vTag([In] ushort argValue);
        void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The mask expansion members come in two sets, those ending in Direct and those without
        /// it, which add PasteMaskExpansion and SolderMaskExpansion. Both sets use int for amounts
        /// and RT_PCB.TMaskExpansionMode for modes and occupy separate slots, so how the two sets
        /// relate is set by the implementation.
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
        /// Returns the data-model primitive of the type that Init and the second InitAfterCreation
        /// overload accept, PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        int GetState_PasteMaskExpansion();
        int GetState_PasteMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
        int GetState_SolderMaskExpansion();
        int GetState_SolderMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
        void SetState_PasteMaskExpansion(int argValue);
        void SetState_PasteMaskManualExpansion(int argValue);
        void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(int argValue);
        void SetState_SolderMaskManualExpansion(int argValue);
        void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        /// <summary>
        /// Enabled appears as a main flag, a Direct flag and five flags for the vNet, vPolygon,
        /// vComponent, vCoordinate and vDimension groups, each with its own getter and setter
        /// exchanging a one-byte bool.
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
        void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// DynamicDraw and DrawAsPreview use the Get_ and Set_ prefixes instead of GetProperty_;
        /// COM binds by slot, not by name, so the prefix has no effect on calls.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The unique ID is marshaled as a BSTR. Under COM ownership rules the receiving side frees
        /// a returned BSTR, which the managed marshaler does itself for managed callers, and a null
        /// string crosses as a null BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        void SetProperty_UniqueID(
            [In, MarshalAs(UnmanagedType.BStr)] string argValue
        );
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Propagation delay is a double passed by value in both directions.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        /// <summary>
        /// PadOwner is another IPrimitiveImplementation reference; the setter's In marking means
        /// the callee receives the pointer but cannot replace the caller's reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// Returns RT_PCB.TObjectId by value; GetState_ObjectIdUseOwner further down returns the
        /// same type from a separate slot.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer is exchanged as RT_PCB.TV7_LayerWrapper by value in both directions, the same
        /// type taken by the per-layer bounding rectangle, mask and expansion-conversion members.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// The DRC error color is a 32-bit uint, as are GetHighLightColor and the preview color
        /// members.
        /// </summary>
        uint GetDRCErrorColor();
        RT_PCB.TDRCState GetDRCState();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent([
            In,
            MarshalAs(UnmanagedType.I1)
        ] bool argValue);
        /// <summary>
        /// The paste mask has an enabled flag, a use-percent flag and a double percentage, each
        /// also present in a Manual form, so the manual values are stored in slots apart from the
        /// plain ones. The doubles carry no range limit in the signature.
        /// </summary>
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([
            In,
            MarshalAs(UnmanagedType.I1)
        ] bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
        byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// ConnectiveNode, like FFPGAPin further down, is a raw IntPtr, so it gets no reference
        /// counting or conversion when crossing.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(IntPtr argValue);
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);
        /// <summary>
        /// Opacity is a 32-bit float here and in SetState_Preview; the signature places no limit on
        /// its range.
        /// </summary>
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
        /// <summary>
        /// The vPolygon, vComponent, vCoordinate, vDimension, vLibComponent and vNet links are
        /// typed Datalib0_intf.IGroupImplementation, a different interface from the
        /// IPrimitiveImplementation used for single-primitive links, so the argument must implement
        /// the group interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] Datalib0_intf.IGroupImplementation argValue);
        IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(IntPtr argValue);
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// Deletion, touch and creation timestamps are uint values running from 0 to 4294967295; a
        /// counter pushed past the top wraps to 0 in unchecked C#.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(uint argValue);
        uint GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(uint argValue);
        /// <summary>
        /// Violations are held in an AbstractContainer_intf.IContainerImplementation, the container
        /// type that GetTouchingTracksArcs fills, GatherConnectedNets takes and ActualCheck
        /// returns; ViolationCount is a separate int-returning slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] AbstractContainer_intf.IContainerImplementation argValue);
        /// <summary>
        /// The shared union is an RT_PCB.IPCB_SharedUnion, and its owner is typed as a primitive;
        /// NewSharedUnion and NeedsToProcessSharedUnion further down are separate slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] RT_PCB.IPCB_SharedUnion argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// VNext, VPrev and VTail are read and written as primitive interface references; the three
        /// getters come first and the three setters after GetProperty_3DData, and that order fixes
        /// their slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VPrev(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VTail(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] Datalib0_intf.IGroupImplementation argValue);
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(int argValue);
        uint GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(uint argValue);
        /// <summary>
        /// Keepout restrictions are exchanged as RT_PCB.TKeepoutRestrictionsSet by value, the same
        /// type InKeepoutRestriction takes; Get_KeepoutEnabled has no setter here.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In]
            RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// Expression results are indexed by int. Set stores a one-byte bool for an index, while
        /// Get hands back two separate values, its own bool return and a bool written to the out
        /// parameter, so a caller reading only one of them loses the other. A managed
        /// implementation has to assign the out parameter on every path, and Clear also returns a
        /// bool.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex,
            [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(
            int argExpressionIndex,
            [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult
        );
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        /// <summary>
        /// The CustomPadShape export and import take an IParameterList marked In; In keeps the
        /// caller's reference unchanged, while the list object itself can still be filled or read
        /// through its own methods.
        /// </summary>
        void Export_ToParameters_CustomPadShape(
            [
                In,
                MarshalAs(UnmanagedType.Interface)
            ] RT_ParameterList.IParameterList argParameters
        );
        void Import_FromParameters_CustomPadShape(
            [
                In,
                MarshalAs(UnmanagedType.Interface)
            ] RT_ParameterList.IParameterList argParameters
        );
        /// <summary>
        /// Init takes the same data-model primitive type as the second InitAfterCreation overload
        /// but sits in a different slot.
        /// </summary>
        void Init(
            [
                In,
                MarshalAs(UnmanagedType.Interface)
            ] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive
        );
        /// <summary>
        /// The modify members come as Begin, End, Cancel and a combined EndCancel, with
        /// Check-prefixed counterparts. Begin takes a push flag, Cancel a pop flag, and EndCancel a
        /// finish flag and a pop flag, while End takes an untyped IntPtr of event data whose layout
        /// the marshaler does not know, so the callee reads that pointer as its caller laid it out.
        /// </summary>
        void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void EndModify([In] IntPtr argEventData);
        void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void EndCancelModify(
            [In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify,
            [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState
        );
        void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndOrCancelModify(
            [In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify,
            [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState
        );
        void CheckEndModify([In] IntPtr argEventData);
        /// <summary>
        /// This form returns an IPrimitiveImplementation while Replicate above returns
        /// IContainedObjectImplementation; both take a TCopyMode, and since C# cannot overload on
        /// return type alone, the second form needs its own name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        /// <summary>
        /// Location is available as one RT_PCB.TCoordPointWrapper and as separate int x and y
        /// getters and setters, giving a caller either a single value or two independent
        /// coordinates.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();
        int Getstate_x();
        int Getstate_y();
        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(int argx);
        void Setstate_y(int argy);
        /// <summary>
        /// The strict hit test takes a point as two ints and answers with a one-byte bool;
        /// GetState_DragTest further down has the same shape.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        int ViolationCount();
        /// <summary>
        /// These bounding-rectangle variants repeat the four-ref-int shape of
        /// GetState_BoundingRectangle, each in its own slot; nothing in the contract ties the
        /// ForJumping, ForSelection, Children, ForPainting and WithSolderMask results together.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY
        );
        void GetState_BoundingRectangleForSelection(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY
        );
        void GetState_BoundingRectangleChildren(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY
        );
        void GetState_BoundingRectangleForPainting(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY
        );
        void GetState_BoundingRectangleWithSolderMask(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY
        );
        /// <summary>
        /// Adds a layer argument and a bool return, so a caller gets a one-byte result as well as
        /// the four written values; if the callee leaves a ref value untouched, the caller's
        /// variable keeps what it held before the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(
            RT_PCB.TV7_LayerWrapper argL,
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY
        );
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        /// <summary>
        /// Takes the graphical interface as an IUnknown-style object and returns an
        /// RT_PCB.TChangeScope. A separate PreProcess, Execute and PostProcess trio is also
        /// declared, with Execute having the same argument and return type.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser(
            [In, MarshalAs(UnmanagedType.Interface)]
            object argGraphicalInterface
        );
        void Import_FromUser_PreProcess();
        RT_PCB.TChangeScope Import_FromUser_Execute(
            [In, MarshalAs(UnmanagedType.Interface)]
            object argGraphicalInterface
        );
        void Import_FromUser_PostProcess();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();
        /// <summary>
        /// The warehouse registration members come in register and cancel pairs; the spatial pair
        /// takes the board as a primitive reference while the primary pair takes nothing.
        /// </summary>
        void RepositionInSpatialTree();
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        void SetState_LayersUsed();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        void On_RegisterWithSpatialWarehouse(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The Fill members pass the coordinates collection by ref, so the callee may replace the
        /// caller's reference with another object or null, and the caller passes an assignable
        /// variable and reads it again after the call. The InRect forms add a TCoordRectWrapper
        /// marked In, and every Fill member returns a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([
            MarshalAs(UnmanagedType.Interface)]
            ref Coordinates_intf.ICoordinatesImplementation argCoordinates
        );
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([
            MarshalAs(UnmanagedType.Interface)]
            ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
            [In] RT_PCB.TCoordRectWrapper argRect
        );
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection(
            [MarshalAs(UnmanagedType.Interface)]
            ref Coordinates_intf.ICoordinatesImplementation argCoordinates
        );
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([
            MarshalAs(UnmanagedType.Interface)]
            ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
            [In] RT_PCB.TCoordRectWrapper argRect
        );
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot(
            [MarshalAs(UnmanagedType.Interface)]
            ref Coordinates_intf.ICoordinatesImplementation argCoordinates
        );
        /// <summary>
        /// ClosestHotSpot and ClosestAnchor_Coord take the query point by value and write a point
        /// through two ref ints, ClosestAnchor_Index writes an index instead, and
        /// AnchorIndexToCoord turns an index into a point; each returns a bool alongside the
        /// written values.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(
            int argLocX,
            int argLocY,
            ref int argHotSpotX,
            ref int argHotSpotY
        );
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(
            int argLocX,
            int argLocY,
            ref int argAnchorX,
            ref int argAnchorY
        );
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(
            int argLocX,
            int argLocY,
            ref int argAnchorIndex
        );
        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(
            int argAnchorIndex,
            ref int argAnchorX,
            ref int argAnchorY
        );
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        /// <summary>
        /// Both SetState_FromParameters and PrepareForParametricPlacement take an IParameterList
        /// marked In and return a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// The move members take integer offsets or targets by value, and FastMoveByXY has the same
        /// shape as MoveByXY in a slot of its own; rotation angles in the members below are
        /// doubles.
        /// </summary>
        void FreeRotate(int argx, int argy);
        void MoveByXY(int argx, int argy);
        void FastMoveByXY(int argx, int argy);
        void MoveToXY(int argx, int argy);
        void SetState_RotateBy(double argRotationAngle);
        /// <summary>
        /// SwapToOtherSide and Mirror take an int axis and an RT_PCB.TMirrorOperation; the axis is
        /// a plain int, so the contract does not restrict its values.
        /// </summary>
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
        /// The parameter import and export members exist in a current form and in Version3, 4, 6
        /// and 7 forms, each taking an IParameterList marked In. Among them only
        /// Export_ToParameters_Version3 returns a bool, and RequiredParamterSpace returns an int
        /// from a slot between the Version7 and Version3 members.
        /// </summary>
        void Import_FromParameters([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version4([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version6([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version7([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] RT_ParameterList.IParameterList argParameters);
        int RequiredParamterSpace();
        void Import_FromParameters_Version3([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Returns a primitive reference and takes a one-byte flag, while RevertPadTransformation
        /// below takes and returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation(
            [MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion returns an int for a given mask layer and HasMaskExpansion a bool for the
        /// same layer type; HasPasteMaskExpansion and HasSolderMaskExpansion ask without a layer.
        /// </summary>
        int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(
            RT_PCB.TV7_LayerWrapper argMaskLayer
        );
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        /// <summary>
        /// Fills a container the caller supplies: it is passed In as a reference the callee cannot
        /// replace but whose contents it can change through its methods. The two one-byte flags are
        /// argIsLastState and argTreatViasAsTracks, and the bool result is separate from what goes
        /// into the container.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] AbstractContainer_intf.IContainerImplementation argTouchingPrims,
            [In, MarshalAs(UnmanagedType.I1)]
            bool argIsLastState,
            [In, MarshalAs(UnmanagedType.I1)]
            bool argTreatViasAsTracks
        );
        /// <summary>
        /// Also works through a caller-supplied container, plus a layer, but returns nothing,
        /// leaving the container as the only output in the signature.
        /// </summary>
        void GetTouchedPadVia(
            [In, MarshalAs(UnmanagedType.Interface)]
            AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck,
            RT_PCB.TV7_LayerWrapper argLayer
        );
        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The Calculated getters return ints, an RT_PCB.TNetTopology, an RT_PCB.TPlaneConnectStyle
        /// and a bool for paste mask enablement; none has a setter in this interface.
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
        /// These two convert in opposite directions for a layer, from a double percentage to an int
        /// expansion and back. Since the expansion is an int, a round trip can lose a fraction: a
        /// percentage whose exact expansion would be 12.6 can only come back from 12 or 13.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(
            RT_PCB.TV7_LayerWrapper argLayer,
            double argMaskPercentage
        );
        double GetState_MaskPercentageFromExpansionOnLayer(
            RT_PCB.TV7_LayerWrapper argLayer,
            int argMaskExpansion
        );
        /// <summary>
        /// Selected has two setters, SetProperty_Selected and SetSelectedBitField, taking the same
        /// one-byte bool from separate slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
        /// <summary>
        /// In the flag run from here to IsElectricalPrim, most readers pair with a Set member
        /// taking argB as a one-byte bool. DisplayOnHiddenLayers, DRCError, IsGroup, IsSmartUnion
        /// and IsElectricalPrim have no setter of the same name, and the setter next to DRCError is
        /// SetRealTimeDRCError.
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
        /// Takes the target file format as RT_PCB.TAdvPCBFileFormatVersion and answers with a
        /// one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        uint GetHighLightColor();
        /// <summary>
        /// The Logical getters return groups for net, component and polygon but a primitive
        /// reference for the differential pair.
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
        /// <summary>
        /// HandleNeeded, CreateHandle and DestroyHandle are argument-less separate slots; any
        /// pairing between creating and destroying is up to the implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// Takes eight values in one call: a one-byte enable flag, a uint color, a float opacity,
        /// two ints and three floats. Argument order has to match exactly, since swapping argZ and
        /// argHeight, or any two of the floats, still compiles.
        /// </summary>
        void SetState_Preview(
            [MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity,
            int argZ, int argHeight, float argSX, float argSY, float argSZ);
        /// <summary>
        /// Takes a container marked In, so the reference stays the caller's and any gathered
        /// entries go into that container.
        /// </summary>
        void GatherConnectedNets([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        /// <summary>
        /// IsEqualTo and SameAs further down both compare against a primitive reference and return
        /// a bool, from separate slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        /// <summary>
        /// Returns an RT_PCB.IPCB_LayerSet interface, while DefaultLayerForPlacement returns a
        /// single TV7_LayerWrapper value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// The three TryReplace members take a layer map and a board. ByKind adds one
        /// RT_PCB.TMechanicalLayerKind and ByKindMap uses the whole IMechanicalLayerKindMap, both
        /// returning a bool; ByLayer takes the board first with an RT_PCB.ILayersMap and returns
        /// nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind,
            [
                In,
                MarshalAs(UnmanagedType.Interface)
            ] Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([
            In,
            MarshalAs(UnmanagedType.Interface)
        ] RT_PCB.IMechanicalLayerKindMap argLayerMap,
            [
                In,
                MarshalAs(UnmanagedType.Interface)
            ] Datalib0_intf.IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer(
            [
                In,
                MarshalAs(UnmanagedType.Interface)
            ] Datalib0_intf.IPrimitiveImplementation argBoard,
            [
                In,
                MarshalAs(UnmanagedType.Interface)
            ] RT_PCB.ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        /// <summary>
        /// Returns the geometric data-model interface, a different type from the IPCBDM_Primitive
        /// returned by GetProperty_DMPrimitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive
            DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet
            argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPad);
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
        void ExpandPrimitive([
            In, MarshalAs(UnmanagedType.Interface)
        ] Datalib0_intf.IProcPrimitive argProc);
        /// <summary>
        /// HandleBeforeClear and HandleClear are two argument-less slots declared in that order.
        /// </summary>
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// The two scope expressions are BSTR strings with separate getters and setters;
        /// Scope1Includes, Scope2Includes and the Reset and Update evaluator members further down
        /// come in matching 1 and 2 pairs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope1Expression();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope2Expression();
        void SetProperty_Scope1Expression([
            In, MarshalAs(UnmanagedType.BStr)
        ] string argValue);
        void SetProperty_Scope2Expression([
            In, MarshalAs(UnmanagedType.BStr)
        ] string argValue);
        /// <summary>
        /// The rule-system object is exchanged as a PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule
        /// interface pointer in both directions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();
        void SetProperty_RSRule([
            In, MarshalAs(UnmanagedType.Interface)
        ]
            PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
        /// <summary>
        /// TmpPriority is a ushort with its own getter and setter, while Priority further down is a
        /// separate ushort getter; both are limited to 0 to 65535.
        /// </summary>
        ushort GetProperty_TmpPriority();
        void SetProperty_TmpPriority([In] ushort argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DRCEnabled();
        void SetProperty_DRCEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_RestoringPushedState();

        /// <summary>
        /// Comment, Name, CustomRuleSetId and CustomRuleSetName_ImportExport are BSTR strings,
        /// DefinedByLogicalDocument, IsAdvanced and RuleEnabled one-byte bools, LayerKind an
        /// RT_PCB.TRuleLayerKind and PassedCount an int.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Comment();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DefinedByLogicalDocument();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsAdvanced();
        RT_PCB.TRuleLayerKind GetProperty_LayerKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();
        int GetProperty_PassedCount();
        void SetProperty_Comment([
            In, MarshalAs(UnmanagedType.BStr)
        ] string argValue);
        void SetProperty_DefinedByLogicalDocument([
            In, MarshalAs(UnmanagedType.I1)
        ] bool argValue);
        void SetProperty_IsAdvanced([
            In, MarshalAs(UnmanagedType.I1)
        ] bool argValue);
        void SetProperty_LayerKind([In] RT_PCB.TRuleLayerKind argValue);
        void SetProperty_Name([
            In, MarshalAs(UnmanagedType.BStr)
        ] string argValue);
        void SetProperty_PassedCount([In] int argValue);
        /// <summary>
        /// The data moves as one BSTR string, so whatever layout the text has is parsed and
        /// produced by the implementation, not by the marshaler.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Data();
        void SetState_Data([
            In, MarshalAs(UnmanagedType.BStr)
        ] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_RuleEnabled();
        void SetProperty_RuleEnabled([
            In, MarshalAs(UnmanagedType.I1)
        ] bool argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetId();
        void SetProperty_CustomRuleSetId([
            In, MarshalAs(UnmanagedType.BStr)
        ] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetName_ImportExport();
        void SetProperty_CustomRuleSetName_ImportExport([
            In, MarshalAs(UnmanagedType.BStr)
        ] string argValue);
        /// <summary>
        /// Takes an object through Rule_Abstract_intf.IRuleImplementation, marked In; this
        /// interface derives from that one in C#, so an object of this interface type is a valid
        /// argument.
        /// </summary>
        void Initialize([
            In, MarshalAs(UnmanagedType.Interface)
        ] Rule_Abstract_intf.IRuleImplementation argSourceRule);
        /// <summary>
        /// Both scope-kind checks take an RT_PCB.TScopeKind by value and return a bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindIsValid(RT_PCB.TScopeKind argScopeKind);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindFrameIsValid(RT_PCB.TScopeKind argScopeKind);
        RT_PCB.TUnit GetDisplayUnit();
        ushort Priority();
        /// <summary>
        /// BeginChange takes an RT_PCB.TRuleSet by ref, so the callee can write into the caller's
        /// variable. EndChange marks the same parameter In as well as ref, which for a type the
        /// marshaler must copy means changes made by the callee are not copied back. Both
        /// parameters are named argSavedOnlineDRCSet, so one variable can be handed from
        /// BeginChange to EndChange.
        /// </summary>
        void BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
        void EndChange([In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWhatsThisHelpString();
        /// <summary>
        /// Scope1Includes, Scope2Includes and CheckUnaryScope test one primitive, SubscopeMatches
        /// and CheckBinaryScope a pair; all return a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope1Includes([
            In, MarshalAs(UnmanagedType.Interface)
        ] Datalib0_intf.IPrimitiveImplementation argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope2Includes([
            In, MarshalAs(UnmanagedType.Interface)
        ] Datalib0_intf.IPrimitiveImplementation argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SubscopeMatches([
                In, MarshalAs(UnmanagedType.Interface)
            ] Datalib0_intf.IPrimitiveImplementation argP1,
            [
                In, MarshalAs(UnmanagedType.Interface)
            ] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckBinaryScope([
                In, MarshalAs(UnmanagedType.Interface)
            ] Datalib0_intf.IPrimitiveImplementation argP1,
            [
                In, MarshalAs(UnmanagedType.Interface)
            ] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckUnaryScope([
            In, MarshalAs(UnmanagedType.Interface)
        ] Datalib0_intf.IPrimitiveImplementation argP);
        /// <summary>
        /// CollisionExpansion is an int. Of the descriptor strings below, two take a primitive
        /// pair, two take nothing, and the violation form takes one
        /// GenericViolation_intf.IViolationImplementation.
        /// </summary>
        int GetState_CollisionExpansion();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DataSummaryString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorStringEx([
                In, MarshalAs(UnmanagedType.Interface)
            ] Datalib0_intf.IPrimitiveImplementation argP1,
            [
                In, MarshalAs(UnmanagedType.Interface)
            ] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ScopeDescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AttributesDescriptorString([
                In, MarshalAs(UnmanagedType.Interface)
            ] Datalib0_intf.IPrimitiveImplementation argP1,
            [
                In, MarshalAs(UnmanagedType.Interface)
            ] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ViolationDescriptorString([
                In, MarshalAs(UnmanagedType.Interface)
            ] GenericViolation_intf.IViolationImplementation argV);
        /// <summary>
        /// Selects an entry by int and takes its pair as RT_PCB.IPCB_Primitive, a different
        /// interface from the Datalib0_intf.IPrimitiveImplementation pair taken by
        /// GetGridEntry1Value to GetGridEntry4Value, so an object must implement the interface each
        /// member names.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntryValue(int argi,
            [
                In, MarshalAs(UnmanagedType.Interface)
            ] RT_PCB.IPCB_Primitive argP1,
            [
                In, MarshalAs(UnmanagedType.Interface)
            ] RT_PCB.IPCB_Primitive argP2);
        /// <summary>
        /// This form adds a one-byte argForceDialog flag to the argument of Import_FromUser_Execute
        /// and returns the same RT_PCB.TChangeScope; its distinct name gives it a separate slot.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation(
            [
                In, MarshalAs(UnmanagedType.Interface)
            ]
            object argGraphicalInterface,
            [MarshalAs(UnmanagedType.I1)] bool argForceDialog);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SameAs([
            In, MarshalAs(UnmanagedType.Interface)
        ] Datalib0_intf.IPrimitiveImplementation argP);
        /// <summary>
        /// Takes two primitives and returns a container interface, so a caller receives the check's
        /// output as a container object, which crosses COM as a null pointer when absent.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation ActualCheck([
                In, MarshalAs(UnmanagedType.Interface)
            ] Datalib0_intf.IPrimitiveImplementation argP1,
            [
                In, MarshalAs(UnmanagedType.Interface)
            ] Datalib0_intf.IPrimitiveImplementation argP2);
        void ResetCache();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSearchKeywords();
        /// <summary>
        /// NetScope and RuleKind are exchanged by value as RT_PCB.TNetScope and RT_PCB.TRuleKind.
        /// </summary>
        RT_PCB.TNetScope GetProperty_NetScope();
        void SetProperty_NetScope(RT_PCB.TNetScope argValue);
        RT_PCB.TRuleKind GetProperty_RuleKind();
        void SetProperty_RuleKind(RT_PCB.TRuleKind argValue);
        /// <summary>
        /// Writes into a caller-supplied IParameterList for a primitive pair; the list is marked
        /// In, so the caller keeps its reference and sees only changes made through the list
        /// object.
        /// </summary>
        void FillHighlightParameters([
                In, MarshalAs(UnmanagedType.Interface)
            ] RT_ParameterList.IParameterList argParameters,
            [
                In, MarshalAs(UnmanagedType.Interface)
            ] Datalib0_intf.IPrimitiveImplementation argP1,
            [
                In, MarshalAs(UnmanagedType.Interface)
            ] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitiveIsAllowedByRule([
            In, MarshalAs(UnmanagedType.Interface)
        ] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// The Reset evaluator members take nothing while the Update members take an int
        /// argPostIndex, for which the contract sets no range.
        /// </summary>
        void ResetScope1Evaluator();
        void ResetScope2Evaluator();
        void UpdateScope1Evaluator(int argPostIndex);
        void UpdateScope2Evaluator(int argPostIndex);
        /// <summary>
        /// The grid entries are fixed slots numbered 0 to 7: entries 0, 5, 6 and 7 take no
        /// arguments, entries 1 to 4 take a primitive pair, and all return BSTR strings, next to
        /// the indexed GetGridEntryValue above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry0Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry1Value([
                In, MarshalAs(UnmanagedType.Interface)
            ] Datalib0_intf.IPrimitiveImplementation argP1,
            [
                In, MarshalAs(UnmanagedType.Interface)
            ] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry2Value([
                In, MarshalAs(UnmanagedType.Interface)
            ] Datalib0_intf.IPrimitiveImplementation argP1,
            [
                In, MarshalAs(UnmanagedType.Interface)
            ] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry3Value([
                In, MarshalAs(UnmanagedType.Interface)
            ] Datalib0_intf.IPrimitiveImplementation argP1,
            [
                In, MarshalAs(UnmanagedType.Interface)
            ] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry4Value([
                In, MarshalAs(UnmanagedType.Interface)
            ] Datalib0_intf.IPrimitiveImplementation argP1,
            [
                In, MarshalAs(UnmanagedType.Interface)
            ] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry5Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry6Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry7Value();

        /// <summary>
        /// Returns the layer map as a LayerHashWrapper_intf.ILayerToBooleanWrapperImplementation
        /// interface pointer, so a caller reaches its contents through that interface, not as a
        /// copied array.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        LayerHashWrapper_intf.ILayerToBooleanWrapperImplementation GetState_RoutingLayers();
        /// <summary>
        /// Takes nothing and is the last slot of the vtable, so a new member added after it is the
        /// only change that leaves all existing slot positions intact.
        /// </summary>
        void ResetRoutingLayers();
    }
}
