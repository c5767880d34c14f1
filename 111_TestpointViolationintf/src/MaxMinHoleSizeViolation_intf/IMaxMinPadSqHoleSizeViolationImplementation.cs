/*
 * Declares the COM-visible contract for a max/min pad hole size violation object, for clients that
 * call it across the COM boundary. Every operation the object exposes is a method declaration,
 * whether it is a field-style Get/Set pair, an edit bracket, serialization, geometry, or a
 * violation-specific query, and no bodies are shown. The attributes fix how each argument crosses
 * the boundary: bool as one byte, strings as BSTR, objects as interface pointers and native
 * handles as pointer-sized integers. Because the interface derives from IUnknown only, its own
 * declarations, in order, make up the vtable that unmanaged callers index into.
 */
namespace MaxMinHoleSizeViolation_intf;

using System;
using System.Runtime.InteropServices;


/// <summary>
/// This GUID is the interface ID that COM clients query for, so changing it makes existing clients
/// fail to find the interface. With InterfaceIsIUnknown the vtable is IUnknown's three slots
/// followed by the members declared in this body, in source order. Members of the listed base
/// interfaces get no slot here unless they are declared here too. Inserting, removing or reordering
/// a declaration shifts every later slot. Renaming one leaves the slot unchanged.
/// </summary>
[Guid("A0CC3FED-6DC7-5959-9907-AE7EBE521732")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IMaxMinPadSqHoleSizeViolationImplementation : IMaxMinHoleSizeViolationImplementation, ClearanceViolation_intf.IClearanceViolationImplementation, BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation, BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation, GenericViolation_intf.IViolationImplementation, AbstractViolation_intf.IAbstractViolationImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
{
  /// <summary>
  /// nint is pointer-sized, so it is 4 bytes in a 32-bit process and 8 bytes in a 64-bit one.
  /// Callers on both sides must agree on the bitness. This getter and SetNativeWrapper below
  /// exchange the same opaque native value.
  /// </summary>
  public nint GetOrCreateNativeWrapper();
  
  public void SetNativeWrapper(nint argValue);
  
  /// <summary>
  /// UnmanagedType.Interface makes the returned object cross as a COM interface pointer rather than
  /// the VARIANT that object would use by default. SetManagedWrapper applies the same rule to its
  /// argument, so the two stay symmetric.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  public object GetOrCreateManagedWrapper();
  
  public void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);
  
  /// <summary>
  /// The one-byte I1 marshaling here matches every other bool in this interface, so native code
  /// sees a single byte instead of a 4-byte BOOL.
  /// </summary>
  public void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
  
  /// <summary>
  /// The result is a typed interface pointer of the contained-object kind. It has no setter in this
  /// interface, so its value can only change through the state methods declared further down.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  public ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
  
  /// <summary>
  /// Another opaque pointer-sized handle paired with SetProperty_vQuadTreeNode. The [In] on the
  /// setter changes nothing for a by-value nint, because by-value arguments are in-only by default.
  /// </summary>
  public nint GetProperty_vQuadTreeNode();
  
  public void SetProperty_vQuadTreeNode([In] nint argValue);
  
  /// <summary>
  /// Replicate and CopyTo both take the same RT_PCB.TCopyMode value. Replicate returns a new
  /// contained-object interface, while CopyTo writes into the target passed in. C# cannot overload
  /// on return type alone, so the primitive-typed variant further down needs its own name,
  /// Replicate_IPrimitiveImplementation.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  public ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
  
  public void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
  
  public void PushSelfOnly();
  
  /// <summary>
  /// PushState takes the same copy mode as Replicate and CopyTo, while PopState and ClearLastState
  /// take none. BeginModify and CancelModify further down carry their own argDoPushState and
  /// argDoPopState flags.
  /// </summary>
  public void PushState(RT_PCB.TCopyMode argCopyMode);
  
  public void PopState();
  
  public void ClearLastState();
  
  /// <summary>
  /// The four ref ints are caller-owned storage that the callee reads and writes.
  /// Get_BoundingRectangle below returns the same kind of data as one RT_PCB.TCoordRectWrapper
  /// struct by value instead.
  /// </summary>
  public void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
  
  public RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
  
  /// <summary>
  /// This overload and the one taking an IPCBDM_Primitive are two separate vtable slots in this
  /// order. Swapping them changes which native entry each signature binds to.
  /// </summary>
  public void InitAfterCreation();
  
  public void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
  
  [return: MarshalAs(UnmanagedType.Interface)]
  public Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
  
  public void SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
  
  /// <summary>
  /// A System.Guid is a 16-byte value struct and crosses by value. SetGuid takes the same type and
  /// marks it [In].
  /// </summary>
  public Guid GetGuid();
  
  public void SetGuid([In] System.Guid argGuid);
  
  /// <summary>
  /// The three mask setters are 16, 8 and 16 bits wide (ushort, byte, ushort). They match the
  /// return types of GetBitField1, GetState_BitField2 and GetState_BitField3 further down. A mask
  /// wider than its field cannot be passed without an explicit narrowing cast.
  /// </summary>
  public void SetBitField1(ushort argMask);
  
  public void SetBitField2(byte argMask);
  
  public void SetBitField3(ushort argMask);
  
  /// <summary>
  /// The selection-memory index is a plain int. No range check can be seen at this level, so the
  /// accepted indexes are decided by whatever implements the interface.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetProperty_InSelectionMemory(int argMemoryIndex);
  
  public void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetProperty_IsPreRoute();
  
  public void SetProperty_IsPreRoute([In][MarshalAs(UnmanagedType.I1)] bool argValue);
  
  /// <summary>
  /// Both dangling-end getters are declared before both setters rather than as interleaved pairs.
  /// Any change must keep this exact order for the vtable to stay compatible.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetProperty_DanglingEnd1();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetProperty_DanglingEnd2();
  
  public void SetProperty_DanglingEnd1([In][MarshalAs(UnmanagedType.I1)] bool argValue);
  
  public void SetProperty_DanglingEnd2([In][MarshalAs(UnmanagedType.I1)] bool argValue);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetProperty_ForceHollowDashedDraw();
  
  public void SetProperty_ForceHollowDashedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetProperty_ForceHollowHatchedDraw();
  
  public void SetProperty_ForceHollowHatchedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
  
  /// <summary>
  /// GetProperty_WasInBoard has no setter in this interface, unlike InBackground next to it.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetProperty_WasInBoard();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetProperty_InBackground();
  
  public void SetProperty_InBackground([In][MarshalAs(UnmanagedType.I1)] bool argValue);
  
  /// <summary>
  /// The layer-kind map crosses as an interface pointer in both directions.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  public RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
  
  public void SetState_LayerKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
  
  /// <summary>
  /// These state accessors mix widths: IndexForSave is int, LocalUniqueID is uint, and vIndex and
  /// vTag are ushort, so they cover 0 to 65535. LocalUniqueID is the only one without a setter
  /// here.
  /// </summary>
  public ushort GetBitField1();
  
  public byte GetState_BitField2();
  
  public ushort GetState_BitField3();
  
  public int GetState_IndexForSave();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetState_InDRCCheck();
  
  public uint GetState_LocalUniqueID();
  
  public ushort GetState_vIndex();
  
  public ushort GetState_vTag();
  
  public void SetState_IndexForSave([In] int argValue);
  
  public void SetState_vIndex([In] ushort argValue);
  
  public void SetState_vTag([In] ushort argValue);
  
  public void SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] bool argValue);
  
  /// <summary>
  /// The Direct mask accessors from here to 149 are a separate set of slots from the unsuffixed
  /// ones from 154 to 176, with the same value types. The unsuffixed setters omit [In], which makes
  /// no marshaling difference for by-value arguments.
  /// </summary>
  public RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
  
  public void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
  
  public int GetState_PasteMaskManualExpansionDirect();
  
  public void SetState_PasteMaskManualExpansionDirect([In] int argValue);
  
  public RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
  
  public void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
  
  public int GetState_SolderMaskManualExpansionDirect();
  
  public void SetState_SolderMaskManualExpansionDirect([In] int argValue);
  
  /// <summary>
  /// The data-model primitive returned here has the same interface type that the second
  /// InitAfterCreation overload and Init accept.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  public PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
  
  public int GetState_PasteMaskExpansion();
  
  public int GetState_PasteMaskManualExpansion();
  
  public RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
  
  public int GetState_SolderMaskExpansion();
  
  public int GetState_SolderMaskManualExpansion();
  
  public RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
  
  /// <summary>
  /// The unsuffixed setters follow all six unsuffixed getters as a block, in the same order:
  /// expansion, manual expansion, mode, first for paste and then for solder.
  /// </summary>
  public void SetState_PasteMaskExpansion(int argValue);
  
  public void SetState_PasteMaskManualExpansion(int argValue);
  
  public void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
  
  public void SetState_SolderMaskExpansion(int argValue);
  
  public void SetState_SolderMaskManualExpansion(int argValue);
  
  public void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
  
  /// <summary>
  /// Enabled has a getter for the plain flag, one for Direct, and five v-prefixed variants. The
  /// seven setters follow in the same order, from 199 to 211.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetProperty_Enabled();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetProperty_Enabled_Direct();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetProperty_Enabled_vNet();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetProperty_Enabled_vPolygon();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetProperty_Enabled_vComponent();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetProperty_Enabled_vCoordinate();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetProperty_Enabled_vDimension();
  
  public void SetProperty_Enabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
  
  public void SetProperty_Enabled_Direct([In][MarshalAs(UnmanagedType.I1)] bool argValue);
  
  public void SetProperty_Enabled_vNet([In][MarshalAs(UnmanagedType.I1)] bool argValue);
  
  public void SetProperty_Enabled_vPolygon([In][MarshalAs(UnmanagedType.I1)] bool argValue);
  
  public void SetProperty_Enabled_vComponent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
  
  public void SetProperty_Enabled_vCoordinate([In][MarshalAs(UnmanagedType.I1)] bool argValue);
  
  public void SetProperty_Enabled_vDimension([In][MarshalAs(UnmanagedType.I1)] bool argValue);
  
  /// <summary>
  /// Get_DynamicDraw and Set_DynamicDraw use the Get_/Set_ prefix rather than
  /// GetProperty_/SetProperty_. The same holds for DrawAsPreview below.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  public bool Get_DynamicDraw();
  
  public void Set_DynamicDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
  
  /// <summary>
  /// UniqueID crosses as a BSTR in both directions. Its ownership follows the normal BSTR rules of
  /// the interop marshaler.
  /// </summary>
  [return: MarshalAs(UnmanagedType.BStr)]
  public string GetProperty_UniqueID();
  
  public void SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool Get_DrawAsPreview();
  
  public void Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] bool argValue);
  
  /// <summary>
  /// PropagationDelay is the only double state accessor pair in this block. Percentages further
  /// down are doubles too.
  /// </summary>
  public double GetState_PropagationDelay();
  
  public void SetState_PropagationDelay([In] double argValue);
  
  /// <summary>
  /// The cavity flag is read-only here, and the pad owner beside it has both a getter and a setter.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetState_IsEmbeddedComponentCavity();
  
  [return: MarshalAs(UnmanagedType.Interface)]
  public Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
  
  public void SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
  
  public RT_PCB.TObjectId GetInstance_ObjectID();
  
  /// <summary>
  /// The redraw-queue flag uses a bare Get/Set prefix, with no State or Property in the name.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetQueuedForRedraw();
  
  public void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
  
  /// <summary>
  /// TV7_LayerWrapper crosses by value as a struct in both the getter and the setter, as it does in
  /// every other layer parameter in this interface.
  /// </summary>
  public RT_PCB.TV7_LayerWrapper GetInstance_Layer();
  
  public void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
  
  /// <summary>
  /// GetIsModified, GetDRCErrorColor and GetDRCState are getters with no setter in this interface.
  /// The color is a 32-bit uint, like the preview and highlight colors.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetIsModified();
  
  public uint GetDRCErrorColor();
  
  public RT_PCB.TDRCState GetDRCState();
  
  /// <summary>
  /// Paste mask enable, manual enable, use-percent and percent each have a getter and a setter. The
  /// percent values are doubles, while the expansion accessors above use ints.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetState_PasteMaskEnabled();
  
  public void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetState_PasteMaskManualEnabled();
  
  public void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetState_PasteMaskUsePercent();
  
  public void SetState_PasteMaskUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
  
  public double GetState_PasteMaskPercent();
  
  public void SetState_PasteMaskPercent([In] double argValue);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetState_PasteMaskManualUsePercent();
  
  public void SetState_PasteMaskManualUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
  
  public double GetState_PasteMaskManualPercent();
  
  public void SetState_PasteMaskManualPercent([In] double argValue);
  
  /// <summary>
  /// The OperState accessors from here to 402 are Get/Set pairs. Most setters omit [In] on value
  /// arguments, which is the default for by-value parameters anyway.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetOperState_IsModifying();
  
  public void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
  
  public byte GetOperState_SelectionMemoryFlags();
  
  public void SetOperState_SelectionMemoryFlags(byte argValue);
  
  /// <summary>
  /// The connected-primitive links cross as primitive interface pointers, while ConnectiveNode just
  /// below is an opaque pointer-sized handle.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  public Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
  
  public void SetOperState_BackConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
  
  [return: MarshalAs(UnmanagedType.Interface)]
  public Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
  
  public void SetOperState_ForwardConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
  
  public nint GetOperState_ConnectiveNode();
  
  public void SetOperState_ConnectiveNode(nint argValue);
  
  /// <summary>
  /// Preview color is a uint and preview opacity a float. SetState_Preview further down takes one
  /// argument of each of these types.
  /// </summary>
  public uint GetOperState_PreviewColor();
  
  public void SetOperState_PreviewColor(uint argValue);
  
  public float GetOperState_PreviewOpacity();
  
  public void SetOperState_PreviewOpacity(float argValue);
  
  /// <summary>
  /// Polygon, component, coordinate, dimension and lib-component groups all use the same group
  /// interface type in both directions.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  public Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
  
  public void SetOperState_vPolygon([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
  
  [return: MarshalAs(UnmanagedType.Interface)]
  public Datalib0_intf.IGroupImplementation GetOperState_vComponent();
  
  public void SetOperState_vComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
  
  [return: MarshalAs(UnmanagedType.Interface)]
  public Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
  
  public void SetOperState_vCoordinate([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
  
  [return: MarshalAs(UnmanagedType.Interface)]
  public Datalib0_intf.IGroupImplementation GetOperState_vDimension();
  
  public void SetOperState_vDimension([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
  
  [return: MarshalAs(UnmanagedType.Interface)]
  public Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
  
  public void SetOperState_vLibComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
  
  /// <summary>
  /// FFPGAPin is another pointer-sized opaque handle, and SubPolyIndex is an int. The
  /// violation-side SubPolyIndex1 and SubPolyIndex2 accessors near the end are separate slots.
  /// </summary>
  public nint GetOperState_FFPGAPin();
  
  public void SetOperState_FFPGAPin(nint argValue);
  
  public int GetOperState_SubPolyIndex();
  
  public void SetOperState_SubPolyIndex(int argValue);
  
  /// <summary>
  /// The deletion, touch and creation timestamps are unsigned 32-bit values, covering 0 to
  /// 4294967295.
  /// </summary>
  public uint GetOperState_DeletionTimestamp();
  
  public void SetOperState_DeletionTimestamp(uint argValue);
  
  public uint GetOperState_TouchTimestamp();
  
  public void SetOperState_TouchTimestamp(uint argValue);
  
  /// <summary>
  /// The violations container crosses as a container interface pointer, and ViolationCount further
  /// down returns a plain int.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  public AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
  
  public void SetOperState_Violations([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
  
  /// <summary>
  /// The shared union and its owner are separate accessor pairs. NewSharedUnion and
  /// NeedsToProcessSharedUnion further down take no arguments.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  public RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
  
  public void SetOperState_vSharedUnion([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
  
  [return: MarshalAs(UnmanagedType.Interface)]
  public Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
  
  public void SetOperState_SharedUnionOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
  
  /// <summary>
  /// The three link getters and the 3D-data getter come before the three link setters. That
  /// interleaving fixes the slot order.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  public Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
  
  [return: MarshalAs(UnmanagedType.Interface)]
  public Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
  
  [return: MarshalAs(UnmanagedType.Interface)]
  public Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
  
  [return: MarshalAs(UnmanagedType.Interface)]
  public AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
  
  public void SetProperty_VNext([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
  
  public void SetProperty_VPrev([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
  
  public void SetProperty_VTail([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
  
  [return: MarshalAs(UnmanagedType.Interface)]
  public Datalib0_intf.IGroupImplementation GetOperState_vNet();
  
  public void SetOperState_vNet([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
  
  public int GetOperState_UnionIndex();
  
  public void SetOperState_UnionIndex(int argValue);
  
  public uint GetOperState_CreationTimestamp();
  
  public void SetOperState_CreationTimestamp(uint argValue);
  
  /// <summary>
  /// TKeepoutRestrictionsSet crosses by value here and in InKeepoutRestriction further down.
  /// </summary>
  public RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
  
  public void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool Get_KeepoutEnabled();
  
  /// <summary>
  /// The expression-result methods are keyed by an int index. Get returns a one-byte bool and also
  /// writes a second one-byte bool through its out parameter, so a caller receives two flags from
  /// one call. Clear also returns a bool.
  /// </summary>
  public void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool ExpressionResults_Clear();
  
  public void SwapLayerPairsForCustomMaskLayers();
  
  /// <summary>
  /// The custom-pad-shape import and export both take the parameter-list interface, the same type
  /// used by the versioned import and export methods further down.
  /// </summary>
  public void Export_ToParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  
  public void Import_FromParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  
  public void Init([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
  
  /// <summary>
  /// The modify bracket is BeginModify, then EndModify or CancelModify, with EndCancelModify
  /// choosing through two flags. Each has a Check counterpart from 436 to 442 with matching
  /// parameters. The event data is a pointer-sized opaque value.
  /// </summary>
  public void BeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
  
  /// <summary>
  /// This declaration continues onto the next line, and the split has no effect on the signature.
  /// </summary>
  public void EndModify([In] nint
  argEventData);
  
  public void CancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
  
  public void EndCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
  
  public void CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
  
  public void CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
  
  public void CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
  
  public void CheckEndModify([In] nint
  argEventData);
  
  /// <summary>
  /// This is the primitive-typed counterpart of Replicate above. It takes the same copy mode and
  /// returns a primitive interface instead of a contained-object interface.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  public Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
  
  public RT_PCB.TViewableObjectID GetState_ViewableObjectID();
  
  public void SetState_Default();
  
  /// <summary>
  /// The location is available as one TCoordPointWrapper struct or as separate int x and y through
  /// Getstate_x and Getstate_y. The setters mirror both forms.
  /// </summary>
  public RT_PCB.TCoordPointWrapper GetState_Location();
  
  public int Getstate_x();
  
  public int Getstate_y();
  
  public void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
  
  public void Setstate_x(int argx);
  
  public void Setstate_y(int argy);
  
  /// <summary>
  /// The hit test and the drag test further down both take a point as two ints and answer with a
  /// one-byte bool.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetState_StrictHitTest(int argHitX, int argHitY);
  
  public int ViolationCount();
  
  /// <summary>
  /// These bounding-rectangle variants share the four ref int outputs. Only the OnLayer form takes
  /// a layer and also returns a bool.
  /// </summary>
  public void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
  
  public void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
  
  public void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
  
  public void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
  
  public void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
  
  /// <summary>
  /// This and the other string getters below return BSTRs, which the marshaler turns into managed
  /// strings.
  /// </summary>
  [return: MarshalAs(UnmanagedType.BStr)]
  public string GetState_ObjectIDString();
  
  /// <summary>
  /// The user import has a single-call form and a three-step form: PreProcess, Execute,
  /// PostProcess. Both the single call and Execute take the graphical interface as an object
  /// interface pointer and return a TChangeScope.
  /// </summary>
  public RT_PCB.TChangeScope Import_FromUser([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
  
  public void Import_FromUser_PreProcess();
  
  public RT_PCB.TChangeScope Import_FromUser_Execute([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
  
  public void Import_FromUser_PostProcess();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool IsHidden();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool IsFreePrimitive();
  
  public void RepositionInSpatialTree();
  
  /// <summary>
  /// SetState_XSizeYSize returns a bool, unlike SetState_LayersUsed, which returns nothing.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  public bool SetState_XSizeYSize();
  
  public void SetState_LayersUsed();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool IsRedundent();
  
  /// <summary>
  /// The primary-warehouse hooks take no arguments, while the spatial-warehouse hooks each take the
  /// board as a primitive interface.
  /// </summary>
  public void On_RegisterWithPrimaryWarehouse();
  
  public void On_CancelPrimaryWarehouseRegistration();
  
  public void On_RegisterWithSpatialWarehouse([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
  
  public void On_CancelSpatialWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
  
  /// <summary>
  /// The coordinates collection is passed by ref, so the callee may replace the caller's reference
  /// with a different object as well as fill it. The InRect forms add a rectangle passed by value.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  public bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
  
  /// <summary>
  /// Each closest-point method takes a location and writes its answer through ref ints, either a
  /// coordinate pair or an anchor index. The bool return reports the outcome. AnchorIndexToCoord
  /// turns an index back into coordinates.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  public bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
  
  /// <summary>
  /// HighLight, DoHighlight and Highlight_IAbstractViolationImplementation are three distinct
  /// members. Only the last takes a highlight manager and a masking flag.
  /// </summary>
  public void HighLight();
  
  public void ConnectivelyInValidate();
  
  public void HideNetConnects();
  
  public void ShowNetConnects();
  
  public void HideNetJumpers();
  
  public void ShowNetJumpers();
  
  /// <summary>
  /// SetState_FromParameters and PrepareForParametricPlacement both read a parameter list and
  /// return a bool.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  public bool SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  
  /// <summary>
  /// Moves and rotations take int coordinates, while the rotation angles are doubles. The mirror
  /// and swap-side operations take an int axis plus a TMirrorOperation.
  /// </summary>
  public void FreeRotate(int argx, int argy);
  
  public void MoveByXY(int argx, int argy);
  
  public void FastMoveByXY(int argx, int argy);
  
  public void MoveToXY(int argx, int argy);
  
  public void SetState_RotateBy(double argRotationAngle);
  
  public void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
  
  public void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
  
  public void SetState_SwapLayerPairs();
  
  public void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetState_DragTest(int argPntX, int argPntY);
  
  [return: MarshalAs(UnmanagedType.BStr)]
  public string GetState_Identifier();
  
  [return: MarshalAs(UnmanagedType.BStr)]
  public string GetState_DescriptorString();
  
  [return: MarshalAs(UnmanagedType.BStr)]
  public string GetState_DetailString();
  
  [return: MarshalAs(UnmanagedType.BStr)]
  public string GetState_Handle();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
  
  public void ResetIndex();
  
  [return: MarshalAs(UnmanagedType.BStr)]
  public string GetState_ShortDescriptorString();
  
  /// <summary>
  /// Import and export come in unversioned, 3, 4, 6 and 7 forms, in paired slots. Only the version
  /// 3 export returns a bool. Its import is declared after RequiredParamterSpace instead of beside
  /// its export.
  /// </summary>
  public void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  
  public void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  
  public void Import_FromParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  
  public void Export_ToParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  
  public void Import_FromParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  
  public void Export_ToParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  
  public void Import_FromParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  
  public void Export_ToParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  
  public int RequiredParamterSpace();
  
  public void Import_FromParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool Export_ToParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  
  /// <summary>
  /// ApplyPadTransformation returns a primitive interface and takes a one-byte flag.
  /// RevertPadTransformation takes nothing and returns nothing.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  public Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
  
  public void RevertPadTransformation();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool IsRoom();
  
  public RT_PCB.TObjectId GetState_ObjectIdUseOwner();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetState_LockedUseOwner();
  
  /// <summary>
  /// MaskExpansion and HasMaskExpansion both take the mask layer by value, and answer with an int
  /// and a one-byte bool respectively.
  /// </summary>
  public int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
  
  public void NormalizeComponentRotation();
  
  public void RemoveFromGraphicalView();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool HasPasteMaskExpansion();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool HasSolderMaskExpansion();
  
  /// <summary>
  /// The touching-prims container is passed as an interface pointer, along with two one-byte flags,
  /// and the result is a bool. GetTouchedPadVia takes a container and a layer and returns nothing.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In][MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
  
  public void GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
  
  public void SetState_Board([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
  
  /// <summary>
  /// The Calculated getters are read-only. Most return int. Topology, the paste mask enable flag
  /// and the plane connect style return enum or bool values.
  /// </summary>
  public int GetState_Calculated_RoutingMinWidth();
  
  public RT_PCB.TNetTopology GetState_Calculated_Topology();
  
  public int GetState_Calculated_RoutingViaWidth();
  
  public int GetState_Calculated_ReliefConductorWidth();
  
  public int GetState_Calculated_ReliefEntries();
  
  public int GetState_Calculated_ReliefAirGap();
  
  public int GetState_Calculated_PasteMaskExpansion();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetState_Calculated_PasteMaskEnabled();
  
  public int GetState_Calculated_SolderMaskExpansion();
  
  public int GetState_Calculated_PowerPlaneClearance();
  
  public int GetState_Calculated_PowerPlaneReliefExpansion();
  
  public RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
  
  /// <summary>
  /// These two form a conversion pair on a given layer: percentage as a double to expansion as an
  /// int, and expansion as an int back to percentage as a double.
  /// </summary>
  public int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
  
  public double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
  
  /// <summary>
  /// The flag accessors from here to 849 take and return one-byte bools. IsGroup, IsSmartUnion and
  /// IsElectricalPrim have no setter. SetSelectedBitField is separate from SetProperty_Selected.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetProperty_Selected();
  
  public void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
  
  public void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool DisplayOnHiddenLayers();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool PrimUsed();
  
  public void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool DRCError();
  
  public void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool MiscFlag1();
  
  public void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool MiscFlag2();
  
  public void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool MiscFlag3();
  
  public void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool EnableDraw();
  
  public void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool Moveable();
  
  public void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetUserRouted();
  
  public void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool TearDrop();
  
  public void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool IsTenting();
  
  public void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool IsTenting_Top();
  
  public void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool IsTenting_Bottom();
  
  public void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool IsPasteEnabled_Top();
  
  public void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool IsPasteEnabled_Bottom();
  
  public void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool IsTestPoint_Top();
  
  public void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool IsTestPoint_Bottom();
  
  public void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool IsAssyTestPoint_Top();
  
  public void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool IsAssyTestPoint_Bottom();
  
  public void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool IsGroup();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool IsKeepout();
  
  public void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool IsSmartUnion();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool AllowGlobalEdit();
  
  public void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool PolygonOutline();
  
  public void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool TempLocked();
  
  public void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool InBoard();
  
  public void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool InPolygon();
  
  public void SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool InComponent();
  
  public void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool InNet();
  
  public void SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool InCoordinate();
  
  public void SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool InDimension();
  
  public void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool InPolygonUnshelving();
  
  public void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool IsElectricalPrim();
  
  /// <summary>
  /// IsSaveable takes the required file format version as a by-value enum.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  public bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
  
  public uint GetHighLightColor();
  
  /// <summary>
  /// The logical net, component and polygon come back as group interfaces, while the differential
  /// pair comes back as a primitive interface.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  public Datalib0_intf.IGroupImplementation GetLogicalNet();
  
  [return: MarshalAs(UnmanagedType.Interface)]
  public Datalib0_intf.IGroupImplementation GetLogicalComponent();
  
  [return: MarshalAs(UnmanagedType.Interface)]
  public Datalib0_intf.IGroupImplementation GetLogicalPolygon();
  
  [return: MarshalAs(UnmanagedType.Interface)]
  public Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
  
  public int GetBoardOriginX();
  
  public int GetBoardOriginY();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool DrawUsingViolationColor();
  
  /// <summary>
  /// HandleNeeded, CreateHandle and DestroyHandle take no arguments and share no parameter types
  /// with the rest of the interface.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  public bool HandleNeeded();
  
  public void CreateHandle();
  
  public void DestroyHandle();
  
  public void ResetUniqueIds();
  
  public void ResetGuids();
  
  /// <summary>
  /// SetState_Preview takes an enable flag, a uint color, a float opacity, two ints and three
  /// floats. Its color and opacity types match the OperState preview accessors.
  /// </summary>
  public void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
  
  public void GatherConnectedNets([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
  
  public void SwapAssemblyTestPoint();
  
  public void SwapFabricationTestPoint();
  
  public void SwapTenting();
  
  /// <summary>
  /// IsEqualTo compares against another primitive passed as an interface pointer.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  public bool IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool HasOwnPropertiesDialog();
  
  [return: MarshalAs(UnmanagedType.Interface)]
  public RT_PCB.IPCB_LayerSet GetForbiddenLayers();
  
  public RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
  
  /// <summary>
  /// The by-kind and by-kind-map variants return a bool. The by-layer variant returns nothing and
  /// takes the board first and a layer map second.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  public bool TryReplaceLayerByKind([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool TryReplaceLayerByKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
  
  public void TryReplaceLayerByLayer([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
  
  /// <summary>
  /// SwitchOnManualExpansionMode takes the target layer by value, like the other mask methods.
  /// </summary>
  public void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
  
  [return: MarshalAs(UnmanagedType.Interface)]
  public PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
  
  public void ApplyPadSpecificProperties([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool IsSplitPlaneRegion();
  
  public void SetKeepoutIfPrimOnKeepOutLayer();
  
  [return: MarshalAs(UnmanagedType.BStr)]
  public string HelpObjectIDStrings();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool IsData3DDefined();
  
  public void NewSharedUnion();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool NeedsToProcessSharedUnion();
  
  /// <summary>
  /// ExpandPrimitive takes an IProcPrimitive interface pointer, a type that appears nowhere else in
  /// this interface.
  /// </summary>
  public void ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
  
  /// <summary>
  /// HandleBeforeClear and HandleClear are declared in this order and take no arguments.
  /// </summary>
  public void HandleBeforeClear();
  
  public void HandleClear();
  
  /// <summary>
  /// The rule crosses as a primitive interface pointer, while GetRuleKind returns a TRuleKind
  /// value.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  public Datalib0_intf.IPrimitiveImplementation GetRule();
  
  public void SetRule([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);
  
  public RT_PCB.TRuleKind GetRuleKind();
  
  [return: MarshalAs(UnmanagedType.BStr)]
  public string GetProperty_Name();
  
  public void SetProperty_Name([In][MarshalAs(UnmanagedType.BStr)] string argValue);
  
  public void DoCrossProbe();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool IsCustomDrawViolation();
  
  public void Highlight_IAbstractViolationImplementation([In][MarshalAs(UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [In][MarshalAs(UnmanagedType.I1)] bool argMasking);
  
  public void MakeViolationLayerCurrent();
  
  /// <summary>
  /// The rule set is passed by reference and marked [In], so the callee receives a pointer to the
  /// caller's set. IsForRuleKind takes a single kind by value.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  public bool IsForAnyRuleKindInSet([In] ref RT_PCB.TRuleSet argRuleKindSet);
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);
  
  /// <summary>
  /// GetOriginalPrimitive, the unlink and link methods, and ClearAndRemoveLinkFromRelatedPrimitive
  /// each take one primitive interface.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  public Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
  
  public void ClearAndRemoveLinkFromRelatedPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
  
  public void UnlinkPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
  
  public void LinkToPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
  /// <summary>
  /// FillHighlightParameters takes a parameter list, the same type used by import and export.
  /// </summary>
  public void FillHighlightParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  /// <summary>
  /// The suffixed name keeps this initializer distinct from the two InitAfterCreation overloads. It
  /// takes a rule and two primitives, all primitive interfaces.
  /// </summary>
  public void InitAfterCreation_IViolationImplementation([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

  /// <summary>
  /// MarshalAsAttribute is the same attribute as MarshalAs, since C# allows the Attribute suffix to
  /// be dropped. Likewise, [In, MarshalAs(...)] equals two separate attribute brackets.
  /// </summary>
  [return: MarshalAsAttribute(UnmanagedType.Interface)]
  public Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
  
  [return: MarshalAsAttribute(UnmanagedType.Interface)]
  public Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
  
  public void SetPrimitive1([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
  
  public void SetPrimitive2([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
  /// <summary>
  /// The custom rectangle crosses by value as a struct. Its setter is separated from this getter by
  /// GetInvolvedPrims.
  /// </summary>
  public RT_PCB.TCoordRectWrapper GetCustomRect();

  /// <summary>
  /// No public modifier is written here, but interface members are public by default, so access
  /// matches the members around it. The same applies to GetWaivedInfo.
  /// </summary>
  [return: MarshalAsAttribute(UnmanagedType.Interface)]
  AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();

  public void SetCustomRect([In] RT_PCB.TCoordRectWrapper argValue);
  
  /// <summary>
  /// IsWaiveable and IsWaived are read-only here. Waived info has its own getter and setter pair.
  /// </summary>
  [return: MarshalAsAttribute(UnmanagedType.I1)]
  public bool GetIsWaiveable();
  
  [return: MarshalAsAttribute(UnmanagedType.I1)]
  public bool GetIsWaived();
  public uint GetViolationColor();

  [return: MarshalAsAttribute(UnmanagedType.Interface)]
  RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();

  public void SetWaivedInfo([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo);
  /// <summary>
  /// The description setter comes before its getter and takes a BSTR.
  /// </summary>
  public void SetState_Description([In, MarshalAs(UnmanagedType.BStr)] string argValue);

  [return: MarshalAsAttribute(UnmanagedType.BStr)]
  public string GetState_Description();
  /// <summary>
  /// SubPolyIndex1 and SubPolyIndex2 are int pairs separate from the single OperState_SubPolyIndex
  /// accessors.
  /// </summary>
  public int GetSubPolyIndex1();
  
  public int GetSubPolyIndex2();
  
  public void SetSubPolyIndex1(int argValue);
  
  public void SetSubPolyIndex2(int argValue);
  public void Init_IViolationImplementation();
  public void UpdateDisplayForAssociatedPrimitives();
  
  /// <summary>
  /// This form takes two primitives explicitly, while UpdateDisplayForAssociatedPrimitives just
  /// above takes none.
  /// </summary>
  public void UpdateDisplayForAssociatedPrimitivesWithParams([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);

  [return: MarshalAs(UnmanagedType.I1)]
  public bool IsViolationUnary();

  [return: MarshalAsAttribute(UnmanagedType.BStr)]
  public string GetState_SpecificDetailsString();
  
  public void DoHighlight();

  /// <summary>
  /// Both description methods take a primitive and return a BSTR.
  /// </summary>
  [return: MarshalAsAttribute(UnmanagedType.BStr)]
  public string GetPrimitiveDescription([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
  
  [return: MarshalAsAttribute(UnmanagedType.BStr)]
  public string GetPrimitiveKindDescription([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
  public void RemovePrimitiveFromViolation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

  /// <summary>
  /// GetState_Primitive1 and GetState_Primitive2 have their own slots beside GetPrimitive1 and
  /// GetPrimitive2, with the same return type.
  /// </summary>
  [return: MarshalAsAttribute(UnmanagedType.Interface)]
  public Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
  
  [return: MarshalAsAttribute(UnmanagedType.Interface)]
  public Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
  
  [return: MarshalAsAttribute(UnmanagedType.I1)]
  public bool IsValid();
  
  /// <summary>
  /// IsTheSameViolation takes a violation interface pointer rather than a primitive.
  /// </summary>
  [return: MarshalAsAttribute(UnmanagedType.I1)]
  public bool IsTheSameViolation([In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);
  
  /// <summary>
  /// ReplacePrimitive1, ReplacePrimitive2 and AddInvolvedPrimitive each take one primitive
  /// interface.
  /// </summary>
  public void ReplacePrimitive1([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
  
  public void ReplacePrimitive2([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
  
  public void AddInvolvedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

  [return: MarshalAsAttribute(UnmanagedType.I1)]
  public bool IsDirectlyConnectedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
  /// <summary>
  /// GetBoundingRect and SetBoundingRect are a separate struct pair from Get_BoundingRectangle,
  /// which has no setter.
  /// </summary>
  public RT_PCB.TCoordRectWrapper GetBoundingRect();
  
  public void SetBoundingRect([In] RT_PCB.TCoordRectWrapper argValue);

  /// <summary>
  /// CircleRadius is an int. GetProperty_Location returns the same struct type as
  /// GetState_Location, but from a different slot.
  /// </summary>
  public int GetProperty_CircleRadius();
  
  public RT_PCB.TCoordPointWrapper GetProperty_Location();
  
  public void SetProperty_CircleRadius([In] int argValue);
  
  public void SetProperty_Location([In] RT_PCB.TCoordPointWrapper argValue);
  /// <summary>
  /// The two clearance initializer overloads differ only by the int argGap placed after the
  /// primitives. Each takes two violation points, a layer and a one-byte hole-clearance flag.
  /// </summary>
  public void InitAfterCreation_IClearanceViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2, RT_PCB.TCoordPointWrapper argViolPt1, RT_PCB.TCoordPointWrapper argViolPt2, RT_PCB.TV7_LayerWrapper argViolLayer, [MarshalAs(UnmanagedType.I1)] bool argIsHoleClearanceViolation);
  
  public void InitAfterCreation_IClearanceViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2, int argGap, RT_PCB.TCoordPointWrapper argViolPt1, RT_PCB.TCoordPointWrapper argViolPt2, RT_PCB.TV7_LayerWrapper argViolLayer, [MarshalAs(UnmanagedType.I1)] bool argIsHoleClearanceViolation);

  /// <summary>
  /// The arrow lines return RT_PCB.TCoordLine by value, while the VLine getters return IPointArray
  /// interface pointers.
  /// </summary>
  public RT_PCB.TCoordLine GetProperty_1StArrowLine();

  [return: MarshalAsAttribute(UnmanagedType.Interface)]
  public PointArray_intf.IPointArray GetProperty_1StVLine();

  public RT_PCB.TCoordLine GetProperty_2NdArrowLine();

  [return: MarshalAsAttribute(UnmanagedType.Interface)]
  public PointArray_intf.IPointArray GetProperty_2NdVLine();
  
  /// <summary>
  /// IsSameNet has a setter at 1121. IsShort has no setter in this interface.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetProperty_IsSameNet();
  
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetProperty_IsShort();

  [return: MarshalAsAttribute(UnmanagedType.BStr)]
  public string GetProperty_ItemName1();

  [return: MarshalAsAttribute(UnmanagedType.BStr)]
  public string GetProperty_ItemName2();
  
  /// <summary>
  /// ItemType1 and ItemType2 return TMatrixItemType values and have matching setters below.
  /// </summary>
  public RT_PCB.TMatrixItemType GetProperty_ItemType1();
  
  public RT_PCB.TMatrixItemType GetProperty_ItemType2();
  
  public int GetProperty_RuleValue();
  
  /// <summary>
  /// The text angle is a double and the text location a point struct. Neither has a setter here.
  /// </summary>
  public double GetProperty_TextAngle();
  
  public RT_PCB.TCoordPointWrapper GetProperty_TextLocation();
  
  /// <summary>
  /// ValueIsIntit is a one-byte bool read here and written by SetProperty_ValueIsIntit.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  public bool GetProperty_ValueIsIntit();

  [return: MarshalAsAttribute(UnmanagedType.BStr)]
  public string GetProperty_ViolationText();
  
  /// <summary>
  /// The hole-clearance flag can be set here or through either clearance initializer. Its getter is
  /// declared further down.
  /// </summary>
  public void SetProperty_IsHoleClearanceViolation([In, MarshalAs(UnmanagedType.I1)] bool argValue);
  
  public void SetProperty_IsSameNet([In, MarshalAs(UnmanagedType.I1)] bool argValue);

  public void SetProperty_ItemName1([In, MarshalAs(UnmanagedType.BStr)] string argValue);

  public void SetProperty_ItemName2([In, MarshalAs(UnmanagedType.BStr)] string argValue);
  
  public void SetProperty_ItemType1([In] RT_PCB.TMatrixItemType argValue);
  
  public void SetProperty_ItemType2([In] RT_PCB.TMatrixItemType argValue);
  
  public void SetProperty_RuleValue([In] int argValue);
  
  /// <summary>
  /// The violation point setters take by-value structs. Their getters are declared after the
  /// hole-clearance getter.
  /// </summary>
  public void SetProperty_ViolationPt1([In] RT_PCB.TCoordPointWrapper argValue);
  
  public void SetProperty_ViolationPt2([In] RT_PCB.TCoordPointWrapper argValue);
  
  [return: MarshalAsAttribute(UnmanagedType.I1)]
  public bool GetProperty_IsHoleClearanceViolation();
  public RT_PCB.TCoordPointWrapper GetProperty_ViolationPt1();
  public RT_PCB.TCoordPointWrapper GetProperty_ViolationPt2();

  public void SetProperty_ValueIsIntit([In, MarshalAs(UnmanagedType.I1)] bool argValue);
  /// <summary>
  /// Gap and TextHeight are int getters with no setters here. ActualClearance returns a double
  /// rather than an int like Gap.
  /// </summary>
  public int GetProperty_Gap();
  public int GetProperty_TextHeight();
  public double GetState_ActualClearance();

  /// <summary>
  /// This last initializer takes a rule, two primitives and one layer, and no points or gap. Any
  /// new member added after it gets the next vtable slot.
  /// </summary>
  public void InitAfterCreation_IMaxMinHoleSizeViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2, RT_PCB.TV7_LayerWrapper argLayer);
}
