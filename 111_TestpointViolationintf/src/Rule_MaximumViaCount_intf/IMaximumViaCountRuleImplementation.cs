/*
 * Defines the COM-visible binary contract through which native and managed code call into the
 * object named IMaximumViaCountRuleImplementation. It covers wrapper handles, primitive geometry
 * and flag state, edit-bracketing calls, parameter import and export, rule scope checks, and
 * descriptor and grid strings, and it ends with a Limit value. Every member is a COM method, so
 * arguments cross the boundary as the marshalling attributes say: bool shrinks to one byte,
 * strings travel as BSTR, objects as interface pointers, and nint as a raw pointer-sized integer.
 * The interface derives from IUnknown only, so callers reach each member by its slot position, and
 * the declaration order below is itself part of the contract.
 */
using System;
using System.Runtime.InteropServices;

namespace Rule_MaximumViaCount_intf;

/// <summary>
/// ComVisible exposes the interface to COM. InterfaceIsIUnknown gives it an IUnknown-only vtable
/// with no IDispatch, so script-style late binding cannot call it. The Guid is the interface
/// identity that QueryInterface matches, so changing it makes any caller that asks for the old
/// identity fail to obtain the interface.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("bbd4bd9b-e0ba-557e-8f2c-08c2c32b5082")]
public interface IMaximumViaCountRuleImplementation : Rule_Abstract_intf.IRuleImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
{
  /// <summary>
  /// Under .NET COM interop the vtable holds only the members declared in this interface, in
  /// declaration order, after IUnknown's three slots. The interfaces listed as bases add no slots
  /// here, so this member takes the first slot of its own. The nint result is a bare pointer-sized
  /// integer, 4 bytes in a 32-bit process and 8 in a 64-bit one, with no marshalling or lifetime
  /// tracking attached.
  /// </summary>
  nint GetOrCreateNativeWrapper();

  /// <summary>
  /// The value is stored and returned as a plain integer, so nothing in this signature keeps alive
  /// whatever it refers to.
  /// </summary>
  void SetNativeWrapper(nint argValue);

  /// <summary>
  /// No member here carries PreserveSig, so at the binary level each method returns an HRESULT and
  /// the managed return value travels through a trailing out parameter. A failing HRESULT reaches
  /// managed callers as an exception, not as a null result.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  object GetOrCreateManagedWrapper();

