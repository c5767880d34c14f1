/*
 * Declares the COM-visible, IUnknown-based contract that exposes one violation object to native
 * and managed callers, flattening into one list the members of every interface it derives from.
 * .NET COM interop does not place base-interface members in a derived interface's vtable, so each
 * inherited member is declared again here. The declaration order below is the slot order native
 * callers bind to, after the three IUnknown slots. Members cover primitive state and flags, bounds
 * and hit tests, parameter import and export, editing and transforms, links to the rule and
 * primitives, and testpoint drawing data.
 */
using AbstractContainer_intf;
using AbstractViolation_intf;
using AdditionalPrimitive3DInformation_intf;
using BaseCustomDrawViolation_intf;
using BaseImplementation_intf;
using Coordinates_intf;
using ContainedObject_intf;
using Datalib0_intf;
using GenericViolation_intf;
using HighlightManager_intf;
using PCBDataModel.Interfaces.Primitive;
using RT_ParameterList;
using RT_PCB;
using PCBDataModel.Interfaces.GeometricPrimitive;
using System.Runtime.InteropServices;

namespace TestpointViolation_intf;

/// <summary>
/// The Guid fixes the interface identifier that QueryInterface matches. InterfaceIsIUnknown gives a
/// vtable with no IDispatch slots, so callers bind by position, not by name. Changing the Guid, or
/// adding, removing or reordering any member below, breaks native code already built against this
/// layout.
/// </summary>
[Guid("17807524-003e-5fed-b43c-d410630c3471"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface ITPUViolation_IllegalNonLeafTPImplementation :
		
		ITestpointSingleObjViolationImplementation,
		ITestpointViolation_BaseImplementation,
		ICenteredCustomDrawnViolationImplementation,
		IBaseCustomDrawnViolationImplementation,
		IViolationImplementation,
		IAbstractViolationImplementation,
		IPrimitiveImplementation,
		IContainedObjectImplementation,
		IBaseImplementation
{
	#region "IPrimitiveImplementation"

	/// <summary>
	/// nint is pointer-sized, 4 bytes in a 32-bit process and 8 in a 64-bit one, so the native side
	/// must declare this value as a pointer-width integer, not a fixed 32-bit int.
	/// </summary>
	nint GetOrCreateNativeWrapper();

	/// <summary>
	/// Takes the same pointer-sized type that GetOrCreateNativeWrapper returns; the interface
	/// itself attaches no ownership or lifetime rule to the value.
	/// </summary>
	void SetNativeWrapper(nint argValue);

	/// <summary>
	/// The result crosses as a raw interface pointer and surfaces as object, so a managed caller
	/// has to cast it to a concrete interface before calling anything on it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	object GetOrCreateManagedWrapper();

	/// <summary>
	/// [In] marks the interface pointer as input only, so the marshaler copies nothing back to the
	/// caller after the call.
	/// </summary>
	void SetManagedWrapper([In,MarshalAs(UnmanagedType.Interface)]object argValue);

	/// <summary>
	/// UnmanagedType.I1 sends the flag as a single byte. Without it, bool would default to the
	/// four-byte Win32 BOOL and the native argument would be read with the wrong width.
	/// </summary>
	void DoDispose([MarshalAs(UnmanagedType.I1)]bool argDestroyNativeWrapper);

	[return: MarshalAs(UnmanagedType.Interface)]
	IContainedObjectImplementation GetProperty_LastState();

	nint GetProperty_vQuadTreeNode();

	void SetProperty_vQuadTreeNode([In]nint argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	IContainedObjectImplementation Replicate(TCopyMode argCopyMode);

	/// <summary>
	/// No member here sets PreserveSig, so a failing HRESULT from a void call such as this one
	/// reaches a managed caller as a thrown exception, not as a return value.
	/// </summary>
	void CopyTo([In,MarshalAs(UnmanagedType.Interface)]IContainedObjectImplementation argP,TCopyMode argCopyMode);

	/// <summary>
	/// The four state-stack calls occupy four consecutive slots, and nothing in this interface ties
	/// their call order together; any pairing of push and pop is kept by the implementation.
	/// </summary>
	void PushSelfOnly();
	void PushState(TCopyMode argCopyMode);
	void PopState();
	void ClearLastState();

	/// <summary>
	/// The four corners come back through ref ints, and C# requires ref arguments to be assigned
	/// before the call, so callers initialise all four variables. Get_BoundingRectangle on the next
	/// line returns a TCoordRectWrapper instead.
	/// </summary>
	void GetState_BoundingRectangle(ref int argLowX, ref int argLowY,ref int argHighX, ref int argHighY);
	TCoordRectWrapper Get_BoundingRectangle();

	/// <summary>
	/// Both InitAfterCreation overloads get their own vtable slot in declaration order. Managed
	/// callers pick one by argument list; native callers pick one by slot position.
	/// </summary>
	void InitAfterCreation();

	void InitAfterCreation([In,MarshalAs(UnmanagedType.Interface)]IPCBDM_Primitive argDMPrimitive);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPrimitiveImplementation GetInstance_OwnerBoard();

	void SetInstance_OwnerBoard([In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argValue);

	/// <summary>
	/// System.Guid crosses by value as its 16-byte structure, with no string conversion.
	/// </summary>
	System.Guid GetGuid();
	void SetGuid([In]System.Guid argGuid);

	/// <summary>
	/// The masks differ in width: fields 1 and 3 take 16-bit ushort values and field 2 an 8-bit
	/// byte. The getters further down return the same widths, so a wider int constant needs an
	/// explicit narrowing cast before it can be passed.
	/// </summary>
	void SetBitField1(ushort argMask);
	void SetBitField2(byte argMask);
	void SetBitField3(ushort argMask);

	/// <summary>
	/// The memory index is a plain int and nothing here checks its range. The answer comes back as
	/// a one-byte boolean.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_InSelectionMemory(int argMemoryIndex);

	void SetProperty_InSelectionMemory(int argMemoryIndex,[MarshalAs(UnmanagedType.I1)]bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_IsPreRoute();

	void SetProperty_IsPreRoute([In,MarshalAs(UnmanagedType.I1)]bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_DanglingEnd1();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_DanglingEnd2();

	void SetProperty_DanglingEnd1([In,MarshalAs(UnmanagedType.I1)]bool argValue);

	void SetProperty_DanglingEnd2([In,MarshalAs(UnmanagedType.I1)]bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_ForceHollowDashedDraw();

	void SetProperty_ForceHollowDashedDraw([In,MarshalAs(UnmanagedType.I1)]bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_ForceHollowHatchedDraw();

	void SetProperty_ForceHollowHatchedDraw([In,MarshalAs(UnmanagedType.I1)]bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_WasInBoard();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_InBackground();

	void SetProperty_InBackground([In,MarshalAs(UnmanagedType.I1)]bool argValue);

	/// <summary>
	/// The layer-kind map crosses as an interface pointer. A managed caller receives whatever
	/// object the implementation holds, not a marshaled copy.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IMechanicalLayerKindMap GetState_LayerKindMap();

	void SetState_LayerKindMap([In,MarshalAs(UnmanagedType.Interface)]IMechanicalLayerKindMap argValue);

	/// <summary>
	/// Returns the same 16-bit width that SetBitField1 accepts. Fields 2 and 3 are read through the
	/// GetState_-prefixed getters that follow.
	/// </summary>
	ushort GetBitField1();

	byte GetState_BitField2();

	ushort GetState_BitField3();

	int GetState_IndexForSave();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_InDRCCheck();

	/// <summary>
	/// A 32-bit unsigned identifier. GetProperty_UniqueID further down returns a separate BSTR
	/// value.
	/// </summary>
	uint GetState_LocalUniqueID();

	/// <summary>
	/// vIndex and vTag are 16-bit ushorts on both the getter and the setter side, so values above
	/// 65535 cannot be stored through these slots.
	/// </summary>
	ushort GetState_vIndex();

	ushort GetState_vTag();

	void SetState_IndexForSave([In]int argValue);

	void SetState_vIndex([In]ushort argValue);

	void SetState_vTag([In]ushort argValue);

	void SetState_InDRCCheck([In,MarshalAs(UnmanagedType.I1)]bool argValue);

	/// <summary>
	/// The ...Direct accessors and the plain accessors further down are separate slots for each
	/// paste and solder mask setting. Callers cannot assume one forwards to the other.
	/// </summary>
	TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

	void SetState_PasteMaskExpansionModeDirect([In]TMaskExpansionMode argValue);

	int GetState_PasteMaskManualExpansionDirect();

	void SetState_PasteMaskManualExpansionDirect([In]int argValue);

	TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

	void SetState_SolderMaskExpansionModeDirect([In]TMaskExpansionMode argValue);

	int GetState_SolderMaskManualExpansionDirect();

	void SetState_SolderMaskManualExpansionDirect([In]int argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCBDM_Primitive GetProperty_DMPrimitive();

	/// <summary>
	/// The plain mask accessors use the same int and TMaskExpansionMode types as the ...Direct
	/// ones. The setters here take no [In] attribute, which makes no difference for these by-value
	/// arguments.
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
	/// Seven enabled flags, the general one plus Direct, vNet, vPolygon, vComponent, vCoordinate
	/// and vDimension, each read here and written below through its own one-byte-boolean slot.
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
	/// The setters follow the same order as the seven getters above, so getter and setter slots for
	/// a flag are not adjacent in the vtable.
	/// </summary>
	void SetProperty_Enabled([In,MarshalAs(UnmanagedType.I1)]bool argValue);
	void SetProperty_Enabled_Direct([In,MarshalAs(UnmanagedType.I1)]bool argValue);
	void SetProperty_Enabled_vNet([In,MarshalAs(UnmanagedType.I1)]bool argValue);
	void SetProperty_Enabled_vPolygon([In,MarshalAs(UnmanagedType.I1)]bool argValue);
	void SetProperty_Enabled_vComponent([In,MarshalAs(UnmanagedType.I1)]bool argValue);
	void SetProperty_Enabled_vCoordinate([In,MarshalAs(UnmanagedType.I1)]bool argValue);
	void SetProperty_Enabled_vDimension([In,MarshalAs(UnmanagedType.I1)]bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool Get_DynamicDraw();
	void Set_DynamicDraw([In,MarshalAs(UnmanagedType.I1)]bool argValue);

	/// <summary>
	/// Strings cross as BSTR. The marshaler allocates and frees the native copy, and a null managed
	/// string travels as a null BSTR.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_UniqueID();
	void SetProperty_UniqueID([In,MarshalAs(UnmanagedType.BStr)]string argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool Get_DrawAsPreview();
	void Set_DrawAsPreview([In,MarshalAs(UnmanagedType.I1)]bool argValue);

	/// <summary>
	/// The delay is a 64-bit double in both directions.
	/// </summary>
	double GetState_PropagationDelay();
	void SetState_PropagationDelay([In]double argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsEmbeddedComponentCavity();

	/// <summary>
	/// The pad owner is typed only as IPrimitiveImplementation, so any primitive implementation is
	/// accepted by the signature.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IPrimitiveImplementation GetState_PadOwner();

	void SetState_PadOwner([In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argValue);

	TObjectId GetInstance_ObjectID();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetQueuedForRedraw();
	void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)]bool argValue);

	/// <summary>
	/// TV7_LayerWrapper passes by value with no MarshalAs, so its default marshaled layout must
	/// match the native definition exactly.
	/// </summary>
	TV7_LayerWrapper GetInstance_Layer();

	void SetInstance_Layer(TV7_LayerWrapper argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetIsModified();

	/// <summary>
	/// The colour is a raw 32-bit unsigned value; its channel layout is not described by this
	/// interface.
	/// </summary>
	uint GetDRCErrorColor();

	TDRCState GetDRCState();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_PasteMaskEnabled();

	void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)]bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_PasteMaskManualEnabled();

	void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)]bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_PasteMaskUsePercent();

	void SetState_PasteMaskUsePercent([In,MarshalAs(UnmanagedType.I1)]bool argValue);

	/// <summary>
	/// Percentages are doubles, while the matching expansions elsewhere are ints, so the two cannot
	/// be swapped without conversion.
	/// </summary>
	double GetState_PasteMaskPercent();

	void SetState_PasteMaskPercent([In]double argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_PasteMaskManualUsePercent();

	void SetState_PasteMaskManualUsePercent([In,MarshalAs(UnmanagedType.I1)]bool argValue);

	double GetState_PasteMaskManualPercent();

	void SetState_PasteMaskManualPercent([In]double argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetOperState_IsModifying();
	void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)]bool argValue);

	byte GetOperState_SelectionMemoryFlags();
	void SetOperState_SelectionMemoryFlags(byte argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPrimitiveImplementation GetOperState_BackConnectedPrim();
	void SetOperState_BackConnectedPrim([In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
	void SetOperState_ForwardConnectedPrim([In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argValue);

	/// <summary>
	/// The connective node is a pointer-sized handle like the native wrapper, and it is typed nint
	/// for the same reason.
	/// </summary>
	nint GetOperState_ConnectiveNode();
	void SetOperState_ConnectiveNode(nint argValue);

	/// <summary>
	/// PreviewColor is a uint and PreviewOpacity a 32-bit float. These are the same types that
	/// SetState_Preview takes for its colour and opacity arguments.
	/// </summary>
	uint GetOperState_PreviewColor();
	void SetOperState_PreviewColor(uint argValue);

	float GetOperState_PreviewOpacity();
	void SetOperState_PreviewOpacity(float argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	IGroupImplementation GetOperState_vPolygon();
	void SetOperState_vPolygon([In,MarshalAs(UnmanagedType.Interface)]IGroupImplementation argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	IGroupImplementation GetOperState_vComponent();
	void SetOperState_vComponent([In,MarshalAs(UnmanagedType.Interface)]IGroupImplementation argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	IGroupImplementation GetOperState_vCoordinate();
	void SetOperState_vCoordinate([In,MarshalAs(UnmanagedType.Interface)]IGroupImplementation argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	IGroupImplementation GetOperState_vDimension();
	void SetOperState_vDimension([In,MarshalAs(UnmanagedType.Interface)]IGroupImplementation argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	IGroupImplementation GetOperState_vLibComponent();
	void SetOperState_vLibComponent([In,MarshalAs(UnmanagedType.Interface)]IGroupImplementation argValue);

	/// <summary>
	/// A pointer-sized handle with no managed type attached, so a managed caller cannot dereference
	/// it.
	/// </summary>
	nint GetOperState_FFPGAPin();
	void SetOperState_FFPGAPin(nint argValue);

	int GetOperState_SubPolyIndex();
	void SetOperState_SubPolyIndex(int argValue);

	/// <summary>
	/// Deletion, touch and creation timestamps are 32-bit unsigned counters; the interface gives no
	/// unit for them.
	/// </summary>
	uint GetOperState_DeletionTimestamp();
	void SetOperState_DeletionTimestamp(uint argValue);

	uint GetOperState_TouchTimestamp();
	void SetOperState_TouchTimestamp(uint argValue);

	/// <summary>
	/// Violations are exchanged as a container interface pointer, not as a managed collection.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IContainerImplementation GetOperState_Violations();
	void SetOperState_Violations([In,MarshalAs(UnmanagedType.Interface)]IContainerImplementation argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_SharedUnion GetOperState_vSharedUnion();
	void SetOperState_vSharedUnion([In,MarshalAs(UnmanagedType.Interface)]IPCB_SharedUnion argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPrimitiveImplementation GetOperState_SharedUnionOwner();
	void SetOperState_SharedUnionOwner([In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argValue);

	/// <summary>
	/// The getters for VNext, VPrev and VTail are followed by GetProperty_3DData before their
	/// setters. The slot order is therefore not simple get/set pairs, and any native header must
	/// reproduce it exactly.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IPrimitiveImplementation GetProperty_VNext();
	[return: MarshalAs(UnmanagedType.Interface)]
	IPrimitiveImplementation GetProperty_VPrev();
	[return: MarshalAs(UnmanagedType.Interface)]
	IPrimitiveImplementation GetProperty_VTail();
	[return: MarshalAs(UnmanagedType.Interface)]
	I3DDataImplementation GetProperty_3DData();
	void SetProperty_VNext([In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argValue);
	void SetProperty_VPrev([In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argValue);
	void SetProperty_VTail([In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	IGroupImplementation GetOperState_vNet();
	void SetOperState_vNet([In,MarshalAs(UnmanagedType.Interface)]IGroupImplementation argValue);

	/// <summary>
	/// The union and sub-polygon indices are signed ints; nothing here limits them to non-negative
	/// values.
	/// </summary>
	int GetOperState_UnionIndex();
	void SetOperState_UnionIndex(int argValue);

	uint GetOperState_CreationTimestamp();
	void SetOperState_CreationTimestamp(uint argValue);

	/// <summary>
	/// TKeepoutRestrictionsSet passes by value in both directions, with no MarshalAs.
	/// </summary>
	TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
	void SetProperty_KeepoutRestrictions([In]TKeepoutRestrictionsSet argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool Get_KeepoutEnabled();

	/// <summary>
	/// The expression index is an unchecked int, and the result is a one-byte boolean.
	/// </summary>
	void ExpressionResults_Set(int argExpressionIndex,[MarshalAs(UnmanagedType.I1)]bool argExpressionResult);
	/// <summary>
	/// Two separate booleans come back, both one byte wide: the return value and the out parameter.
	/// Callers must read each one on its own rather than treating them as the same value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool ExpressionResults_Get(int argExpressionIndex,[MarshalAs(UnmanagedType.I1)]out bool argExpressionResult);
	[return: MarshalAs(UnmanagedType.I1)]
	bool ExpressionResults_Clear();

	void SwapLayerPairsForCustomMaskLayers();

	/// <summary>
	/// The custom pad shape export and import take the same IParameterList interface pointer.
	/// Export writes into the caller's list, so that list must exist before the call.
	/// </summary>
	void Export_ToParameters_CustomPadShape([In,MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
	void Import_FromParameters_CustomPadShape([In,MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);

	#region "PrimitiveImplementation Supplmental"
	/// <summary>
	/// Init takes the data-model primitive, like the second InitAfterCreation overload, but it is a
	/// separate slot.
	/// </summary>
	void Init([In,MarshalAs(UnmanagedType.Interface)]IPCBDM_Primitive argDMPrimitive);
	/// <summary>
	/// The modify group has four plain calls here and four Check-prefixed counterparts below. Each
	/// boolean chooses whether state is pushed or popped, and all of them cross as one byte.
	/// </summary>
	void BeginModify([In,MarshalAs(UnmanagedType.I1)]bool argDoPushState);
	/// <summary>
	/// The event data is a raw pointer-sized value, so the interface carries no type or lifetime
	/// information for what it points to.
	/// </summary>
	void EndModify([In]nint argEventData);
	void CancelModify([In,MarshalAs(UnmanagedType.I1)]bool argDoPopState);
	void EndCancelModify([In,MarshalAs(UnmanagedType.I1)]bool argDoFinishModify
												,[In,MarshalAs(UnmanagedType.I1)]bool argDoPopState);
	void CheckBeginModify([In,MarshalAs(UnmanagedType.I1)]bool argDoPushState);
	void CheckCancelModify([In,MarshalAs(UnmanagedType.I1)]bool argDoPopState);
	void CheckEndOrCancelModify([In,MarshalAs(UnmanagedType.I1)]bool argIsFinishModify
												,[In,MarshalAs(UnmanagedType.I1)]bool argDoPopState);
	void CheckEndModify([In]nint argEventData);
	/// <summary>
	/// This variant returns IPrimitiveImplementation for the same TCopyMode argument as Replicate.
	/// C# cannot overload on return type alone, so the second form needs its own name.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);
	TViewableObjectID GetState_ViewableObjectID();
	void SetState_Default();
	/// <summary>
	/// The location can be read as one TCoordPointWrapper or as separate int coordinates. The
	/// setters below mirror both forms.
	/// </summary>
	TCoordPointWrapper GetState_Location();
	int Getstate_x();
	int Getstate_y();
	void SetState_Location([In]TCoordPointWrapper argLocation);
	void Setstate_x(int argx);
	void Setstate_y(int argy);
	/// <summary>
	/// The hit point is passed as two ints by value, and the one-byte result reports whether the
	/// object is hit.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_StrictHitTest(int argHitX, int argHitY);
	/// <summary>
	/// Returns the count as a signed int.
	/// </summary>
	int ViolationCount();
	#endregion "Prim Supplemental"
#endregion "(End out) IPrimitiveImplementation"

	#region "(EndOut) IContainedObjectImplementation"

	/// <summary>
	/// Each bounding variant writes a rectangle through four ref ints, like
	/// GetState_BoundingRectangle, so callers must initialise the variables first.
	/// </summary>
	void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY,ref int argHighX, ref int argHighY);
	void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY,ref int argHighX, ref int argHighY);
	void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY,ref int argHighX, ref int argHighY);
	void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY,ref int argHighX, ref int argHighY);
	void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY,ref int argHighX, ref int argHighY);
	/// <summary>
	/// Unlike the void variants, this one also returns a one-byte boolean alongside the rectangle
	/// for the given layer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL,ref int argLowX, ref int argLowY,ref int argHighX, ref int argHighY);
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_ObjectIDString();
	/// <summary>
	/// Import_FromUser and its Execute step both take the graphical interface as an untyped
	/// interface pointer and return a TChangeScope. The PreProcess and PostProcess slots take no
	/// arguments.
	/// </summary>
	TChangeScope Import_FromUser([In,MarshalAs(UnmanagedType.Interface)]object argGraphicalInterface);
	void Import_FromUser_PreProcess();
	TChangeScope Import_FromUser_Execute([In,MarshalAs(UnmanagedType.Interface)]object argGraphicalInterface);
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
	/// <summary>
	/// Spatial registration and cancellation take the board as an IPrimitiveImplementation, while
	/// the primary-warehouse calls take nothing.
	/// </summary>
	void On_RegisterWithPrimaryWarehouse();
	void On_CancelPrimaryWarehouseRegistration();
	void On_RegisterWithSpatialWarehouse([In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argBoard);
	void On_CancelSpatialWarehouseRegistration([In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argBoard);
	#endregion "IContainedObjectImplementation"

	#region "(EndOut) IBaseImplemntation"
	/// <summary>
	/// The collection is passed by ref as an interface pointer, so the callee can replace the
	/// caller's reference as well as fill the object it points to.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool FillCoordinateCollection(
	[MarshalAs(UnmanagedType.Interface)]ref ICoordinatesImplementation argCoordinates);
	/// <summary>
	/// The rectangle variants add a TCoordRectWrapper passed by value with [In].
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool FillCoordinateCollectionInRect(
	[MarshalAs(UnmanagedType.Interface)]ref ICoordinatesImplementation argCoordinates, [In]TCoordRectWrapper argRect);
	[return: MarshalAs(UnmanagedType.I1)]
	bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)]ref ICoordinatesImplementation argCoordinates);
	[return: MarshalAs(UnmanagedType.I1)]
	bool FillAnchorCoordinateCollectionInRect(
	[MarshalAs(UnmanagedType.Interface)]ref ICoordinatesImplementation argCoordinates, [In]TCoordRectWrapper argRect);
	[return: MarshalAs(UnmanagedType.I1)]
	bool FillCoordinateCollectionForHotspot(
	[MarshalAs(UnmanagedType.Interface)]ref ICoordinatesImplementation argCoordinates);
	/// <summary>
	/// The queries here return a one-byte success flag and write their result through ref ints; the
	/// ref outputs keep whatever the caller put in them unless the callee overwrites them.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool ClosestHotSpot(int argLocX, int argLocY,ref int argHotSpotX,ref int argHotSpotY);
	[return: MarshalAs(UnmanagedType.I1)]
	bool ClosestAnchor_Coord(int argLocX, int argLocY,ref int argAnchorX,ref int argAnchorY);
	/// <summary>
	/// ClosestAnchor_Index returns an anchor index, which AnchorIndexToCoord below turns back into
	/// coordinates through two ref ints.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool ClosestAnchor_Index(int argLocX, int argLocY,ref int argAnchorIndex);
	[return: MarshalAs(UnmanagedType.I1)]
	bool AnchorIndexToCoord(int argAnchorIndex,ref int argAnchorX,ref int argAnchorY);
	#region impl_IBaseImplementation
	void HighLight();
	void ConnectivelyInValidate();
	void HideNetConnects();
	void ShowNetConnects();
	void HideNetJumpers();
	void ShowNetJumpers();
	/// <summary>
	/// SetState_FromParameters and PrepareForParametricPlacement both report success as a one-byte
	/// boolean on a caller-supplied parameter list.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool SetState_FromParameters([In,MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
	[return: MarshalAs(UnmanagedType.I1)]
	bool PrepareForParametricPlacement([In,MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
	/// <summary>
	/// The move and rotate operations take int coordinates. Rotation angles are doubles, and the
	/// mirror and swap operations take an int axis plus a TMirrorOperation.
	/// </summary>
	void FreeRotate(int argx, int argy);
	void MoveByXY(int argx, int argy);
	void FastMoveByXY(int argx, int argy);
	void MoveToXY(int argx, int argy);
	void SetState_RotateBy(double argRotationAngle);
	void SetState_SwapToOtherSide(int argAxis,TMirrorOperation argMirrorOperation);
	void SetState_Mirror(int argAxis,TMirrorOperation argMirrorOperation);
	void SetState_SwapLayerPairs();
	void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_DragTest(int argPntX, int argPntY);
	#region "IDentityImpl"
	/// <summary>
	/// Identifier, descriptor, detail and handle strings all come back as BSTRs, which the
	/// marshaler frees after converting them to managed strings.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_Identifier();
	#endregion IDentityImpl
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_DescriptorString();
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_DetailString();
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_Handle();
	[return: MarshalAs(UnmanagedType.I1)]
	bool MaskIsDefinedOnLayer([In]TV7_LayerWrapper argLayer);
	void ResetIndex();
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_ShortDescriptorString();
	/// <summary>
	/// The plain and versioned import and export calls all share the IParameterList type. Of the
	/// versioned ones, only Export_ToParameters_Version3 returns a value, a one-byte boolean; the
	/// others are void.
	/// </summary>
	void Import_FromParameters([In,MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
	void Export_ToParameters([In,MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
	void Import_FromParameters_Version4([In,MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
	void Export_ToParameters_Version4([In,MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
	void Import_FromParameters_Version6([In,MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
	void Export_ToParameters_Version6([In,MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
	void Import_FromParameters_Version7([In,MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
	void Export_ToParameters_Version7([In,MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
	/// <summary>
	/// Returns the space as a signed int.
	/// </summary>
	int RequiredParamterSpace();
	void Import_FromParameters_Version3([In,MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
	[return: MarshalAs(UnmanagedType.I1)]
	bool Export_ToParameters_Version3([In,MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
	/// <summary>
	/// ApplyPadTransformation returns a primitive, and its flag crosses as one byte.
	/// RevertPadTransformation takes no arguments and returns nothing.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)]bool argAplyExtendData);
	void RevertPadTransformation();
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsRoom();
	#endregion impl_IBaseImplementation

	#region "IObjectManager_Base_Impl" Ops
	/// <summary>
	/// The ...UseOwner getters return an object id and a one-byte lock flag.
	/// </summary>
	TObjectId GetState_ObjectIdUseOwner();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_LockedUseOwner();
	/// <summary>
	/// MaskExpansion returns an int for a layer, and HasMaskExpansion asks a one-byte yes/no for
	/// the same layer argument.
	/// </summary>
	int MaskExpansion(TV7_LayerWrapper argMaskLayer);
	[return: MarshalAs(UnmanagedType.I1)]
	bool HasMaskExpansion(TV7_LayerWrapper argMaskLayer);
	void NormalizeComponentRotation();
	void RemoveFromGraphicalView();
	#endregion "IObjectManager_Base_Impl" Ops

	#region supplemental Ops
	[return: MarshalAs(UnmanagedType.I1)]
	bool HasPasteMaskExpansion();
	[return: MarshalAs(UnmanagedType.I1)]
	bool HasSolderMaskExpansion();
	/// <summary>
	/// Three arguments: the container to fill, then two one-byte flags, in that order. Swapping the
	/// flags would still compile but change the meaning.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetTouchingTracksArcs(
	[In,MarshalAs(UnmanagedType.Interface)]IContainerImplementation argTouchingPrims, [In,MarshalAs(UnmanagedType.I1)]bool argIsLastState, [In,MarshalAs(UnmanagedType.I1)]bool argTreatViasAsTracks);
	void GetTouchedPadVia([In,MarshalAs(UnmanagedType.Interface)]IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);
	void SetState_Board([In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argBoard);
	/// <summary>
	/// The calculated getters return ints, except Topology, PasteMaskEnabled and
	/// PowerPlaneConnectStyle, which return TNetTopology, a one-byte boolean and
	/// TPlaneConnectStyle.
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
	/// These two convert in opposite directions for a given layer: percentage to int expansion, and
	/// int expansion to double percentage.
	/// </summary>
	int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);
	double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);
	/// <summary>
	/// Selection has a property pair plus a separate SetSelectedBitField slot. Callers cannot
	/// assume the two setters behave alike.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_Selected();
	void SetProperty_Selected([MarshalAs(UnmanagedType.I1)]bool argB);
	void SetSelectedBitField([MarshalAs(UnmanagedType.I1)]bool argB);

	/// <summary>
	/// Most flags below come as a getter and a Set-prefixed setter, all one-byte booleans. DRCError
	/// is written through SetRealTimeDRCError, and DisplayOnHiddenLayers, IsGroup, IsSmartUnion and
	/// IsElectricalPrim have no setter here.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool DisplayOnHiddenLayers();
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
	/// Tenting, paste, testpoint and assembly-testpoint flags come in separate top and bottom
	/// pairs; tenting also has an unsided pair.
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

	/// <summary>
	/// TempLocked is its own flag pair, separate from GetState_LockedUseOwner above.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool TempLocked();
	void SetTempLocked([MarshalAs(UnmanagedType.I1)]bool argB);

	/// <summary>
	/// Membership flags for board, polygon, component, net, coordinate, dimension and polygon
	/// unshelving each have a getter and a one-byte setter.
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
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsElectricalPrim();
	/// <summary>
	/// Takes the required file-format version and answers with a one-byte boolean.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);

	/// <summary>
	/// Another raw 32-bit colour, like GetDRCErrorColor and the preview colour.
	/// </summary>
	uint GetHighLightColor();

	/// <summary>
	/// The logical net, component and polygon come back as IGroupImplementation, but the
	/// differential pair comes back as IPrimitiveImplementation.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IGroupImplementation GetLogicalNet();

	[return: MarshalAs(UnmanagedType.Interface)]
	IGroupImplementation GetLogicalComponent();

	[return: MarshalAs(UnmanagedType.Interface)]
	IGroupImplementation GetLogicalPolygon();

	[return: MarshalAs(UnmanagedType.Interface)]
	IPrimitiveImplementation GetLogicalDifferentialPair();

	/// <summary>
	/// The board origin is read as two separate ints rather than as a point wrapper.
	/// </summary>
	int GetBoardOriginX();

	int GetBoardOriginY();

	[return: MarshalAs(UnmanagedType.I1)]
	bool DrawUsingViolationColor();

	/// <summary>
	/// HandleNeeded, CreateHandle and DestroyHandle are three slots with no arguments. Only
	/// HandleNeeded returns a value, a one-byte boolean.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool HandleNeeded();
	void CreateHandle();
	void DestroyHandle();

	void ResetUniqueIds();

	void ResetGuids();

	/// <summary>
	/// Eight arguments in a fixed order: one-byte enable flag, uint colour, float opacity, int Z,
	/// int height, then three float scale factors SX, SY and SZ. Mixing up the float or int
	/// positions still compiles.
	/// </summary>
	void SetState_Preview([MarshalAs(UnmanagedType.I1)]bool argEnable,
		uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

	/// <summary>
	/// Nets are gathered into a caller-supplied container interface.
	/// </summary>
	void GatherConnectedNets([In,MarshalAs(UnmanagedType.Interface)]IContainerImplementation argNetList);

	void SwapAssemblyTestPoint();
	void SwapFabricationTestPoint();
	void SwapTenting();

	/// <summary>
	/// Equality is a call across the interface, not a reference check; the argument is another
	/// primitive implementation.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsEqualTo([In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive);
	[return: MarshalAs(UnmanagedType.I1)]
	bool HasOwnPropertiesDialog();

	/// <summary>
	/// The forbidden layers come back as an IPCB_LayerSet interface pointer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_LayerSet GetForbiddenLayers();

	TV7_LayerWrapper DefaultLayerForPlacement();
	/// <summary>
	/// TryReplaceLayerByKind and TryReplaceLayerByKindMap put the layer map first and the board
	/// last and return a one-byte boolean. TryReplaceLayerByLayer below is void and takes the board
	/// first.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool TryReplaceLayerByKind([In,MarshalAs(UnmanagedType.Interface)]IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind,
		[In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argBoard);
	[return: MarshalAs(UnmanagedType.I1)]
	bool TryReplaceLayerByKindMap([In,MarshalAs(UnmanagedType.Interface)]IMechanicalLayerKindMap argLayerMap,
		[In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argBoard);
	void TryReplaceLayerByLayer(
		  [In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argBoard,
		  [In,MarshalAs(UnmanagedType.Interface)]ILayersMap argLayerMap);

	#region "from RouterPrim_impl of Routing"
	/// <summary>
	/// SwitchOnManualExpansionMode takes a layer by value and returns nothing.
	/// </summary>
	void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCBDM_GeometricPrimitive DMGeometricPrimitive();
	/// <summary>
	/// The restriction set is passed by value, like the one taken by
	/// SetProperty_KeepoutRestrictions.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
	void ApplyPadSpecificProperties([In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPad);
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsSplitPlaneRegion();
	void SetKeepoutIfPrimOnKeepOutLayer();
	#endregion

	#endregion
	#endregion

	#region "Forgotten 'CheckForDebug'"
	/// <summary>
	/// The public modifier is allowed on interface members from C# 8 onward and matches the default
	/// accessibility, so this slot behaves like every other member.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	public string HelpObjectIDStrings();

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsData3DDefined();
	#endregion

	#region Issue not announced in 3.1 but is in 4.2
	/// <summary>
	/// NewSharedUnion returns nothing, and NeedsToProcessSharedUnion answers with a one-byte
	/// boolean.
	/// </summary>
	void NewSharedUnion();
	[return: MarshalAs(UnmanagedType.I1)]
	bool NeedsToProcessSharedUnion();
	#endregion

	#region "new in 16.2"

	/// <summary>
	/// The procedure argument is an IProcPrimitive interface pointer.
	/// </summary>
	void ExpandPrimitive([In,MarshalAs(UnmanagedType.Interface)]IProcPrimitive argProc);

	/// <summary>
	/// HandleBeforeClear and HandleClear are consecutive argument-less slots.
	/// </summary>
	void HandleBeforeClear();

	void HandleClear();
	#endregion

	#region Rule specifics
	/// <summary>
	/// The rule is typed as IPrimitiveImplementation in both directions, and its kind is read
	/// separately as a TRuleKind.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IPrimitiveImplementation GetRule();

	void SetRule([In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argRule);

	TRuleKind GetRuleKind();
	#endregion

	#region "IPrimitiveImplementation"
	/// <summary>
	/// The name crosses as a BSTR, like the other string members.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_Name();

	void SetProperty_Name([In,MarshalAs(UnmanagedType.BStr)]string argValue);

	#region IAbstractViolationImplementation
	/// <summary>
	/// DoCrossProbe and MakeViolationLayerCurrent take no arguments.
	/// </summary>
	void DoCrossProbe();
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsCustomDrawViolation();

	/// <summary>
	/// The highlight manager crosses as an interface pointer and the masking flag as one byte. This
	/// slot is separate from the argument-less HighLight and DoHighlight.
	/// </summary>
	void Highlight_IAbstractViolationImplementation(
		  [In,MarshalAs(UnmanagedType.Interface)]IGroupHighlightManagerImplementation argHighlightManager,
		  [In, MarshalAs(UnmanagedType.I1)] bool argMasking);

	void MakeViolationLayerCurrent();
	/// <summary>
	/// [In] ref passes a pointer to the caller's rule set and marks it input only for the
	/// marshaler.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsForAnyRuleKindInSet([In]ref TRuleSet argRuleKindSet);
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsForRuleKind(TRuleKind argRuleKind);
	/// <summary>
	/// GetOriginalPrimitive maps a related primitive to another primitive. Both are
	/// IPrimitiveImplementation interface pointers.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IPrimitiveImplementation GetOriginalPrimitive(
	[In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argRelatedPRimitive);
	void ClearAndRemoveLinkFromRelatedPrimitive(
	[In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive);
	/// <summary>
	/// UnlinkPrimitive and LinkToPrimitive each take one primitive interface pointer and return
	/// nothing.
	/// </summary>
	void UnlinkPrimitive([In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive);
	void LinkToPrimitive([In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive);

	#region "IDynVisAwareObject_Impl"
	/// <summary>
	/// Highlight parameters are written into a caller-supplied IParameterList.
	/// </summary>
	void FillHighlightParameters([In,MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
	#endregion impl_IDynVisAwareObject

	#region IViolation
	/// <summary>
	/// This initialiser takes three interface pointers, rule then two primitives, unlike the
	/// five-argument testpoint initialiser further down.
	/// </summary>
	void InitAfterCreation_IViolationImplementation(
		[In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argRule,
		[In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argP1, [In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argP2);
	/// <summary>
	/// Primitive 1 and 2 have getters and setters here, plus separate GetState_Primitive1 and
	/// GetState_Primitive2 slots further down.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IPrimitiveImplementation GetPrimitive1();
	[return: MarshalAs(UnmanagedType.Interface)]
	IPrimitiveImplementation GetPrimitive2();
	void SetPrimitive1([In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrim);
	void SetPrimitive2([In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrim);
	#endregion
	#region impl_IBaseImplementation (pt 2)
	/// <summary>
	/// The custom rect is a TCoordRectWrapper read and written by value. GetInvolvedPrims returns a
	/// container interface.
	/// </summary>
	TCoordRectWrapper GetCustomRect();
	[return: MarshalAs(UnmanagedType.Interface)]
	IContainerImplementation GetInvolvedPrims();
	void SetCustomRect([In]TCoordRectWrapper argValue);
	#endregion
	#endregion
	#endregion IPrimitiveImplementation

	#region "IViolationImplementation"

	/// <summary>
	/// Waivability and waived state come back as one-byte booleans, and the violation colour as a
	/// raw uint.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetIsWaiveable();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetIsWaived();
	uint GetViolationColor();

	#region I_WaiveViolation
	/// <summary>
	/// The waiver information crosses as an IPCB_WaivedViolationInfo interface pointer in both
	/// directions.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_WaivedViolationInfo GetWaivedInfo();
	void SetWaivedInfo([In,MarshalAs(UnmanagedType.Interface)]IPCB_WaivedViolationInfo argInfo);
	#endregion

	/// <summary>
	/// The description is written and read as a BSTR; the setter is declared before the getter in
	/// the vtable.
	/// </summary>
	void SetState_Description([In,MarshalAs(UnmanagedType.BStr)]string argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_Description();

	/// <summary>
	/// The two sub-polygon indices are signed ints, each with its own getter and setter slot.
	/// </summary>
	int GetSubPolyIndex1();
	int GetSubPolyIndex2();
	void SetSubPolyIndex1(int argValue);
	void SetSubPolyIndex2(int argValue);
	#region higherUp's extension
	void Init_IViolationImplementation();
	void UpdateDisplayForAssociatedPrimitives();
	/// <summary>
	/// Takes two primitives in order, primitive 1 then primitive 2.
	/// UpdateDisplayForAssociatedPrimitives above takes none.
	/// </summary>
	void UpdateDisplayForAssociatedPrimitivesWithParams(
	[In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive1
	, [In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive2);
	#endregion
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsViolationUnary();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_SpecificDetailsString();
	void DoHighlight();

	/// <summary>
	/// Both description helpers take a primitive and return a BSTR.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetPrimitiveDescription(
	[In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive);
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetPrimitiveKindDescription(
	[In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive);

	void RemovePrimitiveFromViolation(
	[In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive);
	[return: MarshalAs(UnmanagedType.Interface)]
	IPrimitiveImplementation GetState_Primitive1();
	[return: MarshalAs(UnmanagedType.Interface)]
	IPrimitiveImplementation GetState_Primitive2();

	/// <summary>
	/// IsValid and IsTheSameViolation answer with one-byte booleans. The latter compares against
	/// another IViolationImplementation, not a primitive.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsValid();

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsTheSameViolation(
	[In,MarshalAs(UnmanagedType.Interface)]IViolationImplementation argViolation);
	/// <summary>
	/// Replace, add and direct-connection checks each take a single primitive interface pointer.
	/// </summary>
	void ReplacePrimitive1([In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive);
	void ReplacePrimitive2([In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive);
	void AddInvolvedPrimitive([In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive);
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsDirectlyConnectedPrimitive(
	[In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive);
	/// <summary>
	/// This bounding rect pair is by value and separate from GetCustomRect, SetCustomRect and the
	/// ref-int GetState_BoundingRectangle.
	/// </summary>
	TCoordRectWrapper GetBoundingRect();
	void SetBoundingRect([In]TCoordRectWrapper argValue);
	#endregion IViolationImplementation

	#region "TiTestpointViolation_BaseImplementation"
	/// <summary>
	/// Circle radius is an int, and location is a TCoordPointWrapper, separate from
	/// GetState_Location.
	/// </summary>
	int GetProperty_CircleRadius();
	TCoordPointWrapper GetProperty_Location();
	void SetProperty_CircleRadius([In]int argValue);
	void SetProperty_Location([In]TCoordPointWrapper argValue);

	/// <summary>
	/// Five arguments in order: rule, primitive 1, primitive 2, the violation layer by value, then
	/// a helper primitive. GetProperty_HelperPrim and SetProperty_HelperPrim read and write a
	/// primitive of the same type.
	/// </summary>
	void InitAfterCreation_ITestpointViolation_BaseImplementation(
	[In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argRule,
	[In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrim1,
	[In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrim2,
	TV7_LayerWrapper argViolLayer,
	[In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argHelperPrim);
	[return: MarshalAs(UnmanagedType.Interface)]
	IPrimitiveImplementation GetProperty_HelperPrim();
	/// <summary>
	/// Text height is an int, text location a point wrapper, and the violation text a BSTR.
	/// </summary>
	int GetProperty_TextHeight();
	TCoordPointWrapper GetProperty_TextLocation();
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_ViolationText();
	void SetProperty_HelperPrim([In,MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argValue);
	#endregion TestpointViolationImplementation
}
