/*
 * Declares the COM contract through which native and managed code drive a single object that
 * carries both per-primitive state and board-wide services. The per-primitive state covers flags,
 * mask expansion, location, bounding rectangles and modify brackets. The board-wide services cover
 * layer stacks, rule and net lookup, iteration, navigation, view configuration, and coverlay and
 * Z-axis clearance caches. No member holds code or state, and every member crosses an interop
 * boundary, so the marshalling attributes fix the data layout: one-byte I1 bools, BSTR strings,
 * COM interface pointers for objects, and raw pointer-sized nint values that the runtime neither
 * counts nor frees. Bulk queries come in two shapes: the caller either passes an IProcPrimitive
 * object together with object and layer filters, or passes a container or a ref coordinates
 * collection for the callee to work on. Native callers bind by slot position, so the order of the
 * declarations is itself part of the contract.
 */
using System.Runtime.InteropServices;
using RT_PCB;
namespace Boardobj_intf;
/// <summary>
/// ComVisible(true) exposes the interface to COM whatever the assembly-wide default is. A COM
/// callable wrapper for an implementing object can then hand it out through QueryInterface under
/// the Guid below. With false, native callers could not obtain it at all.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("61ae2448-4eec-5fdb-a70e-ccb43be70096")]
public interface IBoardImplementation : Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
{
	/// <summary>
	/// The native wrapper travels as a bare nint. The marshaller passes the pointer-sized value
	/// unchanged and does no reference counting, so nothing in this contract keeps the pointee
	/// alive. A value read here stays valid only as long as its owner keeps it valid, and
	/// SetNativeWrapper takes a value of the same kind.
	/// </summary>
	nint GetOrCreateNativeWrapper();
	void SetNativeWrapper(nint argValue);
	/// <summary>
	/// The managed wrapper, by contrast, is marshalled as a COM interface pointer instead of the
	/// default VARIANT used for object. The runtime therefore handles reference counts for both the
	/// getter's result and the SetManagedWrapper argument.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	object GetOrCreateManagedWrapper();
	void SetManagedWrapper([MarshalAs(UnmanagedType.Interface)] [In] object argValue);
	/// <summary>
	/// UnmanagedType.I1 makes this flag, and every bool marked the same way below, cross as one
	/// byte. A native implementation must read it as a single byte, not as a four-byte BOOL or a
	/// two-byte VARIANT_BOOL, or it will pick up neighbouring stack bytes.
	/// </summary>
	void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
	[return: MarshalAs(UnmanagedType.Interface)]
	ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
	/// <summary>
	/// The quad-tree node is exchanged only as a raw nint in both directions. Whatever it points to
	/// is owned and freed outside this contract, and the runtime neither tracks nor pins it.
	/// </summary>
	nint GetProperty_vQuadTreeNode();
	void SetProperty_vQuadTreeNode([In] nint argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	ContainedObject_intf.IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
	/// <summary>
	/// The [In] on argP applies to the interface pointer only: the reference itself is not passed
	/// back, but the object it names can still be changed through it, which is what a copy into a
	/// caller-held target relies on.
	/// </summary>
	void CopyTo([MarshalAs(UnmanagedType.Interface)] [In] ContainedObject_intf.IContainedObjectImplementation argP, TCopyMode argCopyMode);
	void PushSelfOnly();
	/// <summary>
	/// PushState takes a TCopyMode while PushSelfOnly takes none. PopState and ClearLastState take
	/// no arguments and return nothing, and GetProperty_LastState above is the only member in this
	/// group that hands anything back.
	/// </summary>
	void PushState(TCopyMode argCopyMode);
	void PopState();
	void ClearLastState();
	/// <summary>
	/// The four ref ints cross as pointers to 32-bit ints, in the order low X, low Y, high X, high
	/// Y. Because they are ref and not out, a C# caller must initialize them before the call, and
	/// the values left in them afterwards are the result. Get_BoundingRectangle instead returns a
	/// TCoordRectWrapper struct by value.
	/// </summary>
	void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	TCoordRectWrapper Get_BoundingRectangle();
	/// <summary>
	/// COM has no overloading, so the two InitAfterCreation forms each occupy their own slot in
	/// declaration order. A native caller selects one by position, and only the second receives a
	/// data-model primitive, the same argument type that Init takes further down.
	/// </summary>
	void InitAfterCreation();
	void InitAfterCreation([MarshalAs(UnmanagedType.Interface)] [In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
	void SetInstance_OwnerBoard([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argValue);
	/// <summary>
	/// System.Guid crosses as the standard 16-byte GUID structure by value, so neither GetGuid's
	/// result nor SetGuid's argument involves an allocation.
	/// </summary>
	System.Guid GetGuid();
	void SetGuid([In] System.Guid argGuid);
	/// <summary>
	/// Mask widths differ between the three setters. BitField1 and BitField3 take 16-bit ushort
	/// masks and BitField2 an 8-bit byte, matching the widths returned by GetBitField1,
	/// GetState_BitField2 and GetState_BitField3 further down. A C# caller passing a wider value to
	/// SetBitField2 needs an explicit cast, which in an unchecked context keeps only the low byte:
	/// 0x1FF becomes 0xFF.
	/// </summary>
	void SetBitField1(ushort argMask);
	void SetBitField2(byte argMask);
	void SetBitField3(ushort argMask);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_InSelectionMemory(int argMemoryIndex);
	void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_IsPreRoute();
	void SetProperty_IsPreRoute([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_DanglingEnd1();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_DanglingEnd2();
	void SetProperty_DanglingEnd1([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	void SetProperty_DanglingEnd2([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_ForceHollowDashedDraw();
	void SetProperty_ForceHollowDashedDraw([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_ForceHollowHatchedDraw();
	void SetProperty_ForceHollowHatchedDraw([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	/// <summary>
	/// WasInBoard has a getter but no setter in this interface, unlike the neighbouring
	/// InBackground, ForceHollow and DanglingEnd flags.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_WasInBoard();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_InBackground();
	void SetProperty_InBackground([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	IMechanicalLayerKindMap GetState_LayerKindMap();
	void SetState_LayerKindMap([MarshalAs(UnmanagedType.Interface)] [In] IMechanicalLayerKindMap argValue);
	ushort GetBitField1();
	byte GetState_BitField2();
	ushort GetState_BitField3();
	/// <summary>
	/// The signed int IndexForSave is settable, while LocalUniqueID is a 32-bit unsigned value with
	/// a getter only. InDRCCheck is a one-byte flag with both accessors.
	/// </summary>
	int GetState_IndexForSave();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_InDRCCheck();
	uint GetState_LocalUniqueID();
	/// <summary>
	/// vIndex and vTag are ushort, so their values run from 0 to 65535. A C# caller starting from
	/// an int needs a cast that keeps only the low 16 bits, so 70000 becomes 4464.
	/// </summary>
	ushort GetState_vIndex();
	ushort GetState_vTag();
	void SetState_IndexForSave([In] int argValue);
	void SetState_vIndex([In] ushort argValue);
	void SetState_vTag([In] ushort argValue);
	void SetState_InDRCCheck([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	/// <summary>
	/// The paste and solder masks each have two parallel accessor families, the Direct members here
	/// and the plain GetState/SetState members below. The Direct family offers the mode and the
	/// manual expansion, while the plain family adds the expansion itself. They are separate slots,
	/// so the types do nothing to stop a caller reading one family after writing the other.
	/// </summary>
	TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
	void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
	int GetState_PasteMaskManualExpansionDirect();
	void SetState_PasteMaskManualExpansionDirect([In] int argValue);
	TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
	void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
	int GetState_SolderMaskManualExpansionDirect();
	void SetState_SolderMaskManualExpansionDirect([In] int argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
	/// <summary>
	/// This is the plain family: expansion, manual expansion and mode for each mask, all as int or
	/// TMaskExpansionMode. The setters here carry no [In], which for by-value arguments is already
	/// the default direction.
	/// </summary>
	int GetState_PasteMaskExpansion();
	int GetState_PasteMaskManualExpansion();
	TMaskExpansionMode GetState_PasteMaskExpansionMode();
	int GetState_SolderMaskExpansion();
	int GetState_SolderMaskManualExpansion();
	TMaskExpansionMode GetState_SolderMaskExpansionMode();
	void SetState_PasteMaskExpansion(int argValue);
	void SetState_PasteMaskManualExpansion(int argValue);
	void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);
	void SetState_SolderMaskExpansion(int argValue);
	void SetState_SolderMaskManualExpansion(int argValue);
	void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);
	/// <summary>
	/// Enabled comes in seven getter/setter pairs: the plain one, _Direct, and one for each of
	/// _vNet, _vPolygon, _vComponent, _vCoordinate and _vDimension. All the getters come first,
	/// then all the setters in the same order. Keep that order when editing, because slots and not
	/// names bind native callers.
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
	void SetProperty_Enabled([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	void SetProperty_Enabled_Direct([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	void SetProperty_Enabled_vNet([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	void SetProperty_Enabled_vPolygon([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	void SetProperty_Enabled_vComponent([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	void SetProperty_Enabled_vCoordinate([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	void SetProperty_Enabled_vDimension([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool Get_DynamicDraw();
	void Set_DynamicDraw([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	/// <summary>
	/// UniqueID crosses as a BSTR. The marshaller allocates the BSTR for an outgoing string and
	/// frees the one that comes back, so neither side frees the other's string by hand, and a null
	/// string crosses as a null BSTR.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_UniqueID();
	void SetProperty_UniqueID([MarshalAs(UnmanagedType.BStr)] [In] string argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool Get_DrawAsPreview();
	void Set_DrawAsPreview([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	/// <summary>
	/// Propagation delay is exchanged as a 64-bit double, unlike the int-typed coordinates and
	/// expansions elsewhere in the interface.
	/// </summary>
	double GetState_PropagationDelay();
	void SetState_PropagationDelay([In] double argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsEmbeddedComponentCavity();
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
	void SetState_PadOwner([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argValue);
	/// <summary>
	/// TObjectId is an enum passed by value, so it crosses as its underlying integer and needs no
	/// marshalling attribute.
	/// </summary>
	TObjectId GetInstance_ObjectID();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetQueuedForRedraw();
	void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// TV7_LayerWrapper is a struct passed and returned by value here. Later members take it the
	/// same way as a layer key, or by ref where a layer is handed back.
	/// </summary>
	TV7_LayerWrapper GetInstance_Layer();
	void SetInstance_Layer(TV7_LayerWrapper argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetIsModified();
	/// <summary>
	/// The DRC error color is a 32-bit uint, the same type as GetHighLightColor and the preview
	/// color further down. DRCState comes back as the TDRCState enum.
	/// </summary>
	uint GetDRCErrorColor();
	TDRCState GetDRCState();
	/// <summary>
	/// The paste-mask switches, the use-percent flags and the double percentages each come as a
	/// plain and a Manual pair. A percentage crosses as a 64-bit double, separate from the int
	/// expansions above.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_PasteMaskEnabled();
	void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_PasteMaskManualEnabled();
	void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_PasteMaskUsePercent();
	void SetState_PasteMaskUsePercent([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	double GetState_PasteMaskPercent();
	void SetState_PasteMaskPercent([In] double argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_PasteMaskManualUsePercent();
	void SetState_PasteMaskManualUsePercent([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	double GetState_PasteMaskManualPercent();
	void SetState_PasteMaskManualPercent([In] double argValue);
	/// <summary>
	/// The OperState members that follow form a block of operation-time accessors that mix flags,
	/// object references, raw nint handles and 32-bit counters. Each comes as a getter and setter
	/// pair in that order.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetOperState_IsModifying();
	void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// The selection-memory flags fit in one unsigned byte, so values run from 0 to 255. Compare
	/// GetProperty_InSelectionMemory, which is addressed by an int index.
	/// </summary>
	byte GetOperState_SelectionMemoryFlags();
	void SetOperState_SelectionMemoryFlags(byte argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
	void SetOperState_BackConnectedPrim([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
	void SetOperState_ForwardConnectedPrim([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argValue);
	/// <summary>
	/// ConnectiveNode and FFPGAPin further down are raw nint values. The runtime does not track
	/// their pointees, so their lifetime is governed by whoever created them.
	/// </summary>
	nint GetOperState_ConnectiveNode();
	void SetOperState_ConnectiveNode(nint argValue);
	/// <summary>
	/// Preview color is a 32-bit uint and opacity a 32-bit float. SetState_Preview further down
	/// takes these same two types together with an enable flag, Z, height and three float scale
	/// values in a single call.
	/// </summary>
	uint GetOperState_PreviewColor();
	void SetOperState_PreviewColor(uint argValue);
	float GetOperState_PreviewOpacity();
	void SetOperState_PreviewOpacity(float argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
	void SetOperState_vPolygon([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IGroupImplementation argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation GetOperState_vComponent();
	void SetOperState_vComponent([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IGroupImplementation argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
	void SetOperState_vCoordinate([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IGroupImplementation argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation GetOperState_vDimension();
	void SetOperState_vDimension([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IGroupImplementation argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
	void SetOperState_vLibComponent([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IGroupImplementation argValue);
	nint GetOperState_FFPGAPin();
	void SetOperState_FFPGAPin(nint argValue);
	/// <summary>
	/// SubPolyIndex and UnionIndex further down are signed ints, so a negative value is
	/// representable and passes through unchanged.
	/// </summary>
	int GetOperState_SubPolyIndex();
	void SetOperState_SubPolyIndex(int argValue);
	/// <summary>
	/// The deletion, touch and creation timestamps are 32-bit unsigned values running from 0 to
	/// 4294967295. A C# caller comparing them with signed ints must cast explicitly.
	/// </summary>
	uint GetOperState_DeletionTimestamp();
	void SetOperState_DeletionTimestamp(uint argValue);
	uint GetOperState_TouchTimestamp();
	void SetOperState_TouchTimestamp(uint argValue);
	/// <summary>
	/// The violations container is exchanged as a whole interface pointer. ViolationCount further
	/// down returns an int separately, so the count and the container are two independent reads.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
	void SetOperState_Violations([MarshalAs(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_SharedUnion GetOperState_vSharedUnion();
	void SetOperState_vSharedUnion([MarshalAs(UnmanagedType.Interface)] [In] IPCB_SharedUnion argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
	void SetOperState_SharedUnionOwner([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argValue);
	/// <summary>
	/// VNext, VPrev and VTail have their three getters first, then GetProperty_3DData, which has no
	/// setter, then the three setters. All of them carry IPrimitiveImplementation references.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
	[return: MarshalAs(UnmanagedType.Interface)]
	AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
	void SetProperty_VNext([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argValue);
	void SetProperty_VPrev([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argValue);
	void SetProperty_VTail([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation GetOperState_vNet();
	void SetOperState_vNet([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IGroupImplementation argValue);
	int GetOperState_UnionIndex();
	void SetOperState_UnionIndex(int argValue);
	uint GetOperState_CreationTimestamp();
	void SetOperState_CreationTimestamp(uint argValue);
	/// <summary>
	/// TKeepoutRestrictionsSet is passed by value both ways. Get_KeepoutEnabled has no setter here,
	/// and InKeepoutRestriction further down takes a set of the same type.
	/// </summary>
	TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
	void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool Get_KeepoutEnabled();
	/// <summary>
	/// ExpressionResults_Get reports through two channels, its one-byte return and the one-byte out
	/// argExpressionResult. C# requires an implementer to assign the out value on every path,
	/// including any path where the return is false.
	/// </summary>
	void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
	[return: MarshalAs(UnmanagedType.I1)]
	bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
	[return: MarshalAs(UnmanagedType.I1)]
	bool ExpressionResults_Clear();
	void SwapLayerPairsForCustomMaskLayers();
	/// <summary>
	/// The parameter list is marked [In] only as a reference. The callee can still fill or read the
	/// list object it points to, and the export and import members depend on that.
	/// </summary>
	void Export_ToParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
	void Import_FromParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
	void Init([MarshalAs(UnmanagedType.Interface)] [In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
	/// <summary>
	/// BeginModify, CancelModify and EndCancelModify take one-byte flags, while EndModify takes
	/// argEventData as a raw nint. Each has a Check twin below with matching parameter types, and
	/// CheckEndOrCancelModify has the same two-flag shape as EndCancelModify.
	/// </summary>
	void BeginModify([MarshalAs(UnmanagedType.I1)] [In] bool argDoPushState);
	void EndModify([In] nint argEventData);
	void CancelModify([MarshalAs(UnmanagedType.I1)] [In] bool argDoPopState);
	void EndCancelModify([MarshalAs(UnmanagedType.I1)] [In] bool argDoFinishModify, [MarshalAs(UnmanagedType.I1)] [In] bool argDoPopState);
	void CheckBeginModify([MarshalAs(UnmanagedType.I1)] [In] bool argDoPushState);
	void CheckCancelModify([MarshalAs(UnmanagedType.I1)] [In] bool argDoPopState);
	void CheckEndOrCancelModify([MarshalAs(UnmanagedType.I1)] [In] bool argIsFinishModify, [MarshalAs(UnmanagedType.I1)] [In] bool argDoPopState);
	/// <summary>
	/// argEventData is passed through untouched as a pointer-sized integer. Whatever it addresses
	/// must be valid memory for at least the duration of the call, because the marshaller neither
	/// copies nor pins it.
	/// </summary>
	void CheckEndModify([In] nint argEventData);
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);
	/// <summary>
	/// Location is offered both as a TCoordPointWrapper struct and as separate int accessors,
	/// Getstate_x, Getstate_y, Setstate_x and Setstate_y. Managed callers must use those exact
	/// spellings.
	/// </summary>
	TViewableObjectID GetState_ViewableObjectID();
	void SetState_Default();
	TCoordPointWrapper GetState_Location();
	int Getstate_x();
	int Getstate_y();
	void SetState_Location([In] TCoordPointWrapper argLocation);
	void Setstate_x(int argx);
	void Setstate_y(int argy);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_StrictHitTest(int argHitX, int argHitY);
	/// <summary>
	/// ViolationCount returns a signed int and has no setter.
	/// </summary>
	int ViolationCount();
	/// <summary>
	/// Five more rectangle variants share the four-ref-int shape of GetState_BoundingRectangle.
	/// Only the OnLayer form adds a layer argument and a bool result, so it is the only rectangle
	/// query in this group with a status a caller can test.
	/// </summary>
	void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_ObjectIDString();
	/// <summary>
	/// Import_FromUser and Import_FromUser_Execute share a signature, an interface pointer in and a
	/// TChangeScope out, while PreProcess and PostProcess take and return nothing. The
	/// graphical-interface argument crosses as an interface pointer and not as a VARIANT.
	/// </summary>
	TChangeScope Import_FromUser([MarshalAs(UnmanagedType.Interface)] [In] object argGraphicalInterface);
	void Import_FromUser_PreProcess();
	TChangeScope Import_FromUser_Execute([MarshalAs(UnmanagedType.Interface)] [In] object argGraphicalInterface);
	void Import_FromUser_PostProcess();
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsHidden();
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsFreePrimitive();
	/// <summary>
	/// RepositionInSpatialTree takes no argument, while the board-level
	/// RepositionPrimitiveInSpatialTree overloads further down take the primitive, and optionally a
	/// from-layer and a to-layer, explicitly.
	/// </summary>
	void RepositionInSpatialTree();
	[return: MarshalAs(UnmanagedType.I1)]
	bool SetState_XSizeYSize();
	void SetState_LayersUsed();
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsRedundent();
	/// <summary>
	/// The primary-warehouse pair takes no arguments, while the spatial-warehouse pair takes the
	/// board as an IPrimitiveImplementation. Registering with and cancelling from the same board
	/// means passing the same reference to both.
	/// </summary>
	void On_RegisterWithPrimaryWarehouse();
	void On_CancelPrimaryWarehouseRegistration();
	void On_RegisterWithSpatialWarehouse([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoard);
	void On_CancelSpatialWarehouseRegistration([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoard);
	/// <summary>
	/// The coordinates collection crosses as a ref interface pointer, so the callee receives the
	/// caller's collection and may hand back a different one. The marshaller settles the reference
	/// counts for whichever pointer returns, so the caller must keep using its variable after the
	/// call rather than a copy taken before it. The InRect forms add a TCoordRectWrapper by value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
	[return: MarshalAs(UnmanagedType.I1)]
	bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
	[return: MarshalAs(UnmanagedType.I1)]
	bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
	[return: MarshalAs(UnmanagedType.I1)]
	bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
	[return: MarshalAs(UnmanagedType.I1)]
	bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
	/// <summary>
	/// Each of these takes the query point by value and writes its answer through ref ints, with a
	/// separate one-byte bool result. ClosestAnchor_Index yields an int of the same type that
	/// AnchorIndexToCoord accepts, so the two can be chained.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
	[return: MarshalAs(UnmanagedType.I1)]
	bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
	[return: MarshalAs(UnmanagedType.I1)]
	bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
	[return: MarshalAs(UnmanagedType.I1)]
	bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
	/// <summary>
	/// These six members take no arguments and return nothing, so no result comes back through this
	/// contract. The net-connect and net-jumper members form Hide and Show pairs.
	/// </summary>
	void HighLight();
	void ConnectivelyInValidate();
	void HideNetConnects();
	void ShowNetConnects();
	void HideNetJumpers();
	void ShowNetJumpers();
	[return: MarshalAs(UnmanagedType.I1)]
	bool SetState_FromParameters([MarshalAs(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
	[return: MarshalAs(UnmanagedType.I1)]
	bool PrepareForParametricPlacement([MarshalAs(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
	/// <summary>
	/// The movement members take plain 32-bit int coordinates. MoveByXY and FastMoveByXY share an
	/// identical signature, SetState_RotateBy takes a double angle, and SetState_RotateAroundXY
	/// combines an int point with a double angle.
	/// </summary>
	void FreeRotate(int argx, int argy);
	void MoveByXY(int argx, int argy);
	void FastMoveByXY(int argx, int argy);
	void MoveToXY(int argx, int argy);
	void SetState_RotateBy(double argRotationAngle);
	/// <summary>
	/// The swap and mirror members both take an int axis and a TMirrorOperation enum.
	/// SetState_SwapLayerPairs takes nothing.
	/// </summary>
	void SetState_SwapToOtherSide(int argAxis, TMirrorOperation argMirrorOperation);
	void SetState_Mirror(int argAxis, TMirrorOperation argMirrorOperation);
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
	bool MaskIsDefinedOnLayer([In] TV7_LayerWrapper argLayer);
	void ResetIndex();
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_ShortDescriptorString();
	/// <summary>
	/// Parameter I/O comes as an unversioned pair plus Version4, Version6, Version7 and Version3
	/// pairs, with RequiredParamterSpace (spelled as declared) between Version7 and Version3. Of
	/// these Import_ and Export_ members, only Export_ToParameters_Version3 returns a bool; the
	/// rest return no value.
	/// </summary>
	void Import_FromParameters([MarshalAs(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
	void Export_ToParameters([MarshalAs(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
	void Import_FromParameters_Version4([MarshalAs(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
	void Export_ToParameters_Version4([MarshalAs(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
	void Import_FromParameters_Version6([MarshalAs(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
	void Export_ToParameters_Version6([MarshalAs(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
	void Import_FromParameters_Version7([MarshalAs(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
	void Export_ToParameters_Version7([MarshalAs(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
	int RequiredParamterSpace();
	void Import_FromParameters_Version3([MarshalAs(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
	[return: MarshalAs(UnmanagedType.I1)]
	bool Export_ToParameters_Version3([MarshalAs(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
	/// <summary>
	/// ApplyPadTransformation takes the one-byte flag argAplyExtendData and returns an
	/// IPrimitiveImplementation. RevertPadTransformation takes and returns nothing.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
	void RevertPadTransformation();
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsRoom();
	/// <summary>
	/// The UseOwner getters return a TObjectId and a one-byte bool. Neither has a setter in this
	/// interface.
	/// </summary>
	TObjectId GetState_ObjectIdUseOwner();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_LockedUseOwner();
	/// <summary>
	/// MaskExpansion and HasMaskExpansion take a mask layer by value. HasPasteMaskExpansion and
	/// HasSolderMaskExpansion below take no layer at all.
	/// </summary>
	int MaskExpansion(TV7_LayerWrapper argMaskLayer);
	[return: MarshalAs(UnmanagedType.I1)]
	bool HasMaskExpansion(TV7_LayerWrapper argMaskLayer);
	void NormalizeComponentRotation();
	void RemoveFromGraphicalView();
	[return: MarshalAs(UnmanagedType.I1)]
	bool HasPasteMaskExpansion();
	[return: MarshalAs(UnmanagedType.I1)]
	bool HasSolderMaskExpansion();
	/// <summary>
	/// GetTouchingTracksArcs fills a container the caller supplies, which is why it is marked [In]:
	/// only the reference goes in. The two one-byte flags select the last state and whether vias
	/// count as tracks, and the bool return is a separate result.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetTouchingTracksArcs([MarshalAs(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [MarshalAs(UnmanagedType.I1)] [In] bool argIsLastState, [MarshalAs(UnmanagedType.I1)] [In] bool argTreatViasAsTracks);
	void GetTouchedPadVia([MarshalAs(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);
	void SetState_Board([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoard);
	/// <summary>
	/// The Calculated getters return plain ints or enums and have no setters. They sit apart from
	/// the settable mask fields above, and a caller cannot write through them.
	/// </summary>
	int GetState_Calculated_RoutingMinWidth();
	TNetTopology GetState_Calculated_Topology();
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
	TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
	/// <summary>
	/// These two members convert between a double percentage and an int expansion on a layer. The
	/// expansion is an int, so a percentage that maps to a fractional amount comes back as a whole
	/// number, and converting it back need not reproduce the starting percentage.
	/// </summary>
	int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);
	double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);
	/// <summary>
	/// Selection has two setters with the same one-byte signature, SetProperty_Selected and
	/// SetSelectedBitField, which are separate slots. Only GetProperty_Selected reads the flag
	/// back.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_Selected();
	void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
	void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
	/// <summary>
	/// Most flags in this run are a getter paired with a setter taking argB. DisplayOnHiddenLayers,
	/// IsGroup, IsSmartUnion and IsElectricalPrim have no setter, and DRCError's setter is named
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
	/// <summary>
	/// Tenting has a combined flag plus _Top and _Bottom flags, each with its own setter.
	/// SwapTenting further down takes no arguments.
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
	/// <summary>
	/// Fabrication and assembly test points have separate _Top and _Bottom flags.
	/// SwapFabricationTestPoint and SwapAssemblyTestPoint further down take no arguments.
	/// </summary>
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
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);
	uint GetHighLightColor();
	/// <summary>
	/// Net, component and polygon come back as IGroupImplementation, but the differential pair
	/// comes back as IPrimitiveImplementation, so a caller treating all four uniformly would need
	/// different casts.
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
	/// HandleNeeded, CreateHandle and DestroyHandle exchange no handle value. GetState_Handle above
	/// returns the handle only as a BSTR.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool HandleNeeded();
	void CreateHandle();
	void DestroyHandle();
	void ResetUniqueIds();
	void ResetGuids();
	/// <summary>
	/// SetState_Preview packs eight arguments into one call: a one-byte enable flag, a uint color,
	/// a float opacity, int Z and int height, and three float scale values. The floats cross as
	/// 32-bit IEEE values.
	/// </summary>
	void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
	/// <summary>
	/// GatherConnectedNets writes into a container the caller provides and returns nothing, so the
	/// caller reads the results from that container afterwards.
	/// </summary>
	void GatherConnectedNets([MarshalAs(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argNetList);
	void SwapAssemblyTestPoint();
	void SwapFabricationTestPoint();
	void SwapTenting();
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsEqualTo([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
	[return: MarshalAs(UnmanagedType.I1)]
	bool HasOwnPropertiesDialog();
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_LayerSet GetForbiddenLayers();
	TV7_LayerWrapper DefaultLayerForPlacement();
	/// <summary>
	/// Of the three layer-replacement members, the two keyed by kind return a one-byte bool and the
	/// one taking an ILayersMap returns nothing. All three take the board explicitly, so the target
	/// board is never implied.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool TryReplaceLayerByKind([MarshalAs(UnmanagedType.Interface)] [In] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoard);
	[return: MarshalAs(UnmanagedType.I1)]
	bool TryReplaceLayerByKindMap([MarshalAs(UnmanagedType.Interface)] [In] IMechanicalLayerKindMap argLayerMap, [MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoard);
	void TryReplaceLayerByLayer([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoard, [MarshalAs(UnmanagedType.Interface)] [In] ILayersMap argLayerMap);
	void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
	[return: MarshalAs(UnmanagedType.Interface)]
	PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
	[return: MarshalAs(UnmanagedType.I1)]
	bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
	void ApplyPadSpecificProperties([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPad);
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsSplitPlaneRegion();
	void SetKeepoutIfPrimOnKeepOutLayer();
	[return: MarshalAs(UnmanagedType.BStr)]
	string HelpObjectIDStrings();
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsData3DDefined();
	/// <summary>
	/// NewSharedUnion and NeedsToProcessSharedUnion pair with the vSharedUnion and SharedUnionOwner
	/// accessors above, which exchange the union and its owner as interface pointers.
	/// </summary>
	void NewSharedUnion();
	[return: MarshalAs(UnmanagedType.I1)]
	bool NeedsToProcessSharedUnion();
	/// <summary>
	/// ExpandPrimitive takes an IProcPrimitive object as a counted interface pointer.
	/// HandleBeforeClear and HandleClear take no arguments.
	/// </summary>
	void ExpandPrimitive([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argProc);
	void HandleBeforeClear();
	void HandleClear();
	/// <summary>
	/// InitAfterCreation_IBoardImplementation is a slot distinct from the two InitAfterCreation
	/// overloads near the top. It takes the server window and two one-byte flags, while
	/// InitAfterCreation3DRouted takes the server window and an int.
	/// </summary>
	void InitAfterCreation_IBoardImplementation([MarshalAs(UnmanagedType.Interface)] [In] PCBInterfaces.IPCBDocumentInterface argServerWindow, [MarshalAs(UnmanagedType.I1)] bool argForceSTree, [MarshalAs(UnmanagedType.I1)] bool argIsLibrary);
	void InitAfterCreation3DRouted([MarshalAs(UnmanagedType.Interface)] [In] PCBInterfaces.IPCBDocumentInterface argServerWindow, int argDummy);
	/// <summary>
	/// Area and ComponentsArea are settable doubles, while Density is read-only. The AreaValid and
	/// ComponentsAreaValid flags further down are separate one-byte bools.
	/// </summary>
	double GetProperty_Area();
	void SetProperty_Area([In] double argValue);
	double GetProperty_Density();
	double GetProperty_ComponentsArea();
	void SetProperty_ComponentsArea([In] double argValue);
	/// <summary>
	/// GetProperty_WorldOriginY sits here, while GetProperty_WorldOriginX and both world-origin
	/// setters appear further down. That order is fixed by the slot layout, not by the names.
	/// </summary>
	int GetProperty_WorldOriginY();
	/// <summary>
	/// The region and layer-stack lookups take a point as two ints, and the WithLayer forms add a
	/// layer by value. The region comes back as IPrimitiveImplementation and the stack as
	/// ILayerStackImplementation.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetBoardRegionAtPoint(int argX, int argY);
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetBoardRegionAtPointWithLayer(int argX, int argY, TV7_LayerWrapper argLayer);
	[return: MarshalAs(UnmanagedType.Interface)]
	LayerObj_intf.ILayerStackImplementation GetLayerStackAtPoint(int argX, int argY);
	[return: MarshalAs(UnmanagedType.Interface)]
	LayerObj_intf.ILayerStackImplementation GetLayerStackAtPointWithLayer(int argX, int argY, TV7_LayerWrapper argLayer);
	/// <summary>
	/// From here the board-wide getters mostly return manager or settings objects as interface
	/// pointers. Each result is a counted reference to a live object, not a copy.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_WideStrings GetProperty_AbsentTTFontsDetectedOnLoad();
	[return: MarshalAs(UnmanagedType.Interface)]
	AdditionalBoardRoutingInformation_intf.IAdditionalBoardRoutingInformationImplementation GetProperty_AdditionalRoutingInfo();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_AreaValid();
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_AccordionMakerSettings GetProperty_AutoTraceTuningOptions();
	[return: MarshalAs(UnmanagedType.Interface)]
	BoardFabInfo_intf.IBoardFabInfoImplementation GetProperty_BoardFabInfo();
	int GetProperty_BoardID();
	[return: MarshalAs(UnmanagedType.Interface)]
	BoardRegionsManager_intf.IBoardRegionsManagerImplementation GetProperty_BoardRegionsManager();
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_FullComponentsManager GetProperty_FullComponentsManager();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_ComponentsAreaValid();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_ComponentsAreBeingMoved();
	[return: MarshalAs(UnmanagedType.Interface)]
	ConnectivityGraph_intf.IConnectivityGraphImplementation GetProperty_ConnectivityGraph();
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_ConstraintManagerData();
	[return: MarshalAs(UnmanagedType.Interface)]
	StringListContainer_intf.IStringListContainerImplementation GetProperty_ConstraintManagerExtraData();
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_CounterHoleParamsPresetList GetProperty_CounterHoleParamsPresetList();
	[return: MarshalAs(UnmanagedType.Interface)]
	CursorSnapOptions_intf.ICursorSnapOptionsImplementation GetProperty_CursorSnapOptions();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_CustomShapeCompatibilityMode();
	[return: MarshalAs(UnmanagedType.Interface)]
	EventHandlerInterfaceDecl.IPCB_DataIntegrityMonitor GetProperty_DataIntegrityMonitor();
	[return: MarshalAs(UnmanagedType.Interface)]
	PCBDataModel.Interfaces.DataModel.IPCBDM_DataModel GetProperty_DataModel();
	[return: MarshalAs(UnmanagedType.Interface)]
	DiePadBondInfo_intf.IDiePadBondInfoImplementation GetProperty_DiePadBondInfo();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_DisableGraphicalView();
	[return: MarshalAs(UnmanagedType.Interface)]
	DrillManager_intf.IDrillManagerImplementation GetProperty_DrillManager();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_EditingFromTos();
	[return: MarshalAs(UnmanagedType.Interface)]
	GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 GetProperty_GraphicalViewConfiguration();
	[return: MarshalAs(UnmanagedType.Interface)]
	GridManager_intf.IGridManagerImplementation GetProperty_GridManager();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_GuidsLoadedFromFile();
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_HealthCheckManager GetProperty_HealthCheckerManager();
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_InsightViewConfigurationName();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_Is3DRouted();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_IsDestroying();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_IsLibrary();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_LayersColorsLoaded();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_LoadingComponentFromLibrary();
	/// <summary>
	/// These three results, like RoutingOptions, WorkInProgress, ZAxisClearanceGeometryCache,
	/// BoardOptions and RuleSetManager further down, are raw nint values with no reference
	/// counting. A caller must not keep one past the lifetime of the object that owns it.
	/// </summary>
	nint GetProperty_ManualRoute_LastViaTemplate();
	nint GetProperty_PadViaCache();
	nint GetProperty_PadViaLibrary();
	[return: MarshalAs(UnmanagedType.Interface)]
	PCB3DMovieMakerInterfaces.IPCB3DMovieManager GetProperty_PCB3DMovieManager();
	[return: MarshalAs(UnmanagedType.Interface)]
	PinPairsManager_intf.IPinPairsManagerImplementation GetProperty_PinPairsManager();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_PlaceComponent();
	TPolygonNameTemplates GetProperty_PolygonNameTemplate();
	[return: MarshalAs(UnmanagedType.Interface)]
	PositiveSolderMask_intf.IPositiveMaskManagerImplementation GetProperty_PositiveMaskManager();
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_EventBroadcaster GetProperty_PrimChangesBroadcaster();
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_LivePrimitiveChanges GetProperty_PrimChangesNotify();
	[return: MarshalAs(UnmanagedType.Interface)]
	PrimitiveCounter_intf.IPrimitiveCounterImplementation GetProperty_PrimitiveCounter();
	[return: MarshalAs(UnmanagedType.Interface)]
	PrintedElectronics.Classes_intf.IPrintedElectronicsPrimitivesImplementation GetProperty_PrintedElectronicsTool();
	[return: MarshalAs(UnmanagedType.Interface)]
	ReuseBlock_intf.IReuseBlockManagerImplementation GetProperty_ReuseBlockManager();
	[return: MarshalAs(UnmanagedType.Interface)]
	AutoRouteGuide_intf.IRouteGuideDataImplementation GetProperty_RouteGuideData();
	nint GetProperty_RoutingOptions();
	[return: MarshalAs(UnmanagedType.Interface)]
	TSelectedObjectsClass_intf.IPcbSelectionFilterImplementation GetProperty_SelectionFilter();
	[return: MarshalAs(UnmanagedType.Interface)]
	PCBInterfaces.IPCBDocumentInterface GetProperty_ServerWindow();
	int GetProperty_SignalLayerPourIndexMaxCount();
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_SilkscreenClipperSettings GetProperty_SilkscreenClipperSettings();
	[return: MarshalAs(UnmanagedType.Interface)]
	PCBSimulation_intf.ISimulationManagerImplementation GetProperty_SimulationManager();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_SkipRebuldingSplitPlanesAfterLoad();
	[return: MarshalAs(UnmanagedType.Interface)]
	SpecialSpatialWarehouse_intf.ISpecialSpatialWarehouseSafeImplementation GetProperty_SpecialSpatialWarehouse();
	/// <summary>
	/// StateId and TimeStamp are 32-bit unsigned values running from 0 to 4294967295.
	/// IncrementTimestamp and IncrementStateId further down take no arguments and return nothing.
	/// </summary>
	uint GetProperty_StateId();
	[return: MarshalAs(UnmanagedType.Interface)]
	ITeardropOptions GetProperty_TeardropOptions();
	uint GetProperty_TimeStamp();
	[return: MarshalAs(UnmanagedType.Interface)]
	UnionManager_intf.ITrivialUnionManagerImplementation GetProperty_TrivialUnionManager();
	/// <summary>
	/// Undo/redo is written here as an nint and read back through GetState_UndoRedo further down,
	/// also as an nint, with DestroyUndoRedo taking nothing. None of the three involves reference
	/// counting.
	/// </summary>
	void SetProperty_UndoRedo([In] nint argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	SmartUnionManager_intf.ISmartUnionManagerImplementation GetProperty_UnionManager();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_UseChooseComponentDlg();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_UseConstraintManager();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_UseSubstackRules();
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_ViaStructureManager GetProperty_ViaStructureManager();
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_Viewport GetProperty_Viewport();
	nint GetProperty_WorkInProgress();
	int GetProperty_WorldOriginX();
	nint GetProperty_ZAxisClearanceGeometryCache();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_ZoomOnViolations();
	/// <summary>
	/// The setters in this block mostly follow the SetProperty_ prefix, but SetPolygonNameTemplate
	/// does not. SetProperty_FaceFillingOptions takes the same IPCB_AccordionMakerSettings type as
	/// the auto-trace-tuning options, and its getter appears later as GetState_FaceFillingOptions.
	/// </summary>
	void SetPolygonNameTemplate([In] TPolygonNameTemplates argValue);
	void SetProperty_AreaValid([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	void SetProperty_AutoTraceTuningOptions([MarshalAs(UnmanagedType.Interface)] [In] IPCB_AccordionMakerSettings argValue);
	void SetProperty_ComponentsAreaValid([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	void SetProperty_ComponentsAreBeingMoved([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	void SetProperty_ConstraintManagerData([MarshalAs(UnmanagedType.BStr)] [In] string argValue);
	void SetProperty_CounterHoleParamsPresetList([MarshalAs(UnmanagedType.Interface)] [In] IPCB_CounterHoleParamsPresetList argValue);
	void SetProperty_CustomShapeCompatibilityMode([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	void SetProperty_DisableGraphicalView([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	void SetProperty_FaceFillingOptions([MarshalAs(UnmanagedType.Interface)] [In] IPCB_AccordionMakerSettings argValue);
	void SetProperty_InsightViewConfigurationName([MarshalAs(UnmanagedType.BStr)] [In] string argValue);
	void SetProperty_LayersColorsLoaded([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	void SetProperty_PlaceComponent([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	void SetProperty_SignalLayerPourIndexMaxCount([In] int argValue);
	void SetProperty_SkipRebuldingSplitPlanesAfterLoad([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	void SetProperty_UseChooseComponentDlg([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	void SetProperty_UseConstraintManager([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	void SetProperty_UseSubstackRules([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	void SetProperty_Viewport([MarshalAs(UnmanagedType.Interface)] [In] IPCB_Viewport argValue);
	/// <summary>
	/// The setter here is SetProperty_ViewportsAreVisible, while the getters come later as
	/// GetState_ViewportsAreVisible and GetState_Internal_ViewportsAreVisible, which are separate
	/// slots.
	/// </summary>
	void SetProperty_ViewportsAreVisible([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	object GetProperty_ViewLayerSet();
	[return: MarshalAs(UnmanagedType.Interface)]
	HighlightManager_intf.IGroupHighlightManagerImplementation GetProperty_HighlightManager();
	[return: MarshalAs(UnmanagedType.Interface)]
	ImpedanceCalculation_intf.IImpedanceEvaluatorImplementation GetProperty_ImpedanceEvaluator();
	/// <summary>
	/// The impedance evaluator is read through GetProperty_ImpedanceEvaluator but written through
	/// SetProperty_FImpedanceEvaluator. Managed callers must use each name exactly as declared.
	/// </summary>
	void SetProperty_FImpedanceEvaluator([MarshalAs(UnmanagedType.Interface)] [In] ImpedanceCalculation_intf.IImpedanceEvaluatorImplementation argValue);
	void SetProperty_PrintedElectronicsTool([MarshalAs(UnmanagedType.Interface)] [In] PrintedElectronics.Classes_intf.IPrintedElectronicsPrimitivesImplementation argValue);
	/// <summary>
	/// GetSate_ExportFullGeometry, spelled as declared, reads the flag that
	/// SetState_ExportFullGeometry further down writes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetSate_ExportFullGeometry();
	/// <summary>
	/// Routing layer directions are keyed by a TV7_LayerWrapper passed by value, with the
	/// TRouteLayer value as the second setter argument.
	/// </summary>
	TRouteLayer GetState_RoutingLayerDirections(TV7_LayerWrapper argIndex);
	void SetState_RoutingLayerDirections(TV7_LayerWrapper argIndex, [In] TRouteLayer argValue);
	/// <summary>
	/// Each visible grid has a TUnit, a double size and a double multiplication factor, all with
	/// setters. GetState_VisibleGridXYSize and GetState_BigVisibleGridXYSize further down return X
	/// and Y sizes through ref doubles.
	/// </summary>
	TUnit GetState_BigVisibleGridUnit();
	void SetState_BigVisibleGridUnit(TUnit argGridUnit);
	TUnit GetState_VisibleGridUnit();
	void SetState_VisibleGridUnit(TUnit argGridUnit);
	double GetState_BigVisibleGridSize();
	void SetState_BigVisibleGridSize(double argGridSize);
	double GetState_VisibleGridSize();
	void SetState_VisibleGridSize(double argGridSize);
	double GetState_BigVisibleGridMultFactor();
	void SetState_BigVisibleGridMultFactor(double argMultFact);
	double GetState_VisibleGridMultFactor();
	void SetState_VisibleGridMultFactor(double argMultFact);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_SyncWithComponentGrid();
	void SetState_SyncWithComponentGrid([MarshalAs(UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// ComponentGridSize and its X and Y variants are read-only doubles here.
	/// </summary>
	double GetState_ComponentGridSize();
	double GetState_ComponentGridSizeX();
	double GetState_ComponentGridSizeY();
	/// <summary>
	/// These electrical-grid and object-guide bools, like ElectricalGridEnabled_FlagValue further
	/// down, carry no MarshalAs. For COM interface methods the interop default for bool is the
	/// two-byte VARIANT_BOOL, with -1 for true, not the one-byte I1 used elsewhere, so a native
	/// implementation must match that width for these members.
	/// </summary>
	bool GetState_ElectricalGridEnabled();
	void SetState_ElectricalGridEnabled(bool argValue);
	bool GetState_ElectricalGridUseAllLayers();
	void SetState_ElectricalGridUseAllLayers(bool argValue);
	bool GetState_ElectricalGridSnapToBoardOutline();
	void SetState_ElectricalGridSnapToBoardOutline(bool argValue);
	/// <summary>
	/// ElectricalGridRange is an int, while ElectricalGridMult is a double. Their getters precede
	/// both setters.
	/// </summary>
	int GetState_ElectricalGridRange();
	double GetState_ElectricalGridMult();
	void SetState_ElectricalGridRange(int argValue);
	void SetState_ElectricalGridMult(double argValue);
	bool GetState_ObjectGuideSnapEnabled();
	void SetState_ObjectGuideSnapEnabled(bool argValue);
	/// <summary>
	/// FilterView and GraphicalViewState are typed only as object, marshalled as interface
	/// pointers. A caller must know or query the concrete interface before using them.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	object GetProperty_FilterView();
	[return: MarshalAs(UnmanagedType.Interface)]
	object GetState_GraphicalViewState();
	void SetState_GraphicalViewState([MarshalAs(UnmanagedType.Interface)] [In] object argViewState);
	void SetState_GraphicalViewConfiguration([MarshalAs(UnmanagedType.Interface)] [In] GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 argViewConfig);
	[return: MarshalAs(UnmanagedType.Interface)]
	ExpressionScriptVariables_intf.IPCBExpressionEngineImplementation GetState_ScopeTestEngine();
	void SetState_ScopeTestEngine([MarshalAs(UnmanagedType.Interface)] [In] ExpressionScriptVariables_intf.IPCBExpressionEngineImplementation argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsLocked();
	void SetState_IsLocked([MarshalAs(UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// The board extents come as four separate int getters. GetBoardOutlineRectangle further down
	/// returns a rectangle through four ref ints plus a bool.
	/// </summary>
	int GetState_BoardMaximumX();
	int GetState_BoardMaximumY();
	int GetState_BoardMinimumX();
	int GetState_BoardMinimumY();
	/// <summary>
	/// OriginX and OriginY are settable ints, and GetState_Origin returns the same pair as a point
	/// struct. The world-origin setters appear here, while their getters are placed elsewhere.
	/// </summary>
	int GetProperty_OriginX();
	void SetProperty_OriginX([In] int argValue);
	int GetProperty_OriginY();
	void SetProperty_OriginY([In] int argValue);
	void SetProperty_WorldOriginX([In] int argValue);
	void SetProperty_WorldOriginY([In] int argValue);
	TCoordPointWrapper GetState_Origin();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetTrackChanges();
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_FileGUID();
	void SetProperty_FileGUID([MarshalAs(UnmanagedType.BStr)] [In] string argValue);
	/// <summary>
	/// The board-outline model is described by a uint checksum, a BSTR mesh name and an interface
	/// reference, each with a setter. MissingModelsOnLoad and StaleModelsOnLoad are one-byte flags.
	/// </summary>
	uint GetProperty_CheckSum_ModelUsedForBoardOutline();
	void SetProperty_CheckSum_ModelUsedForBoardOutline([In] uint argValue);
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_Name_MeshUsedForBoardOutline();
	void SetProperty_Name_MeshUsedForBoardOutline([MarshalAs(UnmanagedType.BStr)] [In] string argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetProperty_Stale_ModelUsedForBoardOutline();
	void SetProperty_Stale_ModelUsedForBoardOutline([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_MissingModelsOnLoad();
	void SetProperty_MissingModelsOnLoad([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_StaleModelsOnLoad();
	void SetProperty_StaleModelsOnLoad([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	PCBInterfaces.IPCB_FileVersionInfoList GetProperty_FileVersionInfoList();
	void SetProperty_FileVersionInfoList([MarshalAs(UnmanagedType.Interface)] [In] PCBInterfaces.IPCB_FileVersionInfoList argValue);
	/// <summary>
	/// Place markers are addressed by an int index in both the getter and the setter. The index
	/// comes before the value in each setter.
	/// </summary>
	int GetProperty_PlaceMarkerX([In] int argIndex);
	void SetProperty_PlaceMarkerX([In] int argIndex, [In] int argValue);
	int GetProperty_PlaceMarkerY([In] int argIndex);
	void SetProperty_PlaceMarkerY([In] int argIndex, [In] int argValue);
	/// <summary>
	/// ManualRoute_LastWidth is read-only, returned as a layer-to-coordinate wrapper interface.
	/// LastViaStyle has both accessors, and GetProperty_ManualRoute_LastViaTemplate above returns
	/// only an nint.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	LayerHashWrapper_intf.ILayerToCoordWrapperImplementation GetProperty_ManualRoute_LastWidth();
	[return: MarshalAs(UnmanagedType.Interface)]
	ViaStyleParams_intf.IViaStyleParamsImplementation GetProperty_ManualRoute_LastViaStyle();
	void SetProperty_ManualRoute_LastViaStyle([MarshalAs(UnmanagedType.Interface)] [In] ViaStyleParams_intf.IViaStyleParamsImplementation argValue);
	int GetProperty_LastTargetLength();
	void SetProperty_LastTargetLength([In] int argValue);
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_LoadFormat();
	void SetProperty_LoadFormat([MarshalAs(UnmanagedType.BStr)] [In] string argValue);
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_BoardLoadErrorMessage();
	void SetProperty_BoardLoadErrorMessage([MarshalAs(UnmanagedType.BStr)] [In] string argValue);
	/// <summary>
	/// BoardOptions is exchanged as a raw nint in both directions, so setting it passes an address
	/// that the runtime does not track.
	/// </summary>
	nint GetProperty_BoardOptions();
	void SetProperty_BoardOptions([In] nint argValue);
	TUnit GetProperty_DisplayUnit();
	void SetProperty_DisplayUnit([In] TUnit argValue);
	TUnit GetProperty_SnapGridUnit();
	void SetProperty_SnapGridUnit([In] TUnit argValue);
	double GetProperty_TrackGridSize();
	void SetProperty_TrackGridSize([In] double argValue);
	double GetProperty_ViaGridSize();
	void SetProperty_ViaGridSize([In] double argValue);
	/// <summary>
	/// Selected objects, selection history, the selection memory manager, the view manager and the
	/// sheet are each exchanged as interface pointers with both accessors. Setting one replaces a
	/// counted reference.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	TSelectedObjectsClass_intf.ISelectedObjectsImplementation GetProperty_SelectedObjects();
	void SetProperty_SelectedObjects([MarshalAs(UnmanagedType.Interface)] [In] TSelectedObjectsClass_intf.ISelectedObjectsImplementation argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	SelectionHistory_intf.ISelectionHistoryImplementation GetProperty_SelectionHistory();
	void SetProperty_SelectionHistory([MarshalAs(UnmanagedType.Interface)] [In] SelectionHistory_intf.ISelectionHistoryImplementation argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	SelectionMemory_intf.ISelectionMemoryManagerImplementation GetProperty_SelectionMemoryManager();
	void SetProperty_SelectionMemoryManager([MarshalAs(UnmanagedType.Interface)] [In] SelectionMemory_intf.ISelectionMemoryManagerImplementation argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	ViewManager_intf.IViewManagerImplementation GetProperty_ViewManager();
	void SetProperty_ViewManager([MarshalAs(UnmanagedType.Interface)] [In] ViewManager_intf.IViewManagerImplementation argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	SheetObj_intf.IPCBSheetImplementation GetProperty_PCBSheet();
	void SetProperty_PCBSheet([MarshalAs(UnmanagedType.Interface)] [In] SheetObj_intf.IPCBSheetImplementation argValue);
	/// <summary>
	/// Sorted rules are keyed by TRuleKind, with a list container per kind. The setter takes the
	/// kind first and the list second.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	ListContainer_intf.IListContainerImplementation GetProperty_SortedRules([In] TRuleKind argRuleKind);
	void SetProperty_SortedRules([In] TRuleKind argRuleKind, [MarshalAs(UnmanagedType.Interface)] [In] ListContainer_intf.IListContainerImplementation argRuleList);
	/// <summary>
	/// The routed, dragged, placed and merged states are one-byte flags with both accessors.
	/// BoardVersion between them is a double.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_BoardIsBeingRouted();
	void SetProperty_BoardIsBeingRouted([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_BoardPrimitiveIsBeingDragged();
	void SetProperty_BoardPrimitiveIsBeingDragged([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_BoardIsBeingPlaced();
	void SetProperty_BoardIsBeingPlaced([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	double GetProperty_BoardVersion();
	void SetProperty_BoardVersion([In] double argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_BoardIsBeingMerged();
	void SetProperty_BoardIsBeingMerged([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	/// <summary>
	/// RouteToolPathLayer is a layer struct by value, and PaintAreaThreshold is an int.
	/// </summary>
	TV7_LayerWrapper GetProperty_RouteToolPathLayer();
	void SetProperty_RouteToolPathLayer([In] TV7_LayerWrapper argValue);
	int GetProperty_PaintAreaThreshold();
	void SetProperty_PaintAreaThreshold([In] int argValue);
	/// <summary>
	/// The anchor-displayed primitive is an interface reference, and the highlighted anchor index
	/// is an int of the same type that ClosestAnchor_Index produces.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetProperty_AnchorDisplayedPrimitive();
	void SetProperty_AnchorDisplayedPrimitive([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argValue);
	int GetProperty_HighlightedAnchorIndex();
	void SetProperty_HighlightedAnchorIndex([In] int argValue);
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_ChannelDesignatorFormat();
	void SetProperty_ChannelDesignatorFormat([MarshalAs(UnmanagedType.BStr)] [In] string argValue);
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_LastRunVisibilityQuery();
	void SetProperty_LastRunVisibilityQuery([MarshalAs(UnmanagedType.BStr)] [In] string argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	PlaneManager_intf.IPlaneManagerImplementation GetProperty_PlaneManager();
	void SetProperty_PlaneManager([MarshalAs(UnmanagedType.Interface)] [In] PlaneManager_intf.IPlaneManagerImplementation argValue);
	TDesignatorDisplayMode GetProperty_DesignatorDisplayMode();
	void SetProperty_DesignatorDisplayMode([In] TDesignatorDisplayMode argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	BoardLayerSets_intf.IBoardLayerSetManagerImplementation GetProperty_LayerSetsManager();
	void SetProperty_LayerSetsManager([MarshalAs(UnmanagedType.Interface)] [In] BoardLayerSets_intf.IBoardLayerSetManagerImplementation argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_SendOnDestroy();
	void SetProperty_SendOnDestroy([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	ProjectVariants_intf.IVariantDataImplementation GetProperty_CurrentVariant();
	void SetProperty_CurrentVariant([MarshalAs(UnmanagedType.Interface)] [In] ProjectVariants_intf.IVariantDataImplementation argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	BaseImplementation_intf.IBaseImplementation GetProperty_CompLib();
	void SetProperty_CompLib([MarshalAs(UnmanagedType.Interface)] [In] BaseImplementation_intf.IBaseImplementation argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_RoutingViaStackInfo GetProperty_LastSelectedCurrentStack();
	void SetProperty_LastSelectedCurrentStack([MarshalAs(UnmanagedType.Interface)] [In] IPCB_RoutingViaStackInfo argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_ClearanceByLayerIsPresent();
	void SetProperty_ClearanceByLayerIsPresent([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	/// <summary>
	/// TBoardLoadFlags is passed by value both ways. GetProperty_RuleSetManager just below is a raw
	/// nint with no setter.
	/// </summary>
	BoardObjDefs.TBoardLoadFlags GetProperty_BoardLoadFlags();
	void SetProperty_BoardLoadFlags([In] BoardObjDefs.TBoardLoadFlags argValue);
	nint GetProperty_RuleSetManager();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_IsInForceCheckDRC();
	void SetProperty_IsInForceCheckDRC([MarshalAs(UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// Special-string collection is exposed as Start and Stop brackets plus Add and IsUsed, which
	/// take a BSTR name. Start and Stop take no arguments, so no token ties a Stop to its Start.
	/// </summary>
	void StartCollectUsedSpecialStrings();
	void StopCollectUsedSpecialStrings();
	void AddUsedSpecialStrings([MarshalAs(UnmanagedType.BStr)] [In] string argName);
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsUsedSpecialString([MarshalAs(UnmanagedType.BStr)] [In] string argName);
	/// <summary>
	/// AddObjectToHighlightObjectList takes an IPCB_Primitive, unlike most members, which take
	/// IPrimitiveImplementation. The Navigate_HighlightObjectList members take a
	/// THighlightMethodSet and one-byte flags.
	/// </summary>
	void AddObjectToHighlightObjectList([MarshalAs(UnmanagedType.Interface)] [In] IPCB_Primitive argiPrimitive);
	void SetState_Navigate_HighlightObjectList(RT_Workspace.THighlightMethodSet argHighlightMethods, [MarshalAs(UnmanagedType.I1)] bool argClearExisting);
	void SetState_Navigate_HighlightObjectListEx(RT_Workspace.THighlightMethodSet argHighlightMethods, [MarshalAs(UnmanagedType.I1)] bool argClearExisting, [MarshalAs(UnmanagedType.I1)] bool argHighBoardOutline, [MarshalAs(UnmanagedType.I1)] bool argClearExistingHighlights, [MarshalAs(UnmanagedType.I1)] bool argFullUpdate);
	nint GetState_UndoRedo();
	void DestroyUndoRedo();
	/// <summary>
	/// TempUseSubstackRules returns only an object-typed interface pointer, so a caller has to hold
	/// the result to keep a reference to it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	object TempUseSubstackRules([MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	BoardOutlineObj_intf.IBoardOutlineImplementation GetProperty_BoardOutline();
	void SetProperty_BoardOutline([MarshalAs(UnmanagedType.Interface)] [In] BoardOutlineObj_intf.IBoardOutlineImplementation argValue);
	/// <summary>
	/// The master layer stack and the board layer stack come back as two different interface types
	/// from two parameterless getters.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	LayerObj_intf.IMasterLayerStackImplementation GetMasterLayerStack();
	[return: MarshalAs(UnmanagedType.Interface)]
	LayerObj_intf.IBoardLayerStackImplementation GetLayerStack();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_DrawDotGrid();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_DrawDotGridLarge();
	/// <summary>
	/// Snap grid size has a combined value plus separate X and Y values, each with its own double
	/// setter.
	/// </summary>
	double GetProperty_SnapGridSize();
	double GetProperty_SnapGridSizeX();
	double GetProperty_SnapGridSizeY();
	void SetProperty_DrawDotGrid([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	void SetProperty_DrawDotGridLarge([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	void SetProperty_SnapGridSize([In] double argValue);
	void SetProperty_SnapGridSizeX([In] double argValue);
	void SetProperty_SnapGridSizeY([In] double argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	LayerObj_intf.IMechanicalLayerPairsImplementation GetProperty_MechanicalPairs();
	[return: MarshalAs(UnmanagedType.Interface)]
	LayerObj_intf.ILayerPairListImplementation GetState_LayerPairs();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_Internal_ViewportsAreVisible();
	/// <summary>
	/// Four layer-stack lookups for a primitive share the same argument and return type and differ
	/// only by name. An interface result can be null on any of them, which a caller should handle.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	LayerObj_intf.ILayerStackImplementation LayerStackForPrimitive([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrim);
	[return: MarshalAs(UnmanagedType.Interface)]
	LayerObj_intf.ILayerStackImplementation LayerStackForPrimitiveWithLayer([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrim);
	[return: MarshalAs(UnmanagedType.Interface)]
	LayerObj_intf.ILayerStackImplementation LayerStackForPrimitiveWithLayerOrNil([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrim);
	[return: MarshalAs(UnmanagedType.Interface)]
	LayerObj_intf.ILayerStackImplementation LayerStackForPrimitiveOrNil([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrim);
	/// <summary>
	/// The board-region queries return a single primitive for one primitive, or a container for a
	/// rectangle, a geometric polygon, or a primitive with an int expansion.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetBoardRegionForPrimitive([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP);
	[return: MarshalAs(UnmanagedType.Interface)]
	AbstractContainer_intf.IContainerImplementation GetBoardRegionsInRect([In] TCoordRectWrapper argRect);
	[return: MarshalAs(UnmanagedType.Interface)]
	AbstractContainer_intf.IContainerImplementation GetBoardRegionsInGPCPoly([MarshalAs(UnmanagedType.Interface)] [In] IPCB_GeometricPolygon argGPCPoly);
	[return: MarshalAs(UnmanagedType.Interface)]
	AbstractContainer_intf.IContainerImplementation GetBoardRegionsUnderPrimitive([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrim, int argExpansion);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_ViewportsAreVisible();
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsRF20Used();
	/// <summary>
	/// StackStateID is a signed int with no setter, unlike the uint StateId above.
	/// </summary>
	int StackStateID();
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_LayerSet HighlightedLayerSet();
	/// <summary>
	/// All four file-name getters return BSTRs. SetFileName and SetSubstrateFileName further down
	/// are the setters, with no Property_ prefix.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	string FileName();
	[return: MarshalAs(UnmanagedType.BStr)]
	string FileName_Display();
	[return: MarshalAs(UnmanagedType.BStr)]
	string FileName_Document();
	[return: MarshalAs(UnmanagedType.BStr)]
	string SubstrateFileName();
	/// <summary>
	/// Library-component and primary-warehouse registration each take the primitive explicitly.
	/// Each has a matching Cancel member, and CancelPrimaryWarehouseRegistration_Lite is a third
	/// slot with the same signature.
	/// </summary>
	void RegisterWithCurrentLibComponent([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP);
	void CancelRegistrationWithCurrentLibComponent([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP);
	void RegisterWithPrimaryWarehouse([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP);
	void CancelPrimaryWarehouseRegistration([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP);
	void CancelPrimaryWarehouseRegistration_Lite([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP);
	void SetState_LayersUsedArray();
	/// <summary>
	/// GetState_StrictlyHitObjects fills a caller-supplied container. ResolveStrictHitTestAmbiguity
	/// takes a container of the same type and returns one primitive, so a caller can pass the
	/// filled list straight on.
	/// </summary>
	void GetState_StrictlyHitObjects(int argHitX, int argHitY, [MarshalAs(UnmanagedType.Interface)] [In] IPCB_LayerSet argLayerSet, TObjectSet argObjSet, [MarshalAs(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argHitList);
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation ResolveStrictHitTestAmbiguity([MarshalAs(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argHitList);
	/// <summary>
	/// argction is the TEditingAction argument. The object set precedes the layer set here, the
	/// reverse of GetState_StrictlyHitObjects.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetState_StrictHitTestBoard(int argHitX, int argHitY, TObjectSet argObjSet, [MarshalAs(UnmanagedType.Interface)] [In] IPCB_LayerSet argLayerSet, TEditingAction argction);
	/// <summary>
	/// Three Getstate_BoundingRectangleBoard overloads take their own slots. They differ in their
	/// trailing arguments: a TLayerPartitionSet with a selected-only flag, an IPCB_LayerSet with
	/// that flag, or an IPCB_LayerSet with an IProcPrimitive.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool Getstate_BoundingRectangleBoard(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY, TObjectSet argObjSet, TLayerPartitionSet argLayerSet, [MarshalAs(UnmanagedType.I1)] bool argOnlySelected);
	[return: MarshalAs(UnmanagedType.I1)]
	bool Getstate_BoundingRectangleBoard(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY, TObjectSet argObjSet, [MarshalAs(UnmanagedType.Interface)] [In] IPCB_LayerSet argLayerSet, [MarshalAs(UnmanagedType.I1)] bool argOnlySelected);
	[return: MarshalAs(UnmanagedType.I1)]
	bool Getstate_BoundingRectangleBoard(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY, TObjectSet argObjSet, [MarshalAs(UnmanagedType.Interface)] [In] IPCB_LayerSet argLayerSet, [MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argIterationProc);
	[return: MarshalAs(UnmanagedType.I1)]
	bool Getstate_EnabledBoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY, TObjectSet argObjSet, [MarshalAs(UnmanagedType.Interface)] [In] IPCB_LayerSet argLayerSet);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetBoardOutlineRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	/// <summary>
	/// GetPrimitiveCount has a TLayerPartitionSet form and an IPCB_LayerSet form, each taking a
	/// TIterationMethod and returning an int.
	/// </summary>
	int GetPrimitiveCount(TObjectSet argObjSet, TLayerPartitionSet argLayerSet, TIterationMethod argMethod);
	int GetPrimitiveCount(TObjectSet argObjSet, [MarshalAs(UnmanagedType.Interface)] [In] IPCB_LayerSet argLayerSet, TIterationMethod argMethod);
	void ResetIndices();
	/// <summary>
	/// The spatial-tree and flat-structure repositioning members each come as two overloads. One
	/// takes just the primitive, and the other puts the from-layer and to-layer before it.
	/// </summary>
	void RepositionPrimitiveInSpatialTree([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP);
	void RepositionPrimitiveInSpatialTree(TV7_LayerWrapper argFromLayer, TV7_LayerWrapper argToLayer, [MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
	void RepositionGroupObjectsInSpatialWarehouse();
	void RepositionPrimitiveInFlatDataStructure([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP);
	void RepositionPrimitiveInFlatDataStructure(TV7_LayerWrapper argFromLayer, TV7_LayerWrapper argToLayer, [MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP);
	void RepositionPrimitivesFromLayerToLayer([In] TV7_LayerWrapper argFromLayer, [In] TV7_LayerWrapper argToLayer);
	/// <summary>
	/// xProcessItems and ProcessPrimitives each have an IPCB_LayerSet form and a TLayerPartitionSet
	/// form, and only the first xProcessItems form takes argUseMultiThreading. The IProcPrimitive
	/// crosses as a counted interface pointer.
	/// </summary>
	void xProcessItems([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argP, TObjectSet argObjSet, [MarshalAs(UnmanagedType.Interface)] [In] IPCB_LayerSet argLayerSet, TIterationMethod argMethod, [MarshalAs(UnmanagedType.I1)] bool argUseMultiThreading);
	void xProcessItems([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argP, TObjectSet argObjSet, TLayerPartitionSet argLayerSet, TIterationMethod argMethod);
	void ProcessPrimitives([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argP, TObjectSet argObjSet, [MarshalAs(UnmanagedType.Interface)] [In] IPCB_LayerSet argLayerSet, TIterationMethod argMethod);
	void ProcessPrimitives([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argP, TObjectSet argObjSet, TLayerPartitionSet argLayerSet, TIterationMethod argMethod);
	/// <summary>
	/// Each ProcessAll member takes a single IProcPrimitive. ProcessViolations adds a BSTR class
	/// name, and ProcessAllComponents adds a one-byte multithreading flag.
	/// </summary>
	void ProcessViolations([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argP, [MarshalAs(UnmanagedType.BStr)] [In] string argViolationClassName);
	void ProcessAllRules([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argProc);
	void ProcessAllNets([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argProc);
	void ProcessAllConnections([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argProc);
	void ProcessAllCoordinates([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argProc);
	void ProcessAllComponents([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argProc, [MarshalAs(UnmanagedType.I1)] bool argUseMultiThreading);
	void ProcessAllEmbeddedBoards([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argProc);
	void ProcessAllRegions([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argProc);
	void ProcessAllPolygons([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argProc);
	void ProcessAllSplitPlanes([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argProc);
	void ProcessAllTracks([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argProc);
	void ProcessAllFills([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argProc);
	void ProcessAllArcs([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argProc);
	void ProcessAllVias([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argProc);
	void ProcessAllTexts([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argProc);
	void ProcessAllPads([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argProc);
	void ProcessFreePads([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argProc);
	void ProcessAllViolations([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argProc);
	void ProcessDiePads([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argProc);
	void ProcessWirebonds([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argProc);
	/// <summary>
	/// The document-changed state has two setters with no arguments and a one-byte getter.
	/// </summary>
	void SetState_DocumentHasChanged();
	void SetState_DocumentHasNotChanged();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_DocumentHasChanged();
	void SetState_RotateBy_IBoardImplementation(double argRotationAngle);
	void CancelAllPrimitiveRegistrations();
	/// <summary>
	/// argFilterFunc is typed only as object, marshalled as an interface pointer. argShowProgress
	/// is a one-byte flag.
	/// </summary>
	void RemoveAndDisposeAllExistingViolationsOnBoard([MarshalAs(UnmanagedType.I1)] bool argShowProgress, [MarshalAs(UnmanagedType.Interface)] [In] object argFilterFunc);
	/// <summary>
	/// Each options block is returned as a raw nint with no setter and no reference counting. A
	/// caller must not outlive the board with these values.
	/// </summary>
	nint GetState_OutputOptions();
	nint GetState_PrinterOptions();
	nint GetState_GerberOptions();
	nint GetState_AdvancedPlacerOptions();
	nint GetState_DesignRuleCheckerOptions();
	nint GetState_SpecctraRouterOptions();
	nint GetState_EngineeringChangeOrderOptions();
	nint GetState_PinSwapOptions();
	nint GetState_TestpointOptions();
	int GetState_LargestClearance();
	/// <summary>
	/// The CreateDefault members take no arguments, and only CreateDefaultRules returns a one-byte
	/// bool.
	/// </summary>
	void CreateDefaultFromToClasses();
	void CreateDefaultNetClasses();
	void CreateDefaultxNet();
	void CreateDefaultxNetClasses();
	void CreateDefaultPinPairClasses();
	void CreateDefaultDifferentialPairClasses();
	void CreateDefaultPadClasses();
	void CreateDefaultComponentClasses();
	void CreateDefaultLayerClasses();
	void CreateDefaultPolygonClasses();
	void ReCreateDefaultBoardRegion();
	[return: MarshalAs(UnmanagedType.I1)]
	bool CreateDefaultRules();
	void CreateDefaultRules_Fanout();
	void CreateDefaultRules_DisconnectViasFromPlanes();
	void CreateLayerSetsDefaults();
	void CreateDefaultViewConfiguration();
	void CreateDefaultMechPairIfNotExist();
	void SyncMechCoverLayerViewData();
	void SelectBendingLine([MarshalAs(UnmanagedType.Interface)] [In] IPCB_BendingLine argBendingLine);
	void SetFileName([MarshalAs(UnmanagedType.BStr)] [In] string argFileName);
	void SetSubstrateFileName([MarshalAs(UnmanagedType.BStr)] [In] string argFileName);
	/// <summary>
	/// The rebuild and update members are mostly parameterless. RebuildBackDrill and
	/// UpdateDataAfterLayersChanged take one-byte flags, and UpdateAllInvalidPrimitives returns a
	/// bool.
	/// </summary>
	void RebuildFromTos();
	void InvalidatePadCaches();
	void ValidatePadCaches();
	void RebuildPadCaches();
	void RebuildAfterLoad();
	void UpdateComponentsCavities();
	void InvalidateViaHeights();
	void RecalculateNetLength();
	void RebuildConnectivityGraph();
	void RebuildViasAndPads();
	void RebuildBackDrill([MarshalAs(UnmanagedType.I1)] bool argNeedsRebuild);
	void UpdateBoardOutline();
	void UpdatePEData();
	void UpdateRouteToolPathName();
	void UpdateDataAfterLayersChanged([MarshalAs(UnmanagedType.I1)] bool argLayerStackChanges);
	[return: MarshalAs(UnmanagedType.I1)]
	bool UpdateAllInvalidPrimitives([MarshalAs(UnmanagedType.I1)] bool argReport);
	void GraphicallyInvalidateEmbeddedBoards();
	/// <summary>
	/// Rendering to a device context takes the DC as a raw nint, a TRect by value and a
	/// view-configuration interface. The PNG forms take a BSTR file name and an int DPI instead and
	/// return a bool.
	/// </summary>
	void RenderTopSideToDC(nint argDC, [In] rt_basic.TRect argDestRect, [MarshalAs(UnmanagedType.Interface)] [In] GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 argViewConfig);
	void RenderBottomSideToDC(nint argDC, [In] rt_basic.TRect argDestRect, [MarshalAs(UnmanagedType.Interface)] [In] GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 argViewConfig);
	[return: MarshalAs(UnmanagedType.I1)]
	bool RenderTopSideToPNG([MarshalAs(UnmanagedType.BStr)] [In] string argOutputFileName, [In] int argDPI, [MarshalAs(UnmanagedType.Interface)] [In] GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 argViewConfig);
	[return: MarshalAs(UnmanagedType.I1)]
	bool RenderBottomSideToPNG([MarshalAs(UnmanagedType.BStr)] [In] string argOutputFileName, [In] int argDPI, [MarshalAs(UnmanagedType.Interface)] [In] GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 argViewConfig);
	[return: MarshalAs(UnmanagedType.Interface)]
	DrillTableObject_intf.IDrillTableImplementation GetFirstDrillTable();
	[return: MarshalAs(UnmanagedType.I1)]
	bool ContainsDrillTable();
	[return: MarshalAs(UnmanagedType.Interface)]
	AbstractContainer_intf.IContainerImplementation GetBoardRegions();
	void RebuildBoardOutline(TV7_LayerWrapper argDefiningLayer);
	/// <summary>
	/// GenerateNextDesignator returns a BSTR built from a BSTR component name and a one-byte flag.
	/// DesignatorExistOnBoard checks a designator string.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	string GenerateNextDesignator([MarshalAs(UnmanagedType.BStr)] [In] string argCompName, [MarshalAs(UnmanagedType.I1)] bool argSingleComponent);
	[return: MarshalAs(UnmanagedType.I1)]
	bool DesignatorExistOnBoard([MarshalAs(UnmanagedType.BStr)] [In] string argDesignator);
	void CheckMakeObjectUniqueName([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive, [MarshalAs(UnmanagedType.I1)] bool argSkipSelf);
	/// <summary>
	/// Each lookup by name takes a BSTR and returns a specific interface type. A null interface
	/// pointer arrives as null, and Getstate_ClassByName also takes a TClassMemberKind.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	Compobj_intf.ICompImplementation Getstate_ComponentByName([MarshalAs(UnmanagedType.BStr)] [In] string argS);
	[return: MarshalAs(UnmanagedType.Interface)]
	Padobj_intf.IPadImplementation Getstate_FreePadByName([MarshalAs(UnmanagedType.BStr)] [In] string argS);
	[return: MarshalAs(UnmanagedType.Interface)]
	Compobj_intf.ICompImplementation Getstate_ComponentByUniqueId([MarshalAs(UnmanagedType.BStr)] [In] string argUniqueId);
	[return: MarshalAs(UnmanagedType.Interface)]
	Netobj_intf.INetImplementation Getstate_NetByName([MarshalAs(UnmanagedType.BStr)] [In] string argS);
	[return: MarshalAs(UnmanagedType.Interface)]
	DifferentialPairObj_intf.IDifferentialPairImplementation Getstate_DifferentialPairByName([MarshalAs(UnmanagedType.BStr)] [In] string argS);
	[return: MarshalAs(UnmanagedType.Interface)]
	Textobj_intf.ITextImplementation Getstate_TextObject([MarshalAs(UnmanagedType.BStr)] [In] string argS);
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IObjectClassBaseImplementation Getstate_ClassByName([MarshalAs(UnmanagedType.BStr)] [In] string argS, TClassMemberKind argKind);
	[return: MarshalAs(UnmanagedType.Interface)]
	Fromtobj_intf.IFromToImplementation Getstate_FromToByIdentifier([MarshalAs(UnmanagedType.BStr)] [In] string argS);
	/// <summary>
	/// argRuleSet is passed by reference with [In], so the callee gets a pointer to the caller's
	/// TRuleSet without a by-value copy, and the marshaller is told not to copy changes back. The
	/// container and the three one-byte flags follow.
	/// </summary>
	void CollectAssociatedViolations([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive, [In] ref TRuleSet argRuleSet, [MarshalAs(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argssociatedViolations, [MarshalAs(UnmanagedType.I1)] bool argOnlineViolations, [MarshalAs(UnmanagedType.I1)] bool argAVoidRecursion, [MarshalAs(UnmanagedType.I1)] bool argOnlyCreepageViolations);
	/// <summary>
	/// RemoveAssociatedViolations has two overloads: one takes a container, the other a primitive,
	/// a rule set by [In] ref and a flag.
	/// </summary>
	void RemoveAssociatedViolations([MarshalAs(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argssociatedViolations);
	void RemoveAssociatedViolations([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive, [In] ref TRuleSet argRuleSet, [MarshalAs(UnmanagedType.I1)] bool argOnlineViolations);
	/// <summary>
	/// The display unit is set here through SetState_DisplayUnit and also through
	/// SetProperty_DisplayUnit above, with separate slots for each. The snap-grid unit has a
	/// SetState_ setter as well.
	/// </summary>
	void SetState_DisplayUnit(TUnit argn);
	TUnit GetState_DisplayUnit();
	void SetState_SnapGridUnit(TUnit argn);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_AnyNet();
	void GetState_AllUsedDrillLayerPairs([MarshalAs(UnmanagedType.Interface)] [In] LayerObj_intf.ILayerPairListImplementation argLayerPairsList);
	/// <summary>
	/// BeginBulkRulesCreation and EndBulkRulesCreation take nothing and return nothing.
	/// </summary>
	void BeginBulkRulesCreation();
	void EndBulkRulesCreation();
	/// <summary>
	/// The rule, net, differential pair and class name checks take the object and a candidate BSTR
	/// name. UpdateRuleName takes both the old and new names.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	Rule_Abstract_intf.IRuleImplementation GetState_RuleByRuleName([MarshalAs(UnmanagedType.BStr)] [In] string argName);
	[return: MarshalAs(UnmanagedType.I1)]
	bool RuleNameUnique([MarshalAs(UnmanagedType.Interface)] [In] Rule_Abstract_intf.IRuleImplementation argRule, [MarshalAs(UnmanagedType.BStr)] [In] string argName);
	void UpdateRuleName([MarshalAs(UnmanagedType.Interface)] [In] Rule_Abstract_intf.IRuleImplementation argRule, [MarshalAs(UnmanagedType.BStr)] [In] string argOldName, [MarshalAs(UnmanagedType.BStr)] [In] string argNewName);
	[return: MarshalAs(UnmanagedType.I1)]
	bool NetNameIsUnique([MarshalAs(UnmanagedType.Interface)] [In] Netobj_intf.INetImplementation argNet, [MarshalAs(UnmanagedType.BStr)] [In] string argName);
	[return: MarshalAs(UnmanagedType.I1)]
	bool DifferentialPairNameIsUnique([MarshalAs(UnmanagedType.Interface)] [In] DifferentialPairObj_intf.IDifferentialPairImplementation argDifferentialPair, [MarshalAs(UnmanagedType.BStr)] [In] string argName);
	[return: MarshalAs(UnmanagedType.I1)]
	bool ClassNameIsUnique([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IObjectClassBaseImplementation argObjectClass, [MarshalAs(UnmanagedType.BStr)] [In] string argName);
	void AssignUniqueNameToRule([MarshalAs(UnmanagedType.Interface)] [In] Rule_Abstract_intf.IRuleImplementation argRule);
	[return: MarshalAs(UnmanagedType.I1)]
	bool LoadFormatIsCurrent();
	/// <summary>
	/// SortNewlyLoadedRules takes the rule set by [In] ref, the same passing convention as
	/// CollectAssociatedViolations.
	/// </summary>
	void SortNewlyLoadedRules([In] ref TRuleSet argRuleSet);
	void InvalidatePlane(TV7_LayerWrapper argL);
	void ValidateInvalidPlanes();
	void NetRemoved([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argNet);
	/// <summary>
	/// argItemsSelected is a ref bool marshalled as one byte, so the caller's variable is read on
	/// entry and written back on return. argList is typed only as object.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool FastCrossSelect([MarshalAs(UnmanagedType.Interface)] [In] object argList, [MarshalAs(UnmanagedType.I1)] ref bool argItemsSelected, [MarshalAs(UnmanagedType.I1)] bool argClearExisting);
	void GetState_VisibleGridXYSize(ref double argXSize, ref double argYSize);
	void GetState_BigVisibleGridXYSize(ref double argXSize, ref double argYSize);
	void NotifyPropertiesChanged();
	/// <summary>
	/// SignalLayerPourIndexMaxCount_Init takes nothing and GetNextValue returns an int. The count
	/// itself is also readable and settable through the Property_ accessors above.
	/// </summary>
	void SignalLayerPourIndexMaxCount_Init();
	int SignalLayerPourIndexMaxCount_GetNextValue();
	void BeginIgnoreChanges();
	void EndIgnoreChanges();
	bool ElectricalGridEnabled_FlagValue();
	/// <summary>
	/// The per-layer properties take a TV7_LayerWrapper by value. The plane net name is a BSTR,
	/// layer-used is a one-byte flag, and layer objects come back as an interface.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_InternalPlaneNetName(TV7_LayerWrapper argLayer);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_LayerUsed(TV7_LayerWrapper argLayer);
	[return: MarshalAs(UnmanagedType.Interface)]
	LayerObj_intf.ILayerObjectImplementation GetProperty_LayerObjects(TV7_LayerWrapper argLayer);
	void SetProperty_InternalPlaneNetName(TV7_LayerWrapper argLayer, [MarshalAs(UnmanagedType.BStr)] [In] string argNetName);
	void SetProperty_LayerUsed(TV7_LayerWrapper argLayer, [MarshalAs(UnmanagedType.I1)] bool argLayerUsed);
	void SetProperty_EditingFromTos([MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	GraphicalInterface.IPCBGraphicalViewInterface GetState_GraphicalView();
	void SetState_GraphicalView([MarshalAs(UnmanagedType.Interface)] [In] GraphicalInterface.IPCBGraphicalViewInterface argView);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetPrefsCrossSelectMasking();
	RT_Workspace.THighlightMethodSet GetCrossSelectHightlightMethods();
	[return: MarshalAs(UnmanagedType.Interface)]
	PCBInterfaces.IPCB_SitusStrategy GetProperty_SitusStrategy();
	void SetProperty_SitusStrategy([MarshalAs(UnmanagedType.Interface)] [In] PCBInterfaces.IPCB_SitusStrategy argValue);
	/// <summary>
	/// The free-pad name accessors take a BSTR template and an int default, and the setter adds the
	/// int value last.
	/// </summary>
	int GetFreePadName([MarshalAs(UnmanagedType.BStr)] [In] string argTemplate, int argDefault);
	void SetFreePadName([MarshalAs(UnmanagedType.BStr)] [In] string argTemplate, int argDefault, [In] int argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_BoardIsFullyLoaded();
	void SetProperty_BoardIsFullyLoaded([MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_LeftToRightSortedTrackEnds();
	void SetProperty_LeftToRightSortedTrackEnds([MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	ViaTypeSupport.ViaManager_intf.IViaManagerImplementation GetProperty_ViaManager();
	[return: MarshalAs(UnmanagedType.Interface)]
	DynMechanicalLayerToKindItemArray_intf.IDynMechanicalLayerToKindItemArray GetState_MechanicalLayerKindMapping();
	void SetState_MechanicalLayerKindMapping([MarshalAs(UnmanagedType.Interface)] [In] DynMechanicalLayerToKindItemArray_intf.IDynMechanicalLayerToKindItemArray argValue);
	void SetZoomOnViolations([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	void SetState_ExportFullGeometry([MarshalAs(UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// P_RegisterWithSpatialWarehouse takes a one-byte flag alongside the primitive. The other
	/// three P_ members take only the primitive.
	/// </summary>
	void P_RegisterWithSpatialWarehouse([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP, [MarshalAs(UnmanagedType.I1)] [In] bool argUpdateXSizeYSize);
	void P_CancelSpatialWarehouseRegistration([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP);
	void P_RegisterWithFlatWarehouse([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP);
	void P_CancelFlatWarehouseRegistration([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP);
	/// <summary>
	/// Each iterator method returns a new iterator interface pointer. SignalLayers,
	/// ElectricalLayers and MechanicalLayers below return layer sets instead.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	LayerObj_intf.ILayerObjectImplementationIterator InternalPlaneLayerIterator_BottomToTop();
	[return: MarshalAs(UnmanagedType.Interface)]
	LayerObj_intf.ILayerObjectImplementationIterator LayerIterator_BottomToTop();
	[return: MarshalAs(UnmanagedType.Interface)]
	LayerObj_intf.ILayerObjectImplementationIterator InternalPlaneLayerIterator();
	[return: MarshalAs(UnmanagedType.Interface)]
	LayerObj_intf.ILayerObjectImplementationIterator ElectricalLayerIterator_BottomToTop();
	[return: MarshalAs(UnmanagedType.Interface)]
	LayerObj_intf.ILayerObjectImplementationIterator ElectricalLayerIterator();
	[return: MarshalAs(UnmanagedType.Interface)]
	LayerObj_intf.ILayerObjectImplementationIterator SignalLayerIterator();
	[return: MarshalAs(UnmanagedType.Interface)]
	LayerObj_intf.ILayerObjectImplementationIterator SignalLayerIterator_BottomToTop();
	[return: MarshalAs(UnmanagedType.Interface)]
	LayerObj_intf.ILayerObjectImplementationIterator MechanicalLayerIterator();
	[return: MarshalAs(UnmanagedType.Interface)]
	LayerObj_intf.ILayerObjectImplementationIterator MiscLayerIterator();
	[return: MarshalAs(UnmanagedType.Interface)]
	LayerObj_intf.ILayerObjectImplementationIterator LayerIterator();
	[return: MarshalAs(UnmanagedType.Interface)]
	LayerObj_intf.ILayerObjectImplementationIterator LayerIterator_IncludeNonEditable();
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_LayerSet SignalLayers();
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_LayerSet ElectricalLayers();
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_LayerSet MechanicalLayers();
	/// <summary>
	/// ClipZoomRect reads and writes four ref ints, so the caller's coordinates may differ after
	/// the call. The CorrectWithZoomPrecision overloads below do the same, one with ints and one
	/// with a ref TCoordRectWrapper.
	/// </summary>
	void ClipZoomRect(ref int argBx1, ref int argBy1, ref int argBx2, ref int argBy2);
	/// <summary>
	/// Navigate_HighlightGroup and Navigate_MaskGroup take argutoDisablePrims as one of their
	/// one-byte flags. Navigate_HighlightObjectList takes a container and four flags.
	/// </summary>
	void Navigate_HighlightGroup([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IGroupImplementation argGroup, RT_Workspace.THighlightMethodSet argHighlightMethods, [MarshalAs(UnmanagedType.I1)] bool argClearExisting, [MarshalAs(UnmanagedType.I1)] bool argDoFullUpdate, [MarshalAs(UnmanagedType.I1)] bool argutoDisablePrims);
	void Navigate_HighlightObjectList([MarshalAs(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argObjectList, RT_Workspace.THighlightMethodSet argHighlightMethods, [MarshalAs(UnmanagedType.I1)] bool argClearExisting, [MarshalAs(UnmanagedType.I1)] [In] bool argHighBoardOutline, [MarshalAs(UnmanagedType.I1)] [In] bool argClearExistingHighlights, [MarshalAs(UnmanagedType.I1)] [In] bool argFullUpdate);
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation Navigate_CreateGroupFromObjectList([MarshalAs(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argObjectList);
	void Navigate_ZoomOnPrimitive([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive, [MarshalAs(UnmanagedType.I1)] bool argClearExisting);
	void Navigate_ZoomOnGroup([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IGroupImplementation argGroup, [MarshalAs(UnmanagedType.I1)] bool argClearExisting);
	void Navigate_ZoomOnGroupAndRect([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IGroupImplementation argGroup, [MarshalAs(UnmanagedType.I1)] bool argClearExisting, TCoordRectWrapper argRect, [MarshalAs(UnmanagedType.I1)] bool argForceSmooth);
	void Navigate_SelectGroup([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IGroupImplementation argGroup, [MarshalAs(UnmanagedType.I1)] bool argClearExisting);
	void Navigate_SelectList([MarshalAs(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argList, [MarshalAs(UnmanagedType.I1)] bool argClearExisting);
	void Navigate_MaskGroup([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IGroupImplementation argGroup, [MarshalAs(UnmanagedType.I1)] bool argClearExisting, [MarshalAs(UnmanagedType.I1)] [In] bool argMaskBoardOutline, [MarshalAs(UnmanagedType.I1)] bool argutoDisablePrims);
	void Navigate_EnableGroup([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IGroupImplementation argGroup, [MarshalAs(UnmanagedType.I1)] bool argEnable, [MarshalAs(UnmanagedType.I1)] bool argClearExisting);
	/// <summary>
	/// Navigate_ZoomOnViolations is the only Navigate member in this block that returns a bool. The
	/// three Navigate_Clear variants take no arguments.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool Navigate_ZoomOnViolations([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IGroupImplementation argGroup, [MarshalAs(UnmanagedType.I1)] bool argClearExisting);
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation Navigate_GetAffectedObjectsList([MarshalAs(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argObjectList);
	void Navigate_Clear();
	void Navigate_Clear_No_Update();
	void Navigate_Clear_KeepSelected();
	void EnableAllPrimitives([MarshalAs(UnmanagedType.I1)] bool argMakeEnabled);
	[return: MarshalAs(UnmanagedType.I1)]
	bool DisabledPrimitivesAreEditable();
	void Reset_DisabledPrimitivesAreEditable();
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsEmptyHighlight();
	/// <summary>
	/// ShelvePolygons and UnShelvePolygons take one-byte flags, while ShelveSinglePolygon takes a
	/// specific polygon. PolygonCount returns an int and has a flag for whether shelved polygons
	/// count.
	/// </summary>
	void ShelvePolygons([MarshalAs(UnmanagedType.I1)] bool argSelectedOnly);
	void UnShelvePolygons([MarshalAs(UnmanagedType.I1)] bool argSuppressRepour);
	void ShelveSinglePolygon([MarshalAs(UnmanagedType.Interface)] [In] Polyobj_intf.ISignalLayerPolygonImplementation argPolygon);
	int PolygonCount([MarshalAs(UnmanagedType.I1)] bool argCountShelved);
	[return: MarshalAs(UnmanagedType.Interface)]
	AbstractContainer_intf.IContainerImplementation GetSignalPolygons();
	[return: MarshalAs(UnmanagedType.Interface)]
	AbstractContainer_intf.IContainerImplementation GetSplitPlanePolygons();
	int GetState_PlanePullBackDistance(TV7_LayerWrapper argLayer);
	void ConnectivelyValidateNets();
	void CorrectWithZoomPrecision(ref int argBx1, ref int argBy1, ref int argBx2, ref int argBy2);
	void CorrectWithZoomPrecision(ref TCoordRectWrapper argR);
	[return: MarshalAs(UnmanagedType.I1)]
	bool HasServerDocument();
	void AutoCreateLayerPairsFromPrimitives();
	void InitializeHealthCheckManager();
	void UpdateAllStandaloneSpecialStrings();
	void ValidateBoardOutlineRegions();
	void RebuildCoverlayOutlines();
	/// <summary>
	/// The three coverlay definition checks all take a layer-stack interface as a sub-stack and
	/// return one-byte bools. IsBoardRegionHasCoverlayRegions takes a board region primitive
	/// instead.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsCoverlayLayerDefinedInLayerStackManager([MarshalAs(UnmanagedType.Interface)] [In] LayerObj_intf.ILayerStackImplementation argSubStack);
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsTopCoverlayLayerDefinedInLayerStackManager([MarshalAs(UnmanagedType.Interface)] [In] LayerObj_intf.ILayerStackImplementation argSubStack);
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsBottomCoverlayLayerDefinedInLayerStackManager([MarshalAs(UnmanagedType.Interface)] [In] LayerObj_intf.ILayerStackImplementation argSubStack);
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsBoardRegionHasCoverlayRegions([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoardRegion);
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsAcceptablePrimitiveForLayerUsed([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrim);
	[return: MarshalAs(UnmanagedType.I1)]
	bool SitusStrategyValid();
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetMechanicalLayerDescription(TV7_LayerWrapper argL);
	void InvalidateAffectedSpecialStrings(TObjectId argObjectID);
	void UpdateSpecialStringsBounds();
	void UpdateBoardSizeRelatedSpecialStrings();
	void InvalidateScopeTester();
	void ValidateScopeTester();
	void Preprocess();
	void PostProcess();
	void Start_LiveHighlightMode();
	void Stop_LiveHighlightMode();
	[return: MarshalAs(UnmanagedType.I1)]
	bool InLiveHighlightMode();
	[return: MarshalAs(UnmanagedType.I1)]
	bool ReportStackupCompatibilityForEmbeddedBoards([MarshalAs(UnmanagedType.I1)] [In] bool argRunReport);
	/// <summary>
	/// argValidateStr is a ref BSTR. The marshaller passes the caller's string in and replaces the
	/// variable with whatever the callee leaves, freeing the old BSTR.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool ValidateEmbeddedArrayLayerStack([MarshalAs(UnmanagedType.BStr)] ref string argValidateStr);
	void Update_PCBGraphicalView([MarshalAs(UnmanagedType.I1)] [In] bool argForceRebuild, [MarshalAs(UnmanagedType.I1)] [In] bool argRedrawView);
	[return: MarshalAs(UnmanagedType.Interface)]
	RT_Workspace.IComponentMappings RefreshComponentModelMappings();
	void SetState_UpdateViewConfig_MechLayerInSingleLayerMode();
	void SetState_SwitchOutputCapabilityMode([MarshalAs(UnmanagedType.I1)] bool argOutputCapability);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_SwitchOutputCapabilityMode();
	/// <summary>
	/// The view-configuration string members pass the type and the configuration as two separate
	/// BSTRs. The getters use out, so the caller need not initialize them, and they return one-byte
	/// bools.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_ViewConfigAsString([MarshalAs(UnmanagedType.BStr)] out string argConfigType, [MarshalAs(UnmanagedType.BStr)] out string argConfig);
	[return: MarshalAs(UnmanagedType.I1)]
	bool SetState_ViewConfigFromString([MarshalAs(UnmanagedType.BStr)] [In] string argConfigType, [MarshalAs(UnmanagedType.BStr)] [In] string argConfig);
	[return: MarshalAs(UnmanagedType.I1)]
	bool SetState_ViewConfigFromString_ForceRebuild([MarshalAs(UnmanagedType.BStr)] [In] string argConfigType, [MarshalAs(UnmanagedType.BStr)] [In] string argConfig);
	[return: MarshalAs(UnmanagedType.I1)]
	bool SelectNewViewConfiguration([MarshalAs(UnmanagedType.BStr)] [In] string argConfigType, [MarshalAs(UnmanagedType.BStr)] [In] string argConfig, [MarshalAs(UnmanagedType.BStr)] out string argOutConfigType, [MarshalAs(UnmanagedType.BStr)] out string argOutConfig);
	void Update_ViewConfig([MarshalAs(UnmanagedType.Interface)] [In] GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 argConfig);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetViewConfigurationByTypeAsString([MarshalAs(UnmanagedType.BStr)] [In] string argType, [MarshalAs(UnmanagedType.BStr)] out string argConfig);
	void UpdateCachedVCSRevisionNumberSpecialStrings();
	/// <summary>
	/// RunBatchDesignRuleCheck takes a BSTR report file name, a report format enum and two one-byte
	/// flags, and returns a bool.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool RunBatchDesignRuleCheck([MarshalAs(UnmanagedType.BStr)] [In] string argReportFileName, TDRCReportFileFormat argDRCReportFormat, [MarshalAs(UnmanagedType.I1)] bool argDisplayReportFile, [MarshalAs(UnmanagedType.I1)] bool argPublishToWeb);
	void ForceUpdate_ViaStartStopLayersFromStack();
	/// <summary>
	/// GetState_ZTopBottom writes two out floats. The caller need not initialize them, and C#
	/// requires the implementer to assign both.
	/// </summary>
	void GetState_ZTopBottom(out float argZTop, out float argZBottom);
	/// <summary>
	/// PrepareBeforeSave and PostSave both take TBoarsSavingState by ref, so a caller can hand the
	/// value filled by one to the other. PostLoadOrSave takes just a one-byte flag.
	/// </summary>
	void PrepareBeforeSave(ref BoardObjDefs.TBoarsSavingState argState);
	void PostLoadOrSave([MarshalAs(UnmanagedType.I1)] bool argIsSaving);
	void PostSave(ref BoardObjDefs.TBoarsSavingState argState);
	void ClearPullBackPrimitives();
	/// <summary>
	/// Objects are registered with a BSTR unique ID and removed by reference. GetObjectsByUniqueID
	/// returns a container, GetObjectByUniqueID returns one primitive, and GenerateUniqueID returns
	/// a new BSTR.
	/// </summary>
	void AddObject([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argObject, [MarshalAs(UnmanagedType.BStr)] [In] string argUniqueID);
	void RemoveObject([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argObject);
	/// <summary>
	/// argIntf is a raw nint, not an interface pointer, so the marshaller neither counts nor
	/// converts it. argIID crosses as a 16-byte GUID by value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool SupportsObject([MarshalAs(UnmanagedType.BStr)] [In] string argUniqueID, [In] System.Guid argIID, nint argIntf);
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetObjectByUniqueID([MarshalAs(UnmanagedType.BStr)] [In] string argUniqueID);
	[return: MarshalAs(UnmanagedType.Interface)]
	AbstractContainer_intf.IContainerImplementation GetObjectsByUniqueID([MarshalAs(UnmanagedType.BStr)] [In] string argUniqueID);
	[return: MarshalAs(UnmanagedType.BStr)]
	string GenerateUniqueID();
	void RecreateHandles();
	void LoadViewConfiguration([MarshalAs(UnmanagedType.BStr)] [In] string argConfigurationName);
	void PlaceViaStructureFeaturesGeometry();
	void RemoveViaStructureFeaturesGeometry();
	void CheckAndCreateLayerPairFromPrimitive([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrim);
	TV7_LayerWrapper GetOtherBoardLayerMappings([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argOtherBoard, TV7_LayerWrapper argOtherLayer, [MarshalAs(UnmanagedType.I1)] bool argSelfMapping);
	[return: MarshalAs(UnmanagedType.I1)]
	bool EmbeddedBoardIsPresent();
	void SetSilkscreenClipperSettings([MarshalAs(UnmanagedType.Interface)] [In] IPCB_SilkscreenClipperSettings argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool ComponentUniqueIDExists([MarshalAs(UnmanagedType.BStr)] [In] string argUniqueId);
	void ComponentUniqueIDAdd([MarshalAs(UnmanagedType.Interface)] [In] Compobj_intf.ICompImplementation argComp);
	void ComponentUniqueIDRemove([MarshalAs(UnmanagedType.Interface)] [In] Compobj_intf.ICompImplementation argComp);
	/// <summary>
	/// The bending graph is exchanged only as an object-typed interface pointer in both directions.
	/// </summary>
	void SetBendingGraph([MarshalAs(UnmanagedType.Interface)] [In] object argBendingGraph);
	[return: MarshalAs(UnmanagedType.Interface)]
	object GetBendingGraph();
	void IncrementTimestamp();
	void IncrementStateId();
	void HandleLayerSetChanged();
	void ApplySelectabilityFilter([MarshalAs(UnmanagedType.BStr)] [In] string argQueryExpression, [MarshalAs(UnmanagedType.I1)] bool argCanSelectNetPolygons, [MarshalAs(UnmanagedType.I1)] bool argCanSelectNonNetPolygons);
	/// <summary>
	/// ShowHoleSymbols has two overloads, one taking an int layer-pair index and one taking low and
	/// high layers. ShowHoleSymbolsEx takes a dynamic integer array of indices, and the
	/// counter-hole form takes a parameter interface.
	/// </summary>
	void ShowHoleSymbols(int argSymbolType, int argSymbolSize, int argLayerPairIndex, TViaStructureType argViaStructureType, TViaStructureFeatureSide argFeatureSide);
	void ShowHoleSymbols(int argSymbolType, int argSymbolSize, TV7_LayerWrapper argLowLayer, TV7_LayerWrapper argHighLAyer, TViaStructureType argViaStructureType, TViaStructureFeatureSide argFeatureSide);
	void ShowHoleSymbolsWithCounterHoles(int argSymbolType, int argSymbolSize, TV7_LayerWrapper argLowLayer, TV7_LayerWrapper argHighLAyer, [MarshalAs(UnmanagedType.Interface)] [In] IPCB_CounterHoleParams argCounterHoleParams);
	void ShowHoleSymbolsEx(int argSymbolType, int argSymbolSize, [MarshalAs(UnmanagedType.Interface)] [In] StdTypesArray_intf.IDynIntegerArray argLayerPairIndices, TViaStructureType argViaStructureType, TViaStructureFeatureSide argFeatureSide);
	void ShowAllHoleSymbolsWithCurrentSettings();
	void HideHoleSymbols();
	/// <summary>
	/// GetCoverlayPrimitivesList returns a container for a layer and a touching region.
	/// CreateCoverlayOutlines and RemoveCoverlayOutlines take a board region, with either two skip
	/// flags or a sub-stack.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	AbstractContainer_intf.IContainerImplementation GetCoverlayPrimitivesList(TV7_LayerWrapper argLayer, [MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argTouchingBoardRegion);
	void CreateCoverlayOutlines([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoardRegion, [MarshalAs(UnmanagedType.I1)] bool argSkipCheckCoverlaysTop, [MarshalAs(UnmanagedType.I1)] bool argSkipCheckCoverlaysBottom);
	void RemoveCoverlayOutlines([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoardRegion, [MarshalAs(UnmanagedType.Interface)] [In] LayerObj_intf.ILayerStackImplementation argSubStack);
	void ResetCoverlayOpeningsCache();
	void RemoveNonExistedCoverlayOutlines();
	/// <summary>
	/// These coverlay layer lookups return a one-byte bool and write the layer through a ref
	/// TV7_LayerWrapper, so the caller's variable changes only through that ref.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetTopCoverlayLayerForLayerStack([MarshalAs(UnmanagedType.Interface)] [In] LayerObj_intf.ILayerStackImplementation argLayerStack, ref TV7_LayerWrapper argCoverlayLayer);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetBottomCoverlayLayerForLayerStack([MarshalAs(UnmanagedType.Interface)] [In] LayerObj_intf.ILayerStackImplementation argLayerStack, ref TV7_LayerWrapper argCoverlayLayer);
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsTopCoverlayLayerExistInMasterLayerStack([MarshalAs(UnmanagedType.Interface)] [In] LayerObj_intf.ILayerStackImplementation argLayerStack);
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsBottomCoverlayLayerExistInMasterLayerStack([MarshalAs(UnmanagedType.Interface)] [In] LayerObj_intf.ILayerStackImplementation argLayerStack);
	void AssignLayerStackToLayerPairs();
	void UpdateLayerStackTables();
	void UpdateRTPLayerObject();
	void UpdateDrillTablesAndSpecialStringValue();
	void CheckPrimitiveLibraryLink([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
	void LinkPrimitiveToTemplate([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
	void UnlinkPrimitiveFromTemplate([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
	/// <summary>
	/// LinkToTemplate, UpdateFromLibrary1 and UpdateFromLibrary2 take templates and libraries as
	/// raw nint values. The other link members take only the primitive.
	/// </summary>
	void LinkToTemplate([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive, [In] nint argTemplate);
	void UnlinkFromTemplate([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
	void RemoveUnusedPadViaTemplates();
	void UpdateFromLibrary1([In] nint argTemplate);
	void UpdateFromLibrary2([In] nint argLibrary);
	void CheckDrillPair([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argVia);
	void SetState_PadViaLibraryChanged();
	void StartUpdatingPadViaLibrary();
	void FinishUpdatingPadViaLibrary();
	void RemoveWaivedViolationsForPrimitive([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
	/// <summary>
	/// WaivedViolationsLock returns a raw nint, and WaivedViolationsUnlock takes nothing. The
	/// returned value is not handed back to unlock, so no value ties an unlock to its lock.
	/// </summary>
	nint WaivedViolationsLock();
	void WaivedViolationsUnlock();
	[return: MarshalAs(UnmanagedType.Interface)]
	GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 PCBGraphicalViewConfiguration_Factory(xPCBTypes.TViewConfigurationKind argViewKind);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_RigidFlexAdditionalLayers();
	void SetState_RigidFlexAdditionalLayers([MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	object GetGlobalRenderer();
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_DesignVariants GetDesignVariants();
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_FullComponents GetFullComponents();
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_LayerToColor GetLayersColorProfile();
	void SetLayersColorProfile([MarshalAs(UnmanagedType.Interface)] [In] IPCB_LayerToColor arglayerToColor);
	void VariantChanged();
	void SetupRouteToolPathLayer(TV7_LayerWrapper argLayer);
	void SetMechanicalLayerEnabled(TV7_LayerWrapper argLayer, [MarshalAs(UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// ClearLayer, CanClearLayer and CanClearLayerPair all take a one-byte silent-mode flag and
	/// return a bool. The pair form takes two layers.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool ClearLayer([In] TV7_LayerWrapper argLayer, [MarshalAs(UnmanagedType.I1)] bool argSilentMode);
	[return: MarshalAs(UnmanagedType.I1)]
	bool CanClearLayer([In] TV7_LayerWrapper argLayer, [MarshalAs(UnmanagedType.I1)] bool argSilentMode);
	[return: MarshalAs(UnmanagedType.I1)]
	bool CanClearLayerPair(TV7_LayerWrapper argLayerA, TV7_LayerWrapper argLayerB, [MarshalAs(UnmanagedType.I1)] bool argSilentMode);
	[return: MarshalAs(UnmanagedType.Interface)]
	RT_ClientServerInterface.IExternalFiles GetExternalFiles([MarshalAs(UnmanagedType.I1)] bool argCheckForExistence);
	/// <summary>
	/// AbsentTTFontsDetectedOnLoadCount and GetAbsentTTFontDetectedOnLoad give int-count and
	/// by-position access to fonts that are also reachable as the IPCB_WideStrings from
	/// GetProperty_AbsentTTFontsDetectedOnLoad.
	/// </summary>
	int AbsentTTFontsDetectedOnLoadCount();
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetAbsentTTFontDetectedOnLoad(int argPos);
	/// <summary>
	/// GetIdentifyingStringForPrimitive and FindPrimitiveByIdentifyingString form a pair. One
	/// returns a BSTR for a primitive, and the other takes a BSTR and returns a primitive, which is
	/// null when the pointer is null.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetIdentifyingStringForPrimitive([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP);
	[return: MarshalAs(UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation FindPrimitiveByIdentifyingString([MarshalAs(UnmanagedType.BStr)] [In] string argS);
	[return: MarshalAs(UnmanagedType.Interface)]
	ExpressionManagerObj_intf.IExpressionManagerImplementation GetExpressionManager();
	/// <summary>
	/// GetDialogsManager, GetPrintedElectronics and WirebondTemplatesManager further down return
	/// raw nint values without reference counting.
	/// </summary>
	nint GetDialogsManager();
	nint GetPrintedElectronics();
	void SetLoadingComponentFromLibrary([MarshalAs(UnmanagedType.I1)] bool argData);
	void UpdateBoardDataStructures([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrim, [MarshalAs(UnmanagedType.I1)] bool argSTreeNeedUpdating, [MarshalAs(UnmanagedType.I1)] bool argFlatDSNeedUpdating);
	void StartModelsMeshing();
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsSimpleRigidFlexCompatible();
	void NeedsToDowngradeRF20();
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsRigidFlex();
	/// <summary>
	/// EnableReadOnlyMode and DisableReadOnlyMode each return a one-byte bool, and IsReadOnly reads
	/// the state.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool EnableReadOnlyMode();
	[return: MarshalAs(UnmanagedType.I1)]
	bool DisableReadOnlyMode();
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsReadOnly();
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsPrintedElectronics();
	/// <summary>
	/// CreatePrintedElectronicsTool returns the tool interface, and FreePrintedElectronicsTool
	/// takes nothing. SetProperty_PrintedElectronicsTool above is a separate way to set it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	PrintedElectronics.Classes_intf.IPrintedElectronicsPrimitivesImplementation CreatePrintedElectronicsTool();
	void FreePrintedElectronicsTool();
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetLayerNumberedDisplayName([In] TV7_LayerWrapper argLayer);
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetLayerNumberedDisplayNameForMenu([In] TV7_LayerWrapper argLayer);
	/// <summary>
	/// The active process object is set as a raw nint. AbortActiveProcess and
	/// ActiveProcessWasAborted take nothing, the latter returning a one-byte bool.
	/// </summary>
	void SetActiveProcessObject(nint argObj);
	void AbortActiveProcess();
	[return: MarshalAs(UnmanagedType.I1)]
	bool ActiveProcessWasAborted();
	/// <summary>
	/// AfterChangeMechanicalLayerKind takes the layer object and both the old and new
	/// TMechanicalLayerKind values, so the callee is given both kinds explicitly.
	/// </summary>
	void AfterChangeMechanicalLayerKind([MarshalAs(UnmanagedType.Interface)] [In] LayerObj_intf.IMechanicalLayerImplementation argLayerObject, TMechanicalLayerKind argLayerKindOld, TMechanicalLayerKind argLayerKindNew);
	/// <summary>
	/// PlaceAssemblyDesignators returns an int and takes a one-byte flag.
	/// AddStackObjectToUpdateTentingAfterLoad takes a primitive and two one-byte tenting flags.
	/// </summary>
	int PlaceAssemblyDesignators([MarshalAs(UnmanagedType.I1)] bool argUpdateExisting);
	void AddStackObjectToUpdateTentingAfterLoad([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive, [MarshalAs(UnmanagedType.I1)] bool argTentingTop, [MarshalAs(UnmanagedType.I1)] bool argTentingBottom);
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_CopperBodyList GetState_CopperBodyList();
	/// <summary>
	/// GetState_LayerArea takes the copper-body list and a layer and returns a double. The list is
	/// the interface that GetState_CopperBodyList returns.
	/// </summary>
	double GetState_LayerArea([MarshalAs(UnmanagedType.Interface)] [In] IPCB_CopperBodyList argCopperBodyList, TV7_LayerWrapper argLayer);
	void ImportFromComponentLibrary([MarshalAs(UnmanagedType.Interface)] [In] BaseImplementation_intf.IBaseImplementation argPCBLibrary, [MarshalAs(UnmanagedType.I1)] bool argrrangeComponents);
	void ExportToComponentLibrary([MarshalAs(UnmanagedType.Interface)] [In] BaseImplementation_intf.IBaseImplementation argPCBLibrary);
	[return: MarshalAs(UnmanagedType.Interface)]
	RT_ManufacturingInfo.IPCB_ManufacturingInfoProvider GetManufacturingInfoProvider();
	[return: MarshalAs(UnmanagedType.Interface)]
	RT_ManufacturingDRCProvider.IPCB_ManufacturingDRCProvider GetManufacturingDRCProvider();
	[return: MarshalAs(UnmanagedType.Interface)]
	RT_ManufacturingDRCProvider.XLibraries.IPCB_XLibManufacturingDRCProvider GetXLibManufacturingDRCProvider();
	void InitAutoTraceTuningOptions();
	[return: MarshalAs(UnmanagedType.I1)]
	bool HasShelvedOrModifiedPolygons();
	[return: MarshalAs(UnmanagedType.I1)]
	bool HasMatrixRule();
	void InvalidateHasMatrixRule();
	[return: MarshalAs(UnmanagedType.I1)]
	bool HasPolygonsWithNeckWidthFromRule();
	[return: MarshalAs(UnmanagedType.I1)]
	bool HasWirebonds();
	int SignalLayerCount();
	void CleanupHighlitePrimitiveAfterEditing();
	void SetHighlitePrimitiveToEdit([MarshalAs(UnmanagedType.Interface)] [In] IPCB_Primitive argPrimitive);
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_Primitive GetHighlitePrimitiveToEdit();
	nint WirebondTemplatesManager();
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_GraphicCodeGenerator GraphicCodeGenerator();
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_AccordionMakerSettings GetState_FaceFillingOptions();
	/// <summary>
	/// Observers are added and removed as raw nint values. The runtime keeps nothing alive through
	/// them, so the observer's owner must keep it valid for as long as it stays registered.
	/// </summary>
	void AddObserver([In] nint argObserver);
	void RemoveObserver([In] nint argObserver);
	void SetState_RigidFlex20Enabled([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_RigidFlex20Enabled();
	[return: MarshalAs(UnmanagedType.Interface)]
	ElectricalCalculation_intf.IElectricalCalculationImplementation GetState_ElectricalCalculation();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsSingleLayerPCB();
	TV7_LayerWrapper GetState_SingleLayer();
	void SpecialWarehouse_Register([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrim);
	void SpecialWarehouse_CancelRegistration([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrim);
	void SetGuidsLoadedFromFile([MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	LayerObj_intf.ILayerStackImplementation GetFirstValidStackInSingleLayerMode();
	/// <summary>
	/// The constraint-manager extra data is a list of BSTRs. Add appends one, Update takes an int
	/// index and returns a bool, and Count and the indexed getter read it back.
	/// </summary>
	void AddConstraintManagerExtraSerializedData([MarshalAs(UnmanagedType.BStr)] [In] string argData);
	[return: MarshalAs(UnmanagedType.I1)]
	bool UpdateConstraintManagerExtraSerializedData([In] int argIndex, [MarshalAs(UnmanagedType.BStr)] [In] string argData);
	int GetState_ConstraintManagerExtraDataCount();
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_ConstraintManagerExtraData([In] int argIndex);
	/// <summary>
	/// GetZAxisClearanceOnLayer writes argClearance as an out int alongside its one-byte bool
	/// result. C# requires the implementer to assign it on every path.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_GeometricPolygon GetZAxisClearanceGeometry([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive, [In] TV7_LayerWrapper argLayer);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetZAxisClearanceOnLayer([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive, [In] TV7_LayerWrapper argLayer, out int argClearance);
	/// <summary>
	/// ClearZAxisClearanceCachedGeometry has two overloads taking an IProcPrimitive, one with a
	/// layer and one without. RemoveZAxisClearanceCachedGeometry takes a primitive and a layer, and
	/// the Collect member fills a caller-supplied container.
	/// </summary>
	void ClearZAxisClearanceCachedGeometry([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argPrimProc);
	void ClearZAxisClearanceCachedGeometry([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argPrimProc, [In] TV7_LayerWrapper argLayer);
	void RemoveZAxisClearanceCachedGeometry([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive, [In] TV7_LayerWrapper argLayer);
	void CollectZAxisClearanceSupposedPrimitives([MarshalAs(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argContainer, [In] TV7_LayerWrapper argLayer);
}
