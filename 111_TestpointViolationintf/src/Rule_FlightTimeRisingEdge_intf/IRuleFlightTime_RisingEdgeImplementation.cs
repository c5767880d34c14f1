/*
 * Declares a COM-callable interface for a rule object that combines primitive, contained-object
 * and rule members and ends with a double MaximumFlightTime getter and setter. Callers reach it
 * through an IUnknown-based vtable, so what a native caller invokes depends on each member's
 * position in this declaration, not on its name. COM interop does not place inherited interface
 * members into a derived interface's vtable. A base member that must be callable through this
 * interface therefore needs its own declaration here, and new lets that declaration hide the
 * inherited one without a compiler warning. Across the boundary, strings travel as BSTRs, flags as
 * single bytes, objects as interface pointers and handles as pointer-sized integers.
 */
using System;
using System.Runtime.InteropServices;

namespace Rule_FlightTimeRisingEdge_intf
{
  /// <summary>
  /// The Guid is the interface identifier that QueryInterface matches, so changing it stops
  /// existing callers from obtaining this interface. ComVisible(true) exposes the interface to COM
  /// whatever the assembly default is. InterfaceIsIUnknown gives it a plain IUnknown vtable with no
  /// IDispatch, so callers bind by slot: the three IUnknown slots come first, then the members
  /// below in declaration order. Inserting, removing or reordering a member shifts all later slots,
  /// and a caller built against the old layout then calls the wrong method.
  /// </summary>
  [Guid("7c92a911-7acc-5ae7-a91d-2fc1e6815139")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IRuleFlightTime_RisingEdgeImplementation : Rule_Abstract_intf.IRuleImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
  {
    /// <summary>
    /// nint is as wide as a native pointer: 4 bytes in a 32-bit process and 8 in a 64-bit one. The
    /// native declaration must use a matching pointer-sized type, because a fixed 32-bit integer
    /// would cut off the upper half of the value in a 64-bit process. SetNativeWrapper takes the
    /// same type, so a value read here can be handed back unchanged.
    /// </summary>
    nint GetOrCreateNativeWrapper();
    
    void SetNativeWrapper(nint argValue);
    
    /// <summary>
    /// UnmanagedType.Interface applied to an object behaves like UnmanagedType.IUnknown, so the
    /// wrapper crosses the boundary as a bare IUnknown pointer. SetManagedWrapper below takes its
    /// argument in the same form, so a value returned here can be passed straight back.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new object GetOrCreateManagedWrapper();
    
    void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
    
    /// <summary>
    /// The flag is marshaled as a one-byte boolean (UnmanagedType.I1) rather than the two-byte
    /// VARIANT_BOOL that COM interface methods use by default. The native side must declare a
    /// single byte, where zero reads as false and any nonzero value reads as true. The other bool
    /// parameters and returns in this interface follow the same one-byte rule.
    /// </summary>
    new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    new ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
    
    /// <summary>
    /// The quad-tree node is exchanged as a pointer-sized integer that the marshaler passes through
    /// without interpreting. Nothing on the managed side tracks or keeps alive whatever it refers
    /// to.
    /// </summary>
    nint GetProperty_vQuadTreeNode();
    
    void SetProperty_vQuadTreeNode([In] nint argValue);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    new ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
    
    /// <summary>
    /// The target object comes first and the copy mode second. Because the target is marked [In],
    /// only its interface pointer travels toward the callee; nothing is marshaled back through this
    /// parameter.
    /// </summary>
    void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
    new void PushSelfOnly();
    
    new void PushState(RT_PCB.TCopyMode argCopyMode);
    
    new void PopState();
    
    new void ClearLastState();
    
    /// <summary>
    /// C# requires ref arguments to be definitely assigned, so the caller must initialize all four
    /// coordinates before the call; ref then lets the callee write the corners back into the same
    /// variables. Get_BoundingRectangle below returns its rectangle as a single TCoordRectWrapper
    /// value instead of through four refs.
    /// </summary>
    new void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    
    RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
    
    /// <summary>
    /// The two InitAfterCreation overloads take separate, consecutive vtable slots, the
    /// parameterless one first. Type library export decorates the second one's name, so native code
    /// tells them apart by slot, not by the shared managed name.
    /// </summary>
    new void InitAfterCreation();
    new void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
    
    void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    
    /// <summary>
    /// Guid is a 16-byte value type passed by value in both directions. GetGuid hands the caller a
    /// copy, and SetGuid receives its own copy of the caller's value.
    /// </summary>
    new Guid GetGuid();
    
    void SetGuid([In] Guid argGuid);
    
    /// <summary>
    /// The three bit-field setters use the same widths as their getters further down: ushort for
    /// fields 1 and 3, byte for field 2. Passing an int needs an explicit cast, which in unchecked
    /// code drops the high bits; for example, (byte)0x1FF becomes 0xFF.
    /// </summary>
    void SetBitField1(ushort argMask);
    
    void SetBitField2(byte argMask);
    
    void SetBitField3(ushort argMask);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_InSelectionMemory(int argMemoryIndex);
    
    void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsPreRoute();
    
    new void SetProperty_IsPreRoute([MarshalAs(UnmanagedType.I1), In] bool argValue);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_DanglingEnd1();
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_DanglingEnd2();
    
    void SetProperty_DanglingEnd1([MarshalAs(UnmanagedType.I1), In] bool argValue);
    
    void SetProperty_DanglingEnd2([MarshalAs(UnmanagedType.I1), In] bool argValue);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ForceHollowDashedDraw();
    
    void SetProperty_ForceHollowDashedDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ForceHollowHatchedDraw();
    
    void SetProperty_ForceHollowHatchedDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_WasInBoard();
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_InBackground();
    
    void SetProperty_InBackground([MarshalAs(UnmanagedType.I1), In] bool argValue);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    new RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
    
    void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
    
    /// <summary>
    /// The bit-field getters do not share one naming pattern: GetBitField1 has no State prefix,
    /// while GetState_BitField2 and GetState_BitField3 do. Managed callers must use the names
    /// exactly as declared. Native callers bind by slot, so the names do not affect them.
    /// </summary>
    ushort GetBitField1();
    
    byte GetState_BitField2();
    
    ushort GetState_BitField3();
    
    /// <summary>
    /// The index for save is a full int, while vIndex and vTag are ushort, limited to 0 through
    /// 65535. A value cast down to ushort wraps around: 65536 becomes 0, and 70000 becomes 4464.
    /// </summary>
    new int GetState_IndexForSave();
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_InDRCCheck();
    
    new uint GetState_LocalUniqueID();
    
    ushort GetState_vIndex();
    
    ushort GetState_vTag();
    
    void SetState_IndexForSave([In] int argValue);
    
    void SetState_vIndex([In] ushort argValue);
    
    void SetState_vTag([In] ushort argValue);
    
    void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    
    /// <summary>
    /// There are two parallel sets of paste and solder mask accessors: the Direct ones starting
    /// here and the unsuffixed ones after GetProperty_DMPrimitive. Both use int for expansions and
    /// TMaskExpansionMode for modes, but they are separate slots, so a caller has to pick the set
    /// by name.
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
    new PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
    
    /// <summary>
    /// Unlike the Direct setters, the unsuffixed setters below carry no [In] attribute. For value
    /// types passed by value, data already flows only toward the callee, so the two sets marshal
    /// their arguments the same way.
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
    /// The combined Enabled flag has a Direct variant and five v-suffixed variants, each returned
    /// as one byte. The setters that follow list them in the same order. A new variant must be
    /// added at the same place in the native table, or later slots no longer line up.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_Enabled();
    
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
    
    new void SetProperty_Enabled([MarshalAs(UnmanagedType.I1), In] bool argValue);
    
    void SetProperty_Enabled_Direct([MarshalAs(UnmanagedType.I1), In] bool argValue);
    
    void SetProperty_Enabled_vNet([MarshalAs(UnmanagedType.I1), In] bool argValue);
    
    void SetProperty_Enabled_vPolygon([MarshalAs(UnmanagedType.I1), In] bool argValue);
    
    void SetProperty_Enabled_vComponent([MarshalAs(UnmanagedType.I1), In] bool argValue);
    
    void SetProperty_Enabled_vCoordinate([MarshalAs(UnmanagedType.I1), In] bool argValue);
    
    void SetProperty_Enabled_vDimension([MarshalAs(UnmanagedType.I1), In] bool argValue);
    
    /// <summary>
    /// DynamicDraw and DrawAsPreview use a bare Get_/Set_ prefix without Property or State.
    /// Set_DrawAsPreview is declared new, while Get_DrawAsPreview is not.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_DynamicDraw();
    
    void Set_DynamicDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);
    
    /// <summary>
    /// The returned BSTR is copied into a managed string and then freed with SysFreeString, so the
    /// native side must allocate it with SysAllocString. For the string passed to
    /// SetProperty_UniqueID, the marshaler creates a temporary BSTR for the duration of the call
    /// and frees it afterwards. The other BStr members below follow the same rules.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetProperty_UniqueID();
    
    new void SetProperty_UniqueID([MarshalAs(UnmanagedType.BStr), In] string argValue);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_DrawAsPreview();
    
    new void Set_DrawAsPreview([MarshalAs(UnmanagedType.I1), In] bool argValue);
    
    /// <summary>
    /// The propagation delay crosses as an 8-byte double in both directions, so the native side
    /// must use a double, not a float.
    /// </summary>
    new double GetState_PropagationDelay();
    
    new void SetState_PropagationDelay([In] double argValue);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsEmbeddedComponentCavity();
    
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
    
    new void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    
    RT_PCB.TObjectId GetInstance_ObjectID();
    
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetQueuedForRedraw();
    
    new void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
    
    /// <summary>
    /// The layer crosses by value as an RT_PCB.TV7_LayerWrapper in both the getter and the setter,
    /// so the struct layout has to match on both sides.
    /// </summary>
    RT_PCB.TV7_LayerWrapper GetInstance_Layer();
    
    void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsModified();
    
    /// <summary>
    /// DRC error, preview and highlight colors all cross as 32-bit unsigned integers, and
    /// SetState_Preview takes its color the same way. No conversion happens in the marshaler.
    /// </summary>
    uint GetDRCErrorColor();
    
    new RT_PCB.TDRCState GetDRCState();
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PasteMaskEnabled();
    
    void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PasteMaskManualEnabled();
    
    void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PasteMaskUsePercent();
    
    void SetState_PasteMaskUsePercent([MarshalAs(UnmanagedType.I1), In] bool argValue);
    
    /// <summary>
    /// Percentages are doubles, while the matching expansions elsewhere in this interface are ints.
    /// </summary>
    double GetState_PasteMaskPercent();
    
    void SetState_PasteMaskPercent([In] double argValue);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PasteMaskManualUsePercent();
    
    void SetState_PasteMaskManualUsePercent([MarshalAs(UnmanagedType.I1), In] bool argValue);
    
    double GetState_PasteMaskManualPercent();
    
    void SetState_PasteMaskManualPercent([In] double argValue);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetOperState_IsModifying();
    
    void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
    
    byte GetOperState_SelectionMemoryFlags();
    
    void SetOperState_SelectionMemoryFlags(byte argValue);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
    
    new void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
    
    new void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    
    nint GetOperState_ConnectiveNode();
    
    new void SetOperState_ConnectiveNode(nint argValue);
    
    /// <summary>
    /// The preview opacity is a 4-byte float rather than a double. A double value passed to
    /// SetOperState_PreviewOpacity needs an explicit cast, which rounds it to single precision.
    /// </summary>
    uint GetOperState_PreviewColor();
    
    void SetOperState_PreviewColor(uint argValue);
    
    float GetOperState_PreviewOpacity();
    
    void SetOperState_PreviewOpacity(float argValue);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
    
    void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vComponent();
    
    void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
    
    void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vDimension();
    
    void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
    
    void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    
    /// <summary>
    /// Like the wrapper and quad-tree members, the FPGA pin is exchanged as a pointer-sized integer
    /// the marshaler does not interpret.
    /// </summary>
    nint GetOperState_FFPGAPin();
    
    void SetOperState_FFPGAPin(nint argValue);
    
    int GetOperState_SubPolyIndex();
    
    void SetOperState_SubPolyIndex(int argValue);
    
    /// <summary>
    /// The deletion, touch and creation timestamps are 32-bit unsigned values. C# arithmetic on
    /// them wraps in an unchecked context, so 4294967295 + 1 gives 0, and any comparison of two
    /// timestamps has to allow for that wrap.
    /// </summary>
    uint GetOperState_DeletionTimestamp();
    
    void SetOperState_DeletionTimestamp(uint argValue);
    
    uint GetOperState_TouchTimestamp();
    
    void SetOperState_TouchTimestamp(uint argValue);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    new AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
    
    new void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
    
    void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
    
    void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    
    /// <summary>
    /// The VNext, VPrev and VTail getters are separated from their setters by GetProperty_3DData.
    /// That order is the vtable slot order and has to stay as it is, even though it does not group
    /// the members by kind.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
    
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
    
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
    
    [return: MarshalAs(UnmanagedType.Interface)]
    AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
    
    void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    
    void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    
    void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vNet();
    
    new void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    
    int GetOperState_UnionIndex();
    
    void SetOperState_UnionIndex(int argValue);
    
    uint GetOperState_CreationTimestamp();
    
    void SetOperState_CreationTimestamp(uint argValue);
    
    /// <summary>
    /// The keepout restrictions travel as a TKeepoutRestrictionsSet value in both directions.
    /// </summary>
    RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
    
    void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_KeepoutEnabled();
    
    /// <summary>
    /// Expression results are addressed by an int index. ExpressionResults_Get returns two one-byte
    /// booleans, its own result and argExpressionResult. Because that parameter is out, the caller
    /// need not initialize it; the marshaler copies the byte back after the call.
    /// </summary>
    void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool ExpressionResults_Clear();
    
    new void SwapLayerPairsForCustomMaskLayers();
    
    void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    
    void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    
    new void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
    
    /// <summary>
    /// The modify members pass their options as one-byte booleans, and EndModify and CheckEndModify
    /// carry their event data as a pointer-sized integer. The explicit [In] on these by-value bools
    /// matches the default direction, so it does not change how they marshal.
    /// </summary>
    new void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
    new void EndModify([In] nint argEventData);

    new void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    /// <summary>
    /// EndCancelModify takes argDoFinishModify before argDoPopState, and CheckEndOrCancelModify
    /// takes argIsFinishModify before argDoPopState. Both parameters are bool, so swapping them at
    /// a call site still compiles but passes the flags the wrong way round.
    /// </summary>
    new void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    new void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
    new void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    new void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    new void CheckEndModify([In] nint argEventData);

    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
    
    new RT_PCB.TViewableObjectID GetState_ViewableObjectID();
    
    new void SetState_Default();
    
    /// <summary>
    /// The location is offered both as one TCoordPointWrapper and as separate int coordinates.
    /// Getstate_x, Getstate_y, Setstate_x and Setstate_y use a lowercase s, which managed callers
    /// must match exactly.
    /// </summary>
    new RT_PCB.TCoordPointWrapper GetState_Location();
    
    new int Getstate_x();
    
    new int Getstate_y();
    
    new void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
    
    new void Setstate_x(int argx);
    
    new void Setstate_y(int argy);
    
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_StrictHitTest(int argHitX, int argHitY);
    
    new int ViolationCount();
    
    /// <summary>
    /// Each bounding-rectangle variant below uses the same four ref int corners, which the caller
    /// initializes and the callee may overwrite. GetState_BoundingRectangle_OnLayer also takes a
    /// layer and returns a one-byte bool.
    /// </summary>
    new void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    
    new void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    new void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    new void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    new void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_ObjectIDString();
    /// <summary>
    /// The graphical interface argument crosses as an IUnknown pointer. Import_FromUser and
    /// Import_FromUser_Execute both take it and return a TChangeScope, while the PreProcess and
    /// PostProcess members take no arguments and return nothing.
    /// </summary>
    new RT_PCB.TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
    new void Import_FromUser_PreProcess();
    new RT_PCB.TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
    new void Import_FromUser_PostProcess();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsHidden();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsFreePrimitive();
    new void RepositionInSpatialTree();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool SetState_XSizeYSize();
    new void SetState_LayersUsed();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsRedundent();
    new void On_RegisterWithPrimaryWarehouse();
    new void On_CancelPrimaryWarehouseRegistration();
    /// <summary>
    /// Registering with and cancelling registration from the spatial warehouse both take the board
    /// as an interface argument. The primary-warehouse pair takes none.
    /// </summary>
    new void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    
    new void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    
    /// <summary>
    /// ref on an interface parameter marshals the pointer in both directions, so the callee may put
    /// a different collection object into the caller's variable. Callers should read argCoordinates
    /// after the call rather than assume it still holds the object they passed in. The other Fill
    /// members below behave the same way.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    /// <summary>
    /// The hot-spot and anchor queries take the probe point as two ints. They hand results back
    /// through ref arguments, which the caller must initialize, and return a one-byte bool
    /// alongside.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
    new void HighLight();
    new void ConnectivelyInValidate();
    new void HideNetConnects();
    new void ShowNetConnects();
    new void HideNetJumpers();
    new void ShowNetJumpers();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void FreeRotate(int argx, int argy);
    
    /// <summary>
    /// The move members take int coordinates. Rotation angles are doubles, and
    /// SetState_RotateAroundXY takes its centre as two ints followed by the angle.
    /// </summary>
    new void MoveByXY(int argx, int argy);
    new void FastMoveByXY(int argx, int argy);
    new void MoveToXY(int argx, int argy);
    new void SetState_RotateBy(double argRotationAngle);
    /// <summary>
    /// SetState_SwapToOtherSide and SetState_Mirror have identical signatures, an int axis followed
    /// by a TMirrorOperation. A call to one in place of the other compiles without any warning.
    /// </summary>
    new void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
    new void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
    new void SetState_SwapLayerPairs();
    new void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_DragTest(int argPntX, int argPntY);
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_Identifier();
    
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_DescriptorString();
    
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_DetailString();
    
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_Handle();
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
    
    new void ResetIndex();
    
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_ShortDescriptorString();
    
    /// <summary>
    /// Only Export_ToParameters_Version3 returns a value, a one-byte bool. The unversioned export
    /// and the exports for versions 4, 6 and 7 return nothing, so only the version 3 path reports
    /// an outcome to the caller.
    /// </summary>
    new void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    
    new void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new int RequiredParamterSpace();
    
    new void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// ApplyPadTransformation takes one byte-sized flag and returns a primitive interface.
    /// RevertPadTransformation takes nothing and returns nothing.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
    new void RevertPadTransformation(); 
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsRoom();
    new RT_PCB.TObjectId GetState_ObjectIdUseOwner();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_LockedUseOwner();
    /// <summary>
    /// MaskExpansion returns an int for the given mask layer, and HasMaskExpansion returns a
    /// one-byte bool for the same kind of argument.
    /// </summary>
    new int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
    new void NormalizeComponentRotation();
    new void RemoveFromGraphicalView();    
    [return: MarshalAs(UnmanagedType.I1)]
    new bool HasPasteMaskExpansion();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool HasSolderMaskExpansion();
    /// <summary>
    /// The two flags follow the container in a fixed order: argIsLastState, then
    /// argTreatViasAsTracks. Both are bool, so swapping them compiles silently.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
    new void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
    new void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    /// <summary>
    /// Most calculated values are ints. Topology comes back as TNetTopology, the power plane
    /// connect style as TPlaneConnectStyle, and the paste mask enabled state as a one-byte bool.
    /// </summary>
    new int GetState_Calculated_RoutingMinWidth();
    new RT_PCB.TNetTopology GetState_Calculated_Topology();
    new int GetState_Calculated_RoutingViaWidth();
    new int GetState_Calculated_ReliefConductorWidth();
    new int GetState_Calculated_ReliefEntries();
    new int GetState_Calculated_ReliefAirGap();
    new int GetState_Calculated_PasteMaskExpansion();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_Calculated_PasteMaskEnabled();
    new int GetState_Calculated_SolderMaskExpansion();
    new int GetState_Calculated_PowerPlaneClearance();
    new int GetState_Calculated_PowerPlaneReliefExpansion();
    new RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
    /// <summary>
    /// The two conversions run in opposite directions between a double percentage and an int
    /// expansion on a layer. Because the expansion is an int and cannot hold a fraction, not every
    /// percentage survives a round trip through both methods.
    /// </summary>
    new int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
    new double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
    /// <summary>
    /// Most flags below come as a one-byte getter plus a setter named with Set and an argB
    /// parameter. IsGroup, IsSmartUnion, IsElectricalPrim and DisplayOnHiddenLayers have no setter
    /// in this interface. DRCError is paired with SetRealTimeDRCError, and Selected has two
    /// setters, SetProperty_Selected and SetSelectedBitField.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_Selected();
    new void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
    new void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool DisplayOnHiddenLayers();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool PrimUsed();
    new void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool DRCError();
    new void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool MiscFlag1();
    new void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool MiscFlag2();
    new void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool MiscFlag3();
    new void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool EnableDraw();
    new void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool Moveable();
    new void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetUserRouted();
    new void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool TearDrop();
    new void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsTenting();
    new void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsTenting_Top();
    new void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsTenting_Bottom();
    new void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsPasteEnabled_Top();
    new void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsPasteEnabled_Bottom();
    new void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsTestPoint_Top();
    new void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsTestPoint_Bottom();
    new void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsAssyTestPoint_Top();
    new void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsAssyTestPoint_Bottom();
    new void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsGroup();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsKeepout();
    new void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsSmartUnion();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool AllowGlobalEdit();
    new void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool PolygonOutline();
    new void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool TempLocked();
    new void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool InBoard();
    new void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool InPolygon();
    new void SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool InComponent();
    new void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool InNet();
    new void SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool InCoordinate();
    new void SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool InDimension();
    new void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool InPolygonUnshelving();
    new void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsElectricalPrim();
    /// <summary>
    /// The save check takes the required file format version as a TAdvPCBFileFormatVersion value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
    new uint GetHighLightColor();
    
    /// <summary>
    /// The logical net, component and polygon getters return group interfaces, while the logical
    /// differential pair getter returns a primitive interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetLogicalNet();
    
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetLogicalComponent();
    
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetLogicalPolygon();
    
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
    new int GetBoardOriginX();
    new int GetBoardOriginY();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool DrawUsingViolationColor();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool HandleNeeded();
    new void CreateHandle();
    new void DestroyHandle();
    new void ResetUniqueIds();
    new void ResetGuids();
    /// <summary>
    /// The eight arguments must match the native order: a one-byte enable flag, a uint color, a
    /// float opacity, int Z and height values, then three float scale factors. A double passed as
    /// opacity or as a scale factor needs an explicit cast, which rounds it to single precision.
    /// </summary>
    new void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
    new void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
    new void SwapAssemblyTestPoint();
    new void SwapFabricationTestPoint();
    new void SwapTenting();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool HasOwnPropertiesDialog();
    [return: MarshalAs(UnmanagedType.Interface)]
    new RT_PCB.IPCB_LayerSet GetForbiddenLayers();
    new RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
    /// <summary>
    /// TryReplaceLayerByKind takes the map, then the kind, then the board. TryReplaceLayerByLayer
    /// takes the board first and a different map type, ILayersMap, second. Keep the order straight
    /// when calling them.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    new void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
    new void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
    [return: MarshalAs(UnmanagedType.Interface)]
    new PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
    new void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsSplitPlaneRegion();
    new void SetKeepoutIfPrimOnKeepOutLayer();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string HelpObjectIDStrings();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsData3DDefined();
    /// <summary>
    /// NewSharedUnion and NeedsToProcessSharedUnion take no arguments. The shared union itself is
    /// read and written through the OperState accessors declared earlier.
    /// </summary>
    new void NewSharedUnion();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool NeedsToProcessSharedUnion();
    new void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc); 
    new void HandleBeforeClear(); 
    new void HandleClear();
    /// <summary>
    /// The two scope expressions cross as BSTRs with the same ownership rules as the other strings
    /// here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetProperty_Scope1Expression();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetProperty_Scope2Expression();
    new void SetProperty_Scope1Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    new void SetProperty_Scope2Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();
    new void SetProperty_RSRule([In, MarshalAs(UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
    /// <summary>
    /// The temporary priority and Priority both use ushort, so values above 65535 cannot be stored
    /// and wrap when cast down.
    /// </summary>
    new ushort GetProperty_TmpPriority();
    new void SetProperty_TmpPriority([In] ushort argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_DRCEnabled();
    new void SetProperty_DRCEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_RestoringPushedState();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetProperty_Comment();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_DefinedByLogicalDocument();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_IsAdvanced();
    new RT_PCB.TRuleLayerKind GetProperty_LayerKind();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetProperty_Name();
    /// <summary>
    /// The passed count is a plain int.
    /// </summary>
    new int GetProperty_PassedCount();
    new void SetProperty_Comment([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    new void SetProperty_DefinedByLogicalDocument([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    new void SetProperty_IsAdvanced([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    new void SetProperty_LayerKind([In] RT_PCB.TRuleLayerKind argValue);
    new void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    new void SetProperty_PassedCount([In] int argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_Data();
    new void SetState_Data([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_RuleEnabled();
    new void SetProperty_RuleEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetProperty_CustomRuleSetId();
    new void SetProperty_CustomRuleSetId([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetProperty_CustomRuleSetName_ImportExport();
    new void SetProperty_CustomRuleSetName_ImportExport([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// Initialize takes another rule through its IRuleImplementation interface, not through this
    /// derived interface.
    /// </summary>
    new void Initialize([In, MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argSourceRule);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool ScopeKindIsValid(RT_PCB.TScopeKind argScopeKind);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool ScopeKindFrameIsValid(RT_PCB.TScopeKind argScopeKind);
    new RT_PCB.TUnit GetDisplayUnit();
    new ushort Priority();
    /// <summary>
    /// BeginChange takes the rule set by plain ref, so the marshaler copies it in both directions.
    /// EndChange marks it [In], which asks the marshaler to copy it only toward the callee.
    /// </summary>
    new void BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
    new void EndChange([In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetWhatsThisHelpString();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool Scope1Includes([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool Scope2Includes([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool SubscopeMatches([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
    /// <summary>
    /// The binary check takes two primitives and the unary check takes one. SubscopeMatches also
    /// takes two, in the same order as CheckBinaryScope.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool CheckBinaryScope([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool CheckUnaryScope([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
    new int GetState_CollisionExpansion();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_DataSummaryString();
    /// <summary>
    /// The descriptor and attribute strings that take two primitives expect them in argP1, argP2
    /// order. GetState_ViolationDescriptorString takes a violation interface instead.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_DescriptorStringEx([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_ScopeDescriptorString();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_AttributesDescriptorString([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_ViolationDescriptorString([In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argV);
    /// <summary>
    /// This grid getter takes an int index with RT_PCB.IPCB_Primitive arguments. The numbered
    /// GetGridEntry getters further down take Datalib0_intf.IPrimitiveImplementation, so the two
    /// kinds are not interchangeable at the call site.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetGridEntryValue(int argi, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP1, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP2);
    /// <summary>
    /// This rule-level variant adds argForceDialog, a one-byte bool, after the same graphical
    /// interface argument that Import_FromUser_Execute takes. It has its own slot.
    /// </summary>
    new RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)] bool argForceDialog); 
    [return: MarshalAs(UnmanagedType.I1)]
    new bool SameAs([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
    /// <summary>
    /// ActualCheck returns a container interface built from the two primitives.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new AbstractContainer_intf.IContainerImplementation ActualCheck([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
    new void ResetCache();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetSearchKeywords();
    /// <summary>
    /// The net scope and rule kind cross by value as enum-typed values with no [In] attribute. For
    /// by-value parameters that is the default direction anyway.
    /// </summary>
    new RT_PCB.TNetScope GetProperty_NetScope();
    new void SetProperty_NetScope(RT_PCB.TNetScope argValue);
    new RT_PCB.TRuleKind GetProperty_RuleKind();
    new void SetProperty_RuleKind(RT_PCB.TRuleKind argValue);
    new void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool PrimitiveIsAllowedByRule([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    /// <summary>
    /// Each scope evaluator can be reset or updated, and the update takes an int argPostIndex.
    /// </summary>
    new void ResetScope1Evaluator();
    new void ResetScope2Evaluator();
    new void UpdateScope1Evaluator(int argPostIndex);
    new void UpdateScope2Evaluator(int argPostIndex);
    /// <summary>
    /// Grid entries 0, 5, 6 and 7 take no arguments, while entries 1 to 4 take two primitives in
    /// argP1, argP2 order. The numbering is part of the names, so adding an entry means a new slot,
    /// not a new index.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetGridEntry0Value();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetGridEntry1Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetGridEntry2Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetGridEntry3Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetGridEntry4Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetGridEntry5Value();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetGridEntry6Value();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetGridEntry7Value();
    /// <summary>
    /// The maximum flight time uses a double in both directions. These are the last two slots, so
    /// members appended after them leave all earlier slots in place, while anything inserted before
    /// them shifts them.
    /// </summary>
    new double GetState_MaximumFlightTime();
    new void SetState_MaximumFlightTime([In] double argValue);
  }
}