  /// <summary>
  /// The argument travels as an interface pointer, not a copy, so the callee holds a reference to
  /// the caller's own object.
  /// </summary>
  void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);

  /// <summary>
  /// MarshalAs I1 sends the bool as one byte, where zero is false and any nonzero value is true.
  /// Without it, COM interop would default to a two-byte VARIANT_BOOL and shift the native
  /// signature, so every I1 attribute in this interface must match the native side.
  /// </summary>
  void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

  /// <summary>
  /// Returns the contained-object interface type rather than this interface, so callers that need
  /// rule members must cast or query for them.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

  /// <summary>
  /// Like the native wrapper accessors, this pair moves a raw pointer-sized integer that is neither
  /// marshalled nor reference-counted.
  /// </summary>
  nint GetProperty_vQuadTreeNode();

  void SetProperty_vQuadTreeNode([In] nint argValue);

  /// <summary>
  /// Takes the same TCopyMode as CopyTo and PushState. It returns the contained-object interface,
  /// while Replicate_IPrimitiveImplementation further down returns the primitive interface; they
  /// are separate slots.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

  /// <summary>
  /// [In] on an interface argument only stops the marshaller from passing a replaced pointer back.
  /// Any writes the callee makes through argP still land on the caller's object.
  /// </summary>
  void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

  void PushSelfOnly();

  void PushState(RT_PCB.TCopyMode argCopyMode);

  void PopState();

  void ClearLastState();

  /// <summary>
  /// Each ref int becomes a pointer to a 32-bit integer, and the callee writes the rectangle
  /// through those pointers. C# requires all four variables to be assigned before the call, even
  /// though the values come back as results.
  /// </summary>
  void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

  /// <summary>
  /// Returns the rectangle as a single wrapper struct instead of the four ref ints that
  /// GetState_BoundingRectangle uses.
  /// </summary>
  RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

  /// <summary>
  /// COM has no overloading, so this InitAfterCreation and the one below occupy two separate slots.
  /// Type library export renames the second one InitAfterCreation_2, and native callers must pick
  /// the slot that matches the argument list.
  /// </summary>
  void InitAfterCreation();

  void InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

  void SetInstance_OwnerBoard([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

  /// <summary>
  /// The Guid struct is 16 bytes and travels by value, both as a return value and as the SetGuid
  /// argument.
  /// </summary>
  Guid GetGuid();

  void SetGuid([In] Guid argGuid);

  /// <summary>
  /// The three mask setters take 16, 8 and 16 bits, matching the getters GetBitField1,
  /// GetState_BitField2 and GetState_BitField3. Passing a wider value needs an explicit cast that
  /// keeps only the low bits: for example, (byte)0x1FF becomes 0xFF for SetBitField2.
  /// </summary>
  void SetBitField1(ushort argMask);

  void SetBitField2(byte argMask);

  void SetBitField3(ushort argMask);

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_InSelectionMemory(int argMemoryIndex);

  void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_IsPreRoute();

  void SetProperty_IsPreRoute([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

  /// <summary>
  /// Both DanglingEnd getters are declared before both setters. Slots follow declaration order, so
  /// regrouping these lines would move every later slot.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_DanglingEnd1();

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_DanglingEnd2();

  void SetProperty_DanglingEnd1([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

  void SetProperty_DanglingEnd2([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_ForceHollowDashedDraw();

  void SetProperty_ForceHollowDashedDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_ForceHollowHatchedDraw();

  void SetProperty_ForceHollowHatchedDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

  /// <summary>
  /// WasInBoard has only a getter here. InBoard further down has both a getter and a setter of its
  /// own.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_WasInBoard();

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_InBackground();

  void SetProperty_InBackground([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

  /// <summary>
  /// The map travels as an interface pointer, so getter and setter exchange a reference to one
  /// shared map object, not a snapshot of it.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

  void SetState_LayerKindMap([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

  /// <summary>
  /// Native callers bind by slot, not by name. The naming mix here (GetBitField1 next to
  /// GetState_BitField2) has no effect on the binary contract, though renaming still breaks managed
  /// callers.
  /// </summary>
  ushort GetBitField1();

  byte GetState_BitField2();

  ushort GetState_BitField3();

  int GetState_IndexForSave();

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetState_InDRCCheck();

  uint GetState_LocalUniqueID();

  /// <summary>
  /// vIndex and vTag are 16-bit unsigned values, 0 to 65535. An int must be cast to reach the
  /// setters, and the cast wraps, so (ushort)65536 arrives as 0.
  /// </summary>
  ushort GetState_vIndex();

  ushort GetState_vTag();

  void SetState_IndexForSave([In] int argValue);

  void SetState_vIndex([In] ushort argValue);

  void SetState_vTag([In] ushort argValue);

  void SetState_InDRCCheck([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

  /// <summary>
  /// The four Direct pairs share their types with the non-Direct mask accessors declared after
  /// GetProperty_DMPrimitive. Each variant is its own slot, and either group can be called without
  /// the other.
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
  /// Returns the same data-model primitive type that Init and the second InitAfterCreation take as
  /// input.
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
  /// These setters lack [In], but a by-value parameter is in-only by default, so they marshal
  /// exactly like the [In] setters above.
  /// </summary>
  void SetState_PasteMaskExpansion(int argValue);

  void SetState_PasteMaskManualExpansion(int argValue);

  void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

  void SetState_SolderMaskExpansion(int argValue);

  void SetState_SolderMaskManualExpansion(int argValue);

  void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

  /// <summary>
  /// Seven Enabled getters are declared, followed by seven setters with the same suffixes in the
  /// same order, so each suffix owns two slots.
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

  void SetProperty_Enabled([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

  void SetProperty_Enabled_Direct([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

  void SetProperty_Enabled_vNet([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

  void SetProperty_Enabled_vPolygon([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

  void SetProperty_Enabled_vComponent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

  void SetProperty_Enabled_vCoordinate([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

  void SetProperty_Enabled_vDimension([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

  [return: MarshalAs(UnmanagedType.I1)]
  bool Get_DynamicDraw();

  void Set_DynamicDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

  /// <summary>
  /// The returned BSTR is copied into a .NET string and freed by the marshaller. Passing a null
  /// string to the setter sends a null BSTR pointer.
  /// </summary>
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetProperty_UniqueID();

  void SetProperty_UniqueID([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

  [return: MarshalAs(UnmanagedType.I1)]
  bool Get_DrawAsPreview();

  void Set_DrawAsPreview([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

  /// <summary>
  /// The delay is carried as an 8-byte double in both directions.
  /// </summary>
  double GetState_PropagationDelay();

  void SetState_PropagationDelay([In] double argValue);

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetState_IsEmbeddedComponentCavity();

  /// <summary>
  /// The pad owner is typed as the general primitive interface, so the setter accepts any
  /// primitive, not only one particular kind.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

  void SetState_PadOwner([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

  RT_PCB.TObjectId GetInstance_ObjectID();

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetQueuedForRedraw();

  void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

  /// <summary>
  /// TV7_LayerWrapper is passed and returned by value, so the caller and the callee each hold
  /// separate copies of the struct.
  /// </summary>
  RT_PCB.TV7_LayerWrapper GetInstance_Layer();

  void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetIsModified();

  /// <summary>
  /// Colours in this interface (this one, GetHighLightColor, PreviewColor) are all 32-bit unsigned
  /// values of the same width.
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

  void SetState_PasteMaskUsePercent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

  /// <summary>
  /// The percentage accessors use double, while the matching expansion accessors use int, so a
  /// percentage can carry fractional values that the expansions cannot.
  /// </summary>
  double GetState_PasteMaskPercent();

  void SetState_PasteMaskPercent([In] double argValue);

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetState_PasteMaskManualUsePercent();

  void SetState_PasteMaskManualUsePercent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

  double GetState_PasteMaskManualPercent();

  void SetState_PasteMaskManualPercent([In] double argValue);

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetOperState_IsModifying();

  void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);

  /// <summary>
  /// The selection-memory flags fit in one byte, which is 8 bits.
  /// </summary>
  byte GetOperState_SelectionMemoryFlags();

  void SetOperState_SelectionMemoryFlags(byte argValue);

  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

  void SetOperState_BackConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

  void SetOperState_ForwardConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

  /// <summary>
  /// ConnectiveNode and FFPGAPin are raw pointer-sized integers, like the wrapper handles, with no
  /// lifetime management across the boundary.
  /// </summary>
  nint GetOperState_ConnectiveNode();

  void SetOperState_ConnectiveNode(nint argValue);

  uint GetOperState_PreviewColor();

  void SetOperState_PreviewColor(uint argValue);

  float GetOperState_PreviewOpacity();

  void SetOperState_PreviewOpacity(float argValue);

  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

  void SetOperState_vPolygon([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IGroupImplementation GetOperState_vComponent();

  void SetOperState_vComponent([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

  void SetOperState_vCoordinate([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IGroupImplementation GetOperState_vDimension();

  void SetOperState_vDimension([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

  void SetOperState_vLibComponent([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

  nint GetOperState_FFPGAPin();

  void SetOperState_FFPGAPin(nint argValue);

  int GetOperState_SubPolyIndex();

  void SetOperState_SubPolyIndex(int argValue);

  /// <summary>
  /// Timestamps here are 32-bit unsigned. In unchecked arithmetic, 4294967295 plus 1 wraps to 0.
  /// </summary>
  uint GetOperState_DeletionTimestamp();

  void SetOperState_DeletionTimestamp(uint argValue);

  uint GetOperState_TouchTimestamp();

  void SetOperState_TouchTimestamp(uint argValue);

  /// <summary>
  /// The container holds whatever the implementer puts in it. ViolationCount further down returns
  /// an int count through a separate slot.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

  void SetOperState_Violations([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

  [return: MarshalAs(UnmanagedType.Interface)]
  RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

  void SetOperState_vSharedUnion([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

  void SetOperState_SharedUnionOwner([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

  /// <summary>
  /// The 3D data getter sits between the VNext, VPrev and VTail getters and their setters and has
  /// no setter of its own. Moving it would shift the three setter slots.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

  void SetProperty_VNext([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

  void SetProperty_VPrev([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

  void SetProperty_VTail([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IGroupImplementation GetOperState_vNet();

  void SetOperState_vNet([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

  int GetOperState_UnionIndex();

  void SetOperState_UnionIndex(int argValue);

  uint GetOperState_CreationTimestamp();

  void SetOperState_CreationTimestamp(uint argValue);

  RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

  void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);

  [return: MarshalAs(UnmanagedType.I1)]
  bool Get_KeepoutEnabled();

  /// <summary>
  /// The expression index is a plain int. The signature sets no range, so valid indices depend on
  /// the implementer.
  /// </summary>
  void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

  /// <summary>
  /// Two one-byte bools come back from this call: the return value and the out argument. The caller
  /// does not have to initialise the out variable, because the marshaller passes only a pointer for
  /// the callee to fill.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

  [return: MarshalAs(UnmanagedType.I1)]
  bool ExpressionResults_Clear();

  void SwapLayerPairsForCustomMaskLayers();

  void Export_ToParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

  void Import_FromParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

  /// <summary>
  /// Init is a separate slot from both InitAfterCreation overloads, although it takes the same
  /// data-model primitive type as the second one.
  /// </summary>
  void Init([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

  /// <summary>
  /// Each flag in this modify group is a single I1 byte, so a native caller must pass 0 or nonzero
  /// bytes, not 16-bit VARIANT_BOOL values.
  /// </summary>
  void BeginModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPushState);

  /// <summary>
  /// argEventData is a raw pointer-sized integer. If it refers to memory, nothing in this signature
  /// keeps that memory valid beyond what the caller itself guarantees.
  /// </summary>
  void EndModify([In] nint argEventData);

  void CancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);

  void EndCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);

  void CheckBeginModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPushState);

  void CheckCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);

  void CheckEndOrCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);

  void CheckEndModify([In] nint argEventData);

  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

  RT_PCB.TViewableObjectID GetState_ViewableObjectID();

  void SetState_Default();

  /// <summary>
  /// The location can be read as one wrapper struct or as the separate Getstate_x and Getstate_y
  /// ints. The lower-case s in those names has no effect on slot binding.
  /// </summary>
  RT_PCB.TCoordPointWrapper GetState_Location();

  int Getstate_x();

  int Getstate_y();

  void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);

  void Setstate_x(int argx);

  void Setstate_y(int argy);

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetState_StrictHitTest(int argHitX, int argHitY);

  int ViolationCount();

  /// <summary>
  /// Together with GetState_BoundingRectangle, six methods return a rectangle through four ref
  /// ints. The OnLayer variant below adds a layer argument and a bool result alongside the same
  /// four ref ints.
  /// </summary>
  void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

  void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

  void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

  void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

  void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

  [return: MarshalAs(UnmanagedType.BStr)]
  string GetState_ObjectIDString();

  /// <summary>
  /// Import_FromUser and Import_FromUser_Execute share one signature and both return TChangeScope.
  /// PreProcess and PostProcess take no arguments and return nothing.
  /// </summary>
  RT_PCB.TChangeScope Import_FromUser([In] [MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

  void Import_FromUser_PreProcess();

  RT_PCB.TChangeScope Import_FromUser_Execute([In] [MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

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

  void On_RegisterWithSpatialWarehouse([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

  void On_CancelSpatialWarehouseRegistration([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

  /// <summary>
  /// ref on an interface argument lets the callee replace the collection object, and the marshaller
  /// adjusts reference counts for both the old and the new pointer. Callers should read
  /// argCoordinates after the call instead of keeping the reference they passed in.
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
  /// Each Closest method returns a bool and writes its result through ref ints, so the caller gets
  /// the coordinates or the index back in its own variables.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

  [return: MarshalAs(UnmanagedType.I1)]
  bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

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

  [return: MarshalAs(UnmanagedType.I1)]
  bool SetState_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

  [return: MarshalAs(UnmanagedType.I1)]
  bool PrepareForParametricPlacement([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

  /// <summary>
  /// Movement and rotation points are 32-bit ints, while rotation angles elsewhere in this group
  /// are doubles.
  /// </summary>
  void FreeRotate(int argx, int argy);

  void MoveByXY(int argx, int argy);

  void FastMoveByXY(int argx, int argy);

  void MoveToXY(int argx, int argy);

  void SetState_RotateBy(double argRotationAngle);

  /// <summary>
  /// SwapToOtherSide and Mirror have identical signatures, so a native caller that picks the wrong
  /// slot still compiles and runs without error.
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
  /// Parameter exchange comes as an unversioned pair and Version4, 6 and 7 pairs, then Version3. Of
  /// all these, only the Version3 export returns a bool; the others return nothing.
  /// </summary>
  void Import_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

  void Export_ToParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

  void Import_FromParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

  void Export_ToParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

  void Import_FromParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

  void Export_ToParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

  void Import_FromParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

  void Export_ToParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

  /// <summary>
  /// The name is used as it stands. The int return is 32-bit signed.
  /// </summary>
  int RequiredParamterSpace();

  void Import_FromParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

  [return: MarshalAs(UnmanagedType.I1)]
  bool Export_ToParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

  /// <summary>
  /// Returns a primitive interface pointer. RevertPadTransformation, declared next, takes no
  /// arguments.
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
  /// Takes a layer by value and returns an int expansion. HasMaskExpansion, with the same argument,
  /// returns only a bool.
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
  /// Both flags are separate I1 bytes. The container is passed as an interface pointer, so anything
  /// the callee adds ends up in the caller's container.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetTouchingTracksArcs([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In] [MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In] [MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

  void GetTouchedPadVia([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

  void SetState_Board([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

  /// <summary>
  /// The Calculated getters return ints, apart from Topology, PasteMaskEnabled and
  /// PowerPlaneConnectStyle, which return an enum, a bool and an enum.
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
  /// The two conversions run between a double percentage and an int expansion. Because the
  /// expansion is an int, converting a percentage and then converting the result back need not
  /// return the original percentage.
  /// </summary>
  int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

  double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_Selected();

  /// <summary>
  /// SetProperty_Selected and SetSelectedBitField take the same single bool but are separate slots,
  /// and either can be called on its own.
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
  /// Tenting has a combined accessor pair and Top and Bottom pairs, each with its own getter and
  /// setter slot.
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
  /// The required version travels as the TAdvPCBFileFormatVersion enum.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

  uint GetHighLightColor();

  /// <summary>
  /// Net, component and polygon come back as group interfaces, while the differential pair comes
  /// back as a primitive interface.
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
  /// The colour and opacity here have the same types as the PreviewColor and PreviewOpacity
  /// accessors. The eight arguments are passed individually, with the bool as one byte, not packed
  /// into a struct.
  /// </summary>
  void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

  void GatherConnectedNets([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

  void SwapAssemblyTestPoint();

  void SwapFabricationTestPoint();

  void SwapTenting();

  /// <summary>
  /// IsEqualTo and SameAs both take one primitive interface pointer and return a one-byte bool, but
  /// they are distinct slots.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool IsEqualTo([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

  [return: MarshalAs(UnmanagedType.I1)]
  bool HasOwnPropertiesDialog();

  [return: MarshalAs(UnmanagedType.Interface)]
  RT_PCB.IPCB_LayerSet GetForbiddenLayers();

  RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

  /// <summary>
  /// TryReplaceLayerByKind and TryReplaceLayerByKindMap take the layer map before the board, while
  /// TryReplaceLayerByLayer takes the board first. All of these are interface pointers, so a
  /// swapped argument order would not be caught by type at the native boundary.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool TryReplaceLayerByKind([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

  [return: MarshalAs(UnmanagedType.I1)]
  bool TryReplaceLayerByKindMap([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

  void TryReplaceLayerByLayer([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

  void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

  [return: MarshalAs(UnmanagedType.Interface)]
  PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

  [return: MarshalAs(UnmanagedType.I1)]
  bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

  void ApplyPadSpecificProperties([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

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
  /// The procedure object is passed as an IProcPrimitive interface pointer.
  /// </summary>
  void ExpandPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

  void HandleBeforeClear();

  void HandleClear();

  /// <summary>
  /// The two scope expressions are plain BSTR strings. Scope1Includes, Scope2Includes,
  /// CheckUnaryScope and CheckBinaryScope further down take primitives, not strings.
  /// </summary>
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetProperty_Scope1Expression();

  [return: MarshalAs(UnmanagedType.BStr)]
  string GetProperty_Scope2Expression();

  void SetProperty_Scope1Expression([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

  void SetProperty_Scope2Expression([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

  [return: MarshalAs(UnmanagedType.Interface)]
  PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();

  void SetProperty_RSRule([In] [MarshalAs(UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);

  /// <summary>
  /// TmpPriority and Priority both carry 16-bit unsigned values, 0 to 65535.
  /// </summary>
  ushort GetProperty_TmpPriority();

  void SetProperty_TmpPriority([In] ushort argValue);

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_DRCEnabled();

  void SetProperty_DRCEnabled([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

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

  void SetProperty_Comment([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

  void SetProperty_DefinedByLogicalDocument([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

  void SetProperty_IsAdvanced([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

  void SetProperty_LayerKind([In] RT_PCB.TRuleLayerKind argValue);

  void SetProperty_Name([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

  void SetProperty_PassedCount([In] int argValue);

  [return: MarshalAs(UnmanagedType.BStr)]
  string GetState_Data();

  void SetState_Data([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_RuleEnabled();

  void SetProperty_RuleEnabled([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

  [return: MarshalAs(UnmanagedType.BStr)]
  string GetProperty_CustomRuleSetId();

  void SetProperty_CustomRuleSetId([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

  [return: MarshalAs(UnmanagedType.BStr)]
  string GetProperty_CustomRuleSetName_ImportExport();

  void SetProperty_CustomRuleSetName_ImportExport([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

  /// <summary>
  /// The source is typed as the base rule interface, so any object implementing that interface can
  /// be passed, not only one of this type.
  /// </summary>
  void Initialize([In] [MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argSourceRule);

  [return: MarshalAs(UnmanagedType.I1)]
  bool ScopeKindIsValid(RT_PCB.TScopeKind argScopeKind);

  [return: MarshalAs(UnmanagedType.I1)]
  bool ScopeKindFrameIsValid(RT_PCB.TScopeKind argScopeKind);

  RT_PCB.TUnit GetDisplayUnit();

  ushort Priority();

  /// <summary>
  /// The rule set is passed by reference so that the callee can write into it. EndChange marks its
  /// ref with [In], which stops the marshaller from copying changes back; whether the caller still
  /// sees writes then depends on whether TRuleSet is blittable.
  /// </summary>
  void BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);

  void EndChange([In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);

  [return: MarshalAs(UnmanagedType.BStr)]
  string GetWhatsThisHelpString();

  /// <summary>
  /// Scope1Includes and Scope2Includes each test one primitive, CheckUnaryScope tests one, and
  /// SubscopeMatches and CheckBinaryScope test a pair. Every one of them returns a one-byte bool.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool Scope1Includes([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

  [return: MarshalAs(UnmanagedType.I1)]
  bool Scope2Includes([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

  [return: MarshalAs(UnmanagedType.I1)]
  bool SubscopeMatches([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

  [return: MarshalAs(UnmanagedType.I1)]
  bool CheckBinaryScope([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

  [return: MarshalAs(UnmanagedType.I1)]
  bool CheckUnaryScope([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

  int GetState_CollisionExpansion();

  [return: MarshalAs(UnmanagedType.BStr)]
  string GetState_DataSummaryString();

  [return: MarshalAs(UnmanagedType.BStr)]
  string GetState_DescriptorStringEx([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

  [return: MarshalAs(UnmanagedType.BStr)]
  string GetState_ScopeDescriptorString();

  [return: MarshalAs(UnmanagedType.BStr)]
  string GetState_AttributesDescriptorString([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

  /// <summary>
  /// Takes a violation interface pointer, unlike the neighbouring descriptor methods, which take
  /// primitives.
  /// </summary>
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetState_ViolationDescriptorString([In] [MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argV);

  /// <summary>
  /// Unlike GetGridEntry1Value to GetGridEntry4Value, which take primitive implementations, this
  /// method takes an int selector and two IPCB_Primitive pointers.
  /// </summary>
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetGridEntryValue(int argi, [In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP1, [In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP2);

  /// <summary>
  /// Same as Import_FromUser_Execute plus a one-byte argForceDialog flag; it has its own slot
  /// rather than being an overload.
  /// </summary>
  RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation([In] [MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)] bool argForceDialog);

  [return: MarshalAs(UnmanagedType.I1)]
  bool SameAs([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

  /// <summary>
  /// Returns a container interface pointer, and the caller receives a reference to it.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  AbstractContainer_intf.IContainerImplementation ActualCheck([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

  void ResetCache();

  [return: MarshalAs(UnmanagedType.BStr)]
  string GetSearchKeywords();

  RT_PCB.TNetScope GetProperty_NetScope();

  void SetProperty_NetScope(RT_PCB.TNetScope argValue);

  RT_PCB.TRuleKind GetProperty_RuleKind();

  void SetProperty_RuleKind(RT_PCB.TRuleKind argValue);

  void FillHighlightParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

  [return: MarshalAs(UnmanagedType.I1)]
  bool PrimitiveIsAllowedByRule([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

  /// <summary>
  /// The evaluator resets take no arguments, while the updates take an int argPostIndex with no
  /// range set by the signature.
  /// </summary>
  void ResetScope1Evaluator();

  void ResetScope2Evaluator();

  void UpdateScope1Evaluator(int argPostIndex);

  void UpdateScope2Evaluator(int argPostIndex);

  /// <summary>
  /// Grid entries 0, 5, 6 and 7 take no arguments, while entries 1 to 4 take two primitives each.
  /// </summary>
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetGridEntry0Value();

  [return: MarshalAs(UnmanagedType.BStr)]
  string GetGridEntry1Value([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

  [return: MarshalAs(UnmanagedType.BStr)]
  string GetGridEntry2Value([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

  [return: MarshalAs(UnmanagedType.BStr)]
  string GetGridEntry3Value([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

  [return: MarshalAs(UnmanagedType.BStr)]
  string GetGridEntry4Value([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

  [return: MarshalAs(UnmanagedType.BStr)]
  string GetGridEntry5Value();

  [return: MarshalAs(UnmanagedType.BStr)]
  string GetGridEntry6Value();

  [return: MarshalAs(UnmanagedType.BStr)]
  string GetGridEntry7Value();

  /// <summary>
  /// Limit is a 32-bit signed int in both directions, so the signature allows any value from
  /// -2147483648 to 2147483647. These two are the last slots, and any change to the member list
  /// alters the slot layout that native callers rely on.
  /// </summary>
  int GetState_Limit();

  void SetState_Limit([In] int argValue);
}
