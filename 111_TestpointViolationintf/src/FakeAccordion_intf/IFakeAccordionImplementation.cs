/*
 * Declares a COM-visible contract for one object that combines primitive state, keepout and mask
 * settings, rectangle and union handling, and length tuning of segments and tracks. There is no
 * logic here. Each member is a vtable slot, and its position, parameter types and marshaling
 * attributes must match the native side, which calls it by slot order rather than by name. Only
 * members written in this body occupy the vtable, because .NET COM interop does not lay out
 * base-interface members in a derived interface's vtable; the inheritance list alone adds no
 * slots. Data crosses the boundary as BSTR strings, one-byte booleans, interface pointers and raw
 * pointer-sized handles, as each signature states.
 */
using AbstractAccordionObject_intf;
using AbstractContainer_intf;
using AccordionObject_intf;
using AdditionalPrimitive3DInformation_intf;
using Arcobj_intf;
using Boardobj_intf;
using BaseImplementation_intf;
using ContainedObject_intf;
using Coordinates_intf;
using Datalib0_intf;
using PolygonalShapeObj_intf;
using PrimitiveEnumCallBack_intf;
using RectObj_intf;
using RT_ParameterList;
using RT_PCB;
using System;
using System.Runtime.InteropServices;
using static System.Runtime.InteropServices.ComInterfaceType;
using SmartUnionObject_intf;
using Textobj_intf;
using TSelectedObjectsClass_intf;
using Trackobj_intf;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.GeometricPrimitive;

