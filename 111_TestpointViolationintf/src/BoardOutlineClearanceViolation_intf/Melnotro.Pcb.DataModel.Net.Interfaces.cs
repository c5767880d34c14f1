#pragma warning disable CS1591
using System;
using System.Runtime.InteropServices;
namespace BoardOutlineClearanceViolation_intf
{
/// <summary>
/// The Guid is the interface ID matched by QueryInterface, so changing it makes existing native
/// callers fail to find this interface. InterfaceIsIUnknown gives a vtable of the three IUnknown
/// slots followed by these members in order. For such an interface the CLR builds slots only from
/// members declared here, not from the base interface, so the full member list is spelled out in
/// this one place.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("668b0ea3-d953-5c2a-973b-c8f92629e312")]
public interface IBoardOutlineClearanceViolationImplementation: BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation
{
 /* read-write properties */
System.IntPtr GetOrCreateNativeWrapper();
/// <summary>
/// The native wrapper is held as a bare IntPtr: the interop layer does not AddRef, release or free
/// it, so whoever sets it keeps responsibility for its lifetime.
/// </summary>
void SetNativeWrapper(System.IntPtr argValue);
/// <summary>
/// The managed wrapper crosses as a COM interface pointer typed as Object, so the receiving side
/// gets a runtime-callable or COM-callable wrapper rather than the raw object.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
System.Object GetOrCreateManagedWrapper();
/// <summary>
/// [In] marks the argument for the marshaler as flowing only from caller to callee.
/// </summary>
void SetManagedWrapper([In()][MarshalAs(UnmanagedType.Interface)]System.Object argValue);
/* Methods*/
void DoDispose([MarshalAs(UnmanagedType.I1)]System.Boolean argDestroyNativeWrapper);
/// <summary>
/// Returns the saved state object as an IContainedObjectImplementation interface pointer; the
/// getter and the push and pop calls below share that state.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
/// <summary>
/// The quad-tree node is exchanged as an opaque pointer with no marshaling, so its layout and
/// lifetime are managed entirely outside this interface.
/// </summary>
System.IntPtr GetProperty_vQuadTreeNode();
void SetProperty_vQuadTreeNode([In()]System.IntPtr argValue);
/// <summary>
/// Replicate returns a new object through the interface, while CopyTo below writes into an object
/// the caller supplies; both take the same TCopyMode value.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
void CopyTo([In()][MarshalAs(UnmanagedType.Interface)]ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
/// <summary>
/// PushSelfOnly, PushState, PopState and ClearLastState return nothing, so any failure reaches the
/// caller only as a COM error result or exception, never as a return value.
/// </summary>
void PushSelfOnly();
void PushState(RT_PCB.TCopyMode argCopyMode);
void PopState();
void ClearLastState();
/// <summary>
/// The four corners come back through ref Int32 parameters, which the native side sees as pointers.
/// C# requires the caller to initialise them before the call, and the callee may overwrite any of
/// them.
/// </summary>
void GetState_BoundingRectangle(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
/// <summary>
/// Returns the same bounds as one TCoordRectWrapper value instead of four ref integers; the struct
/// is copied by value across the boundary.
/// </summary>
RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
/// <summary>
/// The two InitAfterCreation overloads take separate vtable slots in this order, the parameterless
/// one first; swapping them would route native calls to the wrong overload.
/// </summary>
void InitAfterCreation();
void InitAfterCreation([In()][MarshalAs(UnmanagedType.Interface)]PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
[return: MarshalAs(UnmanagedType.Interface)]
Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
void SetInstance_OwnerBoard([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);
/// <summary>
/// The Guid is passed by value as a 16-byte structure in both the getter and the setter.
/// </summary>
System.Guid GetGuid();
void SetGuid([In()]System.Guid argGuid);
/// <summary>
/// The three bit-field setters take masks of different widths, 16, 8 and 16 bits, and the matching
/// getters GetBitField1, GetState_BitField2 and GetState_BitField3 return the same widths, so each
/// mask has to fit its field's type.
/// </summary>
void SetBitField1(System.UInt16 argMask);
void SetBitField2(System.Byte argMask);
void SetBitField3(System.UInt16 argMask);
/// <summary>
/// Selection memory is indexed by a signed 32-bit slot number in both the getter and the setter.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetProperty_InSelectionMemory(System.Int32 argMemoryIndex);
void SetProperty_InSelectionMemory(System.Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)]System.Boolean argValue);
/// <summary>
/// Booleans here are marshaled as I1, one byte, instead of the default four-byte Win32 BOOL, so the
/// native side must use a one-byte type or it will read and write the wrong width.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetProperty_IsPreRoute();
void SetProperty_IsPreRoute([In()][MarshalAs(UnmanagedType.I1)]System.Boolean argValue);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetProperty_DanglingEnd1();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetProperty_DanglingEnd2();
/// <summary>
/// Both DanglingEnd setters come after both getters, so the getter and setter for each end sit in
/// slots that are not next to each other.
/// </summary>
void SetProperty_DanglingEnd1([In()][MarshalAs(UnmanagedType.I1)]System.Boolean argValue);
void SetProperty_DanglingEnd2([In()][MarshalAs(UnmanagedType.I1)]System.Boolean argValue);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetProperty_ForceHollowDashedDraw();
void SetProperty_ForceHollowDashedDraw([In()][MarshalAs(UnmanagedType.I1)]System.Boolean argValue);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetProperty_ForceHollowHatchedDraw();
void SetProperty_ForceHollowHatchedDraw([In()][MarshalAs(UnmanagedType.I1)]System.Boolean argValue);
/// <summary>
/// WasInBoard has a getter only; no setter for it is declared here.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetProperty_WasInBoard();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetProperty_InBackground();
void SetProperty_InBackground([In()][MarshalAs(UnmanagedType.I1)]System.Boolean argValue);
/// <summary>
/// The layer-kind map crosses as an interface pointer, so getter and setter exchange references to
/// one shared map object rather than copies.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
void SetState_LayerKindMap([In()][MarshalAs(UnmanagedType.Interface)]RT_PCB.IMechanicalLayerKindMap argValue);
System.UInt16 GetBitField1();
System.Byte GetState_BitField2();
System.UInt16 GetState_BitField3();
/// <summary>
/// Index-for-save, vIndex, vTag and InDRCCheck getters come first and their setters follow as a
/// group, each pair using one type: Int32, UInt16, UInt16 and one-byte bool.
/// </summary>
System.Int32 GetState_IndexForSave();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetState_InDRCCheck();
System.UInt32 GetState_LocalUniqueID();
System.UInt16 GetState_vIndex();
System.UInt16 GetState_vTag();
void SetState_IndexForSave([In()]System.Int32 argValue);
void SetState_vIndex([In()]System.UInt16 argValue);
void SetState_vTag([In()]System.UInt16 argValue);
void SetState_InDRCCheck([In()][MarshalAs(UnmanagedType.I1)]System.Boolean argValue);
/// <summary>
/// The Direct mask accessors form a separate slot set from the GetState_/SetState_ mask accessors
/// further down; each has its own signature, so the two sets cannot be merged without shifting
/// every later slot.
/// </summary>
RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
void SetState_PasteMaskExpansionModeDirect([In()]RT_PCB.TMaskExpansionMode argValue);
System.Int32 GetState_PasteMaskManualExpansionDirect();
void SetState_PasteMaskManualExpansionDirect([In()]System.Int32 argValue);
RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
void SetState_SolderMaskExpansionModeDirect([In()]RT_PCB.TMaskExpansionMode argValue);
System.Int32 GetState_SolderMaskManualExpansionDirect();
void SetState_SolderMaskManualExpansionDirect([In()]System.Int32 argValue);
/// <summary>
/// Returns the data-model primitive, the same interface type that the InitAfterCreation overload
/// and Init accept.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
/// <summary>
/// Expansions and manual expansions are signed 32-bit values and modes are TMaskExpansionMode;
/// these setters carry no [In] attribute, unlike the Direct setters above.
/// </summary>
System.Int32 GetState_PasteMaskExpansion();
System.Int32 GetState_PasteMaskManualExpansion();
RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
System.Int32 GetState_SolderMaskExpansion();
System.Int32 GetState_SolderMaskManualExpansion();
RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
void SetState_PasteMaskExpansion(System.Int32 argValue);
void SetState_PasteMaskManualExpansion(System.Int32 argValue);
void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
void SetState_SolderMaskExpansion(System.Int32 argValue);
void SetState_SolderMaskManualExpansion(System.Int32 argValue);
void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
/// <summary>
/// Enabled has a plain form, a Direct form and one form for each of net, polygon, component,
/// coordinate and dimension; the getters are listed as a block before the setters, in matching
/// order.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetProperty_Enabled();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetProperty_Enabled_Direct();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetProperty_Enabled_vNet();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetProperty_Enabled_vPolygon();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetProperty_Enabled_vComponent();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetProperty_Enabled_vCoordinate();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetProperty_Enabled_vDimension();
void SetProperty_Enabled([In()][MarshalAs(UnmanagedType.I1)]System.Boolean argValue);
void SetProperty_Enabled_Direct([In()][MarshalAs(UnmanagedType.I1)]System.Boolean argValue);
void SetProperty_Enabled_vNet([In()][MarshalAs(UnmanagedType.I1)]System.Boolean argValue);
void SetProperty_Enabled_vPolygon([In()][MarshalAs(UnmanagedType.I1)]System.Boolean argValue);
void SetProperty_Enabled_vComponent([In()][MarshalAs(UnmanagedType.I1)]System.Boolean argValue);
void SetProperty_Enabled_vCoordinate([In()][MarshalAs(UnmanagedType.I1)]System.Boolean argValue);
void SetProperty_Enabled_vDimension([In()][MarshalAs(UnmanagedType.I1)]System.Boolean argValue);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean Get_DynamicDraw();
void Set_DynamicDraw([In()][MarshalAs(UnmanagedType.I1)]System.Boolean argValue);
/// <summary>
/// The unique ID is a BSTR: the marshaler frees the returned native string after copying it into a
/// managed String, and the setter gets a BSTR the marshaler allocates for the call.
/// </summary>
[return: MarshalAs(UnmanagedType.BStr)]
System.String GetProperty_UniqueID();
void SetProperty_UniqueID([In()][MarshalAs(UnmanagedType.BStr)]System.String argValue);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean Get_DrawAsPreview();
void Set_DrawAsPreview([In()][MarshalAs(UnmanagedType.I1)]System.Boolean argValue);
/// <summary>
/// Propagation delay is exchanged as a double.
/// </summary>
System.Double GetState_PropagationDelay();
void SetState_PropagationDelay([In()]System.Double argValue);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetState_IsEmbeddedComponentCavity();
/// <summary>
/// The pad owner crosses as a primitive interface pointer.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
void SetState_PadOwner([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);
/// <summary>
/// TObjectId and the layer wrapper below are passed and returned by value as structures.
/// </summary>
RT_PCB.TObjectId GetInstance_ObjectID();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetQueuedForRedraw();
void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)]System.Boolean argValue);
RT_PCB.TV7_LayerWrapper GetInstance_Layer();
void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetIsModified();
/// <summary>
/// The DRC error color is returned as a raw UInt32, and its bit layout is not stated by this
/// interface.
/// </summary>
System.UInt32 GetDRCErrorColor();
RT_PCB.TDRCState GetDRCState();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetState_PasteMaskEnabled();
void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)]System.Boolean argValue);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetState_PasteMaskManualEnabled();
void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)]System.Boolean argValue);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetState_PasteMaskUsePercent();
void SetState_PasteMaskUsePercent([In()][MarshalAs(UnmanagedType.I1)]System.Boolean argValue);
/// <summary>
/// The paste-mask percentages are doubles, while the matching flags choose between them and the
/// integer expansions above.
/// </summary>
System.Double GetState_PasteMaskPercent();
void SetState_PasteMaskPercent([In()]System.Double argValue);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetState_PasteMaskManualUsePercent();
void SetState_PasteMaskManualUsePercent([In()][MarshalAs(UnmanagedType.I1)]System.Boolean argValue);
System.Double GetState_PasteMaskManualPercent();
void SetState_PasteMaskManualPercent([In()]System.Double argValue);
/// <summary>
/// The modifying flag and the one-byte selection-memory flag set form operational state that is
/// kept apart from the saved GetState_ values.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetOperState_IsModifying();
void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)]System.Boolean argValue);
System.Byte GetOperState_SelectionMemoryFlags();
void SetOperState_SelectionMemoryFlags(System.Byte argValue);
/// <summary>
/// Back and forward connected primitives are stored as interface references, and null is not ruled
/// out by these signatures.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
void SetOperState_BackConnectedPrim([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);
[return: MarshalAs(UnmanagedType.Interface)]
Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
void SetOperState_ForwardConnectedPrim([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);
/// <summary>
/// The connective node is an opaque native pointer with no ownership transfer, like the quad-tree
/// node and the native wrapper.
/// </summary>
System.IntPtr GetOperState_ConnectiveNode();
void SetOperState_ConnectiveNode(System.IntPtr argValue);
/// <summary>
/// The preview color is a raw UInt32 and the opacity a single-precision float; SetState_Preview
/// below sets both together with other preview values.
/// </summary>
System.UInt32 GetOperState_PreviewColor();
void SetOperState_PreviewColor(System.UInt32 argValue);
System.Single GetOperState_PreviewOpacity();
void SetOperState_PreviewOpacity(System.Single argValue);
/// <summary>
/// The owning polygon, component, coordinate, dimension and library component are each exchanged as
/// IGroupImplementation references.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
void SetOperState_vPolygon([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation argValue);
[return: MarshalAs(UnmanagedType.Interface)]
Datalib0_intf.IGroupImplementation GetOperState_vComponent();
void SetOperState_vComponent([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation argValue);
[return: MarshalAs(UnmanagedType.Interface)]
Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
void SetOperState_vCoordinate([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation argValue);
[return: MarshalAs(UnmanagedType.Interface)]
Datalib0_intf.IGroupImplementation GetOperState_vDimension();
void SetOperState_vDimension([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation argValue);
[return: MarshalAs(UnmanagedType.Interface)]
Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
void SetOperState_vLibComponent([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation argValue);
/// <summary>
/// The FPGA pin value is an IntPtr, so no marshaling or lifetime handling is applied to it.
/// </summary>
System.IntPtr GetOperState_FFPGAPin();
void SetOperState_FFPGAPin(System.IntPtr argValue);
System.Int32 GetOperState_SubPolyIndex();
void SetOperState_SubPolyIndex(System.Int32 argValue);
/// <summary>
/// Deletion, touch and creation timestamps are unsigned 32-bit counters; their units are not fixed
/// by these signatures.
/// </summary>
System.UInt32 GetOperState_DeletionTimestamp();
void SetOperState_DeletionTimestamp(System.UInt32 argValue);
System.UInt32 GetOperState_TouchTimestamp();
void SetOperState_TouchTimestamp(System.UInt32 argValue);
/// <summary>
/// The violations container is exchanged as an interface reference; ViolationCount returns a
/// separate Int32.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
void SetOperState_Violations([In()][MarshalAs(UnmanagedType.Interface)]AbstractContainer_intf.IContainerImplementation argValue);
/// <summary>
/// The shared union and its owning primitive are held as interface references; NewSharedUnion and
/// NeedsToProcessSharedUnion further down act on the same state.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
void SetOperState_vSharedUnion([In()][MarshalAs(UnmanagedType.Interface)]RT_PCB.IPCB_SharedUnion argValue);
[return: MarshalAs(UnmanagedType.Interface)]
Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
void SetOperState_SharedUnionOwner([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);
/// <summary>
/// VNext, VPrev and VTail getters come first, then the 3D-data getter, then the three setters.
/// Because slot order is the contract, the 3D-data getter must stay between the two groups.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
[return: MarshalAs(UnmanagedType.Interface)]
Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
[return: MarshalAs(UnmanagedType.Interface)]
Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
[return: MarshalAs(UnmanagedType.Interface)]
AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
void SetProperty_VNext([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);
void SetProperty_VPrev([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);
void SetProperty_VTail([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);
[return: MarshalAs(UnmanagedType.Interface)]
Datalib0_intf.IGroupImplementation GetOperState_vNet();
void SetOperState_vNet([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation argValue);
/// <summary>
/// The union index is a signed 32-bit value, stored alongside the creation timestamp in the
/// operational state.
/// </summary>
System.Int32 GetOperState_UnionIndex();
void SetOperState_UnionIndex(System.Int32 argValue);
System.UInt32 GetOperState_CreationTimestamp();
void SetOperState_CreationTimestamp(System.UInt32 argValue);
/// <summary>
/// Keepout restrictions are exchanged as a TKeepoutRestrictionsSet value; Get_KeepoutEnabled has no
/// setter here.
/// </summary>
RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
void SetProperty_KeepoutRestrictions([In()]RT_PCB.TKeepoutRestrictionsSet argValue);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean Get_KeepoutEnabled();
/// <summary>
/// Expression results are indexed by Int32. ExpressionResults_Get returns one-byte bools both as
/// its result and through an out parameter, so the caller does not need to initialise the out
/// value.
/// </summary>
void ExpressionResults_Set(System.Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)]System.Boolean argExpressionResult);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean ExpressionResults_Get(System.Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)]out System.Boolean argExpressionResult);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean ExpressionResults_Clear();
/// <summary>
/// SwapLayerPairsForCustomMaskLayers and the two CustomPadShape parameter methods act on state held
/// by the implementation and return nothing.
/// </summary>
void SwapLayerPairsForCustomMaskLayers();
void Export_ToParameters_CustomPadShape([In()][MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);
void Import_FromParameters_CustomPadShape([In()][MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);
void Init([In()][MarshalAs(UnmanagedType.Interface)]PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
/// <summary>
/// Begin, End and Cancel modify take flags for pushing or popping saved state. EndModify and
/// CheckEndModify pass event data as an untouched IntPtr, so its layout is agreed outside the
/// marshaler.
/// </summary>
void BeginModify([In()][MarshalAs(UnmanagedType.I1)]System.Boolean argDoPushState);
void EndModify([In()]System.IntPtr argEventData);
void CancelModify([In()][MarshalAs(UnmanagedType.I1)]System.Boolean argDoPopState);
/// <summary>
/// EndCancelModify and CheckEndOrCancelModify each take two one-byte flags, one choosing finish
/// versus cancel and one choosing whether to pop state.
/// </summary>
void EndCancelModify([In()][MarshalAs(UnmanagedType.I1)]System.Boolean argDoFinishModify, [In()][MarshalAs(UnmanagedType.I1)]System.Boolean argDoPopState);
void CheckBeginModify([In()][MarshalAs(UnmanagedType.I1)]System.Boolean argDoPushState);
void CheckCancelModify([In()][MarshalAs(UnmanagedType.I1)]System.Boolean argDoPopState);
void CheckEndOrCancelModify([In()][MarshalAs(UnmanagedType.I1)]System.Boolean argIsFinishModify, [In()][MarshalAs(UnmanagedType.I1)]System.Boolean argDoPopState);
void CheckEndModify([In()]System.IntPtr argEventData);
/// <summary>
/// This second replicate slot returns the result typed as IPrimitiveImplementation, while Replicate
/// above returns IContainedObjectImplementation.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
RT_PCB.TViewableObjectID GetState_ViewableObjectID();
void SetState_Default();
/// <summary>
/// Location is available as one TCoordPointWrapper or as separate Int32 x and y; the getters and
/// setters for both forms exist side by side.
/// </summary>
RT_PCB.TCoordPointWrapper GetState_Location();
System.Int32 Getstate_x();
System.Int32 Getstate_y();
void SetState_Location([In()]RT_PCB.TCoordPointWrapper argLocation);
void Setstate_x(System.Int32 argx);
void Setstate_y(System.Int32 argy);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetState_StrictHitTest(System.Int32 argHitX, System.Int32 argHitY);
System.Int32 ViolationCount();
/// <summary>
/// Each bounding-rectangle variant uses the same four ref Int32 out corners. Only the OnLayer
/// variant also returns a bool, alongside its layer argument.
/// </summary>
void GetState_BoundingRectangle_ForJumping(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
void GetState_BoundingRectangleForSelection(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
void GetState_BoundingRectangleChildren(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
void GetState_BoundingRectangleForPainting(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
void GetState_BoundingRectangleWithSolderMask(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
[return: MarshalAs(UnmanagedType.BStr)]
System.String GetState_ObjectIDString();
/// <summary>
/// Import_FromUser takes the graphical interface as an untyped COM interface pointer, and so does
/// the Execute step. PreProcess and PostProcess have no arguments, and both Import_FromUser and
/// Execute return a TChangeScope.
/// </summary>
RT_PCB.TChangeScope Import_FromUser([In()][MarshalAs(UnmanagedType.Interface)]System.Object argGraphicalInterface);
void Import_FromUser_PreProcess();
RT_PCB.TChangeScope Import_FromUser_Execute([In()][MarshalAs(UnmanagedType.Interface)]System.Object argGraphicalInterface);
void Import_FromUser_PostProcess();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsHidden();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsFreePrimitive();
/// <summary>
/// Spatial-tree repositioning and the warehouse registration calls below return nothing; the
/// spatial ones take the board as a primitive interface.
/// </summary>
void RepositionInSpatialTree();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean SetState_XSizeYSize();
void SetState_LayersUsed();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsRedundent();
void On_RegisterWithPrimaryWarehouse();
void On_CancelPrimaryWarehouseRegistration();
void On_RegisterWithSpatialWarehouse([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argBoard);
void On_CancelSpatialWarehouseRegistration([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argBoard);
/// <summary>
/// The coordinates collection is passed by ref, so the callee can hand back a different collection
/// object, and the caller must read the variable again after the call rather than keep the old
/// reference.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)]ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
/// <summary>
/// The InRect variants add a TCoordRectWrapper passed by value as the area to consider.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)]ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In()]RT_PCB.TCoordRectWrapper argRect);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)]ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)]ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In()]RT_PCB.TCoordRectWrapper argRect);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)]ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
/// <summary>
/// Closest hot spot and anchor lookups take a location and return a bool, writing the found point
/// or index through ref Int32 parameters the caller must initialise first.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean ClosestHotSpot(System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argHotSpotX, ref System.Int32 argHotSpotY);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean ClosestAnchor_Coord(System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argAnchorX, ref System.Int32 argAnchorY);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean ClosestAnchor_Index(System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argAnchorIndex);
/// <summary>
/// Converts an anchor index to a point through ref parameters; the bool result tells the caller
/// whether the output was written.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean AnchorIndexToCoord(System.Int32 argAnchorIndex, ref System.Int32 argAnchorX, ref System.Int32 argAnchorY);
void HighLight();
void ConnectivelyInValidate();
void HideNetConnects();
void ShowNetConnects();
void HideNetJumpers();
void ShowNetJumpers();
/// <summary>
/// Parameter lists cross as IParameterList interface pointers, so the callee reads from or writes
/// into the caller's list instead of a copy.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean SetState_FromParameters([In()][MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean PrepareForParametricPlacement([In()][MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);
/// <summary>
/// Moves, rotations and mirrors take Int32 coordinates and double angles; the mirror and swap-side
/// methods also take an Int32 axis and a TMirrorOperation.
/// </summary>
void FreeRotate(System.Int32 argx, System.Int32 argy);
void MoveByXY(System.Int32 argx, System.Int32 argy);
void FastMoveByXY(System.Int32 argx, System.Int32 argy);
void MoveToXY(System.Int32 argx, System.Int32 argy);
void SetState_RotateBy(System.Double argRotationAngle);
void SetState_SwapToOtherSide(System.Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
void SetState_Mirror(System.Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
void SetState_SwapLayerPairs();
void SetState_RotateAroundXY(System.Int32 argx, System.Int32 argy, System.Double argRotationAngle);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetState_DragTest(System.Int32 argPntX, System.Int32 argPntY);
/// <summary>
/// The identifier, descriptor, detail, handle and short descriptor strings are each returned as a
/// BSTR that the marshaler frees once it has copied it.
/// </summary>
[return: MarshalAs(UnmanagedType.BStr)]
System.String GetState_Identifier();
[return: MarshalAs(UnmanagedType.BStr)]
System.String GetState_DescriptorString();
[return: MarshalAs(UnmanagedType.BStr)]
System.String GetState_DetailString();
[return: MarshalAs(UnmanagedType.BStr)]
System.String GetState_Handle();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean MaskIsDefinedOnLayer([In()]RT_PCB.TV7_LayerWrapper argLayer);
void ResetIndex();
[return: MarshalAs(UnmanagedType.BStr)]
System.String GetState_ShortDescriptorString();
/// <summary>
/// Import and export methods exist for a default format and for Version3, 4, 6 and 7. Only
/// Export_ToParameters_Version3 returns a bool; the rest return nothing.
/// </summary>
void Import_FromParameters([In()][MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);
void Export_ToParameters([In()][MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);
void Import_FromParameters_Version4([In()][MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);
void Export_ToParameters_Version4([In()][MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);
void Import_FromParameters_Version6([In()][MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);
void Export_ToParameters_Version6([In()][MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);
void Import_FromParameters_Version7([In()][MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);
void Export_ToParameters_Version7([In()][MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);
/// <summary>
/// RequiredParamterSpace returns an Int32, and the name is the one callers bind to.
/// </summary>
System.Int32 RequiredParamterSpace();
void Import_FromParameters_Version3([In()][MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean Export_ToParameters_Version3([In()][MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);
/// <summary>
/// ApplyPadTransformation returns a primitive, and RevertPadTransformation takes no argument; its
/// one-byte bool parameter has no [In] attribute.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)]System.Boolean argAplyExtendData);
void RevertPadTransformation();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsRoom();
/// <summary>
/// The owner-aware object ID and locked flag have no setters here.
/// </summary>
RT_PCB.TObjectId GetState_ObjectIdUseOwner();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetState_LockedUseOwner();
/// <summary>
/// Mask expansion for a layer comes back as Int32, and HasMaskExpansion reports as a bool for the
/// same layer argument.
/// </summary>
System.Int32 MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
void NormalizeComponentRotation();
void RemoveFromGraphicalView();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean HasPasteMaskExpansion();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean HasSolderMaskExpansion();
/// <summary>
/// Touching tracks and arcs are added to a caller-supplied container. The two flags choose whether
/// to use the saved last state and whether to treat vias as tracks.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetTouchingTracksArcs([In()][MarshalAs(UnmanagedType.Interface)]AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In()][MarshalAs(UnmanagedType.I1)]System.Boolean argIsLastState, [In()][MarshalAs(UnmanagedType.I1)]System.Boolean argTreatViasAsTracks);
void GetTouchedPadVia([In()][MarshalAs(UnmanagedType.Interface)]AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
void SetState_Board([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argBoard);
/// <summary>
/// The Calculated getters return derived values with no setters: most are Int32, while the
/// topology, the plane connect style and the paste-mask enabled flag have their own types.
/// </summary>
System.Int32 GetState_Calculated_RoutingMinWidth();
RT_PCB.TNetTopology GetState_Calculated_Topology();
System.Int32 GetState_Calculated_RoutingViaWidth();
System.Int32 GetState_Calculated_ReliefConductorWidth();
System.Int32 GetState_Calculated_ReliefEntries();
System.Int32 GetState_Calculated_ReliefAirGap();
System.Int32 GetState_Calculated_PasteMaskExpansion();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetState_Calculated_PasteMaskEnabled();
System.Int32 GetState_Calculated_SolderMaskExpansion();
System.Int32 GetState_Calculated_PowerPlaneClearance();
System.Int32 GetState_Calculated_PowerPlaneReliefExpansion();
RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
/// <summary>
/// These two methods convert between an Int32 mask expansion and a double percentage on a given
/// layer.
/// </summary>
System.Int32 GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, System.Double argMaskPercentage);
System.Double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, System.Int32 argMaskExpansion);
/// <summary>
/// From here on, most flags come as a getter followed directly by its setter, and many of the
/// setters take a one-byte bool named argB.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetProperty_Selected();
void SetProperty_Selected([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
/// <summary>
/// SetSelectedBitField is declared next to SetProperty_Selected and takes the same one-byte bool.
/// </summary>
void SetSelectedBitField([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean DisplayOnHiddenLayers();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean PrimUsed();
void SetPrimUsed([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
/// <summary>
/// DRCError has no plain setter; SetRealTimeDRCError is the setter listed beside it.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean DRCError();
void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean MiscFlag1();
void SetMiscFlag1([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean MiscFlag2();
void SetMiscFlag2([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean MiscFlag3();
void SetMiscFlag3([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean EnableDraw();
void SetEnableDraw([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean Moveable();
void SetMoveable([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetUserRouted();
void SetUserRouted([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean TearDrop();
void SetTearDrop([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
/// <summary>
/// Tenting has a general flag and separate top and bottom flags, and paste, test-point and assembly
/// test-point flags each come as top and bottom pairs.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsTenting();
void SetIsTenting([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsTenting_Top();
void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsTenting_Bottom();
void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsPasteEnabled_Top();
void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsPasteEnabled_Bottom();
void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsTestPoint_Top();
void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsTestPoint_Bottom();
void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsAssyTestPoint_Top();
void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsAssyTestPoint_Bottom();
void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
/// <summary>
/// IsGroup, IsSmartUnion and IsElectricalPrim are read-only here.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsGroup();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsKeepout();
void SetIsKeepout([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsSmartUnion();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean AllowGlobalEdit();
void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean PolygonOutline();
void SetPolygonOutline([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean TempLocked();
void SetTempLocked([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean InBoard();
void SetInBoard([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean InPolygon();
void SetInPolygon([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean InComponent();
void SetInComponent([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean InNet();
void SetInNet([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean InCoordinate();
void SetInCoordinate([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean InDimension();
void SetInDimension([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean InPolygonUnshelving();
void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)]System.Boolean argB);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsElectricalPrim();
/// <summary>
/// Saveability is checked against a TAdvPCBFileFormatVersion given by the caller.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
System.UInt32 GetHighLightColor();
/// <summary>
/// The logical net, component and polygon come back as group interfaces, the differential pair as a
/// primitive interface.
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
/// The board origin is returned as two separate Int32 values.
/// </summary>
System.Int32 GetBoardOriginX();
System.Int32 GetBoardOriginY();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean DrawUsingViolationColor();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean HandleNeeded();
/// <summary>
/// CreateHandle and DestroyHandle return nothing; HandleNeeded reports as a bool.
/// </summary>
void CreateHandle();
void DestroyHandle();
void ResetUniqueIds();
void ResetGuids();
/// <summary>
/// One call sets enable, a UInt32 color, a float opacity, Int32 z and height, and three float scale
/// factors.
/// </summary>
void SetState_Preview([MarshalAs(UnmanagedType.I1)]System.Boolean argEnable, System.UInt32 argColor, System.Single argOpacity, System.Int32 argZ, System.Int32 argHeight, System.Single argSX, System.Single argSY, System.Single argSZ);
/// <summary>
/// Connected nets are added into a container the caller supplies.
/// </summary>
void GatherConnectedNets([In()][MarshalAs(UnmanagedType.Interface)]AbstractContainer_intf.IContainerImplementation argNetList);
void SwapAssemblyTestPoint();
void SwapFabricationTestPoint();
void SwapTenting();
/// <summary>
/// Equality is tested against another primitive interface and returned as a one-byte bool.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsEqualTo([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPrimitive);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean HasOwnPropertiesDialog();
[return: MarshalAs(UnmanagedType.Interface)]
RT_PCB.IPCB_LayerSet GetForbiddenLayers();
RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
/// <summary>
/// TryReplaceLayerByKind and TryReplaceLayerByKindMap return whether they succeeded, while
/// TryReplaceLayerByLayer takes its board and map in the opposite order and returns nothing.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean TryReplaceLayerByKind([In()][MarshalAs(UnmanagedType.Interface)]RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argBoard);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean TryReplaceLayerByKindMap([In()][MarshalAs(UnmanagedType.Interface)]RT_PCB.IMechanicalLayerKindMap argLayerMap, [In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argBoard);
void TryReplaceLayerByLayer([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argBoard, [In()][MarshalAs(UnmanagedType.Interface)]RT_PCB.ILayersMap argLayerMap);
void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
/// <summary>
/// Returns the geometric data-model primitive, a separate interface type from the one returned by
/// GetProperty_DMPrimitive.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
/// <summary>
/// Takes a restrictions set and returns a one-byte bool.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
void ApplyPadSpecificProperties([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPad);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsSplitPlaneRegion();
void SetKeepoutIfPrimOnKeepOutLayer();
[return: MarshalAs(UnmanagedType.BStr)]
System.String HelpObjectIDStrings();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsData3DDefined();
void NewSharedUnion();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean NeedsToProcessSharedUnion();
/// <summary>
/// ExpandPrimitive takes a processing callback interface, an IProcPrimitive.
/// </summary>
void ExpandPrimitive([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IProcPrimitive argProc);
/// <summary>
/// HandleBeforeClear and HandleClear are separate slots, listed in that order.
/// </summary>
void HandleBeforeClear();
void HandleClear();
/// <summary>
/// The rule is stored as a primitive interface, and GetRuleKind returns its TRuleKind separately.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
Datalib0_intf.IPrimitiveImplementation GetRule();
void SetRule([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argRule);
RT_PCB.TRuleKind GetRuleKind();
[return: MarshalAs(UnmanagedType.BStr)]
System.String GetProperty_Name();
void SetProperty_Name([In()][MarshalAs(UnmanagedType.BStr)]System.String argValue);
void DoCrossProbe();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsCustomDrawViolation();
/// <summary>
/// Highlighting takes a group highlight manager and a one-byte masking flag.
/// </summary>
void Highlight_IAbstractViolationImplementation([In()][MarshalAs(UnmanagedType.Interface)]HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [In()][MarshalAs(UnmanagedType.I1)]System.Boolean argMasking);
void MakeViolationLayerCurrent();
/// <summary>
/// The rule set is passed by ref with [In], so the method receives it by reference while the
/// marshaler treats it as input only.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsForAnyRuleKindInSet([In()]ref RT_PCB.TRuleSet argRuleKindSet);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsForRuleKind(RT_PCB.TRuleKind argRuleKind);
/// <summary>
/// GetOriginalPrimitive maps a related primitive to an original one. The link methods that follow
/// take the primitive to clear, unlink or link.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
void ClearAndRemoveLinkFromRelatedPrimitive([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPrimitive);
void UnlinkPrimitive([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPrimitive);
void LinkToPrimitive([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPrimitive);
void FillHighlightParameters([In()][MarshalAs(UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);
/// <summary>
/// This init takes the rule and two primitives. The clearance-specific init further down adds
/// clearance IDs, two points and a layer.
/// </summary>
void InitAfterCreation_IViolationImplementation([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argRule, [In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP1, [In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP2);
/// <summary>
/// GetPrimitive1 and GetPrimitive2 have setters beside them, while GetState_Primitive1 and
/// GetState_Primitive2 further down are getter-only slots of their own.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
[return: MarshalAs(UnmanagedType.Interface)]
Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
void SetPrimitive1([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPrim);
void SetPrimitive2([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPrim);
/// <summary>
/// The custom rectangle is exchanged as a TCoordRectWrapper by value, and the involved primitives
/// as a container interface.
/// </summary>
RT_PCB.TCoordRectWrapper GetCustomRect();
[return: MarshalAs(UnmanagedType.Interface)]
AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
void SetCustomRect([In()]RT_PCB.TCoordRectWrapper argValue);
/// <summary>
/// Waiveable and waived are read-only bools, and the waiver details cross as an
/// IPCB_WaivedViolationInfo interface.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetIsWaiveable();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetIsWaived();
System.UInt32 GetViolationColor();
[return: MarshalAs(UnmanagedType.Interface)]
RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
void SetWaivedInfo([In()][MarshalAs(UnmanagedType.Interface)]RT_PCB.IPCB_WaivedViolationInfo argInfo);
/// <summary>
/// The description setter is declared before its getter, so the two slots follow each other in
/// reverse of the usual getter-then-setter order.
/// </summary>
void SetState_Description([In()][MarshalAs(UnmanagedType.BStr)]System.String argValue);
[return: MarshalAs(UnmanagedType.BStr)]
System.String GetState_Description();
/// <summary>
/// Two sub-polygon indexes, one per primitive, stored as signed 32-bit values.
/// </summary>
System.Int32 GetSubPolyIndex1();
System.Int32 GetSubPolyIndex2();
void SetSubPolyIndex1(System.Int32 argValue);
void SetSubPolyIndex2(System.Int32 argValue);
void Init_IViolationImplementation();
void UpdateDisplayForAssociatedPrimitives();
/// <summary>
/// This variant of the display update takes the two primitives explicitly instead of using stored
/// ones.
/// </summary>
void UpdateDisplayForAssociatedPrimitivesWithParams([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPrimitive2);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsViolationUnary();
[return: MarshalAs(UnmanagedType.BStr)]
System.String GetState_SpecificDetailsString();
void DoHighlight();
/// <summary>
/// Both description methods take a primitive and return a BSTR.
/// </summary>
[return: MarshalAs(UnmanagedType.BStr)]
System.String GetPrimitiveDescription([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPrimitive);
[return: MarshalAs(UnmanagedType.BStr)]
System.String GetPrimitiveKindDescription([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPrimitive);
void RemovePrimitiveFromViolation([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPrimitive);
[return: MarshalAs(UnmanagedType.Interface)]
Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
[return: MarshalAs(UnmanagedType.Interface)]
Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsValid();
/// <summary>
/// Compares this violation with another through the generic violation interface.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsTheSameViolation([In()][MarshalAs(UnmanagedType.Interface)]GenericViolation_intf.IViolationImplementation argViolation);
/// <summary>
/// ReplacePrimitive1 and ReplacePrimitive2 swap one stored primitive, and AddInvolvedPrimitive adds
/// to the involved set.
/// </summary>
void ReplacePrimitive1([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPrimitive);
void ReplacePrimitive2([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPrimitive);
void AddInvolvedPrimitive([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPrimitive);
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean IsDirectlyConnectedPrimitive([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPrimitive);
/// <summary>
/// The bounding rectangle, circle radius and location form the centred-drawing data, exchanged by
/// value.
/// </summary>
RT_PCB.TCoordRectWrapper GetBoundingRect();
void SetBoundingRect([In()]RT_PCB.TCoordRectWrapper argValue);
System.Int32 GetProperty_CircleRadius();
RT_PCB.TCoordPointWrapper GetProperty_Location();
void SetProperty_CircleRadius([In()]System.Int32 argValue);
void SetProperty_Location([In()]RT_PCB.TCoordPointWrapper argValue);
/// <summary>
/// The clearance init takes the rule, two primitives, their clearance IDs, the two violation points
/// and the violation layer. The point and layer structs are passed by value.
/// </summary>
void InitAfterCreation_IBoardOutlineClearanceViolationImplementation([In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argRule, [In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPrim1, [In()][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPrim2, RT_PCB.TObjectClearanceId argPrimId1, RT_PCB.TObjectClearanceId argPrimId2, RT_PCB.TCoordPointWrapper argViolPt1, RT_PCB.TCoordPointWrapper argViolPt2, RT_PCB.TV7_LayerWrapper argViolLayer);
/// <summary>
/// Each arrow line is a TCoordLine by value, while each V-line is returned as an IPointArray
/// interface reference.
/// </summary>
RT_PCB.TCoordLine GetProperty_1StArrowLine();
[return: MarshalAs(UnmanagedType.Interface)]
PointArray_intf.IPointArray GetProperty_1StVLine();
RT_PCB.TCoordLine GetProperty_2NdArrowLine();
[return: MarshalAs(UnmanagedType.Interface)]
PointArray_intf.IPointArray GetProperty_2NdVLine();
/// <summary>
/// IsShort, the IDs, the text angle, height and location, the two violation points and the text
/// make up the drawn clearance data; the IDs and points also have setters below.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
System.Boolean GetProperty_IsShort();
RT_PCB.TObjectClearanceId GetProperty_PrimID1();
RT_PCB.TObjectClearanceId GetProperty_PrimID2();
System.Double GetProperty_TextAngle();
System.Int32 GetProperty_TextHeight();
RT_PCB.TCoordPointWrapper GetProperty_TextLocation();
RT_PCB.TCoordPointWrapper GetProperty_ViolationPt1();
RT_PCB.TCoordPointWrapper GetProperty_ViolationPt2();
/// <summary>
/// The violation text is a BSTR that the marshaler frees after it is copied.
/// </summary>
[return: MarshalAs(UnmanagedType.BStr)]
System.String GetProperty_ViolationText();
void SetProperty_PrimID1([In()]RT_PCB.TObjectClearanceId argValue);
void SetProperty_PrimID2([In()]RT_PCB.TObjectClearanceId argValue);
void SetProperty_ViolationPt1([In()]RT_PCB.TCoordPointWrapper argValue);
void SetProperty_ViolationPt2([In()]RT_PCB.TCoordPointWrapper argValue);
/// <summary>
/// This is the final vtable slot. Members added after it keep every existing slot number, but
/// inserting anything earlier shifts all later slots and breaks compiled native callers.
/// </summary>
System.Int32 Distance();
} /* IBoardOutlineClearanceViolationImplementation */
 } /* BoardOutlineClearanceViolation_intf */
