/*
 * Declares the COM contract for one confinement-constraint object, which native and managed code
 * call through the same IUnknown-based vtable. It covers wrapper bookkeeping, saved-state
 * handling, geometry and hit queries, primitive flags, parameter import and export, and rule-scope
 * checks, and ends with members for the constraint's own kind, region and fences. Calls are
 * dispatched by slot position: the three IUnknown slots come first, then the members below in
 * declaration order. The order of declarations is therefore part of the binary contract, not just
 * the names and signatures. The marshaling attributes fix each argument's native form: booleans
 * travel as one byte, strings as BSTRs, and object references as COM interface pointers. The
 * interface holds no state; every implementer keeps its own.
 */
using System;
using System.Runtime.InteropServices;

namespace Rule_Confinement_intf
{
    /// <summary>
    /// ComVisible exposes the interface to COM, Guid fixes the IID that clients pass to
    /// QueryInterface, and InterfaceIsIUnknown gives it no IDispatch, so clients can reach members
    /// only by vtable offset and never by name. Changing the Guid, or inserting, removing or
    /// reordering any member, shifts slots and breaks native code built against the current layout.
    /// For such interfaces the runtime builds the vtable only from members declared in this body;
    /// the interfaces listed as bases add no slots, so any base member a native caller must reach
    /// through this IID has to be declared here again.
    /// </summary>
    [ComVisible(true)]
    [Guid("9f026d26-1239-5d03-a1e1-3b8a4a7f1730")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IConfinementConstraintImplementation : Rule_Abstract_intf.IRuleImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// Returns a bare native pointer, so the interop layer does no reference counting or
        /// lifetime tracking for it, and the signature does not say which side releases it.
        /// </summary>
        System.IntPtr GetOrCreateNativeWrapper();

        /// <summary>
        /// Takes a pointer of the same IntPtr type that the getter above returns; nothing in the
        /// signature checks that it is valid or non-zero.
        /// </summary>
        void SetNativeWrapper(System.IntPtr argValue);

        /// <summary>
        /// UnmanagedType.Interface on an object-typed return marshals like IUnknown, so a native
        /// caller receives a plain IUnknown pointer and must QueryInterface for anything more
        /// specific.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        /// <summary>
        /// The object goes in one way only as an IUnknown-based pointer. Replacing the reference
        /// inside the callee does not reach the caller, though the callee can still call into the
        /// object it received.
        /// </summary>
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)]object argValue);

        /// <summary>
        /// I1 makes the flag a single byte on the native side, where zero is false and any nonzero
        /// byte is true. Without it, a bool on a COM interface defaults to a two-byte VARIANT_BOOL,
        /// which would not match a one-byte native bool.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)]bool argDestroyNativeWrapper);

        /// <summary>
        /// Returns an interface pointer that the runtime wraps for managed callers and releases
        /// when the wrapper is collected, so managed code does not call Release on it by hand.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// vQuadTreeNode is exchanged as a raw IntPtr in both directions; the interop layer neither
        /// dereferences nor tracks it, so keeping it valid is up to whichever side stored it.
        /// </summary>
        System.IntPtr GetProperty_vQuadTreeNode();

        void SetProperty_vQuadTreeNode([In]System.IntPtr argValue);

        /// <summary>
        /// This member and Replicate_IPrimitiveImplementation, further down, take the same copy
        /// mode but return different interfaces. C# cannot overload on return type alone, so each
        /// needs its own name and therefore its own vtable slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// Returns void and takes the target as an existing contained-object pointer passed in one
        /// way. The copy lands in an object the caller already holds, whereas Replicate hands back
        /// a new reference.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)]ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// PushSelfOnly takes no copy mode while PushState does. PopState and ClearLastState take
        /// nothing, so which saved state they act on is decided inside the implementer, not by the
        /// caller.
        /// </summary>
        void PushSelfOnly();

        void PushState(RT_PCB.TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        /// <summary>
        /// The four corners come back through ref ints in the order low X, low Y, high X, high Y.
        /// Because they are ref rather than out, C# requires the caller to assign all four
        /// variables before the call.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// Returns a rectangle wrapper as one value, instead of through the four ref ints used by
        /// the method above.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// Two overloads share this name but occupy two consecutive vtable slots, parameterless
        /// first. COM clients tell them apart only by slot, so swapping their order would silently
        /// send each call to the other overload.
        /// </summary>
        void InitAfterCreation();

        /// <summary>
        /// This overload and Init further down both take an IPCBDM_Primitive; together with
        /// GetProperty_DMPrimitive they are the only members here that handle that type directly.
        /// </summary>
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)]PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// Owner board is read and written as a primitive interface, not as a board interface; the
        /// fence members at the end take Boardobj_intf.IBoardImplementation instead.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

        void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// System.Guid crosses as a 16-byte struct by value and needs no MarshalAs. ResetGuids
        /// further down takes no argument, so it cannot be handed a specific value.
        /// </summary>
        System.Guid GetGuid();

        void SetGuid([In]System.Guid argGuid);

        /// <summary>
        /// The three bit-field setters take masks whose widths match their getters: UInt16 for
        /// fields 1 and 3, and one byte for field 2. A caller holding an int must cast explicitly,
        /// which drops the high bits; for example 0x10001 cast to UInt16 becomes 0x0001.
        /// </summary>
        void SetBitField1(UInt16 argMask);

        void SetBitField2(byte argMask);

        void SetBitField3(UInt16 argMask);

        /// <summary>
        /// The selection-memory index is a plain int with no range in the signature, so any bound
        /// on it is enforced by the implementer, not the interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);

        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)]bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();

        void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)]bool argValue);

        /// <summary>
        /// Here both getters come before both setters, unlike the get/set pairs around them.
        /// Implementers must still follow this exact listing, because slots are assigned by
        /// position, not by name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();

        void SetProperty_DanglingEnd1([In, MarshalAs(UnmanagedType.I1)]bool argValue);

        void SetProperty_DanglingEnd2([In, MarshalAs(UnmanagedType.I1)]bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();

        void SetProperty_ForceHollowDashedDraw([In, MarshalAs(UnmanagedType.I1)]bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();

        void SetProperty_ForceHollowHatchedDraw([In, MarshalAs(UnmanagedType.I1)]bool argValue);

        /// <summary>
        /// WasInBoard has a getter only; no member here writes it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();

        void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)]bool argValue);

        /// <summary>
        /// The layer kind map is passed as an interface pointer in both directions. The setter's
        /// [In] keeps the caller's reference unchanged, but the map object itself is shared with
        /// the callee rather than copied by the marshaler.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)]RT_PCB.IMechanicalLayerKindMap argValue);

        /// <summary>
        /// Field 1 is read as UInt16, field 2 as System.Byte and field 3 as UInt16, matching the
        /// mask widths of the setters above.
        /// </summary>
        UInt16 GetBitField1();

        System.Byte GetState_BitField2();

        UInt16 GetState_BitField3();

        /// <summary>
        /// IndexForSave is a signed int, while LocalUniqueID is unsigned 32-bit and vIndex and vTag
        /// are unsigned 16-bit.
        /// </summary>
        int GetState_IndexForSave();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();

        uint GetState_LocalUniqueID();

        /// <summary>
        /// vIndex and vTag hold at most 65535. A caller storing a larger int must cast it, and it
        /// wraps silently: 70000 cast to UInt16 becomes 4464.
        /// </summary>
        UInt16 GetState_vIndex();

        UInt16 GetState_vTag();

        void SetState_IndexForSave([In]int argValue);

        void SetState_vIndex([In]UInt16 argValue);

        void SetState_vTag([In]UInt16 argValue);

        /// <summary>
        /// InDRCCheck's setter is listed after the vIndex and vTag setters, not beside its getter;
        /// the slot order follows this listing.
        /// </summary>
        void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)]bool argValue);

        /// <summary>
        /// The Direct mask members are separate get/set pairs from the non-Direct mask members
        /// further down. Both groups use the same TMaskExpansionMode and int types, and each member
        /// is its own slot.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

        void SetState_PasteMaskExpansionModeDirect([In]RT_PCB.TMaskExpansionMode argValue);

        int GetState_PasteMaskManualExpansionDirect();

        void SetState_PasteMaskManualExpansionDirect([In]int argValue);

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

        void SetState_SolderMaskExpansionModeDirect([In]RT_PCB.TMaskExpansionMode argValue);

        int GetState_SolderMaskManualExpansionDirect();

        void SetState_SolderMaskManualExpansionDirect([In]int argValue);

        /// <summary>
        /// DMPrimitive has no setter here; the only members that accept an IPCBDM_Primitive are the
        /// InitAfterCreation overload and Init.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

        /// <summary>
        /// This group lists all six getters first and then the six setters. These setters carry no
        /// [In], which changes nothing, because by-value parameters are [In] by default.
        /// </summary>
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
        /// Enabled is split into a Direct variant and one variant for each of vNet, vPolygon,
        /// vComponent, vCoordinate and vDimension, each with its own getter and setter. The
        /// interface does not link them; any dependency between these flags lives in the
        /// implementer.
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

        /// <summary>
        /// The seven Enabled setters follow the seven getters in the same order, so each getter and
        /// its setter sit seven slots apart.
        /// </summary>
        void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)]bool argValue);

        void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)]bool argValue);

        void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.I1)]bool argValue);

        void SetProperty_Enabled_vPolygon([ In, MarshalAs(UnmanagedType.I1)]bool argValue);

        void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)]bool argValue);

        void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.I1)]bool argValue);

        void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)]bool argValue);

        /// <summary>
        /// DynamicDraw and DrawAsPreview use the Get_/Set_ prefix without Property or State, but
        /// they marshal like the other one-byte flags.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();

        void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)]bool argValue);

        /// <summary>
        /// UniqueID travels as a BSTR; a null BSTR arrives in managed code as a null string
        /// reference. The interop marshaler allocates and frees the BSTR on the managed side under
        /// COM ownership rules.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();

        void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)]string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();

        void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)]bool argValue);

        /// <summary>
        /// Propagation delay is a double, and the signature states no unit.
        /// </summary>
        double GetState_PropagationDelay();

        void SetState_PropagationDelay([In]double argValue);

        /// <summary>
        /// IsEmbeddedComponentCavity has a getter only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();

        /// <summary>
        /// PadOwner is a primitive interface in both directions; the setter passes its reference in
        /// one way.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// ObjectID comes back by value with no marshaling attribute, and this interface has no
        /// setter for it.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();

        /// <summary>
        /// The redraw-queue setter lacks [In], which makes no difference for a by-value bool; I1
        /// still keeps it one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();

        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)]bool argValue);

        /// <summary>
        /// The layer wrapper crosses by value in both directions with no marshaling attribute,
        /// unlike the interface-typed members around it.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();

        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        
        /// <summary>
        /// IsModified, the DRC error colour and the DRC state are read-only here. The colour is a
        /// plain uint, and the signature fixes neither its channel order nor its alpha.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();

        uint GetDRCErrorColor();

        RT_PCB.TDRCState GetDRCState();

        /// <summary>
        /// The enabled, manual-enabled, use-percent and manual-use-percent flags are each one byte,
        /// and the two percentages are doubles. The per-layer converters further down turn a
        /// percentage into an int expansion and back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();

        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)]bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();

        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)]bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();

        void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)]bool argValue);

        double GetState_PasteMaskPercent();

        void SetState_PasteMaskPercent([In]double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();

        void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)]bool argValue);

        double GetState_PasteMaskManualPercent();

        void SetState_PasteMaskManualPercent([In]double argValue);

        /// <summary>
        /// IsModifying has its own getter and setter, separate from the Begin/End/Cancel modify
        /// members further down.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();

        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)]bool argValue);

        /// <summary>
        /// Selection memory flags come back as one byte, whereas the per-index selection members
        /// near the top take an int index and a one-byte bool.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();

        void SetOperState_SelectionMemoryFlags(byte argValue);

        /// <summary>
        /// The back- and forward-connected primitive setters take interface pointers one way; the
        /// objects are shared with the callee, not copied.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

        void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

        void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// ConnectiveNode is a raw IntPtr like the native wrapper and vQuadTreeNode, with the same
        /// lack of lifetime tracking.
        /// </summary>
        System.IntPtr GetOperState_ConnectiveNode();

        void SetOperState_ConnectiveNode(System.IntPtr argValue);

        /// <summary>
        /// Preview colour is a uint and preview opacity is a float, the same types as
        /// SetState_Preview's argColor and argOpacity further down.
        /// </summary>
        uint GetOperState_PreviewColor();

        void SetOperState_PreviewColor(uint argValue);

        float GetOperState_PreviewOpacity();

        void SetOperState_PreviewOpacity(float argValue);

        /// <summary>
        /// The vPolygon, vComponent, vCoordinate, vDimension and vLibComponent getters and setters
        /// all exchange group interfaces. vNet's pair comes later, after the link members, not in
        /// this run.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

        void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();

        void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

        void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();

        void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

        void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation argValue);

        /// <summary>
        /// FFPGAPin is another raw IntPtr, with no interop ownership.
        /// </summary>
        System.IntPtr GetOperState_FFPGAPin();

        void SetOperState_FFPGAPin(System.IntPtr argValue);

        /// <summary>
        /// SubPolyIndex and UnionIndex further down are signed ints, so negative values pass
        /// through unchecked by the interface.
        /// </summary>
        int GetOperState_SubPolyIndex();

        void SetOperState_SubPolyIndex(int argValue);

        /// <summary>
        /// Deletion and touch timestamps are unsigned 32-bit; the creation timestamp's pair appears
        /// further down, after the vNet members.
        /// </summary>
        uint GetOperState_DeletionTimestamp();

        void SetOperState_DeletionTimestamp(uint argValue);

        uint GetOperState_TouchTimestamp();

        void SetOperState_TouchTimestamp(uint argValue);

        /// <summary>
        /// Violations is exchanged as a container interface. ViolationCount further down returns a
        /// count as a separate int call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

        void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)]AbstractContainer_intf.IContainerImplementation argValue);

        /// <summary>
        /// The shared union and its owner are separate get/set pairs. NewSharedUnion and
        /// NeedsToProcessSharedUnion further down take no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

        void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)]RT_PCB.IPCB_SharedUnion argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

        void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// The three link getters are followed by GetProperty_3DData and only then by the three
        /// link setters. 3DData has no setter here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

        void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);

        void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);

        void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();

        void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation argValue);

        int GetOperState_UnionIndex();

        void SetOperState_UnionIndex(int argValue);

        uint GetOperState_CreationTimestamp();

        void SetOperState_CreationTimestamp(uint argValue);

        /// <summary>
        /// Keepout restrictions pass as a set value by value; Get_KeepoutEnabled below is
        /// read-only, and InKeepoutRestriction further down tests against a caller-supplied set.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        void SetProperty_KeepoutRestrictions([In]RT_PCB.TKeepoutRestrictionsSet argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        /// <summary>
        /// The setter stores one boolean per int index with no range in the signature.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)]bool argExpressionResult);

        /// <summary>
        /// Get yields two separate one-byte booleans: the method's return value and
        /// argExpressionResult. The signature does not tie them together, so a caller reads each on
        /// its own.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)]out bool argExpressionResult);

        /// <summary>
        /// Clear takes no index and still reports a one-byte result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();


        void SwapLayerPairsForCustomMaskLayers();

        /// <summary>
        /// The custom pad shape export and import take the same parameter list interface one way;
        /// the list object itself can still be filled or read by the callee.
        /// </summary>
        void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);

        void Init([In, MarshalAs(UnmanagedType.Interface)]PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// The modify members take only flags and, for EndModify, an event pointer. Per their
        /// argument names, BeginModify chooses whether to push, CancelModify whether to pop, and
        /// EndCancelModify takes both a finish flag and a pop flag.
        /// </summary>
        void BeginModify([In, MarshalAs(UnmanagedType.I1)]bool argDoPushState);

        /// <summary>
        /// argEventData is a raw IntPtr, so nothing in the interface checks what it points to or
        /// who frees it.
        /// </summary>
        void EndModify([In]System.IntPtr argEventData);

        void CancelModify([In, MarshalAs(UnmanagedType.I1)]bool argDoPopState);

        void EndCancelModify([In, MarshalAs(UnmanagedType.I1)]bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)]bool argDoPopState);

        /// <summary>
        /// The Check variants mirror the four members above one for one with the same parameter
        /// types. CheckEndOrCancelModify names its first flag argIsFinishModify rather than
        /// argDoFinishModify.
        /// </summary>
        void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)]bool argDoPushState);

        void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)]bool argDoPopState);

        void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)]bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)]bool argDoPopState);

        void CheckEndModify([In]System.IntPtr argEventData);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// ViewableObjectID comes back by value; SetState_Default takes no argument.
        /// </summary>
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();

        void SetState_Default();

        /// <summary>
        /// Location is offered both as a point wrapper and as separate x and y ints. Getstate_x,
        /// Getstate_y, Setstate_x and Setstate_y use a lowercase s, and implementers must match
        /// that spelling exactly, because C# names are case-sensitive.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();

        int Getstate_x();

        int Getstate_y();

        void SetState_Location([In]RT_PCB.TCoordPointWrapper argLocation);

        void Setstate_x(int argx);

        void Setstate_y(int argy);

        /// <summary>
        /// The hit test takes plain int coordinates and returns a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);

        int ViolationCount();

        /// <summary>
        /// This and the next four variants share one shape: four ref ints in the order low X, low
        /// Y, high X, high Y. Which extent each reports is set by the implementer, and the caller
        /// must assign all four before each call.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY);

        void GetState_BoundingRectangleForSelection(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY);

        void GetState_BoundingRectangleChildren(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY);

        void GetState_BoundingRectangleForPainting(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY);

        void GetState_BoundingRectangleWithSolderMask(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY);

        /// <summary>
        /// Unlike the other variants, the per-layer one also returns a bool. The signature does not
        /// say whether the four coordinates are written when it returns false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(
            RT_PCB.TV7_LayerWrapper argL,
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();

        /// <summary>
        /// Import_FromUser takes the graphical interface as an object marshaled as an IUnknown
        /// pointer and returns a change scope. Of the three members that follow, only Execute takes
        /// that object and returns a scope.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)]object argGraphicalInterface);

        void Import_FromUser_PreProcess();

        RT_PCB.TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)]object argGraphicalInterface);

        void Import_FromUser_PostProcess();

        /// <summary>
        /// IsHidden, IsFreePrimitive and IsRedundent are argument-free one-byte queries.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();

        void RepositionInSpatialTree();

        /// <summary>
        /// SetState_XSizeYSize returns a one-byte bool, while SetState_LayersUsed below returns
        /// nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();

        void SetState_LayersUsed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();

        /// <summary>
        /// The primary-warehouse callbacks take no arguments, while the spatial ones take the board
        /// as a primitive interface.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();

        void On_CancelPrimaryWarehouseRegistration();

        void On_RegisterWithSpatialWarehouse(
            [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argBoard);

        void On_CancelSpatialWarehouseRegistration(
            [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// The collection is passed by ref, so the callee receives the caller's interface pointer
        /// and may hand back a different one. The caller should read its variable after the call
        /// instead of relying on a copy taken before it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// The InRect variants add a rectangle wrapper passed in one way, next to the same ref
        /// collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect(
            [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
            [In] RT_PCB.TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection(
            [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect(
            [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
            [In] RT_PCB.TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// Each closest-point query takes a location by value, writes its answer through ref ints,
        /// and returns a bool. The ref variables must be assigned first, and the signature does not
        /// say whether they are touched on a false return.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(
            int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(
            int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

        /// <summary>
        /// ClosestAnchor_Index returns an index, and AnchorIndexToCoord below turns such an index
        /// back into coordinates through two ref ints.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(
            int argLocX, int argLocY, ref int argAnchorIndex);

        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);

        /// <summary>
        /// HighLight, the invalidation call, and the hide/show pairs for net connects and jumpers
        /// all take no arguments and return nothing.
        /// </summary>
        void HighLight();

        void ConnectivelyInValidate();

        void HideNetConnects();

        void ShowNetConnects();

        void HideNetJumpers();

        void ShowNetJumpers();

        /// <summary>
        /// SetState_FromParameters and PrepareForParametricPlacement return a one-byte bool, while
        /// the Import_FromParameters family further down returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// All movement members take int coordinates. MoveByXY and FastMoveByXY share one signature
        /// and differ only in name and slot, and rotations take a double angle whose unit the
        /// signature does not state.
        /// </summary>
        void FreeRotate(int argx, int argy);

        void MoveByXY(int argx, int argy);

        void FastMoveByXY(int argx, int argy);

        void MoveToXY(int argx, int argy);

        void SetState_RotateBy(double argRotationAngle);

        /// <summary>
        /// Swap-to-other-side and mirror share one signature: an int axis and a mirror-operation
        /// enum.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_SwapLayerPairs();

        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

        /// <summary>
        /// The drag test takes a point as two ints and returns a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);

        /// <summary>
        /// The identifier, descriptor, detail and handle strings come back as BSTRs, each from its
        /// own argument-free slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Identifier();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DetailString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Handle();

        /// <summary>
        /// MaskIsDefinedOnLayer takes the layer wrapper by value with [In], which has no further
        /// effect on a by-value argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);

        void ResetIndex();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();

        /// <summary>
        /// Parameter import and export come in unversioned, Version3, 4, 6 and 7 forms, all taking
        /// the same parameter list one way. Only Export_ToParameters_Version3 returns a bool, and
        /// RequiredParamterSpace sits between the Version7 pair and the Version3 pair in slot
        /// order.
        /// </summary>
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// RequiredParamterSpace returns a plain int, and the signature states no unit.
        /// </summary>
        int RequiredParamterSpace();

        void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// ApplyPadTransformation returns a primitive interface and takes one flag;
        /// RevertPadTransformation takes nothing and returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)]bool argAplyExtendData);

        void RevertPadTransformation();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();

        /// <summary>
        /// The UseOwner getters return an object ID by value and a one-byte lock flag.
        /// </summary>
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();

        /// <summary>
        /// MaskExpansion returns an int for one mask layer, and HasMaskExpansion answers for the
        /// same kind of argument as a one-byte bool.
        /// </summary>
        int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

        void NormalizeComponentRotation();

        void RemoveFromGraphicalView();

        /// <summary>
        /// The paste and solder HasExpansion queries take no layer, unlike HasMaskExpansion above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();

        /// <summary>
        /// The caller supplies the container that receives results. [In] only stops the reference
        /// from being replaced, not the container object from being filled by the callee. Both
        /// flags travel as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs(
            [In, MarshalAs(UnmanagedType.Interface)]AbstractContainer_intf.IContainerImplementation argTouchingPrims,
            [In, MarshalAs(UnmanagedType.I1)]bool argIsLastState,
            [In, MarshalAs(UnmanagedType.I1)]bool argTreatViasAsTracks);

        /// <summary>
        /// GetTouchedPadVia takes a container of primitives to check and a layer, and returns
        /// nothing.
        /// </summary>
        void GetTouchedPadVia(
            [In, MarshalAs(UnmanagedType.Interface)]AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck,
            RT_PCB.TV7_LayerWrapper argLayer);

        /// <summary>
        /// SetState_Board takes the board as a primitive interface, like the spatial-warehouse
        /// callbacks.
        /// </summary>
        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// The Calculated getters are read-only. They return plain ints, the topology enum, a bool
        /// for paste-mask enabled, and the plane connect style enum.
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
        /// These two convert between a double percentage and an int expansion for one layer. They
        /// cannot be exact inverses, because the int result holds no fraction: an expansion of 12.5
        /// units must come back as a whole number.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

        /// <summary>
        /// Selected has one getter and two setters, SetProperty_Selected and SetSelectedBitField,
        /// each in its own slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();

        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)]bool argB);

        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();

        /// <summary>
        /// From here each flag is a one-byte getter named without a Get prefix, followed by its
        /// setter. DRCError's setter is named SetRealTimeDRCError.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimUsed();

        void SetPrimUsed([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DRCError();

        void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag1();

        void SetMiscFlag1([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag2();

        void SetMiscFlag2([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag3();

        void SetMiscFlag3([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool EnableDraw();

        void SetEnableDraw([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Moveable();

        void SetMoveable([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUserRouted();

        void SetUserRouted([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TearDrop();

        void SetTearDrop([MarshalAs(UnmanagedType.I1)]bool argB);

        /// <summary>
        /// Tenting has a combined flag plus top and bottom flags. Paste, test point and assembly
        /// test point have only top and bottom flags, and the argument-free Swap members further
        /// down touch related names.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting();

        void SetIsTenting([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Top();

        void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Bottom();

        void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Top();

        void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();

        void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Top();

        void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Bottom();

        void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();

        void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();

        void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)]bool argB);

        /// <summary>
        /// IsGroup and IsSmartUnion are read-only, while IsKeepout, AllowGlobalEdit, PolygonOutline
        /// and TempLocked each have a setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsGroup();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsKeepout();

        void SetIsKeepout([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSmartUnion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowGlobalEdit();

        void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PolygonOutline();

        void SetPolygonOutline([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TempLocked();

        void SetTempLocked([MarshalAs(UnmanagedType.I1)]bool argB);

        /// <summary>
        /// The In* membership flags each pair a one-byte getter with a setter, in the order board,
        /// polygon, component, net, coordinate, dimension, polygon unshelving.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InBoard();

        void SetInBoard([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygon();

        void SetInPolygon([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InComponent();

        void SetInComponent([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InNet();

        void SetInNet([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InCoordinate();

        void SetInCoordinate([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InDimension();

        void SetInDimension([MarshalAs(UnmanagedType.I1)]bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygonUnshelving();

        void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)]bool argB);

        /// <summary>
        /// IsElectricalPrim takes no argument, while IsSaveable is asked against a required file
        /// format version passed by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsElectricalPrim();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

        /// <summary>
        /// The highlight colour is a uint, like the DRC error colour, and the signature gives no
        /// channel layout.
        /// </summary>
        uint GetHighLightColor();

        /// <summary>
        /// The logical net, component and polygon come back as group interfaces, but the logical
        /// differential pair comes back as a primitive interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalNet();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalComponent();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalPolygon();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();

        /// <summary>
        /// The board origin is read as two separate ints.
        /// </summary>
        int GetBoardOriginX();

        int GetBoardOriginY();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DrawUsingViolationColor();

        /// <summary>
        /// HandleNeeded, CreateHandle and DestroyHandle take no arguments; the interface does not
        /// enforce any order among them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();

        void CreateHandle();

        void DestroyHandle();

        void ResetUniqueIds();

        void ResetGuids();

        /// <summary>
        /// Sets eight values in one call: an enable flag, a uint colour and float opacity of the
        /// same types as the OperState preview members, an int Z and height, and three floats named
        /// SX, SY and SZ.
        /// </summary>
        void SetState_Preview(
            [MarshalAs(UnmanagedType.I1)]bool argEnable,
            uint argColor,
            float argOpacity,
            int argZ,
            int argHeight,
            float argSX,
            float argSY,
            float argSZ);

        /// <summary>
        /// GatherConnectedNets writes into a caller-supplied container passed in one way.
        /// </summary>
        void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)]AbstractContainer_intf.IContainerImplementation argNetList);

        /// <summary>
        /// The three Swap members take no arguments and return nothing.
        /// </summary>
        void SwapAssemblyTestPoint();

        void SwapFabricationTestPoint();

        void SwapTenting();

        /// <summary>
        /// IsEqualTo and SameAs, further down, both take one primitive and return a bool, but they
        /// are separate slots with separate implementations.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();

        /// <summary>
        /// The forbidden layers come back as a layer set interface, while the default placement
        /// layer is returned as a layer wrapper by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();

        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

        /// <summary>
        /// The by-kind and by-kind-map members take the map first and the board last, and return a
        /// bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind(
            [In, MarshalAs(UnmanagedType.Interface)]RT_PCB.IMechanicalLayerKindMap argLayerMap,
            RT_PCB.TMechanicalLayerKind argKind,
            [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argBoard);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap(
            [In, MarshalAs(UnmanagedType.Interface)]RT_PCB.IMechanicalLayerKindMap argLayerMap,
            [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// TryReplaceLayerByLayer reverses that order, taking the board first and a layers map
        /// second, and returns nothing.
        /// </summary>
        void TryReplaceLayerByLayer(
            [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argBoard,
            [In, MarshalAs(UnmanagedType.Interface)]RT_PCB.ILayersMap argLayerMap);

        /// <summary>
        /// SwitchOnManualExpansionMode takes a layer wrapper by value and returns nothing.
        /// </summary>
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

        /// <summary>
        /// DMGeometricPrimitive returns a geometric-primitive interface; GetProperty_DMPrimitive
        /// returns the broader primitive type from its own slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

        /// <summary>
        /// ApplyPadSpecificProperties takes a pad as a primitive interface, one way.
        /// </summary>
        void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPad);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSplitPlaneRegion();

        void SetKeepoutIfPrimOnKeepOutLayer();

        /// <summary>
        /// HelpObjectIDStrings returns a single BSTR, not a list type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string HelpObjectIDStrings();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsData3DDefined();

        /// <summary>
        /// NewSharedUnion and NeedsToProcessSharedUnion take no arguments, unlike the shared-union
        /// setters earlier, which take an interface.
        /// </summary>
        void NewSharedUnion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();

        /// <summary>
        /// ExpandPrimitive hands the callee a procedure interface to call back; the interface does
        /// not say how many times.
        /// </summary>
        void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IProcPrimitive argProc);

        /// <summary>
        /// HandleBeforeClear and HandleClear are two argument-free slots; the interface does not
        /// enforce calling one before the other.
        /// </summary>
        void HandleBeforeClear();

        void HandleClear();

        /// <summary>
        /// The two scope expressions are BSTRs with separate getters and setters. The evaluator
        /// reset and update members further down are separate calls, so setting an expression is
        /// not tied to them by the interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope1Expression();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope2Expression();

        void SetProperty_Scope1Expression([In, MarshalAs(UnmanagedType.BStr)]string argValue);

        void SetProperty_Scope2Expression([In, MarshalAs(UnmanagedType.BStr)]string argValue);

        /// <summary>
        /// The rule-system rule is exchanged as an interface pointer in both directions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();

        void SetProperty_RSRule([In, MarshalAs(UnmanagedType.Interface)]PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);

        /// <summary>
        /// TmpPriority and Priority(), further down, both return UInt16, but they are separate
        /// slots.
        /// </summary>
        UInt16 GetProperty_TmpPriority();

        void SetProperty_TmpPriority([In]UInt16 argValue);

        /// <summary>
        /// DRCEnabled and RuleEnabled, further down, are separate one-byte flags with their own
        /// getters and setters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DRCEnabled();

        void SetProperty_DRCEnabled([In, MarshalAs(UnmanagedType.I1)]bool argValue);

        /// <summary>
        /// RestoringPushedState is read-only here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_RestoringPushedState();

        /// <summary>
        /// The rule properties list their getters for comment, defined-by-logical-document,
        /// is-advanced, layer kind, name and passed count first, then setters in the same order.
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

        void SetProperty_Comment([In, MarshalAs(UnmanagedType.BStr)]string argValue);

        void SetProperty_DefinedByLogicalDocument([In, MarshalAs(UnmanagedType.I1)]bool argValue);

        void SetProperty_IsAdvanced([In, MarshalAs(UnmanagedType.I1)]bool argValue);

        void SetProperty_LayerKind([In]RT_PCB.TRuleLayerKind argValue);

        void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)]string argValue);

        void SetProperty_PassedCount([In]int argValue);

        /// <summary>
        /// State data travels as a BSTR in both directions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Data();

        void SetState_Data([In, MarshalAs(UnmanagedType.BStr)]string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_RuleEnabled();

        void SetProperty_RuleEnabled([In, MarshalAs(UnmanagedType.I1)]bool argValue);

        /// <summary>
        /// The custom rule-set id and its import/export name are separate BSTR properties, each
        /// with a getter and a setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetId();

        void SetProperty_CustomRuleSetId([In, MarshalAs(UnmanagedType.BStr)]string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetName_ImportExport();

        void SetProperty_CustomRuleSetName_ImportExport([In, MarshalAs(UnmanagedType.BStr)]string argValue);

        /// <summary>
        /// Initialize takes another rule implementation one way; the signature alone does not show
        /// what is taken from it.
        /// </summary>
        void Initialize([In, MarshalAs(UnmanagedType.Interface)]Rule_Abstract_intf.IRuleImplementation argSourceRule);

        /// <summary>
        /// Both scope-kind checks take the same enum by value and return a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindIsValid(RT_PCB.TScopeKind argScopeKind);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindFrameIsValid(RT_PCB.TScopeKind argScopeKind);

        RT_PCB.TUnit GetDisplayUnit();

        UInt16 Priority();

        /// <summary>
        /// BeginChange passes the rule set by plain ref, so the callee can write back into the
        /// caller's variable. EndChange marks the same parameter [In], declaring it input-only for
        /// marshaling, and a caller can pass one variable to both.
        /// </summary>
        void BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);

        void EndChange([In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWhatsThisHelpString();

        /// <summary>
        /// Scope1Includes and Scope2Includes test one primitive each; SubscopeMatches and
        /// CheckBinaryScope take a pair, and CheckUnaryScope takes one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope1Includes([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope2Includes([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SubscopeMatches([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckBinaryScope([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckUnaryScope([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP);

        /// <summary>
        /// CollisionExpansion is a plain int with no unit in the signature.
        /// </summary>
        int GetState_CollisionExpansion();

        /// <summary>
        /// The descriptor strings come back as BSTRs. The descriptor, attributes and violation
        /// variants take their subjects as arguments, while the summary and scope variants take
        /// none.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DataSummaryString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorStringEx([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ScopeDescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AttributesDescriptorString([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ViolationDescriptorString([In, MarshalAs(UnmanagedType.Interface)]GenericViolation_intf.IViolationImplementation argV);

        /// <summary>
        /// GetGridEntryValue takes an int index and two RT_PCB.IPCB_Primitive arguments, while the
        /// numbered grid-entry members further down take Datalib0_intf primitive types; the two
        /// families are not interchangeable in signature.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntryValue(
            int argi,
            [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP1,
            [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP2);

        /// <summary>
        /// This variant adds a one-byte force-dialog flag to Import_FromUser_Execute's arguments
        /// and returns the same change-scope type.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation([In, MarshalAs(UnmanagedType.Interface)]object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)]bool argForceDialog);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SameAs([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP);

        /// <summary>
        /// ActualCheck returns a container interface built from the two primitives passed in; the
        /// signature does not say whether it can be empty or null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation ActualCheck([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP2);

        void ResetCache();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSearchKeywords();

        /// <summary>
        /// NetScope and RuleKind pass their enums by value in both directions.
        /// </summary>
        RT_PCB.TNetScope GetProperty_NetScope();

        void SetProperty_NetScope(RT_PCB.TNetScope argValue);

        RT_PCB.TRuleKind GetProperty_RuleKind();

        void SetProperty_RuleKind(RT_PCB.TRuleKind argValue);

        /// <summary>
        /// FillHighlightParameters writes into a caller-supplied parameter list for the given pair
        /// of primitives.
        /// </summary>
        void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitiveIsAllowedByRule([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// The reset members take nothing, and the update members take an int post index with no
        /// range in the signature.
        /// </summary>
        void ResetScope1Evaluator();

        void ResetScope2Evaluator();

        void UpdateScope1Evaluator(int argPostIndex);

        void UpdateScope2Evaluator(int argPostIndex);

        /// <summary>
        /// Entries 0, 5, 6 and 7 take no arguments, while entries 1 to 4 take the two primitives,
        /// so the caller must pick the signature by entry number.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry0Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry1Value(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry2Value(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry3Value(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry4Value(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry5Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry6Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry7Value();

        // ConfinementConstraint's functions

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IncludeInFormatCopy();

        /// <summary>
        /// GetState_Kind and SetState_Kind pass the TConfinementStyle enum by value;
        /// IncludeInFormatCopy and LockComponents are one-byte flags.
        /// </summary>
        RT_PCB.TConfinementStyle GetState_Kind();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockComponents();
        
        /// <summary>
        /// The region is typed by IConfinementRegionImplementation, named without a namespace, so
        /// it resolves within Rule_Confinement_intf.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IConfinementRegionImplementation GetState_Region();

        /// <summary>
        /// The confinement setters follow their getters in the same order: format copy, kind, lock
        /// components, region.
        /// </summary>
        void SetState_IncludeInFormatCopy([In, MarshalAs(UnmanagedType.I1)]bool argValue);

        void SetState_Kind([In]RT_PCB.TConfinementStyle argValue);

        void SetState_LockComponents([In, MarshalAs(UnmanagedType.I1)]bool argValue);

        void SetState_Region([In, MarshalAs(UnmanagedType.Interface)]IConfinementRegionImplementation argValue);

        /// <summary>
        /// CreateKeepOutFence takes a container of primitives one way; the callee can still read or
        /// fill that container object.
        /// </summary>
        void CreateKeepOutFence([In, MarshalAs(UnmanagedType.Interface)]AbstractContainer_intf.IContainerImplementation argPrimitives);

        /// <summary>
        /// AddRoomFenceToBoard and RemoveRoomFenceFromBoard share one signature, a board
        /// implementation and a container, and differ only in name and slot.
        /// </summary>
        void AddRoomFenceToBoard(
            [In, MarshalAs(UnmanagedType.Interface)]Boardobj_intf.IBoardImplementation argBoard,
            [In, MarshalAs(UnmanagedType.Interface)]AbstractContainer_intf.IContainerImplementation argPrimitives);

        void RemoveRoomFenceFromBoard(
            [In, MarshalAs(UnmanagedType.Interface)]Boardobj_intf.IBoardImplementation argBoard,
            [In, MarshalAs(UnmanagedType.Interface)]AbstractContainer_intf.IContainerImplementation argPrimitives);

        /// <summary>
        /// PostprocessPlacement takes only the board implementation.
        /// </summary>
        void PostprocessPlacement([In, MarshalAs(UnmanagedType.Interface)]Boardobj_intf.IBoardImplementation argBoard);

        /// <summary>
        /// RedefineShape takes RT_PCB board and graphical-view interfaces, while RedefineShapeImpl
        /// takes the Boardobj_intf board and a graphical-interface type. Each is its own slot, and
        /// callers holding one set of types cannot call the other.
        /// </summary>
        void RedefineShape(
            [In, MarshalAs(UnmanagedType.Interface)]RT_PCB.IPCB_Board argBoard,
            [In, MarshalAs(UnmanagedType.Interface)]RT_PCB.IPCB_GraphicalView argGraphicalView);

        void RedefineShapeImpl(
            [In, MarshalAs(UnmanagedType.Interface)]Boardobj_intf.IBoardImplementation argBoard,
            [In, MarshalAs(UnmanagedType.Interface)]GraphicalInterface.IPCBGraphicalViewInterface argGraphicalInterface);

        /// <summary>
        /// As the last member it holds the final vtable slot; only members appended after it leave
        /// every existing slot unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ArrangeComponents();
    }
}
