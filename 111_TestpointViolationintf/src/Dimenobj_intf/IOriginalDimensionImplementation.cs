/*
 * Declares the COM-callable contract for a primitive that carries reference points, measurement
 * text, arrows and extension lines, layered over several base contracts it inherits. Native and
 * managed code hold each other through the wrapper pair methods and then reach the object only
 * through this vtable. The members fall into groups: lifetime and wrapper handles; saved state and
 * the modify bracket; flag and property accessors; geometry and hit-testing; parameter-list import
 * and export in several formats; child-primitive containment; and the reference list with its
 * derived tracks. Every boolean crosses as one byte and every string as a BSTR, so the native side
 * must use the same layout for each slot.
 */
namespace Dimenobj_intf
{

using IWrapParameterBlockDB = RT_ParameterList.IParameterList;

/// <summary>
/// Because the interface is InterfaceIsIUnknown, callers bind only through the vtable, with no
/// IDispatch. The Guid attribute fixes the interface identity that QueryInterface matches, so
/// changing it makes existing native callers fail to obtain the interface. When .NET exposes an
/// interface to COM, the vtable holds the three IUnknown slots followed by the members declared
/// here, in declaration order. Base-interface members are not added to these slots. Inserting,
/// removing or reordering a member therefore shifts every later slot and breaks compiled native
/// callers, even when the C# still compiles.
/// </summary>
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.Guid("ff80da62-7344-5a3a-a6c5-c85f6df11bb7")]
[System.Runtime.InteropServices.ComVisible(true)]
public interface IOriginalDimensionImplementation : IDimensionImplementation, Datalib0_intf.IGroupImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
{
  /// <summary>
  /// Returns a pointer-sized handle: 4 bytes in a 32-bit process and 8 in a 64-bit one. The interop
  /// marshaler passes the value through untouched and does no reference counting or freeing on it,
  /// so the lifetime of whatever the handle points to is not tied to this call. SetNativeWrapper
  /// stores a value of the same width.
  /// </summary>
  nint GetOrCreateNativeWrapper();
  void SetNativeWrapper(nint argValue);
  /// <summary>
  /// The managed wrapper crosses as a COM interface pointer rather than as a VARIANT, because
  /// UnmanagedType.Interface overrides the default marshaling of object. The native side must
  /// therefore expect a raw interface pointer in this slot.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  object GetOrCreateManagedWrapper();
  void SetManagedWrapper([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
  /// <summary>
  /// The flag is marshaled as a single byte (I1). Without the attribute, a bool on a COM interface
  /// marshals as a two-byte VARIANT_BOOL, and a native implementation reading one byte would see
  /// the wrong value. The same one-byte rule applies to every bool parameter and return in this
  /// interface.
  /// </summary>
  void DoDispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
  /// <summary>
  /// Returns the same interface type that Replicate produces and CopyTo accepts, so a saved state
  /// can be handled with the same copy operations as any contained object.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
  /// <summary>
  /// Like the wrapper handles, the quad-tree node is an opaque pointer-sized integer. The marshaler
  /// only copies the value and never checks or dereferences it.
  /// </summary>
  nint GetProperty_vQuadTreeNode();
  void SetProperty_vQuadTreeNode([System.Runtime.InteropServices.In] nint argValue);
  /// <summary>
  /// The copy mode is an RT_PCB enum passed by value. Replicate_IPrimitiveImplementation takes the
  /// same mode but returns the primitive-implementation interface instead. The two are separate
  /// vtable slots and do not share a dispatch path.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
  /// <summary>
  /// The destination object goes in as an [In] interface pointer, so the caller keeps its own
  /// reference. Only the object it points to can be changed by the call, not which object the
  /// caller holds.
  /// </summary>
  void CopyTo([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
  /// <summary>
  /// PushSelfOnly and PopState take no arguments, while PushState takes the same copy-mode enum
  /// used by Replicate and CopyTo. ClearLastState sits beside them in the vtable, and
  /// GetProperty_LastState is the getter in this group.
  /// </summary>
  void PushSelfOnly();
  void PushState(RT_PCB.TCopyMode argCopyMode);
  void PopState();
  void ClearLastState();
  /// <summary>
  /// All four coordinates are C# ref ints, so the caller must assign them before the call and reads
  /// the callee's values afterward. The argument order is low X, low Y, high X, high Y. For
  /// example, a caller passing 0, 0, 0, 0 receives whatever four values the implementation writes.
  /// Several other bounding-rectangle members below use the same four-ref layout.
  /// </summary>
  void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
  /// <summary>
  /// Returns the rectangle as a single RT_PCB wrapper value instead of four ref integers. It is a
  /// separate slot from GetState_BoundingRectangle above.
  /// </summary>
  RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
  /// <summary>
  /// The two InitAfterCreation overloads share a C# name but occupy separate consecutive vtable
  /// slots. Native callers tell them apart by position, and when a type library is exported the
  /// second one gets a decorated name.
  /// </summary>
  void InitAfterCreation();
  void InitAfterCreation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
  void SetInstance_OwnerBoard([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
  /// <summary>
  /// System.Guid is a 16-byte value type copied across in both directions. SetGuid receives its own
  /// copy, so later changes to the caller's variable do not reach the object.
  /// </summary>
  System.Guid GetGuid();
  void SetGuid([System.Runtime.InteropServices.In] System.Guid argGuid);
  /// <summary>
  /// The three bit-field setters take different widths: ushort, byte and ushort. They match
  /// GetBitField1, GetState_BitField2 and GetState_BitField3 further down, so a mask read from one
  /// getter fits its setter without narrowing.
  /// </summary>
  void SetBitField1(ushort argMask);
  void SetBitField2(byte argMask);
  void SetBitField3(ushort argMask);
  /// <summary>
  /// The selection-memory flag is addressed by an int index. The getter and setter take the same
  /// index type, with the value as a one-byte bool in the setter.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetProperty_InSelectionMemory(int argMemoryIndex);
  void SetProperty_InSelectionMemory(int argMemoryIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetProperty_IsPreRoute();
  void SetProperty_IsPreRoute([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  /// <summary>
  /// Both dangling-end getters are declared before both setters. Slot positions follow this exact
  /// order, so regrouping them into getter–setter pairs would change the binary layout.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetProperty_DanglingEnd1();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetProperty_DanglingEnd2();
  void SetProperty_DanglingEnd1([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  void SetProperty_DanglingEnd2([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetProperty_ForceHollowDashedDraw();
  void SetProperty_ForceHollowDashedDraw([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetProperty_ForceHollowHatchedDraw();
  void SetProperty_ForceHollowHatchedDraw([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  /// <summary>
  /// This interface declares no setter for WasInBoard, only this getter, unlike InBackground just
  /// below it.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetProperty_WasInBoard();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetProperty_InBackground();
  void SetProperty_InBackground([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  /// <summary>
  /// The layer-kind map crosses as an interface pointer. The setter is marked [In], so the caller's
  /// reference is not replaced.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
  void SetState_LayerKindMap([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
  /// <summary>
  /// Unlike the other two bit fields, the first getter has no GetState_ prefix. The name is part of
  /// the managed contract, while native callers see only the slot.
  /// </summary>
  ushort GetBitField1();
  byte GetState_BitField2();
  ushort GetState_BitField3();
  /// <summary>
  /// IndexForSave is a signed 32-bit int, LocalUniqueID is an unsigned 32-bit value, and vIndex and
  /// vTag are 16-bit unsigned (0 to 65535). A caller holding an int must narrow it explicitly
  /// before calling SetState_vIndex or SetState_vTag. This interface declares no setter for
  /// LocalUniqueID.
  /// </summary>
  int GetState_IndexForSave();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetState_InDRCCheck();
  uint GetState_LocalUniqueID();
  ushort GetState_vIndex();
  ushort GetState_vTag();
  void SetState_IndexForSave([System.Runtime.InteropServices.In] int argValue);
  void SetState_vIndex([System.Runtime.InteropServices.In] ushort argValue);
  void SetState_vTag([System.Runtime.InteropServices.In] ushort argValue);
  void SetState_InDRCCheck([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  /// <summary>
  /// These Direct mask accessors exist alongside the plain GetState_/SetState_ mask members
  /// declared below. They are separate slots with the same value types: an RT_PCB enum for the mode
  /// and an int for the manual expansion.
  /// </summary>
  RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
  void SetState_PasteMaskExpansionModeDirect([System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);
  int GetState_PasteMaskManualExpansionDirect();
  void SetState_PasteMaskManualExpansionDirect([System.Runtime.InteropServices.In] int argValue);
  RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
  void SetState_SolderMaskExpansionModeDirect([System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);
  int GetState_SolderMaskManualExpansionDirect();
  void SetState_SolderMaskManualExpansionDirect([System.Runtime.InteropServices.In] int argValue);
  /// <summary>
  /// Gives access to the data-model primitive that Init and the second InitAfterCreation overload
  /// accept as an argument.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
  /// <summary>
  /// The plain setters in this block omit [In]. For int, double and enum values passed by value,
  /// [In] changes nothing in how they are marshaled, so these behave the same as the Direct
  /// variants at the interop layer.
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
  /// The enabled state is exposed through seven getters: the plain one, Direct, and one each for
  /// vNet, vPolygon, vComponent, vCoordinate and vDimension. Seven matching setters follow.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetProperty_Enabled();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetProperty_Enabled_Direct();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetProperty_Enabled_vNet();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetProperty_Enabled_vPolygon();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetProperty_Enabled_vComponent();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetProperty_Enabled_vCoordinate();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetProperty_Enabled_vDimension();
  void SetProperty_Enabled([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  void SetProperty_Enabled_Direct([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  void SetProperty_Enabled_vNet([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  void SetProperty_Enabled_vPolygon([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  void SetProperty_Enabled_vComponent([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  void SetProperty_Enabled_vCoordinate([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  void SetProperty_Enabled_vDimension([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool Get_DynamicDraw();
  void Set_DynamicDraw([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  // Gets/Sets the object-unique string ID.
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
  string GetProperty_UniqueID();
  /// <summary>
  /// The string is marshaled as a BSTR. The marshaler allocates it for the call and frees it
  /// afterward, so the callee must copy it if it keeps the value.
  /// </summary>
  void SetProperty_UniqueID([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool Get_DrawAsPreview();
  void Set_DrawAsPreview([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  /// <summary>
  /// The propagation delay is a 64-bit double passed by value in both directions.
  /// </summary>
  double GetState_PropagationDelay();
  void SetState_PropagationDelay([System.Runtime.InteropServices.In] double argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetState_IsEmbeddedComponentCavity();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
  void SetState_PadOwner([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
  /// <summary>
  /// The object ID comes back as an RT_PCB value type, not as an interface pointer, so no reference
  /// counting is involved.
  /// </summary>
  RT_PCB.TObjectId GetInstance_ObjectID();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetQueuedForRedraw();
  void SetQueuedForRedraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  /// <summary>
  /// The layer travels as the RT_PCB layer wrapper value type in both directions, and the same type
  /// is used by every layer-taking member below.
  /// </summary>
  RT_PCB.TV7_LayerWrapper GetInstance_Layer();
  void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetIsModified();
  /// <summary>
  /// The colour is returned as a raw 32-bit unsigned value. This interface defines no channel
  /// layout for it.
  /// </summary>
  uint GetDRCErrorColor();
  RT_PCB.TDRCState GetDRCState();
  /// <summary>
  /// The paste-mask enable and percent members come in pairs. The enable and use-percent flags are
  /// one-byte bools, and the percentages are doubles.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetState_PasteMaskEnabled();
  void SetState_PasteMaskEnabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetState_PasteMaskManualEnabled();
  void SetState_PasteMaskManualEnabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetState_PasteMaskUsePercent();
  void SetState_PasteMaskUsePercent([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  double GetState_PasteMaskPercent();
  void SetState_PasteMaskPercent([System.Runtime.InteropServices.In] double argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetState_PasteMaskManualUsePercent();
  void SetState_PasteMaskManualUsePercent([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  double GetState_PasteMaskManualPercent();
  void SetState_PasteMaskManualPercent([System.Runtime.InteropServices.In] double argValue);
  /// <summary>
  /// The OperState group covers transient state that crosses by value (bools, a byte of flags,
  /// colours, timestamps) or by interface pointer (linked primitives and owning groups).
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetOperState_IsModifying();
  void SetOperState_IsModifying([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  /// <summary>
  /// The selection-memory flags are exposed as one whole byte, separately from the per-index
  /// accessor GetProperty_InSelectionMemory.
  /// </summary>
  byte GetOperState_SelectionMemoryFlags();
  void SetOperState_SelectionMemoryFlags(byte argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
  void SetOperState_BackConnectedPrim([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
  void SetOperState_ForwardConnectedPrim([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
  /// <summary>
  /// Another opaque pointer-sized value. The marshaler does nothing to whatever it refers to.
  /// </summary>
  nint GetOperState_ConnectiveNode();
  void SetOperState_ConnectiveNode(nint argValue);
  /// <summary>
  /// The preview colour is an unsigned 32-bit value and the opacity a 32-bit float.
  /// SetState_Preview later takes both of these in a single call along with other arguments.
  /// </summary>
  uint GetOperState_PreviewColor();
  void SetOperState_PreviewColor(uint argValue);
  float GetOperState_PreviewOpacity();
  void SetOperState_PreviewOpacity(float argValue);
  /// <summary>
  /// The five owning-group accessors (vPolygon, vComponent, vCoordinate, vDimension, vLibComponent)
  /// all use the group-implementation interface. vNet is declared further down with the same type.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
  void SetOperState_vPolygon([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IGroupImplementation GetOperState_vComponent();
  void SetOperState_vComponent([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
  void SetOperState_vCoordinate([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IGroupImplementation GetOperState_vDimension();
  void SetOperState_vDimension([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
  void SetOperState_vLibComponent([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
  /// <summary>
  /// The FFPGAPin value is pointer-sized and, like the other handles here, is passed through
  /// without any lifetime management.
  /// </summary>
  nint GetOperState_FFPGAPin();
  void SetOperState_FFPGAPin(nint argValue);
  /// <summary>
  /// The sub-polygon index is a signed int. The deletion and touch timestamps that follow are
  /// unsigned 32-bit values, ranging from 0 to 4294967295.
  /// </summary>
  int GetOperState_SubPolyIndex();
  void SetOperState_SubPolyIndex(int argValue);
  uint GetOperState_DeletionTimestamp();
  void SetOperState_DeletionTimestamp(uint argValue);
  uint GetOperState_TouchTimestamp();
  void SetOperState_TouchTimestamp(uint argValue);
  /// <summary>
  /// The violations are held in a container interface. ViolationCount, declared later, returns an
  /// int separately.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
  void SetOperState_Violations([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
  void SetOperState_vSharedUnion([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
  void SetOperState_SharedUnionOwner([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
  /// <summary>
  /// The three linkage getters, VNext, VPrev and VTail, and the 3D-data getter come before the
  /// three linkage setters. Their slot order is fixed by this sequence.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
  void SetProperty_VNext([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
  void SetProperty_VPrev([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
  void SetProperty_VTail([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IGroupImplementation GetOperState_vNet();
  void SetOperState_vNet([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
  /// <summary>
  /// The union index is a signed int. SetUnionIndexForAll, declared further down, takes no
  /// arguments at all.
  /// </summary>
  int GetOperState_UnionIndex();
  void SetOperState_UnionIndex(int argValue);
  uint GetOperState_CreationTimestamp();
  void SetOperState_CreationTimestamp(uint argValue);
  /// <summary>
  /// The keepout restrictions cross as an RT_PCB set type by value. InKeepoutRestriction, declared
  /// later, takes the same set type and returns a bool.
  /// </summary>
  RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
  void SetProperty_KeepoutRestrictions([System.Runtime.InteropServices.In] RT_PCB.TKeepoutRestrictionsSet argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool Get_KeepoutEnabled();
  /// <summary>
  /// Results are addressed by an int index. The getter returns one bool and writes a second through
  /// an out parameter, which needs no initial value from the caller, unlike the ref coordinate
  /// parameters elsewhere. Both are one-byte booleans.
  /// </summary>
  void ExpressionResults_Set(int argExpressionIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool ExpressionResults_Get(int argExpressionIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool argExpressionResult);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool ExpressionResults_Clear();
  void SwapLayerPairsForCustomMaskLayers();
  /// <summary>
  /// IWrapParameterBlockDB is a file-local alias for RT_ParameterList.IParameterList. Every
  /// parameter-list member here takes that interface, and the alias exists only in this file, not
  /// in the binary signature.
  /// </summary>
  void Export_ToParameters_CustomPadShape([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IWrapParameterBlockDB argParameters);
  void Import_FromParameters_CustomPadShape([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IWrapParameterBlockDB argParameters);
  /// <summary>
  /// Init receives the data-model primitive as an [In] interface pointer, the same type accepted by
  /// the second InitAfterCreation overload.
  /// </summary>
  void Init([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
  /// <summary>
  /// The modify bracket is split across three calls. BeginModify takes a push flag, EndModify takes
  /// pointer-sized event data, and CancelModify takes a pop flag. EndCancelModify combines a finish
  /// flag with a pop flag. The event-data value is passed through untouched by the marshaler.
  /// </summary>
  void BeginModify([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
  void EndModify([System.Runtime.InteropServices.In] nint argEventData);
  void CancelModify([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
  void EndCancelModify([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
  /// <summary>
  /// The Check variants mirror the modify calls with the same argument types.
  /// CheckEndOrCancelModify takes its finish and pop flags in the same order as EndCancelModify.
  /// </summary>
  void CheckBeginModify([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
  void CheckCancelModify([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
  void CheckEndOrCancelModify([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
  void CheckEndModify([System.Runtime.InteropServices.In] nint argEventData);
  /// <summary>
  /// This is a separate slot from Replicate. It takes the same copy mode but returns the
  /// primitive-implementation interface.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
  RT_PCB.TViewableObjectID GetState_ViewableObjectID();
  void SetState_Default();
  /// <summary>
  /// The location is available as one point wrapper or as separate ints, and the getters and
  /// setters use the two forms independently. The lowercase Getstate_x and Getstate_y spellings are
  /// names native code never sees, since native callers bind by slot.
  /// </summary>
  RT_PCB.TCoordPointWrapper GetState_Location();
  int Getstate_x();
  int Getstate_y();
  void SetState_Location([System.Runtime.InteropServices.In] RT_PCB.TCoordPointWrapper argLocation);
  void Setstate_x(int argx);
  void Setstate_y(int argy);
  /// <summary>
  /// The hit point is passed as two ints by value, and the answer comes back as a one-byte bool.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetState_StrictHitTest(int argHitX, int argHitY);
  int ViolationCount();
  /// <summary>
  /// Each of these rectangle variants uses the same four-ref layout as GetState_BoundingRectangle,
  /// so callers must initialize all four ints before the call.
  /// </summary>
  void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
  void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
  void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
  void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
  void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
  /// <summary>
  /// This variant adds a leading layer argument and returns a bool on top of writing the four ref
  /// coordinates. A caller should check the return value, because the coordinates are written
  /// through ref either way.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
  /// <summary>
  /// The BSTR returned here is handed over to the marshaler, which turns it into a managed string
  /// and frees the native copy.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
  string GetState_ObjectIDString();
  /// <summary>
  /// Import_FromUser and Import_FromUser_Execute both take the graphical interface as an object
  /// marshaled as an interface pointer, and both return a change scope. PreProcess and PostProcess
  /// take no arguments and sit on either side of Execute in the vtable.
  /// </summary>
  RT_PCB.TChangeScope Import_FromUser([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
  void Import_FromUser_PreProcess();
  RT_PCB.TChangeScope Import_FromUser_Execute([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
  void Import_FromUser_PostProcess();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool IsHidden();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool IsFreePrimitive();
  void RepositionInSpatialTree();
  /// <summary>
  /// SetState_XSizeYSize reports a bool. FastSetState_XSizeYSize, declared later, has the same
  /// signature in a different slot.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool SetState_XSizeYSize();
  void SetState_LayersUsed();
  /// <summary>
  /// IsRedundent keeps its spelling. Renaming it would break managed callers but not native ones,
  /// which bind by slot.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool IsRedundent();
  /// <summary>
  /// Primary-warehouse registration and cancellation take no arguments, while the spatial pair
  /// takes the board as an [In] interface pointer.
  /// </summary>
  void On_RegisterWithPrimaryWarehouse();
  void On_CancelPrimaryWarehouseRegistration();
  void On_RegisterWithSpatialWarehouse([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
  void On_CancelSpatialWarehouseRegistration([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
  /// <summary>
  /// The coordinates collection is passed by ref, so the callee may replace the caller's interface
  /// pointer with a different object. After the call, the caller's variable may refer to something
  /// other than what it passed in. The InRect and anchor variants below follow the same rule.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool FillCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool FillCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argRect);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool FillAnchorCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool FillAnchorCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argRect);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool FillCoordinateCollectionForHotspot([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
  /// <summary>
  /// The location goes in by value and the result comes out through two ref ints. The bool return
  /// lets the caller tell whether the ref values were produced. ClosestAnchor_Coord has the same
  /// layout, and ClosestAnchor_Index writes one ref int instead.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
  /// <summary>
  /// This converts an anchor index into coordinates through two ref ints, with a bool result.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
  void HighLight();
  void ConnectivelyInValidate();
  // This method causes all net connection strums to be hidden
  void HideNetConnects();
  // This method causes all hidden net connection strums to be re-instated
  void ShowNetConnects();
  // This method causes all net jumpers to be hidden
  void HideNetJumpers();
  // This method causes all hidden net jumpers to be re-instated
  void ShowNetJumpers();
  /// <summary>
  /// SetState_FromParameters and PrepareForParametricPlacement both take the aliased parameter list
  /// and return a one-byte bool.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool SetState_FromParameters([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IWrapParameterBlockDB argParameters);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool PrepareForParametricPlacement([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IWrapParameterBlockDB argParameters);
  /// <summary>
  /// The movement members take integer coordinates. Rotation angles arrive as doubles, and
  /// SetState_RotateAroundXY takes the centre point before the angle.
  /// </summary>
  void FreeRotate(int argx, int argy);
  void MoveByXY(int argx, int argy);
  void FastMoveByXY(int argx, int argy);
  void MoveToXY(int argx, int argy);
  void SetState_RotateBy(double argRotationAngle);
  /// <summary>
  /// SwapToOtherSide and Mirror both take an int axis and a mirror-operation enum in that order.
  /// SetState_SwapLayerPairs takes nothing.
  /// </summary>
  void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
  void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
  void SetState_SwapLayerPairs();
  void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
  /// <summary>
  /// The drag test takes a point by value and answers with a one-byte bool.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetState_DragTest(int argPntX, int argPntY);
  /// <summary>
  /// These descriptive strings each return a BSTR. Ownership passes to the marshaler, so each call
  /// yields a new managed string.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
  string GetState_Identifier();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
  string GetState_DescriptorString();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
  string GetState_DetailString();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
  string GetState_Handle();
  /// <summary>
  /// The layer is passed by value as the layer wrapper, and the result is a one-byte bool.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool MaskIsDefinedOnLayer([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argLayer);
  void ResetIndex();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
  string GetState_ShortDescriptorString();
  /// <summary>
  /// Parameter-list import and export exist in an unversioned form and in forms numbered 3, 4, 6
  /// and 7, each taking the aliased list as an [In] interface pointer. The caller keeps ownership
  /// of the list.
  /// </summary>
  void Import_FromParameters([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IWrapParameterBlockDB argParameters);
  void Export_ToParameters([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IWrapParameterBlockDB argParameters);
  void Import_FromParameters_Version4([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IWrapParameterBlockDB argParameters);
  void Export_ToParameters_Version4([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IWrapParameterBlockDB argParameters);
  void Import_FromParameters_Version6([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IWrapParameterBlockDB argParameters);
  void Export_ToParameters_Version6([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IWrapParameterBlockDB argParameters);
  void Import_FromParameters_Version7([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IWrapParameterBlockDB argParameters);
  void Export_ToParameters_Version7([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IWrapParameterBlockDB argParameters);
  /// <summary>
  /// RequiredParamterSpace returns an int and keeps its spelling, for the same reason as
  /// IsRedundent.
  /// </summary>
  int RequiredParamterSpace();
  void Import_FromParameters_Version3([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IWrapParameterBlockDB argParameters);
  /// <summary>
  /// Export_ToParameters_Version3 differs from the other export members by returning a one-byte
  /// bool rather than void. Callers of this format must read that result.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool Export_ToParameters_Version3([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IWrapParameterBlockDB argParameters);
  /// <summary>
  /// ApplyPadTransformation takes a one-byte bool and returns a primitive interface.
  /// RevertPadTransformation takes no arguments.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);
  void RevertPadTransformation();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool IsRoom();
  /// <summary>
  /// The UseOwner variants return an object ID and a lock flag using the same types as their plain
  /// counterparts.
  /// </summary>
  RT_PCB.TObjectId GetState_ObjectIdUseOwner();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetState_LockedUseOwner();
  /// <summary>
  /// MaskExpansion returns an int for one layer, and HasMaskExpansion answers a bool for the same
  /// layer argument.
  /// </summary>
  int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
  void NormalizeComponentRotation();
  void RemoveFromGraphicalView();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool HasPasteMaskExpansion();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool HasSolderMaskExpansion();
  /// <summary>
  /// The container goes in as [In], so it is the container's contents that can change, not which
  /// container the caller holds. The two flags follow it as one-byte bools.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetTouchingTracksArcs([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);
  /// <summary>
  /// The container is passed first and the layer second.
  /// </summary>
  void GetTouchedPadVia([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
  void SetState_Board([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
  /// <summary>
  /// The Calculated getters return ints, an RT_PCB topology enum, a bool, and a plane connect-style
  /// enum. None of them takes an argument.
  /// </summary>
  int GetState_Calculated_RoutingMinWidth();
  RT_PCB.TNetTopology GetState_Calculated_Topology();
  int GetState_Calculated_RoutingViaWidth();
  int GetState_Calculated_ReliefConductorWidth();
  int GetState_Calculated_ReliefEntries();
  int GetState_Calculated_ReliefAirGap();
  int GetState_Calculated_PasteMaskExpansion();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetState_Calculated_PasteMaskEnabled();
  int GetState_Calculated_SolderMaskExpansion();
  int GetState_Calculated_PowerPlaneClearance();
  int GetState_Calculated_PowerPlaneReliefExpansion();
  RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
  /// <summary>
  /// These are paired conversions on one layer. One maps a double percentage to an int expansion,
  /// and the other maps an int expansion back to a double percentage.
  /// </summary>
  int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
  double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
  // Normal getter and setter for standard Selected flag.
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetProperty_Selected();
  /// <summary>
  /// Two setters take the same one-byte bool. SetProperty_Selected and SetSelectedBitField occupy
  /// separate slots, and this interface declares no getter for the bit-field form.
  /// </summary>
  void SetProperty_Selected([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  void SetSelectedBitField([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  /// <summary>
  /// DisplayOnHiddenLayers is a getter with no setter here. PrimUsed is paired with SetPrimUsed
  /// right after it.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool DisplayOnHiddenLayers();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool PrimUsed();
  void SetPrimUsed([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  /// <summary>
  /// The DRC error getter is paired with SetRealTimeDRCError, whose name differs from the getter's.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool DRCError();
  void SetRealTimeDRCError([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  /// <summary>
  /// The three MiscFlag accessors come in getter–setter pairs of one-byte bools.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool MiscFlag1();
  void SetMiscFlag1([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool MiscFlag2();
  void SetMiscFlag2([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool MiscFlag3();
  void SetMiscFlag3([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  /// <summary>
  /// Each pair in this run is getter then setter, all using one-byte bools. The order must stay as
  /// written to keep the slot layout.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool EnableDraw();
  void SetEnableDraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool Moveable();
  void SetMoveable([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetUserRouted();
  void SetUserRouted([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool TearDrop();
  void SetTearDrop([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  /// <summary>
  /// Tenting is exposed once as a whole and once for each side. SwapTenting, declared later, takes
  /// no arguments.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool IsTenting();
  void SetIsTenting([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool IsTenting_Top();
  void SetIsTenting_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool IsTenting_Bottom();
  void SetIsTenting_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  /// <summary>
  /// Paste enable flags are exposed per side, top and bottom.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool IsPasteEnabled_Top();
  void SetIsPasteEnabled_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool IsPasteEnabled_Bottom();
  void SetIsPasteEnabled_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  /// <summary>
  /// The fabrication and assembly test-point flags are each exposed per side.
  /// SwapFabricationTestPoint and SwapAssemblyTestPoint are declared later as argument-free slots.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool IsTestPoint_Top();
  void SetIsTestPoint_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool IsTestPoint_Bottom();
  void SetIsTestPoint_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool IsAssyTestPoint_Top();
  void SetIsAssyTestPoint_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool IsAssyTestPoint_Bottom();
  void SetIsAssyTestPoint_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  /// <summary>
  /// IsGroup has no setter here, unlike IsKeepout just after it.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool IsGroup();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool IsKeepout();
  void SetIsKeepout([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  /// <summary>
  /// IsSmartUnion is another getter-only flag. AllowGlobalEdit that follows has a setter.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool IsSmartUnion();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool AllowGlobalEdit();
  void SetAllowGlobalEdit([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool PolygonOutline();
  void SetPolygonOutline([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  /// <summary>
  /// This run consists of getter–setter pairs for the lock and containment flags, each as a
  /// one-byte bool.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool TempLocked();
  void SetTempLocked([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool InBoard();
  void SetInBoard([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool InPolygon();
  void SetInPolygon([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool InComponent();
  void SetInComponent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool InNet();
  void SetInNet([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool InCoordinate();
  void SetInCoordinate([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool InDimension();
  void SetInDimension([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool InPolygonUnshelving();
  void SetInPolygonUnshelving([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
  /// <summary>
  /// IsElectricalPrim takes nothing, while IsSaveable takes the file-format version enum it is
  /// asked about.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool IsElectricalPrim();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
  /// <summary>
  /// The highlight colour is another raw 32-bit unsigned value.
  /// </summary>
  uint GetHighLightColor();
  /// <summary>
  /// The logical net, component and polygon are returned as group interfaces, while the
  /// differential pair is returned as a primitive interface.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IGroupImplementation GetLogicalNet();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IGroupImplementation GetLogicalComponent();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IGroupImplementation GetLogicalPolygon();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
  /// <summary>
  /// The board origin is returned as two separate ints.
  /// </summary>
  int GetBoardOriginX();
  int GetBoardOriginY();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool DrawUsingViolationColor();
  /// <summary>
  /// HandleNeeded reports a one-byte bool. CreateHandle and DestroyHandle take no arguments and
  /// return nothing.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool HandleNeeded();
  void CreateHandle();
  void DestroyHandle();
  /// <summary>
  /// ResetUniqueIds and ResetGuids both take no arguments.
  /// </summary>
  void ResetUniqueIds();
  void ResetGuids();
  /// <summary>
  /// All preview settings go in one call, in this order: enable flag, 32-bit colour, float opacity,
  /// int Z, int height, and three float scale factors.
  /// </summary>
  void SetState_Preview([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
  /// <summary>
  /// The net list container is passed in as [In], so the caller still holds the same container
  /// afterward.
  /// </summary>
  void GatherConnectedNets([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
  void SwapAssemblyTestPoint();
  void SwapFabricationTestPoint();
  void SwapTenting();
  /// <summary>
  /// The comparison target is passed as an [In] primitive interface, and the result is a one-byte
  /// bool.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool IsEqualTo([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool HasOwnPropertiesDialog();
  /// <summary>
  /// GetForbiddenLayers returns a layer-set interface, and DefaultLayerForPlacement returns a layer
  /// wrapper by value.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  RT_PCB.IPCB_LayerSet GetForbiddenLayers();
  RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
  /// <summary>
  /// The three layer-replacement members differ in shape. The kind and kind-map forms return bools
  /// and take the board last, while TryReplaceLayerByLayer returns nothing and takes the board
  /// first, followed by a layers map.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool TryReplaceLayerByKind([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool TryReplaceLayerByKindMap([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
  void TryReplaceLayerByLayer([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
  /// <summary>
  /// The layer argument is passed by value, and the call returns nothing.
  /// </summary>
  void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
  /// <summary>
  /// DMGeometricPrimitive returns the geometric data-model interface.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
  /// <summary>
  /// The pad is passed as an [In] primitive interface.
  /// </summary>
  void ApplyPadSpecificProperties([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool IsSplitPlaneRegion();
  void SetKeepoutIfPrimOnKeepOutLayer();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
  string HelpObjectIDStrings();
  /// <summary>
  /// IsData3DDefined reports a one-byte bool. NewSharedUnion and NeedsToProcessSharedUnion follow
  /// as separate slots.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool IsData3DDefined();
  void NewSharedUnion();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool NeedsToProcessSharedUnion();
  /// <summary>
  /// The callback object for ExpandPrimitive is the primitive-procedure interface, the same type
  /// accepted by the second ProcessItems overload.
  /// </summary>
  void ExpandPrimitive([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
  /// <summary>
  /// HandleBeforeClear and HandleClear are adjacent argument-free slots.
  /// </summary>
  void HandleBeforeClear();
  void HandleClear();
  /// <summary>
  /// The x and y properties are separate slots from Getstate_x, Getstate_y and their setters
  /// declared earlier. The two sets share value types but not slots.
  /// </summary>
  int GetProperty_x();
  void SetProperty_x([System.Runtime.InteropServices.In] int argValue);
  int GetProperty_y();
  void SetProperty_y([System.Runtime.InteropServices.In] int argValue);
  /// <summary>
  /// The lx, ly, hx and hy accessors are individual int get–set pairs, each setter marked [In].
  /// </summary>
  int GetProperty_lx();
  void SetProperty_lx([System.Runtime.InteropServices.In] int argValue);
  int GetProperty_ly();
  void SetProperty_ly([System.Runtime.InteropServices.In] int argValue);
  int GetProperty_hx();
  void SetProperty_hx([System.Runtime.InteropServices.In] int argValue);
  int GetProperty_hy();
  void SetProperty_hy([System.Runtime.InteropServices.In] int argValue);
  /// <summary>
  /// The selection-rectangle bounds are four further int get–set pairs.
  /// </summary>
  int GetProperty_SelLowX();
  void SetProperty_SelLowX([System.Runtime.InteropServices.In] int argValue);
  int GetProperty_SelLowY();
  void SetProperty_SelLowY([System.Runtime.InteropServices.In] int argValue);
  int GetProperty_SelHighX();
  void SetProperty_SelHighX([System.Runtime.InteropServices.In] int argValue);
  int GetProperty_SelHighY();
  void SetProperty_SelHighY([System.Runtime.InteropServices.In] int argValue);
  /// <summary>
  /// The primitive lock is a one-byte bool pair.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetProperty_PrimitiveLock();
  void SetProperty_PrimitiveLock([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  AdditionalPrimitive3DInformation_intf.I3DGroupDataImplementation GetProperty_GroupData3D();
  /// <summary>
  /// GetProperty_Container returns the container interface that holds child primitives.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  AbstractContainer_intf.IContainerImplementation GetProperty_Container();
  /// <summary>
  /// The group-warehouse registration pair takes the child primitive as an [In] interface pointer.
  /// </summary>
  void RegisterWithGroupWarehouse([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
  void CancelGroupWarehouseRegistration([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
  void CancelPrimitivePrimaryWarehouseRegistrations([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
  /// <summary>
  /// CancelAllPrimitivePrimaryWarehouseRegistrations, CancelAllPrimitiveRegistrations and
  /// FreePrimitives take no arguments.
  /// </summary>
  void CancelAllPrimitivePrimaryWarehouseRegistrations();
  void CancelAllPrimitiveRegistrations();
  void FreePrimitives();
  /// <summary>
  /// A child is looked up by an int position together with an object ID, while GetPrimitiveCount
  /// takes an object set.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetPrimitiveAt(int argi, RT_PCB.TObjectId argObjectId);
  int GetPrimitiveCount(RT_PCB.TObjectSet argObjSet);
  /// <summary>
  /// The two ProcessItems overloads differ only in the callback interface type. They are separate
  /// slots, and each takes an object set as its second argument.
  /// </summary>
  void ProcessItems([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IItemMethod argProc, RT_PCB.TObjectSet argObjSet);
  void ProcessItems([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc, RT_PCB.TObjectSet argObjSet);
  /// <summary>
  /// Contains takes the primitive as an [In] interface pointer and answers with a one-byte bool.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool Contains([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool FastSetState_XSizeYSize();
  /// <summary>
  /// SetState_Layer takes the layer wrapper by value. SetState_LayersUsedArray takes nothing.
  /// </summary>
  void SetState_Layer(RT_PCB.TV7_LayerWrapper argLayer);
  void SetState_LayersUsedArray();
  /// <summary>
  /// RemoveAutoInsertedConnectionsFromGroup takes a single one-byte bool.
  /// </summary>
  void RemoveAutoInsertedConnectionsFromGroup([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argHiddenOnly);
  void SetUnionIndexForAll();
  /// <summary>
  /// The per-layer used flag is read and written by layer wrapper. ClearLayerUsed, declared a few
  /// lines later, takes no arguments.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetLayerUsed(RT_PCB.TV7_LayerWrapper argL);
  void SetLayerUsed(RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  /// <summary>
  /// ChangeContainerKind takes the requested kind and returns a value of the same enum type.
  /// </summary>
  AbstractContainerDefs.ContainerKind ChangeContainerKind(AbstractContainerDefs.ContainerKind argNewStructure);
  void ClearLayerUsed();
  /// <summary>
  /// The dimension kind is an RT_PCB enum passed by value in both directions.
  /// </summary>
  RT_PCB.TDimensionKind GetProperty_DimensionKind();
  void SetProperty_DimensionKind([System.Runtime.InteropServices.In] RT_PCB.TDimensionKind argValue);
  /// <summary>
  /// The second point, x1 and y1, and the text position, TextX and TextY, are int get–set pairs.
  /// </summary>
  int GetProperty_x1();
  void SetProperty_x1([System.Runtime.InteropServices.In] int argValue);
  int GetProperty_y1();
  void SetProperty_y1([System.Runtime.InteropServices.In] int argValue);
  int GetProperty_TextX();
  void SetProperty_TextX([System.Runtime.InteropServices.In] int argValue);
  int GetProperty_TextY();
  void SetProperty_TextY([System.Runtime.InteropServices.In] int argValue);
  /// <summary>
  /// The Last values pair one-to-one with the current coordinates, with LastLayer in between, each
  /// as its own get–set slot pair. The second Last getter is spelled Lasty, in lowercase, and keeps
  /// that spelling.
  /// </summary>
  int GetProperty_LastX();
  void SetProperty_LastX([System.Runtime.InteropServices.In] int argValue);
  int GetProperty_Lasty();
  void SetProperty_Lasty([System.Runtime.InteropServices.In] int argValue);
  int GetProperty_Lastx1();
  void SetProperty_Lastx1([System.Runtime.InteropServices.In] int argValue);
  int GetProperty_Lasty1();
  void SetProperty_Lasty1([System.Runtime.InteropServices.In] int argValue);
  RT_PCB.TV7_LayerWrapper GetProperty_LastLayer();
  void SetProperty_LastLayer([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argValue);
  int GetProperty_LastTextX();
  void SetProperty_LastTextX([System.Runtime.InteropServices.In] int argValue);
  int GetProperty_LastTextY();
  void SetProperty_LastTextY([System.Runtime.InteropServices.In] int argValue);
  /// <summary>
  /// Size and the line and text widths and heights are ints.
  /// </summary>
  int GetProperty_Size();
  void SetProperty_Size([System.Runtime.InteropServices.In] int argValue);
  int GetProperty_LineWidth();
  void SetProperty_LineWidth([System.Runtime.InteropServices.In] int argValue);
  int GetProperty_TextHeight();
  void SetProperty_TextHeight([System.Runtime.InteropServices.In] int argValue);
  int GetProperty_TextWidth();
  void SetProperty_TextWidth([System.Runtime.InteropServices.In] int argValue);
  /// <summary>
  /// TextFont is a signed 16-bit short, ranging from -32768 to 32767. A caller holding an int must
  /// narrow it explicitly before calling the setter.
  /// </summary>
  short GetProperty_TextFont();
  void SetProperty_TextFont([System.Runtime.InteropServices.In] short argValue);
  RT_PCB.TUnitStyle GetProperty_Style();
  void SetProperty_Style([System.Runtime.InteropServices.In] RT_PCB.TUnitStyle argValue);
  /// <summary>
  /// References are read and written by int index. The count has its own getter and setter, so the
  /// indexed accessors and the count are separate calls.
  /// </summary>
  DimenObjDefs.TReference GetProperty_References(int argIndex);
  void SetProperty_References(int argIndex, [System.Runtime.InteropServices.In] DimenObjDefs.TReference argValue);
  int GetProperty_References_Count();
  void SetProperty_References_Count([System.Runtime.InteropServices.In] int argValue);
  int GetProperty_TextLineWidth();
  void SetProperty_TextLineWidth([System.Runtime.InteropServices.In] int argValue);
  /// <summary>
  /// The text position is an RT_PCB enum, and the text gap is an int.
  /// </summary>
  RT_PCB.TDimensionTextPosition GetProperty_TextPosition();
  void SetProperty_TextPosition([System.Runtime.InteropServices.In] RT_PCB.TDimensionTextPosition argValue);
  int GetProperty_TextGap();
  void SetProperty_TextGap([System.Runtime.InteropServices.In] int argValue);
  /// <summary>
  /// TextFormat, TextPrefix and TextSuffix all cross as BSTRs. Each setter's string is allocated
  /// for the call and freed afterward by the marshaler.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
  string GetProperty_TextFormat();
  void SetProperty_TextFormat([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
  /// <summary>
  /// The unit is an RT_PCB enum, and the precision is a plain int.
  /// </summary>
  RT_PCB.TDimensionUnit GetProperty_TextDimensionUnit();
  void SetProperty_TextDimensionUnit([System.Runtime.InteropServices.In] RT_PCB.TDimensionUnit argValue);
  int GetProperty_TextPrecision();
  void SetProperty_TextPrecision([System.Runtime.InteropServices.In] int argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
  string GetProperty_TextPrefix();
  void SetProperty_TextPrefix([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
  string GetProperty_TextSuffix();
  void SetProperty_TextSuffix([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
  /// <summary>
  /// TextValue is a 64-bit double.
  /// </summary>
  double GetProperty_TextValue();
  void SetProperty_TextValue([System.Runtime.InteropServices.In] double argValue);
  /// <summary>
  /// The arrow size, line width and length are ints, and the arrow position is an enum.
  /// </summary>
  int GetProperty_ArrowSize();
  void SetProperty_ArrowSize([System.Runtime.InteropServices.In] int argValue);
  int GetProperty_ArrowLineWidth();
  void SetProperty_ArrowLineWidth([System.Runtime.InteropServices.In] int argValue);
  int GetProperty_ArrowLength();
  void SetProperty_ArrowLength([System.Runtime.InteropServices.In] int argValue);
  RT_PCB.TDimensionArrowPosition GetProperty_ArrowPosition();
  void SetProperty_ArrowPosition([System.Runtime.InteropServices.In] RT_PCB.TDimensionArrowPosition argValue);
  /// <summary>
  /// The extension-line offset, width and pick gap are int get–set pairs.
  /// </summary>
  int GetProperty_ExtensionOffset();
  void SetProperty_ExtensionOffset([System.Runtime.InteropServices.In] int argValue);
  int GetProperty_ExtensionLineWidth();
  void SetProperty_ExtensionLineWidth([System.Runtime.InteropServices.In] int argValue);
  int GetProperty_ExtensionPickGap();
  void SetProperty_ExtensionPickGap([System.Runtime.InteropServices.In] int argValue);
  /// <summary>
  /// The positioner is exchanged as a COM interface pointer in both directions.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  IPositionerImplementation GetProperty_Positioner();
  void SetProperty_Positioner([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPositionerImplementation argValue);
  /// <summary>
  /// The undo, TrueType-font, bold, italic and rebuild flags are all one-byte bool get–set pairs.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetProperty_Undo();
  void SetProperty_Undo([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetProperty_UseTTFonts();
  void SetProperty_UseTTFonts([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetProperty_Bold();
  void SetProperty_Bold([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetProperty_Italic();
  void SetProperty_Italic([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool GetProperty_RebuildTTFPoly();
  void SetProperty_RebuildTTFPoly([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
  /// <summary>
  /// The font name crosses as a BSTR in both directions.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
  string GetProperty_FontName();
  void SetProperty_FontName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
  /// <summary>
  /// RepositionDimensionPrimitives takes nothing. MoveTextByXY and MoveTextToXY each take two ints.
  /// </summary>
  void RepositionDimensionPrimitives();
  void MoveTextByXY(int argx, int argy);
  void MoveTextToXY(int argx, int argy);
  /// <summary>
  /// The move, rotate and mirror operations each come in an Associated and a Disassociated form
  /// with identical argument lists. Disassociated() reports a one-byte bool separately. The mirror
  /// forms name their axis argument argxis.
  /// </summary>
  void MoveByXY_Associated(int argx, int argy);
  void MoveByXY_Disassociated(int argx, int argy);
  void SetState_RotateAroundXY_Associated(int argx, int argy, double argRotationAngle);
  void SetState_RotateAroundXY_Disassociated(int argx, int argy, double argRotationAngle);
  void SetState_Mirror_Associated(int argxis, RT_PCB.TMirrorOperation argMirrorOperation);
  void SetState_Mirror_Disassociated(int argxis, RT_PCB.TMirrorOperation argMirrorOperation);
  /// <summary>
  /// State_Changed returns a one-byte bool. State_Update and State_ForceChange take nothing.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool State_Changed();
  void State_Update();
  void State_ForceChange();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool Disassociated();
  /// <summary>
  /// References_Add takes a TReference by value. Delete takes an int index, and DeleteLast and
  /// Clear take nothing.
  /// </summary>
  void References_Add(DimenObjDefs.TReference argR);
  void References_Delete(int argIndex);
  void References_DeleteLast();
  /// <summary>
  /// The search takes the primitive as an [In] interface pointer plus an int starting position, and
  /// returns an int.
  /// </summary>
  int References_IndexOf([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP, int argStartIndex);
  void References_Clear();
  /// <summary>
  /// References_ObjectKinds returns an object set, and References_Validate returns a one-byte bool.
  /// </summary>
  RT_PCB.TObjectSet References_ObjectKinds();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool References_Validate();
  /// <summary>
  /// References_PrepareForSave takes nothing.
  /// </summary>
  void References_PrepareForSave();
  /// <summary>
  /// ReferenceValid takes a primitive and returns a one-byte bool.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool ReferenceValid([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
  /// <summary>
  /// Both coordinate lookups write their result through two ref ints, which must be assigned before
  /// the call. One takes an index and the other a TReference value.
  /// </summary>
  void ReferenceIndexToCoord(int argIndex, ref int argx, ref int argy);
  void ReferenceToCoord(DimenObjDefs.TReference argR, ref int argx, ref int argy);
  /// <summary>
  /// Referance_ValidSmartUnion and the other Referance members keep their spelling as names.
  /// References_UnionTypess returns a smart-union object-type set.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool Referance_ValidSmartUnion([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
  RT_PCB.TSmartUnionObjectTypeSet References_UnionTypess();
  void Referance_Union_ValidateAfterLoad();
  /// <summary>
  /// Update takes nothing, and Text returns the text-implementation interface.
  /// </summary>
  void Update();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Textobj_intf.ITextImplementation Text();
  /// <summary>
  /// The reference is passed by ref, so the callee may write a new value back into the caller's
  /// variable. The primitive is passed as an [In] interface pointer.
  /// </summary>
  void TransformReferance(ref DimenObjDefs.TReference argR, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
  /// <summary>
  /// ResetPrefixIfNeeded returns a one-byte bool. SwapX and SwapY take nothing.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
  bool ResetPrefixIfNeeded();
  void SwapX();
  void SwapY();
  /// <summary>
  /// A reference slot is set from an index, a point wrapper, an int anchor and an [In] primitive,
  /// in that order.
  /// </summary>
  void References_Set(int argIndex, RT_PCB.TCoordPointWrapper argCoordPoint, int argnchor, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
  /// <summary>
  /// ChangeLocation takes a point wrapper by value.
  /// </summary>
  void ChangeLocation(RT_PCB.TCoordPointWrapper argCoordPoint);
  /// <summary>
  /// Track1 through Track8 are eight separate argument-free slots, each returning a primitive
  /// interface.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation Track1();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation Track2();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation Track3();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation Track4();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation Track5();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation Track6();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation Track7();
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation Track8();
  /// <summary>
  /// UpdateTextString and MendBrokenDimension close the vtable. Any new member must be appended
  /// after them so that existing slot positions stay the same.
  /// </summary>
  void UpdateTextString();
  void MendBrokenDimension();
}
}
