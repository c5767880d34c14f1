/*
 * Declares a COM-visible interface, identified by a fixed IID and derived from IUnknown, through
 * which native and managed code call one rule primitive's implementation across the interop
 * boundary. The runtime builds the vtable from the members declared here in source order, and the
 * inherited interfaces add no slots of their own, so the slot layout is exactly this list from top
 * to bottom. The members cover several areas: wrapper linkage, primitive state and flag accessors,
 * geometry queries and transforms, parameter import and export, modification brackets, rule scope
 * and check calls, and grid and descriptor strings. Booleans cross as single bytes, strings as
 * BSTRs, and object references as COM interface pointers, so the native side must match these
 * widths and types exactly.
 */
using System;
using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.GeometricPrimitive;
using PCBDataModel.Interfaces.Primitive;
using PCBRuleSystem.Interfaces.Rule;

namespace Rule_SMDToCorner_intf
{
  /// <summary>
  /// QueryInterface callers ask for this interface by the IID below, so changing it cuts off any
  /// native code that holds the old value. InterfaceIsIUnknown gives a plain IUnknown vtable with
  /// no IDispatch slots, so every call binds by slot position, never by name.
  /// </summary>
  [Guid("0c342b10-ab3d-58e6-b352-e4ac90a71f80")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface ISMDToCornerConstraintImplementation : Rule_Abstract_intf.IRuleImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
  {
    /// <summary>
    /// nint crosses the boundary unmarshaled as a pointer-sized value, 4 bytes in a 32-bit process
    /// and 8 in a 64-bit one, and the runtime neither tracks nor frees whatever it refers to.
    /// </summary>
    nint GetOrCreateNativeWrapper();

    /// <summary>
    /// Takes the same pointer-sized kind of value that GetOrCreateNativeWrapper returns, passed by
    /// value with no marshaling.
    /// </summary>
    void SetNativeWrapper(nint argValue);

    /// <summary>
    /// On a System.Object return, UnmanagedType.Interface behaves like UnmanagedType.IUnknown, so
    /// the result arrives as an IUnknown pointer and the runtime wraps it for managed use.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();

    /// <summary>
    /// The reference goes in as an IUnknown pointer, and [In] means the marshaler does not copy a
    /// replaced reference back to the caller.
    /// </summary>
    void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);

    /// <summary>
    /// I1 sends the flag as one byte. Without it, a bool in a COM interface method defaults to a
    /// two-byte VARIANT_BOOL, and the native side would read the wrong width.
    /// </summary>
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

    /// <summary>
    /// The marshaler maps a null interface pointer to a null reference, so callers must allow for a
    /// null result here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

    /// <summary>
    /// vQuadTreeNode is another raw pointer-sized value, paired with the setter at the next slot,
    /// and the runtime takes no ownership of what it addresses.
    /// </summary>
    nint GetProperty_vQuadTreeNode();

    void SetProperty_vQuadTreeNode([In] nint argValue);

    /// <summary>
    /// Returns an IContainedObjectImplementation. Replicate_IPrimitiveImplementation further down
    /// takes the same copy-mode argument but sits in its own slot and returns
    /// IPrimitiveImplementation.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

    /// <summary>
    /// The target is passed as an interface pointer, so the callee can change the target object
    /// itself even though [In] stops a replaced reference from coming back.
    /// </summary>
    void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

    void PushSelfOnly();

    /// <summary>
    /// BeginModify's argDoPushState and CancelModify's argDoPopState, further down, are flags whose
    /// names refer to this push and pop pair.
    /// </summary>
    void PushState(RT_PCB.TCopyMode argCopyMode);

    void PopState();

    void ClearLastState();

    /// <summary>
    /// All four coordinates are ref ints. The caller must pass assigned variables, and because int
    /// is blittable their addresses go straight to the callee, which writes the results into them.
    /// Get_BoundingRectangle at the next slot returns a rectangle value instead.
    /// </summary>
    void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

    /// <summary>
    /// The two InitAfterCreation overloads take two consecutive slots in this order. COM has no
    /// overloading, so native code tells them apart only by position.
    /// </summary>
    void InitAfterCreation();

    void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

    void SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// Guid is a 16-byte blittable struct, so it is returned and passed by value with no
    /// conversion.
    /// </summary>
    Guid GetGuid();

    void SetGuid([In] Guid argGuid);

    /// <summary>
    /// The mask widths here (ushort, byte, ushort) match GetBitField1, GetState_BitField2 and
    /// GetState_BitField3 below. A changed width on one side would misalign the native read.
    /// </summary>
    void SetBitField1(ushort argMask);

    void SetBitField2(byte argMask);

    void SetBitField3(ushort argMask);

    /// <summary>
    /// The memory index is a plain int, and the signature sets no range for it.
    /// GetOperState_SelectionMemoryFlags further down exposes a byte of flags alongside.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_InSelectionMemory(int argMemoryIndex);

    void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsPreRoute();

    void SetProperty_IsPreRoute([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_DanglingEnd1();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_DanglingEnd2();

    void SetProperty_DanglingEnd1([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetProperty_DanglingEnd2([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ForceHollowDashedDraw();

    void SetProperty_ForceHollowDashedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ForceHollowHatchedDraw();

    void SetProperty_ForceHollowHatchedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_WasInBoard();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_InBackground();

    void SetProperty_InBackground([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// IMechanicalLayerKindMap travels as an interface pointer in both directions.
    /// TryReplaceLayerByKind and TryReplaceLayerByKindMap further down take the same interface
    /// type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

    void SetState_LayerKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

    /// <summary>
    /// GetBitField1 carries no State_ prefix, unlike its two siblings. The slot position, not the
    /// name, is what native code binds to.
    /// </summary>
    ushort GetBitField1();

    byte GetState_BitField2();

    ushort GetState_BitField3();

    int GetState_IndexForSave();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_InDRCCheck();

    /// <summary>
    /// The local unique ID is an unsigned 32-bit value. GetProperty_UniqueID further down returns a
    /// BSTR and is a separate member.
    /// </summary>
    uint GetState_LocalUniqueID();

    ushort GetState_vIndex();

    ushort GetState_vTag();

    void SetState_IndexForSave([In] int argValue);

    void SetState_vIndex([In] ushort argValue);

    void SetState_vTag([In] ushort argValue);

    void SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The Direct mask accessors here and the plain mask accessors below are separate slots with
    /// the same value types, so both sets must stay in place.
    /// </summary>
    RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

    void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

    int GetState_PasteMaskManualExpansionDirect();

    void SetState_PasteMaskManualExpansionDirect([In] int argValue);

    RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

    void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

    int GetState_SolderMaskManualExpansionDirect();

    void SetState_SolderMaskManualExpansionDirect([In] int argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_Primitive GetProperty_DMPrimitive();

    /// <summary>
    /// The plain paste and solder mask getters return int expansions and TMaskExpansionMode values,
    /// matching the types of the Direct accessors above.
    /// </summary>
    int GetState_PasteMaskExpansion();

    int GetState_PasteMaskManualExpansion();

    RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();

    int GetState_SolderMaskExpansion();

    int GetState_SolderMaskManualExpansion();

    RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

    /// <summary>
    /// These setters omit [In], but by-value parameters are marshaled in only by default, so they
    /// marshal the same way as the [In] setters elsewhere.
    /// </summary>
    void SetState_PasteMaskExpansion(int argValue);

    void SetState_PasteMaskManualExpansion(int argValue);

    void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

    void SetState_SolderMaskExpansion(int argValue);

    void SetState_SolderMaskManualExpansion(int argValue);

    void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

    /// <summary>
    /// Seven Enabled getters (plain, Direct, vNet, vPolygon, vComponent, vCoordinate, vDimension)
    /// are followed by seven setters in the same order. Both groups must keep that order.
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

    void SetProperty_Enabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetProperty_Enabled_Direct([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetProperty_Enabled_vNet([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetProperty_Enabled_vPolygon([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetProperty_Enabled_vComponent([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetProperty_Enabled_vCoordinate([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetProperty_Enabled_vDimension([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_DynamicDraw();

    void Set_DynamicDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The callee allocates the returned BSTR. The marshaler copies it into a managed string and
    /// then frees it, so nothing is left for the caller to release.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_UniqueID();

    /// <summary>
    /// For an [In] BSTR, the marshaler allocates the native string for the call and frees it
    /// afterwards, so native code that keeps the text must copy it.
    /// </summary>
    void SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_DrawAsPreview();

    void Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The propagation delay crosses as an 8-byte double with no conversion.
    /// </summary>
    double GetState_PropagationDelay();

    void SetState_PropagationDelay([In] double argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsEmbeddedComponentCavity();

    /// <summary>
    /// The pad owner getter and setter pass IPrimitiveImplementation pointers, and a null pointer
    /// maps to a null reference.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

    void SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    RT_PCB.TObjectId GetInstance_ObjectID();

    /// <summary>
    /// SetQueuedForRedraw and other setters in this file leave out [In] on their bool. The I1
    /// attribute alone fixes the one-byte width.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetQueuedForRedraw();

    void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

    RT_PCB.TV7_LayerWrapper GetInstance_Layer();

    void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsModified();

    /// <summary>
    /// The DRC error colour is returned as an unsigned 32-bit integer. The signature gives no
    /// channel layout for it.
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

    void SetState_PasteMaskUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Paste mask percentages are doubles, separate from the int expansions above.
    /// GetState_MaskExpansionFromPercentageOnLayer converts between the two kinds of value.
    /// </summary>
    double GetState_PasteMaskPercent();

    void SetState_PasteMaskPercent([In] double argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PasteMaskManualUsePercent();

    void SetState_PasteMaskManualUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    double GetState_PasteMaskManualPercent();

    void SetState_PasteMaskManualPercent([In] double argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetOperState_IsModifying();

    void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The selection memory flags fit in a single byte.
    /// </summary>
    byte GetOperState_SelectionMemoryFlags();

    void SetOperState_SelectionMemoryFlags(byte argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

    void SetOperState_BackConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

    void SetOperState_ForwardConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// ConnectiveNode is another pointer-sized value that the runtime does not track.
    /// </summary>
    nint GetOperState_ConnectiveNode();

    void SetOperState_ConnectiveNode(nint argValue);

    uint GetOperState_PreviewColor();

    void SetOperState_PreviewColor(uint argValue);

    /// <summary>
    /// Preview opacity crosses as a 4-byte float, the same type SetState_Preview takes for its
    /// opacity and scale arguments.
    /// </summary>
    float GetOperState_PreviewOpacity();

    void SetOperState_PreviewOpacity(float argValue);

    /// <summary>
    /// Each group getter and setter pair (vPolygon, vComponent, vCoordinate, vDimension,
    /// vLibComponent) passes IGroupImplementation pointers. vNet's pair sits lower down, after the
    /// V-link accessors.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

    void SetOperState_vPolygon([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vComponent();

    void SetOperState_vComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

    void SetOperState_vCoordinate([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vDimension();

    void SetOperState_vDimension([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

    void SetOperState_vLibComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    /// <summary>
    /// FFPGAPin is a raw pointer-sized value, passed like the other nint members.
    /// </summary>
    nint GetOperState_FFPGAPin();

    void SetOperState_FFPGAPin(nint argValue);

    int GetOperState_SubPolyIndex();

    void SetOperState_SubPolyIndex(int argValue);

    /// <summary>
    /// Deletion, touch and creation timestamps are all unsigned 32-bit values. The creation pair
    /// sits further down, after the union index.
    /// </summary>
    uint GetOperState_DeletionTimestamp();

    void SetOperState_DeletionTimestamp(uint argValue);

    uint GetOperState_TouchTimestamp();

    void SetOperState_TouchTimestamp(uint argValue);

    /// <summary>
    /// The violations container is exchanged as an interface pointer, so the caller and the callee
    /// see the same container object.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

    void SetOperState_Violations([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

    void SetOperState_vSharedUnion([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

    void SetOperState_SharedUnionOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// The three V-link getters come first, then the 3D data getter, then the three setters. The
    /// getters and setters are not adjacent, and that order is part of the slot layout.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

    [return: MarshalAs(UnmanagedType.Interface)]
    AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

    void SetProperty_VNext([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    void SetProperty_VPrev([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    void SetProperty_VTail([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vNet();

    void SetOperState_vNet([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    /// <summary>
    /// The union index is a plain int. GetOperState_SubPolyIndex above is a separate int in its own
    /// slot.
    /// </summary>
    int GetOperState_UnionIndex();

    void SetOperState_UnionIndex(int argValue);

    uint GetOperState_CreationTimestamp();

    void SetOperState_CreationTimestamp(uint argValue);

    /// <summary>
    /// TKeepoutRestrictionsSet is passed and returned by value. InKeepoutRestriction further down
    /// takes the same type as its argument.
    /// </summary>
    RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

    void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_KeepoutEnabled();

    /// <summary>
    /// Results are set per int index as one-byte booleans.
    /// </summary>
    void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

    /// <summary>
    /// Two values come back: the method's own return byte and the out byte argExpressionResult. The
    /// caller need not initialize the out variable before the call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

    [return: MarshalAs(UnmanagedType.I1)]
    bool ExpressionResults_Clear();

    void SwapLayerPairsForCustomMaskLayers();

    void Export_ToParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Import_FromParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Init([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);

    /// <summary>
    /// BeginModify, EndModify, CancelModify and EndCancelModify each have a Check-prefixed
    /// counterpart right after them. EndModify and CheckEndModify take a pointer-sized event value
    /// that the runtime passes untouched.
    /// </summary>
    void BeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);

    void EndModify([In] nint argEventData);

    void CancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

    void EndCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

    void CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);

    void CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

    void CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

    void CheckEndModify([In] nint argEventData);

    /// <summary>
    /// C# cannot overload by return type alone, so this primitive-typed Replicate takes a different
    /// name and its own slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

    RT_PCB.TViewableObjectID GetState_ViewableObjectID();

    void SetState_Default();

    /// <summary>
    /// Location is available both as a point value and as the separate Getstate_x and Getstate_y
    /// accessors, each pair in its own slots.
    /// </summary>
    RT_PCB.TCoordPointWrapper GetState_Location();

    int Getstate_x();

    int Getstate_y();

    void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);

    void Setstate_x(int argx);

    void Setstate_y(int argy);

    /// <summary>
    /// The hit test receives integer board coordinates by value and answers with a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_StrictHitTest(int argHitX, int argHitY);

    int ViolationCount();

    /// <summary>
    /// These bounding rectangle variants follow the same four-ref-int convention as
    /// GetState_BoundingRectangle. The caller passes assigned variables, and the callee writes into
    /// them.
    /// </summary>
    void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    /// <summary>
    /// This layer-specific variant also returns a bool, so a caller should not assume the ref
    /// coordinates were written unless it knows what a false return means.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ObjectIDString();

    /// <summary>
    /// The graphical interface argument is a bare object marshaled as IUnknown.
    /// Import_FromUser_Execute and Import_FromUser_Execute_IRuleImplementation take the same
    /// argument type.
    /// </summary>
    RT_PCB.TChangeScope Import_FromUser([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

    /// <summary>
    /// PreProcess, Execute and PostProcess are three adjacent slots. Their order here fixes their
    /// vtable positions.
    /// </summary>
    void Import_FromUser_PreProcess();

    RT_PCB.TChangeScope Import_FromUser_Execute([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

    void Import_FromUser_PostProcess();

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsHidden();

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsFreePrimitive();

    void RepositionInSpatialTree();

    [return: MarshalAs(UnmanagedType.I1)]
    bool SetState_XSizeYSize();

    void SetState_LayersUsed();

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsRedundent();

    void On_RegisterWithPrimaryWarehouse();

    void On_CancelPrimaryWarehouseRegistration();

    void On_RegisterWithSpatialWarehouse([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    void On_CancelSpatialWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    /// <summary>
    /// A ref interface parameter passes a pointer to the caller's interface pointer, so the callee
    /// may replace the caller's reference. The variable must be assigned before the call, but it
    /// may hold null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

    /// <summary>
    /// The rectangle-limited variants add a TCoordRectWrapper passed by value after the ref
    /// collection.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

    [return: MarshalAs(UnmanagedType.I1)]
    bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

    [return: MarshalAs(UnmanagedType.I1)]
    bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

    [return: MarshalAs(UnmanagedType.I1)]
    bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

    /// <summary>
    /// The hot spot and anchor lookups take a location by value and write results through ref ints,
    /// with the success of the lookup reported in the returned byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

    [return: MarshalAs(UnmanagedType.I1)]
    bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

    /// <summary>
    /// ClosestAnchor_Index and AnchorIndexToCoord both work with an int anchor index, written by
    /// the first and read by the second.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);

    [return: MarshalAs(UnmanagedType.I1)]
    bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);

    void HighLight();

    void ConnectivelyInValidate();

    void HideNetConnects();

    void ShowNetConnects();

    void HideNetJumpers();

    void ShowNetJumpers();

    /// <summary>
    /// These parameter-list methods pass an IParameterList as an interface pointer, so entries the
    /// callee adds or reads act on the caller's list object.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    [return: MarshalAs(UnmanagedType.I1)]
    bool PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// The move and rotate calls take integer coordinates. The rotation angles in SetState_RotateBy
    /// and SetState_RotateAroundXY are doubles.
    /// </summary>
    void FreeRotate(int argx, int argy);

    void MoveByXY(int argx, int argy);

    void FastMoveByXY(int argx, int argy);

    void MoveToXY(int argx, int argy);

    void SetState_RotateBy(double argRotationAngle);

    /// <summary>
    /// The swap and mirror calls take an int axis and a TMirrorOperation by value.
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
    /// The versioned import and export pairs (unversioned, 4, 6, 7, then 3) occupy slots in this
    /// order, so adding a version anywhere but at the end of the interface shifts later slots.
    /// </summary>
    void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Import_FromParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Export_ToParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Import_FromParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Export_ToParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Import_FromParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Export_ToParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// RequiredParamterSpace keeps its spelling, because native code binds by slot, not by name.
    /// </summary>
    int RequiredParamterSpace();

    void Import_FromParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// Only the Version3 export returns a bool; the other exports return nothing.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool Export_ToParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// ApplyPadTransformation returns a primitive pointer, and RevertPadTransformation at the next
    /// slot takes no arguments.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

    void RevertPadTransformation();

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsRoom();

    RT_PCB.TObjectId GetState_ObjectIdUseOwner();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_LockedUseOwner();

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
    /// The container is an interface pointer, so anything the callee puts into it is visible to the
    /// caller even though the parameter is [In]. [In] governs only the reference itself.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In][MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

    void GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

    void SetState_Board([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    /// <summary>
    /// The calculated getters return plain ints, except Topology and PowerPlaneConnectStyle, which
    /// return their own types, and PasteMaskEnabled, which returns a one-byte bool.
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
    /// These two convert in opposite directions on a given layer: a double percentage into an int
    /// expansion, and an int expansion into a double percentage.
    /// </summary>
    int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

    double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Selected();

    /// <summary>
    /// SetProperty_Selected and SetSelectedBitField are separate slots that both take a one-byte
    /// bool.
    /// </summary>
    void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

    void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);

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

    /// <summary>
    /// The tenting, paste and test point flags come as getter and setter pairs, each passing a
    /// one-byte bool. SwapTenting, SwapAssemblyTestPoint and SwapFabricationTestPoint further down
    /// take no arguments.
    /// </summary>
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
    /// The required file format version is passed by value, and the answer comes back as a one-byte
    /// bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

    uint GetHighLightColor();

    /// <summary>
    /// The logical net, component and polygon getters return IGroupImplementation.
    /// GetLogicalDifferentialPair returns IPrimitiveImplementation instead.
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

    void CreateHandle();

    void DestroyHandle();

    void ResetUniqueIds();

    void ResetGuids();

    /// <summary>
    /// Eight arguments cross in this exact order: a one-byte flag, a uint colour, a float opacity,
    /// two ints, and three floats. Native code reads them positionally, so reordering them would
    /// scramble the values.
    /// </summary>
    void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

    void GatherConnectedNets([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

    void SwapAssemblyTestPoint();

    void SwapFabricationTestPoint();

    void SwapTenting();

    /// <summary>
    /// IsEqualTo here and SameAs further down both compare against one primitive pointer, but they
    /// are distinct slots.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    [return: MarshalAs(UnmanagedType.I1)]
    bool HasOwnPropertiesDialog();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_LayerSet GetForbiddenLayers();

    RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

    /// <summary>
    /// The layer map and the board are both interface pointers. The TMechanicalLayerKind value is
    /// passed by value between them.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool TryReplaceLayerByKind([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    [return: MarshalAs(UnmanagedType.I1)]
    bool TryReplaceLayerByKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    /// <summary>
    /// TryReplaceLayerByLayer puts the board first and the ILayersMap second, the reverse of the
    /// two slots above, and returns nothing.
    /// </summary>
    void TryReplaceLayerByLayer([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

    void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_GeometricPrimitive DMGeometricPrimitive();

    [return: MarshalAs(UnmanagedType.I1)]
    bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

    void ApplyPadSpecificProperties([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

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

    void ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

    void HandleBeforeClear();

    void HandleClear();

    /// <summary>
    /// The scope expressions cross as BSTRs. Scope1Includes and Scope2Includes further down take
    /// one primitive each, and the Update evaluators take an int post index.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_Scope1Expression();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_Scope2Expression();

    void SetProperty_Scope1Expression([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    void SetProperty_Scope2Expression([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    /// <summary>
    /// The RSRule accessor pair exchanges an IPCBDM_Rule interface pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_Rule GetProperty_RSRule();

    void SetProperty_RSRule([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_Rule argValue);

    /// <summary>
    /// TmpPriority is an unsigned 16-bit value, the same width Priority returns further down.
    /// </summary>
    ushort GetProperty_TmpPriority();

    void SetProperty_TmpPriority([In] ushort argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_DRCEnabled();

    void SetProperty_DRCEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_RestoringPushedState();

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

    void SetProperty_Comment([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    void SetProperty_DefinedByLogicalDocument([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetProperty_IsAdvanced([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetProperty_LayerKind([In] RT_PCB.TRuleLayerKind argValue);

    void SetProperty_Name([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    void SetProperty_PassedCount([In] int argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Data();

    void SetState_Data([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_RuleEnabled();

    void SetProperty_RuleEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_CustomRuleSetId();

    void SetProperty_CustomRuleSetId([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_CustomRuleSetName_ImportExport();

    void SetProperty_CustomRuleSetName_ImportExport([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    /// <summary>
    /// The source rule arrives as an IRuleImplementation pointer, so the callee reads from the
    /// caller's live rule object rather than a copy.
    /// </summary>
    void Initialize([In][MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argSourceRule);

    [return: MarshalAs(UnmanagedType.I1)]
    bool ScopeKindIsValid(RT_PCB.TScopeKind argScopeKind);

    [return: MarshalAs(UnmanagedType.I1)]
    bool ScopeKindFrameIsValid(RT_PCB.TScopeKind argScopeKind);

    RT_PCB.TUnit GetDisplayUnit();

    ushort Priority();

    /// <summary>
    /// BeginChange takes the rule set by ref, so it may write into the caller's variable.
    /// EndChange's [In] ref asks the marshaler to send the value in only, with no copy-back
    /// requested.
    /// </summary>
    void BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);

    void EndChange([In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetWhatsThisHelpString();

    /// <summary>
    /// The scope checks take one primitive (Scope1Includes, Scope2Includes, CheckUnaryScope) or two
    /// (SubscopeMatches, CheckBinaryScope) and return one-byte bools.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool Scope1Includes([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

    [return: MarshalAs(UnmanagedType.I1)]
    bool Scope2Includes([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

    [return: MarshalAs(UnmanagedType.I1)]
    bool SubscopeMatches([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

    [return: MarshalAs(UnmanagedType.I1)]
    bool CheckBinaryScope([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

    [return: MarshalAs(UnmanagedType.I1)]
    bool CheckUnaryScope([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

    int GetState_CollisionExpansion();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_DataSummaryString();

    /// <summary>
    /// The descriptor string methods return BSTRs, freed by the marshaler after copying. The
    /// extended and attribute variants take two primitive pointers, and the violation variant takes
    /// an IViolationImplementation.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_DescriptorStringEx([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ScopeDescriptorString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_AttributesDescriptorString([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ViolationDescriptorString([In][MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argV);

    /// <summary>
    /// GetGridEntryValue takes an int index and two RT_PCB.IPCB_Primitive pointers, unlike the
    /// numbered grid entry getters below, which take Datalib0_intf.IPrimitiveImplementation.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetGridEntryValue(int argi, [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP1, [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP2);

    /// <summary>
    /// This is a separate slot from Import_FromUser_Execute. It adds a one-byte argForceDialog flag
    /// after the same IUnknown-marshaled graphical interface.
    /// </summary>
    RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)] bool argForceDialog);

    [return: MarshalAs(UnmanagedType.I1)]
    bool SameAs([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

    /// <summary>
    /// ActualCheck returns a container interface pointer built from two primitives, and a null
    /// pointer comes back as a null reference.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation ActualCheck([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

    void ResetCache();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetSearchKeywords();

    RT_PCB.TNetScope GetProperty_NetScope();

    void SetProperty_NetScope(RT_PCB.TNetScope argValue);

    RT_PCB.TRuleKind GetProperty_RuleKind();

    void SetProperty_RuleKind(RT_PCB.TRuleKind argValue);

    /// <summary>
    /// The parameter list is filled through its interface pointer, so the caller's list object sees
    /// the callee's changes.
    /// </summary>
    void FillHighlightParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

    [return: MarshalAs(UnmanagedType.I1)]
    bool PrimitiveIsAllowedByRule([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    void ResetScope1Evaluator();

    void ResetScope2Evaluator();

    void UpdateScope1Evaluator(int argPostIndex);

    void UpdateScope2Evaluator(int argPostIndex);

    /// <summary>
    /// Grid entries 0, 5, 6 and 7 take no arguments, while entries 1 to 4 take two primitive
    /// pointers. All return BSTRs.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetGridEntry0Value();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetGridEntry1Value([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetGridEntry2Value([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetGridEntry3Value([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetGridEntry4Value([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetGridEntry5Value();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetGridEntry6Value();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetGridEntry7Value();

    /// <summary>
    /// The distance accessor pair uses plain ints and holds the last two slots, so only members
    /// appended after it leave every existing slot in place.
    /// </summary>
    int GetState_Distance();

    void SetState_Distance([In] int argValue);
  }
}