namespace FakeAccordion_intf
{
    /// <summary>
    /// ComVisible(true) exposes the interface to COM even where the assembly default hides types.
    /// The Guid attribute supplies the IID that QueryInterface matches on, so changing it stops
    /// existing native callers from obtaining this interface. InterfaceIsIUnknown lays out the
    /// three IUnknown slots first, then the members below in declaration order, with no IDispatch.
    /// Late-bound clients therefore cannot call these members by name, and moving or inserting a
    /// member shifts every slot after it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("926dab14-111e-5ab0-90ed-1ac1631ef6ed")]
    public interface IFakeAccordionImplementation : IAccordionObjectImplementation, IAbstractAccordionObjectImplementation, IMoveableSmartUnionObjectImplementation, ISmartUnionObjectImplementation, IRectangularPrimitiveImplementation, IKeepoutPrimitiveImplementation, IPrimitiveImplementation, IContainedObjectImplementation, IBaseImplementation
    {

/// <summary>
/// The return is a pointer-sized integer that the marshaler passes through unchanged. No reference
/// counting, copying or freeing happens at this boundary. Any lifetime rule for the value comes
/// from the native side, not from this declaration. SetNativeWrapper in the next slot takes the
/// same kind of raw value back.
/// </summary>
public  nint GetOrCreateNativeWrapper( );

public  void SetNativeWrapper(nint argValue);

/// <summary>
/// With UnmanagedType.Interface on an object type, the value travels as a plain IUnknown pointer. A
/// native object arrives wrapped in a runtime callable wrapper. A managed object handed to
/// SetManagedWrapper leaves through a COM callable wrapper.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
public  object GetOrCreateManagedWrapper( );

public  void SetManagedWrapper([In()] [MarshalAs(UnmanagedType.Interface)] object argValue);

/// <summary>
/// The bool is marshaled as a single byte: zero reads as false and any nonzero byte as true, so a
/// native value of 2 arrives as true. Without the I1 attribute, COM interop would use a two-byte
/// VARIANT_BOOL in which true is -1. The attribute therefore has to agree with the native parameter
/// width, and the same holds for the I1-marked booleans below.
/// </summary>
public  void DoDispose([MarshalAs(UnmanagedType.I1)]bool argDestroyNativeWrapper);

[return: MarshalAs(UnmanagedType.Interface)]
public  IContainedObjectImplementation GetProperty_LastState( );

/// <summary>
/// The quad-tree node is exchanged as a raw pointer-sized value, and SetProperty_vQuadTreeNode
/// takes one back. The marshaler does nothing to such values beyond copying the integer.
/// </summary>
public  nint GetProperty_vQuadTreeNode( );

public  void SetProperty_vQuadTreeNode([In]nint argValue);

/// <summary>
/// Returns an interface pointer typed as IContainedObjectImplementation.
/// Replicate_IPrimitiveImplementation, further down, takes the same TCopyMode argument but returns
/// IPrimitiveImplementation. The two are separate slots, so a caller picks one by the return type
/// it needs.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
public  IContainedObjectImplementation Replicate(TCopyMode argCopyMode);

public  void CopyTo([In()] [MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, TCopyMode argCopyMode);

public  void PushSelfOnly( );

public  void PushState(TCopyMode argCopyMode);

public  void PopState( );

public  void ClearLastState( );

/// <summary>
/// The four coordinates come back through ref parameters. C# requires the caller to assign each
/// before the call, for example all four to 0, and the marshaler copies them in and then out again.
/// Whatever the callee writes replaces the caller's values. The same four-ref pattern recurs in the
/// bounding-rectangle variants and in GetState_NativeRectangle further down.
/// </summary>
public  void GetState_BoundingRectangle( ref int argLowX,  ref int argLowY,  ref int argHighX,  ref int argHighY);

/// <summary>
/// Returns the rectangle as a single TCoordRectWrapper value instead of four ref integers. It
/// occupies its own slot next to the ref-based form above.
/// </summary>
public  TCoordRectWrapper Get_BoundingRectangle( );

/// <summary>
/// This overload and the next, which takes an IPCBDM_Primitive, occupy two consecutive slots.
/// Overloads are resolved by signature on the managed side, but the native implementation must
/// provide both entries in this same order. InitAfterCreation_IAccordionObjectImplementation, near
/// the end, is a separately named slot with a different parameter list.
/// </summary>
public  void InitAfterCreation( );

public  void InitAfterCreation([In()] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

[return: MarshalAs(UnmanagedType.Interface)]
public  IPrimitiveImplementation GetInstance_OwnerBoard( );

public  void SetInstance_OwnerBoard([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

/// <summary>
/// System.Guid crosses the boundary as a 16-byte GUID structure passed by value. SetGuid in the
/// next slot takes one in with [In], which for a value type adds nothing to the default direction.
/// </summary>
public  System.Guid GetGuid( );

public  void SetGuid([In]System.Guid argGuid);

/// <summary>
/// The three bit-field setters take masks of different widths: 16 bits for the first, 8 for the
/// second and 16 for the third. A mask such as 0x1FF fits the first and third but cannot be
/// expressed as the byte the second one takes. The matching getters below return the same widths.
/// </summary>
public  void SetBitField1(ushort  argMask);

public  void SetBitField2(byte  argMask);

public  void SetBitField3(ushort  argMask);

/// <summary>
/// Selection memory is addressed by an integer index, and the setter takes the same index plus a
/// one-byte boolean. GetOperState_SelectionMemoryFlags and SetOperState_SelectionMemoryFlags,
/// further down, exchange a whole byte in a single call.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_InSelectionMemory(int argMemoryIndex);

public  void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)]bool argValue);

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_IsPreRoute( );

public  void SetProperty_IsPreRoute([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_DanglingEnd1( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_DanglingEnd2( );

public  void SetProperty_DanglingEnd1([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

public  void SetProperty_DanglingEnd2([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_ForceHollowDashedDraw( );

public  void SetProperty_ForceHollowDashedDraw([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_ForceHollowHatchedDraw( );

public  void SetProperty_ForceHollowHatchedDraw([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_WasInBoard( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_InBackground( );

public  void SetProperty_InBackground([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

/// <summary>
/// The mechanical layer-kind map passes as an interface pointer in both directions. It is also the
/// map type that TryReplaceLayerByKind and TryReplaceLayerByKindMap take further down.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
public  IMechanicalLayerKindMap GetState_LayerKindMap( );

public  void SetState_LayerKindMap([In()] [MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);

/// <summary>
/// GetBitField1 returns the same 16-bit width that SetBitField1 takes. GetState_BitField2 and
/// GetState_BitField3 return 8 and 16 bits, matching their setters. Their names carry a GetState_
/// prefix that the first getter lacks.
/// </summary>
public  ushort GetBitField1( );

public  byte GetState_BitField2( );

public  ushort GetState_BitField3( );

public  int GetState_IndexForSave( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetState_InDRCCheck( );

/// <summary>
/// The local unique ID is an unsigned 32-bit value, while vIndex and vTag just below are unsigned
/// 16-bit. A native implementation that returns a wider type in these slots would misalign the
/// return.
/// </summary>
public  uint GetState_LocalUniqueID( );

public  ushort GetState_vIndex( );

public  ushort GetState_vTag( );

public  void SetState_IndexForSave([In]int argValue);

public  void SetState_vIndex([In]ushort argValue);

public  void SetState_vTag([In]ushort argValue);

public  void SetState_InDRCCheck([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

/// <summary>
/// Paste-mask and solder-mask settings each have a Direct pair, for expansion mode and manual
/// expansion, and a separate set of plain accessors declared further down. These are distinct slots
/// with identical value types, so a native implementation must keep each pair in the declared
/// position.
/// </summary>
public  TMaskExpansionMode GetState_PasteMaskExpansionModeDirect( );

public  void SetState_PasteMaskExpansionModeDirect([In()] TMaskExpansionMode argValue);

public  int GetState_PasteMaskManualExpansionDirect( );

public  void SetState_PasteMaskManualExpansionDirect([In]int argValue);

public  TMaskExpansionMode GetState_SolderMaskExpansionModeDirect( );

public  void SetState_SolderMaskExpansionModeDirect([In()] TMaskExpansionMode argValue);

public  int GetState_SolderMaskManualExpansionDirect( );

public  void SetState_SolderMaskManualExpansionDirect([In]int argValue);

/// <summary>
/// Returns the data-model primitive as an interface pointer. It has the same type that Init and the
/// second InitAfterCreation overload accept.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
public  IPCBDM_Primitive GetProperty_DMPrimitive( );

/// <summary>
/// Six getters, for paste and solder expansion, manual expansion and mode, are followed by six
/// setters in the same order. Expansion values are ints, and modes use TMaskExpansionMode.
/// </summary>
public  int GetState_PasteMaskExpansion( );

public  int GetState_PasteMaskManualExpansion( );

public  TMaskExpansionMode GetState_PasteMaskExpansionMode( );

public  int GetState_SolderMaskExpansion( );

public  int GetState_SolderMaskManualExpansion( );

public  TMaskExpansionMode GetState_SolderMaskExpansionMode( );

public  void SetState_PasteMaskExpansion(int argValue);

public  void SetState_PasteMaskManualExpansion(int argValue);

public  void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);

public  void SetState_SolderMaskExpansion(int argValue);

public  void SetState_SolderMaskManualExpansion(int argValue);

public  void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);

/// <summary>
/// Seven getters, the plain Enabled, the Direct form and five forms with a v-prefixed suffix, are
/// followed by seven setters in the same order. Each exchanges a one-byte boolean. Adding an eighth
/// variant between them would shift the slots of the setters and of everything after.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_Enabled( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_Enabled_Direct( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_Enabled_vNet( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_Enabled_vPolygon( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_Enabled_vComponent( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_Enabled_vCoordinate( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_Enabled_vDimension( );

public  void SetProperty_Enabled([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

public  void SetProperty_Enabled_Direct([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

public  void SetProperty_Enabled_vNet([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

public  void SetProperty_Enabled_vPolygon([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

public  void SetProperty_Enabled_vComponent([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

public  void SetProperty_Enabled_vCoordinate([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

public  void SetProperty_Enabled_vDimension([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

[return: MarshalAs(UnmanagedType.I1)]
public  bool Get_DynamicDraw( );

public  void Set_DynamicDraw([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

/// <summary>
/// For a BSTR return, the marshaler converts the native string into a managed string and frees the
/// BSTR afterwards. For the setter, the marshaler allocates a BSTR from the managed string, and a
/// null string arrives as a null BSTR.
/// </summary>
[return: MarshalAs(UnmanagedType.BStr)]
public  string GetProperty_UniqueID( );

public  void SetProperty_UniqueID([In()] [MarshalAs(UnmanagedType.BStr)]string  argValue);

[return: MarshalAs(UnmanagedType.I1)]
public  bool Get_DrawAsPreview( );

public  void Set_DrawAsPreview([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

public  double GetState_PropagationDelay( );

public  void SetState_PropagationDelay([In]double argValue);

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetState_IsEmbeddedComponentCavity( );

/// <summary>
/// The pad owner is exchanged as an IPrimitiveImplementation pointer. Several members here use that
/// same type for board, owner and connected primitives, so the static type alone does not tell
/// these roles apart.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
public  IPrimitiveImplementation GetState_PadOwner( );

public  void SetState_PadOwner([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

public  TObjectId GetInstance_ObjectID( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetQueuedForRedraw( );

public  void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)]bool argValue);

/// <summary>
/// The layer is passed and returned as a TV7_LayerWrapper value. Many layer-specific members
/// further down, such as MaskIsDefinedOnLayer, MaskExpansion and
/// GetState_BoundingRectangle_OnLayer, take the same type.
/// </summary>
public  TV7_LayerWrapper GetInstance_Layer( );

public  void SetInstance_Layer(TV7_LayerWrapper argValue);

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetIsModified( );

/// <summary>
/// Colors are exchanged as unsigned 32-bit values, here and in GetHighLightColor and the preview
/// color accessors. The value is passed through with no conversion.
/// </summary>
public  uint GetDRCErrorColor( );

public  TDRCState GetDRCState( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetState_PasteMaskEnabled( );

public  void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)]bool argValue);

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetState_PasteMaskManualEnabled( );

public  void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)]bool argValue);

/// <summary>
/// Paste-mask sizing is exposed as two parallel sets: a use-percent boolean with a double
/// percentage for the plain case, and the same pair for the manual case. Each value has its own
/// getter and setter slot.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
public  bool GetState_PasteMaskUsePercent( );

public  void SetState_PasteMaskUsePercent([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

public  double GetState_PasteMaskPercent( );

public  void SetState_PasteMaskPercent([In]double argValue);

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetState_PasteMaskManualUsePercent( );

public  void SetState_PasteMaskManualUsePercent([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

public  double GetState_PasteMaskManualPercent( );

public  void SetState_PasteMaskManualPercent([In]double argValue);

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetOperState_IsModifying( );

public  void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)]bool argValue);

public  byte GetOperState_SelectionMemoryFlags( );

public  void SetOperState_SelectionMemoryFlags(byte  argValue);

/// <summary>
/// The back- and forward-connected primitives are interface pointers. They can be read and replaced
/// independently through their own getter and setter slots.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
public  IPrimitiveImplementation GetOperState_BackConnectedPrim( );

public  void SetOperState_BackConnectedPrim([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

[return: MarshalAs(UnmanagedType.Interface)]
public  IPrimitiveImplementation GetOperState_ForwardConnectedPrim( );

public  void SetOperState_ForwardConnectedPrim([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

/// <summary>
/// The connective node, like the FPGA pin further down, is a pointer-sized integer passed through
/// unchanged, with no marshaling or lifetime handling.
/// </summary>
public  nint GetOperState_ConnectiveNode( );

public  void SetOperState_ConnectiveNode(nint argValue);

public  uint GetOperState_PreviewColor( );

public  void SetOperState_PreviewColor(uint  argValue);

public  float GetOperState_PreviewOpacity( );

public  void SetOperState_PreviewOpacity(float  argValue);

/// <summary>
/// Five group references follow in getter-then-setter pairs: polygon, component, coordinate,
/// dimension and library component. Each is typed as IGroupImplementation. The net group has its
/// own pair further down, after the VNext, VPrev and VTail slots.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
public  IGroupImplementation GetOperState_vPolygon( );

public  void SetOperState_vPolygon([In()] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

[return: MarshalAs(UnmanagedType.Interface)]
public  IGroupImplementation GetOperState_vComponent( );

public  void SetOperState_vComponent([In()] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

[return: MarshalAs(UnmanagedType.Interface)]
public  IGroupImplementation GetOperState_vCoordinate( );

public  void SetOperState_vCoordinate([In()] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

[return: MarshalAs(UnmanagedType.Interface)]
public  IGroupImplementation GetOperState_vDimension( );

public  void SetOperState_vDimension([In()] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

[return: MarshalAs(UnmanagedType.Interface)]
public  IGroupImplementation GetOperState_vLibComponent( );

public  void SetOperState_vLibComponent([In()] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

public  nint GetOperState_FFPGAPin( );

public  void SetOperState_FFPGAPin(nint argValue);

public  int GetOperState_SubPolyIndex( );

public  void SetOperState_SubPolyIndex(int argValue);

/// <summary>
/// Deletion, touch and, further down, creation timestamps are unsigned 32-bit integers, each with a
/// getter and setter. Their unit is not stated in this declaration.
/// </summary>
public  uint GetOperState_DeletionTimestamp( );

public  void SetOperState_DeletionTimestamp(uint  argValue);

public  uint GetOperState_TouchTimestamp( );

public  void SetOperState_TouchTimestamp(uint  argValue);

/// <summary>
/// Violations are exposed as an IContainerImplementation pointer that can be replaced through the
/// setter. ViolationCount, further down, returns a plain int in a separate slot.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
public  IContainerImplementation GetOperState_Violations( );

public  void SetOperState_Violations([In()] [MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);

[return: MarshalAs(UnmanagedType.Interface)]
public  IPCB_SharedUnion GetOperState_vSharedUnion( );

public  void SetOperState_vSharedUnion([In()] [MarshalAs(UnmanagedType.Interface)] IPCB_SharedUnion argValue);

[return: MarshalAs(UnmanagedType.Interface)]
public  IPrimitiveImplementation GetOperState_SharedUnionOwner( );

public  void SetOperState_SharedUnionOwner([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

/// <summary>
/// The three linkage getters are not contiguous with their setters: GetProperty_3DData sits between
/// the VTail getter and the VNext setter. Slot numbers therefore follow this exact interleaving
/// rather than a grouped layout.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
public  IPrimitiveImplementation GetProperty_VNext( );

[return: MarshalAs(UnmanagedType.Interface)]
public  IPrimitiveImplementation GetProperty_VPrev( );

[return: MarshalAs(UnmanagedType.Interface)]
public  IPrimitiveImplementation GetProperty_VTail( );

[return: MarshalAs(UnmanagedType.Interface)]
public  I3DDataImplementation GetProperty_3DData( );

public  void SetProperty_VNext([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

public  void SetProperty_VPrev([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

public  void SetProperty_VTail([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

[return: MarshalAs(UnmanagedType.Interface)]
public  IGroupImplementation GetOperState_vNet( );

public  void SetOperState_vNet([In()] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

public  int GetOperState_UnionIndex( );

public  void SetOperState_UnionIndex(int argValue);

public  uint GetOperState_CreationTimestamp( );

public  void SetOperState_CreationTimestamp(uint  argValue);

/// <summary>
/// Keepout restrictions travel as a TKeepoutRestrictionsSet value. The same type feeds
/// InKeepoutRestriction and SetKeepoutPrimDefaultValues, so all three share one representation.
/// </summary>
public  TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions( );

public  void SetProperty_KeepoutRestrictions([In()] TKeepoutRestrictionsSet argValue);

[return: MarshalAs(UnmanagedType.I1)]
public  bool Get_KeepoutEnabled( );

/// <summary>
/// Expression results are addressed by integer index and stored as one-byte booleans.
/// ExpressionResults_Get returns two separate booleans: the method's own result and the out
/// parameter. The out value is only copied from callee to caller, so the callee never sees whatever
/// the caller's variable held before the call.
/// </summary>
public  void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)]bool argExpressionResult);

[return: MarshalAs(UnmanagedType.I1)]
public  bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

[return: MarshalAs(UnmanagedType.I1)]
public  bool ExpressionResults_Clear( );

public  void SwapLayerPairsForCustomMaskLayers( );

/// <summary>
/// Custom pad shape data is written to and read from the same IParameterList type used by the other
/// Import_ and Export_ members. The list object is passed in by pointer, and the callee fills it or
/// reads it in place.
/// </summary>
public  void Export_ToParameters_CustomPadShape([In()] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

public  void Import_FromParameters_CustomPadShape([In()] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

public  void Init([In()] [MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);

/// <summary>
/// BeginModify and CancelModify each take a one-byte flag, while EndModify takes a pointer-sized
/// event value that passes through unmarshaled. The four Check-prefixed members further down repeat
/// these shapes in their own slots.
/// </summary>
public  void BeginModify([In()] [MarshalAs(UnmanagedType.I1)]bool argDoPushState);

public  void EndModify([In]nint argEventData);

public  void CancelModify([In()] [MarshalAs(UnmanagedType.I1)]bool argDoPopState);

public  void EndCancelModify([In()] [MarshalAs(UnmanagedType.I1)]bool argDoFinishModify, [In()] [MarshalAs(UnmanagedType.I1)]bool argDoPopState);

public  void CheckBeginModify([In()] [MarshalAs(UnmanagedType.I1)]bool argDoPushState);

public  void CheckCancelModify([In()] [MarshalAs(UnmanagedType.I1)]bool argDoPopState);

public  void CheckEndOrCancelModify([In()] [MarshalAs(UnmanagedType.I1)]bool argIsFinishModify, [In()] [MarshalAs(UnmanagedType.I1)]bool argDoPopState);

public  void CheckEndModify([In]nint argEventData);

[return: MarshalAs(UnmanagedType.Interface)]
public  IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);

public  TViewableObjectID GetState_ViewableObjectID( );

public  void SetState_Default( );

/// <summary>
/// Location is available as a TCoordPointWrapper and, separately, as individual x and y integers
/// through Getstate_x and Getstate_y. The setters follow the same split. These are independent
/// slots that must keep this order.
/// </summary>
public  TCoordPointWrapper GetState_Location( );

public  int Getstate_x( );

public  int Getstate_y( );

public  void SetState_Location([In()] TCoordPointWrapper argLocation);

public  void Setstate_x(int argx);

public  void Setstate_y(int argy);

/// <summary>
/// The hit test takes the point as two ints and answers with a one-byte boolean. GetState_DragTest,
/// further down, has the same shape.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
public  bool GetState_StrictHitTest(int argHitX, int argHitY);

public  int ViolationCount( );

public  void GetState_BoundingRectangle_ForJumping( ref int argLowX,  ref int argLowY,  ref int argHighX,  ref int argHighY);

public  void GetState_BoundingRectangleForSelection( ref int argLowX,  ref int argLowY,  ref int argHighX,  ref int argHighY);

public  void GetState_BoundingRectangleChildren( ref int argLowX,  ref int argLowY,  ref int argHighX,  ref int argHighY);

public  void GetState_BoundingRectangleForPainting( ref int argLowX,  ref int argLowY,  ref int argHighX,  ref int argHighY);

public  void GetState_BoundingRectangleWithSolderMask( ref int argLowX,  ref int argLowY,  ref int argHighX,  ref int argHighY);

/// <summary>
/// This variant combines both result paths: it returns a one-byte boolean and also writes the four
/// coordinates through ref parameters. A caller therefore initialises all four ints and reads both
/// the flag and the updated values.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
public  bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL,  ref int argLowX,  ref int argLowY,  ref int argHighX,  ref int argHighY);

[return: MarshalAs(UnmanagedType.BStr)]
public  string GetState_ObjectIDString( );

/// <summary>
/// The graphical interface argument is an object marshaled as IUnknown, and the result is a
/// TChangeScope. Import_FromUser_Execute has the same shape and sits between the pre-process and
/// post-process slots, which take no arguments.
/// </summary>
public  TChangeScope Import_FromUser([In()] [MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

public  void Import_FromUser_PreProcess( );

public  TChangeScope Import_FromUser_Execute([In()] [MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

public  void Import_FromUser_PostProcess( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsHidden( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsFreePrimitive( );

public  void RepositionInSpatialTree( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool SetState_XSizeYSize( );

public  void SetState_LayersUsed( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsRedundent( );

public  void On_RegisterWithPrimaryWarehouse( );

public  void On_CancelPrimaryWarehouseRegistration( );

public  void On_RegisterWithSpatialWarehouse([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

public  void On_CancelSpatialWarehouseRegistration([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

/// <summary>
/// The coordinate collection is passed by ref as an interface pointer, so the callee may hand back
/// a different object than the one supplied. The caller must read the variable after the call
/// rather than rely on a copy taken beforehand. The InRect forms add a TCoordRectWrapper passed in
/// only.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
public  bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);

[return: MarshalAs(UnmanagedType.I1)]
public  bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In]TCoordRectWrapper argRect);

[return: MarshalAs(UnmanagedType.I1)]
public  bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);

[return: MarshalAs(UnmanagedType.I1)]
public  bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In]TCoordRectWrapper argRect);

[return: MarshalAs(UnmanagedType.I1)]
public  bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);

/// <summary>
/// Takes a location as two ints, returns a one-byte flag and writes the hotspot coordinates through
/// ref ints. The two ClosestAnchor forms split this into a coordinate result and an index result,
/// and AnchorIndexToCoord goes from an index back to coordinates.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
public  bool ClosestHotSpot(int argLocX, int argLocY,  ref int argHotSpotX,  ref int argHotSpotY);

[return: MarshalAs(UnmanagedType.I1)]
public  bool ClosestAnchor_Coord(int argLocX, int argLocY,  ref int argAnchorX,  ref int argAnchorY);

[return: MarshalAs(UnmanagedType.I1)]
public  bool ClosestAnchor_Index(int argLocX, int argLocY,  ref int argAnchorIndex);

[return: MarshalAs(UnmanagedType.I1)]
public  bool AnchorIndexToCoord(int argAnchorIndex,  ref int argAnchorX,  ref int argAnchorY);

public  void HighLight( );

public  void ConnectivelyInValidate( );

public  void HideNetConnects( );

public  void ShowNetConnects( );

public  void HideNetJumpers( );

public  void ShowNetJumpers( );

/// <summary>
/// SetState_FromParameters and PrepareForParametricPlacement both take an IParameterList and return
/// a one-byte flag. They differ from the void Import_FromParameters family declared further down.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
public  bool SetState_FromParameters([In()] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

[return: MarshalAs(UnmanagedType.I1)]
public  bool PrepareForParametricPlacement([In()] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

/// <summary>
/// Movement and rotation members take integer coordinates. Rotation angles are doubles, and mirror
/// and swap operations take an int axis plus a TMirrorOperation. SetState_RotateAroundXY combines a
/// point and an angle in one call.
/// </summary>
public  void FreeRotate(int argx, int argy);

public  void MoveByXY(int argx, int argy);

public  void FastMoveByXY(int argx, int argy);

public  void MoveToXY(int argx, int argy);

public  void SetState_RotateBy(double argRotationAngle);

public  void SetState_SwapToOtherSide(int argAxis, TMirrorOperation argMirrorOperation);

public  void SetState_Mirror(int argAxis, TMirrorOperation argMirrorOperation);

public  void SetState_SwapLayerPairs( );

public  void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetState_DragTest(int argPntX, int argPntY);

/// <summary>
/// Identifier, descriptor, detail, handle and the short descriptor further down are all returned as
/// BSTRs. The marshaler converts each to a managed string and frees the native buffer.
/// </summary>
[return: MarshalAs(UnmanagedType.BStr)]
public  string GetState_Identifier( );

[return: MarshalAs(UnmanagedType.BStr)]
public  string GetState_DescriptorString( );

[return: MarshalAs(UnmanagedType.BStr)]
public  string GetState_DetailString( );

[return: MarshalAs(UnmanagedType.BStr)]
public  string GetState_Handle( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool MaskIsDefinedOnLayer([In()] TV7_LayerWrapper argLayer);

public  void ResetIndex( );

[return: MarshalAs(UnmanagedType.BStr)]
public  string GetState_ShortDescriptorString( );

/// <summary>
/// The generic Import_FromParameters and Export_ToParameters pair is followed by versioned pairs
/// for 4, 6 and 7, then RequiredParamterSpace, then the version 3 pair. The version 3 export
/// returns a one-byte flag, while the other exports here return nothing, so only that call reports
/// a result to its caller.
/// </summary>
public  void Import_FromParameters([In()] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

public  void Export_ToParameters([In()] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

public  void Import_FromParameters_Version4([In()] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

public  void Export_ToParameters_Version4([In()] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

public  void Import_FromParameters_Version6([In()] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

public  void Export_ToParameters_Version6([In()] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

public  void Import_FromParameters_Version7([In()] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

public  void Export_ToParameters_Version7([In()] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

public  int RequiredParamterSpace( );

public  void Import_FromParameters_Version3([In()] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

[return: MarshalAs(UnmanagedType.I1)]
public  bool Export_ToParameters_Version3([In()] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

/// <summary>
/// Takes a one-byte flag and returns an IPrimitiveImplementation pointer. RevertPadTransformation
/// in the next slot takes no arguments.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
public  IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)]bool argAplyExtendData);

public  void RevertPadTransformation( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsRoom( );

public  TObjectId GetState_ObjectIdUseOwner( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetState_LockedUseOwner( );

/// <summary>
/// MaskExpansion returns an int for the given mask layer, and HasMaskExpansion answers the same
/// layer question as a one-byte boolean. HasPasteMaskExpansion and HasSolderMaskExpansion, further
/// down, take no layer.
/// </summary>
public  int MaskExpansion(TV7_LayerWrapper argMaskLayer);

[return: MarshalAs(UnmanagedType.I1)]
public  bool HasMaskExpansion(TV7_LayerWrapper argMaskLayer);

public  void NormalizeComponentRotation( );

public  void RemoveFromGraphicalView( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool HasPasteMaskExpansion( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool HasSolderMaskExpansion( );

/// <summary>
/// The container of touching primitives is passed in as an interface pointer, and the callee fills
/// it in place. The two flags choose between current and last state and whether vias count with
/// tracks, and the return is a one-byte boolean.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
public  bool GetTouchingTracksArcs([In()] [MarshalAs(UnmanagedType.Interface)] IContainerImplementation argTouchingPrims, [In()] [MarshalAs(UnmanagedType.I1)]bool argIsLastState, [In()] [MarshalAs(UnmanagedType.I1)]bool argTreatViasAsTracks);

public  void GetTouchedPadVia([In()] [MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);

public  void SetState_Board([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

/// <summary>
/// The Calculated_ getters return ints, except the topology, which is a TNetTopology; paste-mask
/// enabled, which is a one-byte boolean; and the plane connect style, which is a
/// TPlaneConnectStyle.
/// </summary>
public  int GetState_Calculated_RoutingMinWidth( );

public  TNetTopology GetState_Calculated_Topology( );

public  int GetState_Calculated_RoutingViaWidth( );

public  int GetState_Calculated_ReliefConductorWidth( );

public  int GetState_Calculated_ReliefEntries( );

public  int GetState_Calculated_ReliefAirGap( );

public  int GetState_Calculated_PasteMaskExpansion( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetState_Calculated_PasteMaskEnabled( );

public  int GetState_Calculated_SolderMaskExpansion( );

public  int GetState_Calculated_PowerPlaneClearance( );

public  int GetState_Calculated_PowerPlaneReliefExpansion( );

public  TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle( );

/// <summary>
/// One member converts a double percentage into an int expansion for a layer, and the other
/// converts an int expansion into a double percentage. Because the expansion is an int, a
/// percentage that maps to a fractional value cannot be carried exactly through the first
/// conversion.
/// </summary>
public  int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);

public  double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);

/// <summary>
/// A long run of flag members follows. Most are a one-byte boolean getter paired with a setter that
/// takes argB. SetProperty_Selected and SetSelectedBitField are separate slots even though they
/// take the same argument.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_Selected( );

public  void SetProperty_Selected([MarshalAs(UnmanagedType.I1)]bool argB);

public  void SetSelectedBitField([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool DisplayOnHiddenLayers( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool PrimUsed( );

public  void SetPrimUsed([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool DRCError( );

public  void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool MiscFlag1( );

public  void SetMiscFlag1([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool MiscFlag2( );

public  void SetMiscFlag2([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool MiscFlag3( );

public  void SetMiscFlag3([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool EnableDraw( );

public  void SetEnableDraw([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool Moveable( );

public  void SetMoveable([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetUserRouted( );

public  void SetUserRouted([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool TearDrop( );

public  void SetTearDrop([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsTenting( );

public  void SetIsTenting([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsTenting_Top( );

public  void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsTenting_Bottom( );

public  void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsPasteEnabled_Top( );

public  void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsPasteEnabled_Bottom( );

public  void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsTestPoint_Top( );

public  void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsTestPoint_Bottom( );

public  void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsAssyTestPoint_Top( );

public  void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsAssyTestPoint_Bottom( );

public  void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsGroup( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsKeepout( );

public  void SetIsKeepout([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsSmartUnion( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool AllowGlobalEdit( );

public  void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool PolygonOutline( );

public  void SetPolygonOutline([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool TempLocked( );

public  void SetTempLocked([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool InBoard( );

public  void SetInBoard([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool InPolygon( );

public  void SetInPolygon([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool InComponent( );

public  void SetInComponent([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool InNet( );

public  void SetInNet([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool InCoordinate( );

public  void SetInCoordinate([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool InDimension( );

public  void SetInDimension([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool InPolygonUnshelving( );

public  void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)]bool argB);

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsElectricalPrim( );

/// <summary>
/// The saveability test takes a TAdvPCBFileFormatVersion and answers with a one-byte boolean.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
public  bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);

public  uint GetHighLightColor( );

[return: MarshalAs(UnmanagedType.Interface)]
public  IGroupImplementation GetLogicalNet( );

[return: MarshalAs(UnmanagedType.Interface)]
public  IGroupImplementation GetLogicalComponent( );

[return: MarshalAs(UnmanagedType.Interface)]
public  IGroupImplementation GetLogicalPolygon( );

[return: MarshalAs(UnmanagedType.Interface)]
public  IPrimitiveImplementation GetLogicalDifferentialPair( );

/// <summary>
/// The board origin is read as separate X and Y ints, each in its own slot.
/// </summary>
public  int GetBoardOriginX( );

public  int GetBoardOriginY( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool DrawUsingViolationColor( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool HandleNeeded( );

public  void CreateHandle( );

public  void DestroyHandle( );

public  void ResetUniqueIds( );

public  void ResetGuids( );

/// <summary>
/// The eight arguments must match the native signature in order and width: a one-byte boolean, an
/// unsigned 32-bit color, a 4-byte float, two ints, then three 4-byte floats. The floats are
/// singles, not doubles, so a native implementation declaring doubles here would read the wrong
/// stack or register contents.
/// </summary>
public  void SetState_Preview([MarshalAs(UnmanagedType.I1)]bool argEnable, uint  argColor, float  argOpacity, int argZ, int argHeight, float  argSX, float  argSY, float  argSZ);

public  void GatherConnectedNets([In()] [MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNetList);

public  void SwapAssemblyTestPoint( );

public  void SwapFabricationTestPoint( );

public  void SwapTenting( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsEqualTo([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

[return: MarshalAs(UnmanagedType.I1)]
public  bool HasOwnPropertiesDialog( );

[return: MarshalAs(UnmanagedType.Interface)]
public  IPCB_LayerSet GetForbiddenLayers( );

public  TV7_LayerWrapper DefaultLayerForPlacement( );

/// <summary>
/// TryReplaceLayerByKind and TryReplaceLayerByKindMap return one-byte booleans.
/// TryReplaceLayerByLayer returns nothing and takes the board before the map, the reverse of the
/// other two's argument order.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
public  bool TryReplaceLayerByKind([In()] [MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

[return: MarshalAs(UnmanagedType.I1)]
public  bool TryReplaceLayerByKindMap([In()] [MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

public  void TryReplaceLayerByLayer([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [In()] [MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);

public  void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);

[return: MarshalAs(UnmanagedType.Interface)]
public  IPCBDM_GeometricPrimitive DMGeometricPrimitive( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

public  void ApplyPadSpecificProperties([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad);

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsSplitPlaneRegion( );

public  void SetKeepoutIfPrimOnKeepOutLayer( );

[return: MarshalAs(UnmanagedType.BStr)]
public  string HelpObjectIDStrings( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsData3DDefined( );

public  void NewSharedUnion( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool NeedsToProcessSharedUnion( );

/// <summary>
/// The callback interface is passed in as a pointer for the callee to invoke. EnumObjects and
/// ProcessAccordionList, further down, take callback interfaces the same way.
/// </summary>
public  void ExpandPrimitive([In()] [MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);

public  void HandleBeforeClear( );

public  void HandleClear( );

public  void Import_KeepoutRestrictions([In()] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

public  void Export_KeepoutRestrictions([In()] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

[return: MarshalAs(UnmanagedType.I1)]
public  bool ConvertToKeepoutPrim( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool ConvertKeepoutToPrim( );

public  void SetKeepoutPrimDefaultValues([In()] TKeepoutRestrictionsSet argRestrictions);

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsPrimitiveInKeepoutRestriction([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

/// <summary>
/// Rectangle corners are exposed as four int getter and setter pairs, X1, X2, Y1 and Y2, followed
/// by Area and Rotation as doubles and read-only RectHeight and RectWidth ints.
/// </summary>
public  int GetProperty_X1( );

public  void SetProperty_X1([In]int argValue);

public  int GetProperty_X2( );

public  void SetProperty_X2([In]int argValue);

public  int GetProperty_Y1( );

public  void SetProperty_Y1([In]int argValue);

public  int GetProperty_Y2( );

public  void SetProperty_Y2([In]int argValue);

public  double GetProperty_Area( );

public  void SetProperty_Area([In]double argValue);

public  double GetProperty_Rotation( );

public  void SetProperty_Rotation([In]double argValue);

public  int GetProperty_RectHeight( );

public  int GetProperty_RectWidth( );

/// <summary>
/// SetState_NativeRectangle takes the four coordinates by value, while GetState_NativeRectangle
/// returns them through ref ints. The caller must initialise those ref ints before reading them
/// back.
/// </summary>
public  void SetState_NativeRectangle(int argLowX, int argLowY, int argHighX, int argHighY);

public  void GetState_NativeRectangle( ref int argLowX,  ref int argLowY,  ref int argHighX,  ref int argHighY);

public  TSmartUnionObjectType GetProperty_UnionType( );

public  void SetProperty_UnionType([In()] TSmartUnionObjectType argValue);

public  TCoordPointWrapper GetProperty_Size( );

public  void SetProperty_Size([In()] TCoordPointWrapper argValue);

/// <summary>
/// The union's primitives are exposed only through a getter returning an IContainerImplementation
/// pointer; no setter slot is declared for it.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
public  IContainerImplementation GetProperty_Primitives( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_ShowUnionShape( );

public  void SetProperty_ShowUnionShape([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

public  TSmartUnionAlignmentType GetProperty_Alignment( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_ExpansionEnabled( );

public  void SetProperty_ExpansionEnabled([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_RotationHandleEnabled( );

public  void SetProperty_RotationHandleEnabled([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_UseMiddleHandles( );

public  void SetProperty_UseMiddleHandles([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

public  int GetProperty_RotationHandleOffset( );

public  void SetProperty_RotationHandleOffset([In]int argValue);

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_AutoDeregisterable( );

public  void SetProperty_AutoDeregisterable([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

public  TCoordPointWrapper GetProperty_PlaceHolderLocation( );

public  void SetProperty_PlaceHolderLocation([In()] TCoordPointWrapper argValue);

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_Mirror( );

public  void SetProperty_Mirror([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

public  TCoordPointWrapper GetState_RotationCenter( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetState_SharedPrimitives( );

public  void DoDraw([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

public  void Invalidate( );

public  void Refresh( );

/// <summary>
/// AddLine, AddArc, the three AddText overloads and CreateText each return the interface of the
/// primitive they produce. AddArc takes its centre, radius and width as ints and its two angles as
/// doubles.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
public  ITrackImplementation AddLine(int argx1, int argy1, int argx2, int argy2, int argLineWidth, [MarshalAs(UnmanagedType.I1)]bool argRelative);

[return: MarshalAs(UnmanagedType.Interface)]
public  IArcImplementation AddArc(int argCx, int argCy, int argRadius, int argLineWidth, double argngle1, double argngle2);

[return: MarshalAs(UnmanagedType.Interface)]
public  ITextImplementation AddText([In()] TCoordRectWrapper argRect, [In()] [MarshalAs(UnmanagedType.BStr)]string  argValue, [In()] [MarshalAs(UnmanagedType.Interface)] ITextImplementation argTemplate, TTextAlignment argAlignment);

/// <summary>
/// The second and third AddText overloads both pass the text size by ref, so the marshaler copies
/// it in and out. They differ in that the second takes explicit width and height ints, while the
/// third adds a bold flag after the draw flag. Each overload is its own slot in declaration order.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
public  ITextImplementation AddText(int argx1, int argy1, [In()] [MarshalAs(UnmanagedType.BStr)]string  argString, [In()] [MarshalAs(UnmanagedType.Interface)] ITextImplementation argTextSettings, int argTextWidth, int argTextHeight,  ref TCoordPointWrapper argTextSize, [MarshalAs(UnmanagedType.I1)]bool argDoNotDraw);

[return: MarshalAs(UnmanagedType.Interface)]
public  ITextImplementation AddText(int argx1, int argy1, [In()] [MarshalAs(UnmanagedType.BStr)]string  argString, [In()] [MarshalAs(UnmanagedType.Interface)] ITextImplementation argTextSettings,  ref TCoordPointWrapper argTextSize, [MarshalAs(UnmanagedType.I1)]bool argDoNotDraw, [MarshalAs(UnmanagedType.I1)]bool argIsBold);

/// <summary>
/// Two CalculateTextRect overloads occupy consecutive slots. One measures an existing text object.
/// The other takes a location, a BSTR and a template text.
/// </summary>
public  TCoordRectWrapper CalculateTextRect([In()] [MarshalAs(UnmanagedType.Interface)] ITextImplementation argText);

public  TCoordRectWrapper CalculateTextRect([In()] TCoordPointWrapper argLocation, [In()] [MarshalAs(UnmanagedType.BStr)]string  argText, [In()] [MarshalAs(UnmanagedType.Interface)] ITextImplementation argTemplate);

[return: MarshalAs(UnmanagedType.Interface)]
public  ITextImplementation CreateText([In()] TCoordPointWrapper argLocation, [In()] [MarshalAs(UnmanagedType.BStr)]string  argValue, [In()] [MarshalAs(UnmanagedType.Interface)] ITextImplementation argTemplate);

public  void FreePrimitives( );

public  void RegisterWithGroupWarehouse([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

public  void CancelGroupWarehouseRegistration([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

public  void RegisterOnBoard([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

public  void UnRegisterFromBoard([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

public  TCoordPointWrapper GetState_BasePoint( );

[return: MarshalAs(UnmanagedType.Interface)]
public  IPrimitiveImplementation GetState_Placeholder( );

public  void NotifyPrimitiveMove(int argx, int argy, [In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

public  void SetState_PrimitivesLocked([MarshalAs(UnmanagedType.I1)]bool argLocked);

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetState_PrimitivesLocked( );

/// <summary>
/// GetState_RotationHandle has three overloads: a point return, two ref ints and four ref ints.
/// GetState_RotationCenter also has a ref-int form here besides the point-returning getter declared
/// earlier.
/// </summary>
public  TCoordPointWrapper GetState_RotationHandle( );

public  void GetState_RotationHandle( ref int argPntX,  ref int argPntY);

public  void GetState_RotationHandle( ref int argPntX,  ref int argPntY,  ref int argPnt1X,  ref int argPnt1Y);

public  void GetState_RotationCenter( ref int argPntX,  ref int argPntY);

public  void FromString([In()] [MarshalAs(UnmanagedType.BStr)]string  argStr);

public  void UpdateDynamicDrawPrimitives( );

public  void MoveByPlaceHolder( );

public  void UpdateBoundingRect( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetState_Valid( );

public  void SetState_Alignment([In()] TSmartUnionAlignmentType argValue);

public  int GetState_MaxHeight( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsAccessible(TEditingAction argAction);

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsClearAllowedFor([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsRigid( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool Owns([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

public  void RebuildAfterLoad( );

/// <summary>
/// EnumObjects takes a one-byte flag and a callback interface pointer that the callee invokes.
/// </summary>
public  void EnumObjects([MarshalAs(UnmanagedType.I1)]bool argAddSmartUnions, [In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveEnumCallBack argCallback);

public  void DeleteObjectsFromUnion( );

public  void CollectObjectsToUnionFromBoard( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool AllowSelectPrimsInUnion( );

public  void ExplodeToPrimtives([MarshalAs(UnmanagedType.I1)]bool argResetUnion);

/// <summary>
/// The two PlaceInSelection overloads differ only in the interface type of their argument,
/// ISelectedObjectsImplementation or IGroupImplementation. A managed caller's static argument type
/// chooses the slot.
/// </summary>
public  void PlaceInSelection([In()] [MarshalAs(UnmanagedType.Interface)] ISelectedObjectsImplementation argSelectionGroup);

public  void PlaceInSelection([In()] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argSelectionGroup);

public  void RemoveFromSelection([In()] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argSelectionGroup);

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsPrimitiveValidForUnion([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

[return: MarshalAs(UnmanagedType.I1)]
public  bool EditingHandlesEnabled( );

public  void SetSeedPrimitive([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

/// <summary>
/// Start and end points are split into four int getter and setter pairs. The getters are declared
/// under the names shown, and callers binding by name must use them as written.
/// </summary>
public  int GetPorperty_StartX( );

public  void SetProperty_StartX([In]int argValue);

public  int GetProperty_StartY( );

public  void SetProperty_StartY([In]int argValue);

public  int GetPrperty_EndX( );

public  void SetProperty_EndX([In]int argValue);

public  int GetProperty_EndY( );

public  void SetProperty_EndY([In]int argValue);

[return: MarshalAs(UnmanagedType.Interface)]
public  IPCB_AccordionMakerSettings GetProperty_SettingsController( );

public  void SetProperty_SettingsController([In()] [MarshalAs(UnmanagedType.Interface)] IPCB_AccordionMakerSettings argValue);

[return: MarshalAs(UnmanagedType.Interface)]
public  IPolygonalShapeImplementation GetProperty_BoundingPolygon( );

public  void SetProperty_BoundingPolygon([In()] [MarshalAs(UnmanagedType.Interface)] IPolygonalShapeImplementation argValue);

public  int GetProperty_LeftSegmentInd( );

public  void SetProperty_LeftSegmentInd([In]int argValue);

public  int GetProperty_RightSegmentInd( );

public  void SetProperty_RightSegmentInd([In]int argValue);

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_Editing( );

public  void SetProperty_Editing([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

[return: MarshalAs(UnmanagedType.Interface)]
public  IContainerImplementation GetProperty_SegmentsToTune( );

public  void SetProperty_SegmentsToTune([In()] [MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);

/// <summary>
/// The maker list is a raw pointer-sized value in both directions.
/// </summary>
public  nint GetProperty_MakerList( );

public  void SetProperty_MakerList([In]nint argValue);

[return: MarshalAs(UnmanagedType.Interface)]
public  IPrimitiveImplementation GetProperty_SeedPrimitive( );

[return: MarshalAs(UnmanagedType.Interface)]
public  IPolygonalShapeImplementation GetProperty_CentralLine( );

public  void SetProperty_CentralLine([In()] [MarshalAs(UnmanagedType.Interface)] IPolygonalShapeImplementation argValue);

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_Valid( );

public  void SetProperty_Valid([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_Internal( );

public  void SetProperty_Internal([In()] [MarshalAs(UnmanagedType.I1)]bool argValue);

[return: MarshalAs(UnmanagedType.Interface)]
public  IBoardImplementation GetProperty_UnionBoard( );

public  void SetProperty_UnionBoard([In()] [MarshalAs(UnmanagedType.Interface)] IBoardImplementation argValue);

/// <summary>
/// The tunable segment list is exposed through a getter only.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
public  IAbstractTunableSegmentListImplementation GetProperty_TunableSegmentList( );

public  void UpdateDrivenPrimitive( );

public  int GetConnecitonLength( );

public  int GetEstimatedLength( );

/// <summary>
/// This gauge update takes a pointer-sized gauge handle plus x and y.
/// UpdateGauge_IAccordionObjectImplementation, near the end, takes an extra position int before the
/// coordinates and is a distinct slot.
/// </summary>
public  void UpdateGauge([In]nint argGauge, int argX, int argY);

[return: MarshalAs(UnmanagedType.BStr)]
public  string GetStatusString( );

public  void PrepareTracks([MarshalAs(UnmanagedType.I1)]bool argRecalcTargetLength);

public  void CommitTracksChange( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsBoundingPolygonValid( );

public  void CancelTracksChange( );

public  void RebuildSourceNet( );

/// <summary>
/// BeginApplyNewParamsFromPrimitive returns a one-byte flag, and EndApplyNewParamsFromPrimitive
/// takes a one-byte flag.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
public  bool BeginApplyNewParamsFromPrimitive([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

public  void EndApplyNewParamsFromPrimitive([MarshalAs(UnmanagedType.I1)]bool argNeedsToRebuild);

[return: MarshalAs(UnmanagedType.I1)]
public  bool UpdateNetByPrimitive([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

[return: MarshalAs(UnmanagedType.I1)]
public  bool UpdateLayerByPrimitive([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

public  void ViewManager_UpdateNetLengthsByNet( );

public  void ExchangeNetInside([In()] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argOldNet, [In()] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argNewNet);

[return: MarshalAs(UnmanagedType.I1)]
public  bool IsAccordionValid( );

public  void SetActualMatchedLengthRuleField([In()] [MarshalAs(UnmanagedType.Interface)] IPCB_MatchedNetLengthsConstraint argRule);

public  void Rebuild( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool RebuildAfterSettingChanged( );

public  int SegmentsToTuneCount( );

/// <summary>
/// Takes an index and reports four coordinates through out parameters. These are copied only from
/// callee to caller, so nothing is sent in and the callee must assign all four.
/// </summary>
public  void GetSegmentToTune([In]int argIndex, out int argx1, out int argy1, out int argx2, out int argy2);

public  void Export_Track([In()] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters, [In()] [MarshalAs(UnmanagedType.Interface)] ITrackImplementation argP, [In()] [MarshalAs(UnmanagedType.BStr)]string  argPrefix, [MarshalAs(UnmanagedType.I1)]bool argExportNet);

public  void Export_Arc([In()] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters, [In()] [MarshalAs(UnmanagedType.Interface)] IArcImplementation argP, [In()] [MarshalAs(UnmanagedType.BStr)]string  argPrefix, [MarshalAs(UnmanagedType.I1)]bool argExportNet);

/// <summary>
/// Import_Track, Import_Arc and Import_Prim take a parameter list, a BSTR prefix and a net group.
/// Each returns a one-byte flag and delivers the created primitive through an out interface
/// pointer, which the caller receives wrapped for managed use. The matching Export_Track and
/// Export_Arc above take the primitive in and return nothing.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
public  bool Import_Track([In()] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters, [In()] [MarshalAs(UnmanagedType.BStr)]string  argPrefix, [In()] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argNet, [MarshalAs(UnmanagedType.Interface)] out IPrimitiveImplementation argPrimitive);

[return: MarshalAs(UnmanagedType.I1)]
public  bool Import_Arc([In()] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters, [In()] [MarshalAs(UnmanagedType.BStr)]string  argPrefix, [In()] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argNet, [MarshalAs(UnmanagedType.Interface)] out IPrimitiveImplementation argPrimitive);

[return: MarshalAs(UnmanagedType.I1)]
public  bool Import_Prim([In()] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters, [In()] [MarshalAs(UnmanagedType.BStr)]string  argPrefix, [In()] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argNet, [MarshalAs(UnmanagedType.Interface)] out IPrimitiveImplementation argPrimitive);

public  void EnsureSettingsControllerCreated([MarshalAs(UnmanagedType.I1)]bool argIsDiffPair);

/// <summary>
/// The net name is passed as a BSTR that the marshaler allocates from the managed string for the
/// duration of the call.
/// </summary>
public  void AddToPrimitiveToNetMap([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive, [In()] [MarshalAs(UnmanagedType.BStr)]string  argNetName);

/// <summary>
/// The accordion list is handled through count, indexed access, clear and add slots. The
/// segments-to-tune list has its own indexed access, clear and add, with its count in
/// SegmentsToTuneCount declared earlier.
/// </summary>
public  int AccordionListCount( );

[return: MarshalAs(UnmanagedType.Interface)]
public  IPrimitiveImplementation AccordionListAt(int argIndex);

public  void AccordionListClear( );

public  void AddToAccordionList([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

[return: MarshalAs(UnmanagedType.Interface)]
public  IPrimitiveImplementation SegmentsToTuneAt(int argIndex);

public  void SegmentsToTuneClear( );

public  void AddToSegmentsToTune([In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

public  void ProcessAccordionList([In()] [MarshalAs(UnmanagedType.Interface)] IItemFuncMethod argProc);

public  void SetTuningTypeInternal( );

public  void RebuildBoundingPolygon( );

public  void AdjustAccordionMaker( );

public  void CalculateAccordion( );

public  void InvalidateDynamicPrimitives( );

[return: MarshalAs(UnmanagedType.I1)]
public  bool HasActualPrimitives( );

public  void OnStart( );

public  void CommitChanges( );

public  void CancelChanges( );

public  void UpdateObject( );

public  void OnSettingsChanged( );

public  void RemovePrimList( );

public  void ResetAccordion( );

public  void RemoveRedundancy( );

public  void ReverseStartEnd( );

public  void UpdateLayer([In()] TV7_LayerWrapper argLayer);

public  double GetState_Current( );

public  double GetState_Resistance( );

/// <summary>
/// Serialize, HashedState and the two state-data getters return BSTRs, and Deserialize takes one
/// in.
/// </summary>
[return: MarshalAs(UnmanagedType.BStr)]
public  string Serialize( );

public  void Deserialize([In()] [MarshalAs(UnmanagedType.BStr)]string  argData);

[return: MarshalAs(UnmanagedType.BStr)]
public  string HashedState( );

[return: MarshalAs(UnmanagedType.BStr)]
public  string GetState_CentralLineData( );

[return: MarshalAs(UnmanagedType.BStr)]
public  string GetState_BoundingPolygonData( );

/// <summary>
/// Takes the board, a primitive, the clicked point as two ints and a one-byte flag.
/// </summary>
public  void InitAfterCreation_IAccordionObjectImplementation([In()] [MarshalAs(UnmanagedType.Interface)] IBoardImplementation argBoard, [In()] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP, int argClickedX, int argClickedY, [MarshalAs(UnmanagedType.I1)]bool argInternal);

public  int GetState_AccordionLength( );

[return: MarshalAs(UnmanagedType.BStr)]
public  string GetProperty_NetName( );

public  void SetProperty_AccordionLength([In]int argValue);

public  void SetProperty_NetName([In()] [MarshalAs(UnmanagedType.BStr)]string  argValue);

public  void UpdateGauge_IAccordionObjectImplementation([In]nint argGauge, int argPosition, int argX, int argY);

/// <summary>
/// TryUpdateGauge, ViewManager_UpdateNetLength and ReportLengths take the same pair of ints, signal
/// length then routed length, in the same order.
/// </summary>
public  void TryUpdateGauge(int argSignalLength, int argRoutedLength);

public  void ViewManager_UpdateNetLength(int argSignalLength, int argRoutedLength);

public  void ReportLengths(int argSignalLength, int argRoutedLength);

public  void BoundingBoxInvalidate( );

public  void LengthAndDelayInvalidate( );

/// <summary>
/// The final slot in the vtable. A member appended after it leaves every existing slot offset
/// unchanged. A member inserted anywhere above shifts all later slots and breaks any native
/// implementation compiled against the current order.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
public  bool GetProperty_Canceled( );
    }
}
