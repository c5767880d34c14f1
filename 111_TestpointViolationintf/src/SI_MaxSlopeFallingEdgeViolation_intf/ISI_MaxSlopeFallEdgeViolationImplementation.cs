/*
 * Declares a COM-visible, IUnknown-based interface through which managed and native code call one
 * implementation object, merging six base interfaces into one contract. The CLR builds a COM
 * interface's vtable only from the members that interface declares itself, so each inherited
 * member is redeclared here with new. The order of these declarations in the source fixes the
 * native slot order. Booleans cross as single bytes, object parameters as IUnknown pointers and
 * strings as BSTRs. By-reference arguments become pointers that the callee can write through, and
 * both sides must agree on this exact layout.
 */
using System.Runtime.InteropServices;
namespace SI_MaxSlopeFallingEdgeViolation_intf;

/// <summary>
/// QueryInterface matches this GUID as the interface identifier, and the GUID stands for this exact
/// slot layout. COM treats a published layout as fixed, so native code built against the old order
/// calls the wrong methods if members are inserted, removed or reordered under the same GUID.
/// InterfaceIsIUnknown starts the vtable with only QueryInterface, AddRef and Release. There are no
/// IDispatch slots, so none of these members can be reached by late-bound name lookup.
/// </summary>
[Guid("1eb79157-3cc0-5e3c-84b2-9b67a08939df")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ISI_MaxSlopeFallEdgeViolationImplementation : BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation, GenericViolation_intf.IViolationImplementation, AbstractViolation_intf.IAbstractViolationImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
{
	/// <summary>
	/// IUnknown's three methods fill slots 0 to 2, so this first declaration sits in slot 3 and
	/// each later declaration takes the next one: SetNativeWrapper is slot 4 and SetManagedWrapper
	/// is slot 6. The nint result is pointer-sized, 4 bytes in a 32-bit process and 8 in a 64-bit
	/// one, and it is handed over as a raw number.
	/// </summary>
	new nint GetOrCreateNativeWrapper();
	/// <summary>
	/// The argument is copied as a bare pointer-sized integer. The marshaler does no reference
	/// counting or checking on it, so keeping whatever it points to alive has to be handled outside
	/// this call.
	/// </summary>
	new void SetNativeWrapper(nint argValue);
	/// <summary>
	/// The result is marshaled as an IUnknown pointer, so a managed caller receives a plain object
	/// and has to cast it or query it to a specific interface before calling anything on it. A null
	/// pointer from the callee arrives as null.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	new object GetOrCreateManagedWrapper();
	/// <summary>
	/// The object goes out as an IUnknown pointer. Passing null sends a null pointer instead of
	/// raising an error in the marshaler.
	/// </summary>
	new void SetManagedWrapper([MarshalAs(UnmanagedType.Interface)] object argValue);
	/// <summary>
	/// With UnmanagedType.I1 the flag is one byte: false is sent as 0 and true as 1. On the way
	/// back into managed code, any nonzero byte reads as true. Without the attribute, COM interop
	/// would use a wider boolean and the callee would read bytes that were never written.
	/// </summary>
	new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
	/// <summary>
	/// An interface-typed result without a MarshalAs attribute is marshaled as a pointer to that
	/// interface. The value therefore arrives already typed, and a null pointer becomes a null
	/// reference.
	/// </summary>
	new ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
	new nint GetProperty_vQuadTreeNode();
	new void SetProperty_vQuadTreeNode(nint argValue);
	/// <summary>
	/// The copy-mode enum crosses as its underlying integer, so a value outside its declared
	/// members still passes through unchanged. The result is typed as the base contained-object
	/// interface, not this interface, and a caller that needs more has to cast.
	/// </summary>
	new ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
	new void CopyTo(ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
	new void PushSelfOnly();
	new void PushState(RT_PCB.TCopyMode argCopyMode);
	new void PopState();
	new void ClearLastState();
	/// <summary>
	/// Each ref int becomes a pointer to a 32-bit slot that the callee reads and may overwrite in
	/// place. C# requires all four variables to be definitely assigned before the call because
	/// their values travel inward as well as outward.
	/// </summary>
	new void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	/// <summary>
	/// This is a separate vtable slot from the four-pointer query above, not an overload of it. Its
	/// result comes back as one value of the wrapper type instead of through caller-supplied
	/// variables.
	/// </summary>
	new RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
	/// <summary>
	/// These two overloads of one name are two distinct slots, taken in declaration order: counting
	/// from slot 3 they are slots 19 and 20. COM has no overload resolution, so native code chooses
	/// by position, and swapping these two lines would swap which implementation each native call
	/// reaches.
	/// </summary>
	new void InitAfterCreation();
	new void InitAfterCreation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
	new Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
	new void SetInstance_OwnerBoard(Datalib0_intf.IPrimitiveImplementation argValue);
	/// <summary>
	/// System.Guid marshals by value as a 16-byte GUID in both directions, so the getter and the
	/// setter exchange the whole identifier with no pointer involved.
	/// </summary>
	new System.Guid GetGuid();
	new void SetGuid(System.Guid argGuid);
	/// <summary>
	/// The three masks have different widths: 16, 8 and 16 bits. A constant that does not fit fails
	/// to compile, and a wider variable needs an explicit cast, which drops the high bits in
	/// unchecked code; for example, 0x1FF cast to byte becomes 0xFF.
	/// </summary>
	new void SetBitField1(ushort argMask);
	new void SetBitField2(byte argMask);
	new void SetBitField3(ushort argMask);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_InSelectionMemory(int argMemoryIndex);
	/// <summary>
	/// The memory index is a plain signed 32-bit value on both the getter and the setter. The
	/// marshaler does no range check, so a negative or very large index reaches the callee
	/// unchanged.
	/// </summary>
	new void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_IsPreRoute();
	new void SetProperty_IsPreRoute([MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_DanglingEnd1();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_DanglingEnd2();
	new void SetProperty_DanglingEnd1([MarshalAs(UnmanagedType.I1)] bool argValue);
	new void SetProperty_DanglingEnd2([MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_ForceHollowDashedDraw();
	new void SetProperty_ForceHollowDashedDraw([MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_ForceHollowHatchedDraw();
	new void SetProperty_ForceHollowHatchedDraw([MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_WasInBoard();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_InBackground();
	new void SetProperty_InBackground([MarshalAs(UnmanagedType.I1)] bool argValue);
	new RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
	new void SetState_LayerKindMap(RT_PCB.IMechanicalLayerKindMap argValue);
	/// <summary>
	/// The getter widths mirror the setters above: 16, 8 and 16 bits. A value read here can
	/// therefore be passed back to the matching setter without a cast or loss of bits.
	/// </summary>
	new ushort GetBitField1();
	new byte GetState_BitField2();
	new ushort GetState_BitField3();
	new int GetState_IndexForSave();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_InDRCCheck();
	new uint GetState_LocalUniqueID();
	new ushort GetState_vIndex();
	new ushort GetState_vTag();
	new void SetState_IndexForSave(int argValue);
	new void SetState_vIndex(ushort argValue);
	new void SetState_vTag(ushort argValue);
	new void SetState_InDRCCheck([MarshalAs(UnmanagedType.I1)] bool argValue);
	new RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
	new void SetState_PasteMaskExpansionModeDirect(RT_PCB.TMaskExpansionMode argValue);
	new int GetState_PasteMaskManualExpansionDirect();
	new void SetState_PasteMaskManualExpansionDirect(int argValue);
	new RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
	new void SetState_SolderMaskExpansionModeDirect(RT_PCB.TMaskExpansionMode argValue);
	new int GetState_SolderMaskManualExpansionDirect();
	new void SetState_SolderMaskManualExpansionDirect(int argValue);
	new PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
	new int GetState_PasteMaskExpansion();
	new int GetState_PasteMaskManualExpansion();
	new RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
	new int GetState_SolderMaskExpansion();
	new int GetState_SolderMaskManualExpansion();
	new RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
	new void SetState_PasteMaskExpansion(int argValue);
	new void SetState_PasteMaskManualExpansion(int argValue);
	new void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
	new void SetState_SolderMaskExpansion(int argValue);
	new void SetState_SolderMaskManualExpansion(int argValue);
	new void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_Enabled();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_Enabled_Direct();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_Enabled_vNet();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_Enabled_vPolygon();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_Enabled_vComponent();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_Enabled_vCoordinate();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_Enabled_vDimension();
	new void SetProperty_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);
	new void SetProperty_Enabled_Direct([MarshalAs(UnmanagedType.I1)] bool argValue);
	new void SetProperty_Enabled_vNet([MarshalAs(UnmanagedType.I1)] bool argValue);
	new void SetProperty_Enabled_vPolygon([MarshalAs(UnmanagedType.I1)] bool argValue);
	new void SetProperty_Enabled_vComponent([MarshalAs(UnmanagedType.I1)] bool argValue);
	new void SetProperty_Enabled_vCoordinate([MarshalAs(UnmanagedType.I1)] bool argValue);
	new void SetProperty_Enabled_vDimension([MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool Get_DynamicDraw();
	new void Set_DynamicDraw([MarshalAs(UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// Strings in COM interface methods default to BSTR. The marshaler converts the returned BSTR
	/// into a managed string and frees the native copy, and a null string in either direction
	/// crosses as a null BSTR.
	/// </summary>
	new string GetProperty_UniqueID();
	new void SetProperty_UniqueID(string argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool Get_DrawAsPreview();
	new void Set_DrawAsPreview([MarshalAs(UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// The double is passed by value as 8 bytes, so the callee receives the exact bit pattern,
	/// including NaN and infinities.
	/// </summary>
	new double GetState_PropagationDelay();
	new void SetState_PropagationDelay(double argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_IsEmbeddedComponentCavity();
	new Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
	new void SetState_PadOwner(Datalib0_intf.IPrimitiveImplementation argValue);
	new RT_PCB.TObjectId GetInstance_ObjectID();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetQueuedForRedraw();
	new void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
	new RT_PCB.TV7_LayerWrapper GetInstance_Layer();
	new void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetIsModified();
	/// <summary>
	/// The color comes back as an unsigned 32-bit value, so every bit pattern can be represented
	/// and the marshaler does no sign handling.
	/// </summary>
	new uint GetDRCErrorColor();
	new RT_PCB.TDRCState GetDRCState();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_PasteMaskEnabled();
	new void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_PasteMaskManualEnabled();
	new void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_PasteMaskUsePercent();
	new void SetState_PasteMaskUsePercent([MarshalAs(UnmanagedType.I1)] bool argValue);
	new double GetState_PasteMaskPercent();
	new void SetState_PasteMaskPercent(double argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_PasteMaskManualUsePercent();
	new void SetState_PasteMaskManualUsePercent([MarshalAs(UnmanagedType.I1)] bool argValue);
	new double GetState_PasteMaskManualPercent();
	new void SetState_PasteMaskManualPercent(double argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetOperState_IsModifying();
	new void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
	new byte GetOperState_SelectionMemoryFlags();
	new void SetOperState_SelectionMemoryFlags(byte argValue);
	new Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
	new void SetOperState_BackConnectedPrim(Datalib0_intf.IPrimitiveImplementation argValue);
	new Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
	new void SetOperState_ForwardConnectedPrim(Datalib0_intf.IPrimitiveImplementation argValue);
	new nint GetOperState_ConnectiveNode();
	new void SetOperState_ConnectiveNode(nint argValue);
	new uint GetOperState_PreviewColor();
	new void SetOperState_PreviewColor(uint argValue);
	/// <summary>
	/// The opacity crosses as a 4-byte float. Its double-precision counterparts elsewhere in this
	/// interface are not interchangeable with it without a conversion.
	/// </summary>
	new float GetOperState_PreviewOpacity();
	new void SetOperState_PreviewOpacity(float argValue);
	new Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
	new void SetOperState_vPolygon(Datalib0_intf.IGroupImplementation argValue);
	new Datalib0_intf.IGroupImplementation GetOperState_vComponent();
	new void SetOperState_vComponent(Datalib0_intf.IGroupImplementation argValue);
	new Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
	new void SetOperState_vCoordinate(Datalib0_intf.IGroupImplementation argValue);
	new Datalib0_intf.IGroupImplementation GetOperState_vDimension();
	new void SetOperState_vDimension(Datalib0_intf.IGroupImplementation argValue);
	new Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
	new void SetOperState_vLibComponent(Datalib0_intf.IGroupImplementation argValue);
	new nint GetOperState_FFPGAPin();
	new void SetOperState_FFPGAPin(nint argValue);
	new int GetOperState_SubPolyIndex();
	new void SetOperState_SubPolyIndex(int argValue);
	new uint GetOperState_DeletionTimestamp();
	new void SetOperState_DeletionTimestamp(uint argValue);
	new uint GetOperState_TouchTimestamp();
	new void SetOperState_TouchTimestamp(uint argValue);
	new AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
	new void SetOperState_Violations(AbstractContainer_intf.IContainerImplementation argValue);
	new RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
	new void SetOperState_vSharedUnion(RT_PCB.IPCB_SharedUnion argValue);
	new Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
	new void SetOperState_SharedUnionOwner(Datalib0_intf.IPrimitiveImplementation argValue);
	new Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
	new Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
	new Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
	new AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
	new void SetProperty_VNext(Datalib0_intf.IPrimitiveImplementation argValue);
	new void SetProperty_VPrev(Datalib0_intf.IPrimitiveImplementation argValue);
	new void SetProperty_VTail(Datalib0_intf.IPrimitiveImplementation argValue);
	new Datalib0_intf.IGroupImplementation GetOperState_vNet();
	new void SetOperState_vNet(Datalib0_intf.IGroupImplementation argValue);
	new int GetOperState_UnionIndex();
	new void SetOperState_UnionIndex(int argValue);
	new uint GetOperState_CreationTimestamp();
	new void SetOperState_CreationTimestamp(uint argValue);
	new RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
	new void SetProperty_KeepoutRestrictions(RT_PCB.TKeepoutRestrictionsSet argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool Get_KeepoutEnabled();
	/// <summary>
	/// The index is a signed int and the result flag is one byte. Native code sees them as two
	/// arguments in this order, so code that swaps them by position mixes an integer into a byte.
	/// </summary>
	new void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool ExpressionResults_Clear();
	new void SwapLayerPairsForCustomMaskLayers();
	new void Export_ToParameters_CustomPadShape(RT_ParameterList.IParameterList argParameters);
	new void Import_FromParameters_CustomPadShape(RT_ParameterList.IParameterList argParameters);
	new void Init(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
	/// <summary>
	/// Each flag is its own I1 byte, and native code takes arguments by position. In the two-flag
	/// forms below, passing the flags in the wrong order still compiles because both have the same
	/// type.
	/// </summary>
	new void BeginModify([MarshalAs(UnmanagedType.I1)] bool argDoPushState);
	/// <summary>
	/// The event data is a raw pointer-sized integer. IntPtr.Zero is a valid value for the
	/// marshaler to send, and nothing here checks what it points at.
	/// </summary>
	new void EndModify(nint argEventData);
	new void CancelModify([MarshalAs(UnmanagedType.I1)] bool argDoPopState);
	new void EndCancelModify([MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [MarshalAs(UnmanagedType.I1)] bool argDoPopState);
	new void CheckBeginModify([MarshalAs(UnmanagedType.I1)] bool argDoPushState);
	new void CheckCancelModify([MarshalAs(UnmanagedType.I1)] bool argDoPopState);
	new void CheckEndOrCancelModify([MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [MarshalAs(UnmanagedType.I1)] bool argDoPopState);
	new void CheckEndModify(nint argEventData);
	/// <summary>
	/// This is a separate slot from the Replicate near the top. That one returns the
	/// contained-object interface, while this one returns the primitive interface, so a caller
	/// receives whichever type it asked for without a cast.
	/// </summary>
	new Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
	new RT_PCB.TViewableObjectID GetState_ViewableObjectID();
	new void SetState_Default();
	new RT_PCB.TCoordPointWrapper GetState_Location();
	new int Getstate_x();
	new int Getstate_y();
	new void SetState_Location(RT_PCB.TCoordPointWrapper argLocation);
	new void Setstate_x(int argx);
	new void Setstate_y(int argy);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_StrictHitTest(int argHitX, int argHitY);
	new int ViolationCount();
	/// <summary>
	/// These rectangle queries are each a distinct slot with exactly the same four-pointer
	/// signature. The compiler cannot detect a call to the wrong one, so a mistake only shows up in
	/// the values that come back.
	/// </summary>
	new void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	new void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	new void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	new void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	new void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	new string GetState_ObjectIDString();
	/// <summary>
	/// The graphical-interface argument crosses as an IUnknown pointer. The enum result comes back
	/// as its underlying integer, so a value outside the enum's declared members is still delivered
	/// as is.
	/// </summary>
	new RT_PCB.TChangeScope Import_FromUser([MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
	new void Import_FromUser_PreProcess();
	new RT_PCB.TChangeScope Import_FromUser_Execute([MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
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
	new void On_RegisterWithSpatialWarehouse(Datalib0_intf.IPrimitiveImplementation argBoard);
	new void On_CancelSpatialWarehouseRegistration(Datalib0_intf.IPrimitiveImplementation argBoard);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool FillCoordinateCollection(ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool FillCoordinateCollectionInRect(ref Coordinates_intf.ICoordinatesImplementation argCoordinates, RT_PCB.TCoordRectWrapper argRect);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool FillAnchorCoordinateCollection(ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool FillAnchorCoordinateCollectionInRect(ref Coordinates_intf.ICoordinatesImplementation argCoordinates, RT_PCB.TCoordRectWrapper argRect);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool FillCoordinateCollectionForHotspot(ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
	/// <summary>
	/// The first two ints go in by value. The two ref ints are pointers the callee can write
	/// through, and they keep the caller's values wherever the callee does not write them.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	new bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
	/// <summary>
	/// Only one slot is written through here, an int index, whereas the coordinate form above
	/// writes two values.
	/// </summary>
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
	new bool SetState_FromParameters(RT_ParameterList.IParameterList argParameters);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool PrepareForParametricPlacement(RT_ParameterList.IParameterList argParameters);
	new void FreeRotate(int argx, int argy);
	new void MoveByXY(int argx, int argy);
	new void FastMoveByXY(int argx, int argy);
	new void MoveToXY(int argx, int argy);
	/// <summary>
	/// The angle is sent as an 8-byte double. The three-argument form below takes two ints followed
	/// by the same double, and native code relies on that order.
	/// </summary>
	new void SetState_RotateBy(double argRotationAngle);
	/// <summary>
	/// The axis is a signed int and the mirror operation crosses as its enum's underlying integer.
	/// The mirror method below has the same signature and sits in its own slot.
	/// </summary>
	new void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
	new void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
	new void SetState_SwapLayerPairs();
	new void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_DragTest(int argPntX, int argPntY);
	new string GetState_Identifier();
	new string GetState_DescriptorString();
	new string GetState_DetailString();
	new string GetState_Handle();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool MaskIsDefinedOnLayer(RT_PCB.TV7_LayerWrapper argLayer);
	new void ResetIndex();
	new string GetState_ShortDescriptorString();
	new void Import_FromParameters(RT_ParameterList.IParameterList argParameters);
	new void Export_ToParameters(RT_ParameterList.IParameterList argParameters);
	new void Import_FromParameters_Version4(RT_ParameterList.IParameterList argParameters);
	new void Export_ToParameters_Version4(RT_ParameterList.IParameterList argParameters);
	new void Import_FromParameters_Version6(RT_ParameterList.IParameterList argParameters);
	new void Export_ToParameters_Version6(RT_ParameterList.IParameterList argParameters);
	new void Import_FromParameters_Version7(RT_ParameterList.IParameterList argParameters);
	new void Export_ToParameters_Version7(RT_ParameterList.IParameterList argParameters);
	/// <summary>
	/// The result is a signed 32-bit count, so native code returning a value above int.MaxValue
	/// would read back as negative.
	/// </summary>
	new int RequiredParamterSpace();
	new void Import_FromParameters_Version3(RT_ParameterList.IParameterList argParameters);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool Export_ToParameters_Version3(RT_ParameterList.IParameterList argParameters);
	/// <summary>
	/// The one-byte flag goes in and an interface pointer comes back. A null pointer from the
	/// callee becomes null here, so callers have to test for null before using the result.
	/// </summary>
	new Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
	new void RevertPadTransformation();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsRoom();
	new RT_PCB.TObjectId GetState_ObjectIdUseOwner();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_LockedUseOwner();
	new int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
	new void NormalizeComponentRotation();
	new void RemoveFromGraphicalView();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool HasPasteMaskExpansion();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool HasSolderMaskExpansion();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetTouchingTracksArcs(AbstractContainer_intf.IContainerImplementation argTouchingPrims, [MarshalAs(UnmanagedType.I1)] bool argIsLastState, [MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
	new void GetTouchedPadVia(AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
	new void SetState_Board(Datalib0_intf.IPrimitiveImplementation argBoard);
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
	/// These two methods convert in opposite directions, from an int and a percentage double to an
	/// int, and from an int back to a double. Their argument orders match, so only the type of the
	/// second argument tells them apart.
	/// </summary>
	new int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
	new double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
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
	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
	new uint GetHighLightColor();
	new Datalib0_intf.IGroupImplementation GetLogicalNet();
	new Datalib0_intf.IGroupImplementation GetLogicalComponent();
	new Datalib0_intf.IGroupImplementation GetLogicalPolygon();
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
	/// The eight arguments are one flag byte, a uint, a float, two ints and three floats, in that
	/// order. Native code reads them by position, so reordering arguments of the same type, such as
	/// the three trailing floats, changes their meaning without any compile error.
	/// </summary>
	new void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
	new void GatherConnectedNets(AbstractContainer_intf.IContainerImplementation argNetList);
	new void SwapAssemblyTestPoint();
	new void SwapFabricationTestPoint();
	new void SwapTenting();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsEqualTo(Datalib0_intf.IPrimitiveImplementation argPrimitive);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool HasOwnPropertiesDialog();
	new RT_PCB.IPCB_LayerSet GetForbiddenLayers();
	new RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
	/// <summary>
	/// Three interface pointers are passed together with an enum value. This method and the next
	/// differ only by the enum argument, so each occupies its own slot.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	new bool TryReplaceLayerByKind(RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, Datalib0_intf.IPrimitiveImplementation argBoard);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool TryReplaceLayerByKindMap(RT_PCB.IMechanicalLayerKindMap argLayerMap, Datalib0_intf.IPrimitiveImplementation argBoard);
	new void TryReplaceLayerByLayer(Datalib0_intf.IPrimitiveImplementation argBoard, RT_PCB.ILayersMap argLayerMap);
	new void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
	new PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
	new void ApplyPadSpecificProperties(Datalib0_intf.IPrimitiveImplementation argPad);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsSplitPlaneRegion();
	new void SetKeepoutIfPrimOnKeepOutLayer();
	new string HelpObjectIDStrings();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsData3DDefined();
	new void NewSharedUnion();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool NeedsToProcessSharedUnion();
	new void ExpandPrimitive(Datalib0_intf.IProcPrimitive argProc);
	new void HandleBeforeClear();
	new void HandleClear();
	new Datalib0_intf.IPrimitiveImplementation GetRule();
	new void SetRule(Datalib0_intf.IPrimitiveImplementation argRule);
	new RT_PCB.TRuleKind GetRuleKind();
	new string GetProperty_Name();
	new void SetProperty_Name(string argValue);
	new void DoCrossProbe();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsCustomDrawViolation();
	/// <summary>
	/// The highlight manager crosses as an interface pointer and the masking flag as an I1 byte.
	/// The suffix on the name sets this slot apart from the HighLight method declared earlier.
	/// </summary>
	new void Highlight_IAbstractViolationImplementation(HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [MarshalAs(UnmanagedType.I1)] bool argMasking);
	new void MakeViolationLayerCurrent();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsForAnyRuleKindInSet([In] ref RT_PCB.TRuleSet argRuleKindSet);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);
	new Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive(Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
	new void ClearAndRemoveLinkFromRelatedPrimitive(Datalib0_intf.IPrimitiveImplementation argPrimitive);
	new void UnlinkPrimitive(Datalib0_intf.IPrimitiveImplementation argPrimitive);
	new void LinkToPrimitive(Datalib0_intf.IPrimitiveImplementation argPrimitive);
	new void FillHighlightParameters(RT_ParameterList.IParameterList argParameters);
	/// <summary>
	/// This three-argument initializer takes a separate slot from both InitAfterCreation overloads.
	/// Its arguments are the rule followed by two primitives, in that positional order.
	/// </summary>
	new void InitAfterCreation_IViolationImplementation(Datalib0_intf.IPrimitiveImplementation argRule, Datalib0_intf.IPrimitiveImplementation argP1, Datalib0_intf.IPrimitiveImplementation argP2);
	new Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
	new Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
	new void SetPrimitive1(Datalib0_intf.IPrimitiveImplementation argPrim);
	new void SetPrimitive2(Datalib0_intf.IPrimitiveImplementation argPrim);
	new RT_PCB.TCoordRectWrapper GetCustomRect();
	new AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
	new void SetCustomRect(RT_PCB.TCoordRectWrapper argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetIsWaiveable();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetIsWaived();
	new uint GetViolationColor();
	new RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
	new void SetWaivedInfo(RT_PCB.IPCB_WaivedViolationInfo argInfo);
	new void SetState_Description(string argValue);
	new string GetState_Description();
	new int GetSubPolyIndex1();
	new int GetSubPolyIndex2();
	new void SetSubPolyIndex1(int argValue);
	new void SetSubPolyIndex2(int argValue);
	/// <summary>
	/// This slot is distinct from the Init that takes a data-model primitive. Calling one when the
	/// other is meant compiles fine on both sides of the boundary because the names differ.
	/// </summary>
	new void Init_IViolationImplementation();
	new void UpdateDisplayForAssociatedPrimitives();
	/// <summary>
	/// Both primitive arguments are interface pointers passed in order. Either can be null, which
	/// crosses as a null pointer.
	/// </summary>
	new void UpdateDisplayForAssociatedPrimitivesWithParams(Datalib0_intf.IPrimitiveImplementation argPrimitive1, Datalib0_intf.IPrimitiveImplementation argPrimitive2);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsViolationUnary();
	new string GetState_SpecificDetailsString();
	new void DoHighlight();
	new string GetPrimitiveDescription(Datalib0_intf.IPrimitiveImplementation argPrimitive);
	new string GetPrimitiveKindDescription(Datalib0_intf.IPrimitiveImplementation argPrimitive);
	new void RemovePrimitiveFromViolation(Datalib0_intf.IPrimitiveImplementation argPrimitive);
	new Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
	new Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsValid();
	/// <summary>
	/// Any object implementing the base violation interface can be passed, including one of this
	/// interface, because this interface inherits that base. The pointer that crosses is for the
	/// base interface.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsTheSameViolation(GenericViolation_intf.IViolationImplementation argViolation);
	new void ReplacePrimitive1(Datalib0_intf.IPrimitiveImplementation argPrimitive);
	new void ReplacePrimitive2(Datalib0_intf.IPrimitiveImplementation argPrimitive);
	new void AddInvolvedPrimitive(Datalib0_intf.IPrimitiveImplementation argPrimitive);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsDirectlyConnectedPrimitive(Datalib0_intf.IPrimitiveImplementation argPrimitive);
	/// <summary>
	/// This is the last slot of the interface. A member added after it extends the vtable without
	/// moving earlier slots, whereas an insertion anywhere above shifts every slot that follows.
	/// </summary>
	new RT_PCB.TCoordRectWrapper GetBoundingRect();
	new void SetBoundingRect(RT_PCB.TCoordRectWrapper argValue);
}
