/*
 * Declares the COM vtable through which a clearance-gap-by-layer rule object is called. Members
 * shaped for primitives, contained objects, rules and clearance constraints come first. They are
 * followed by members that read and write per-layer clearance constraints keyed by
 * TGapByLayerInfoKey. The interface is IUnknown-based, so calls are dispatched by slot position,
 * and the declaration order is the binary contract with the native side. Strings cross as BSTRs,
 * booleans as single bytes, object references as interface pointers, and native handles as untyped
 * pointer-sized integers.
 */
using System;
using System.Runtime.InteropServices;
using Rule_Clearance_intf;
using RT_PCB;

namespace Rule_ClearanceGapByLayer_intf
{
    /// <summary>
    /// IUnknown-based rather than dual, so there is no IDispatch, late-bound callers cannot reach
    /// members by name, and every call is routed by vtable slot. The three IUnknown methods take
    /// the first slots, and the members below follow in exactly the order written. Inserting,
    /// deleting or moving a member, or changing any parameter shape, shifts every later slot and
    /// makes the native side call the wrong function. The Guid is the identity QueryInterface
    /// matches, so it must equal the native declaration. ComVisible(true) exposes the interface
    /// whatever the assembly-wide default is.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("262908c8-246e-570b-a8f8-dc4ee84c6337")]
    [ComVisible(true)]
    public interface IClearanceGapByLayerConstraintImplementation : Rule_Clearance_intf.IClearanceConstraintImplementation, Rule_Abstract_intf.IRuleImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
/// <summary>
/// GetOrCreateNativeWrapper and SetNativeWrapper pass a pointer-sized integer with no marshalling,
/// so the marshaller never adds references to, copies or frees whatever the address points at. The
/// `new` modifier here and on each member below hides any base-interface member with the same
/// signature, so calls made through this interface type bind to these declarations. For an
/// IUnknown-based interface, .NET builds the vtable only from members declared on the interface
/// itself, not from its bases. Anything that must be callable through this IID therefore has to be
/// declared here.
/// </summary>
new nint GetOrCreateNativeWrapper();
new void SetNativeWrapper(nint argValue);
/// <summary>
/// UnmanagedType.Interface on an object return behaves like UnmanagedType.IUnknown. The value
/// crosses as a raw IUnknown pointer, and the runtime wraps or unwraps it, so the caller gets a
/// plain object and must cast it to a specific interface before use.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
new object GetOrCreateManagedWrapper();
new void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
/// <summary>
/// Booleans here are marshalled as UnmanagedType.I1, one byte where zero is false and any other
/// value true. Without it the COM marshaller would use its default two-byte VARIANT_BOOL, and the
/// native side would read the wrong width from the argument or return slot. For that reason every
/// bool parameter and return in this interface carries the attribute.
/// </summary>
new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
[return: MarshalAs(UnmanagedType.Interface)]
new ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
new nint GetProperty_vQuadTreeNode();
new void SetProperty_vQuadTreeNode([In] nint argValue);
[return: MarshalAs(UnmanagedType.Interface)]
new ContainedObject_intf.IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
new void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, TCopyMode argCopyMode);
/// <summary>
/// PushSelfOnly, PushState, PopState and ClearLastState take no result and at most a copy mode. The
/// interface cannot require that each push is matched by a pop, so any stacking rule is kept by the
/// implementing object, not by these declarations.
/// </summary>
new void PushSelfOnly();
new void PushState(TCopyMode argCopyMode);
new void PopState();
new void ClearLastState();
/// <summary>
/// The four ref ints are in and out. C# requires the caller to assign them before the call, and the
/// callee writes the low and high corners back through the same storage. Get_BoundingRectangle
/// returns a TCoordRectWrapper by value instead, so a caller can choose between supplying fields
/// and receiving a struct.
/// </summary>
new void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
new TCoordRectWrapper Get_BoundingRectangle();
/// <summary>
/// The two InitAfterCreation overloads sit next to each other. COM has no overloading, so each is
/// simply its own slot in this order. Swapping them would send a call carrying a data-model
/// primitive to the parameterless entry point.
/// </summary>
new void InitAfterCreation();
new void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
[return: MarshalAs(UnmanagedType.Interface)]
new Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
new void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
/// <summary>
/// The Guid is returned by value as a 16-byte structure. SetGuid takes it marked [In], so the
/// callee receives a copy and nothing it changes is copied back.
/// </summary>
new Guid GetGuid();
new void SetGuid([In] Guid argGuid);
/// <summary>
/// The three bit-field setters take masks of different widths: a ushort, a byte and a ushort. A
/// caller holding a wider value must narrow it, and an unchecked cast drops the high bits; for
/// example, 0x10001 cast to ushort becomes 0x0001. The matching getters sit much further down and
/// do not share one naming pattern, so find them by type and number.
/// </summary>
new void SetBitField1(ushort argMask);
new void SetBitField2(byte argMask);
new void SetBitField3(ushort argMask);
[return: MarshalAs(UnmanagedType.I1)]
new bool GetProperty_InSelectionMemory(int argMemoryIndex);
new void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
[return: MarshalAs(UnmanagedType.I1)]
new bool GetProperty_IsPreRoute();
new void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);
[return: MarshalAs(UnmanagedType.I1)]
new bool GetProperty_DanglingEnd1();
[return: MarshalAs(UnmanagedType.I1)]
new bool GetProperty_DanglingEnd2();
new void SetProperty_DanglingEnd1([In, MarshalAs(UnmanagedType.I1)] bool argValue);
new void SetProperty_DanglingEnd2([In, MarshalAs(UnmanagedType.I1)] bool argValue);
[return: MarshalAs(UnmanagedType.I1)]
new bool GetProperty_ForceHollowDashedDraw();
new void SetProperty_ForceHollowDashedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
[return: MarshalAs(UnmanagedType.I1)]
new bool GetProperty_ForceHollowHatchedDraw();
new void SetProperty_ForceHollowHatchedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
[return: MarshalAs(UnmanagedType.I1)]
new bool GetProperty_WasInBoard();
[return: MarshalAs(UnmanagedType.I1)]
new bool GetProperty_InBackground();
new void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);
[return: MarshalAs(UnmanagedType.Interface)]
new IMechanicalLayerKindMap GetState_LayerKindMap();
new void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);
new ushort GetBitField1();
new byte GetState_BitField2();
new ushort GetState_BitField3();
new int GetState_IndexForSave();
[return: MarshalAs(UnmanagedType.I1)]
new bool GetState_InDRCCheck();
/// <summary>
/// LocalUniqueID is an unsigned 32-bit value, and vIndex and vTag are unsigned 16-bit values.
/// Converting the 16-bit pair to int is always exact. A LocalUniqueID above int.MaxValue, such as
/// 0x80000000, becomes negative under an unchecked cast to int.
/// </summary>
new UInt32 GetState_LocalUniqueID();
new UInt16 GetState_vIndex();
new UInt16 GetState_vTag();
new void SetState_IndexForSave([In] int argValue);
new void SetState_vIndex([In] UInt16 argValue);
new void SetState_vTag([In] UInt16 argValue);
new void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
/// <summary>
/// The Direct mask accessors mark their value parameters [In], while the non-Direct setters further
/// down do not. For by-value enums and ints the direction attribute changes nothing, because such
/// arguments are only ever copied inward.
/// </summary>
new TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
new void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
new int GetState_PasteMaskManualExpansionDirect();
new void SetState_PasteMaskManualExpansionDirect([In] int argValue);
new TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
new void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
new int GetState_SolderMaskManualExpansionDirect();
new void SetState_SolderMaskManualExpansionDirect([In] int argValue);
[return: MarshalAs(UnmanagedType.Interface)]
new PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
new int GetState_PasteMaskExpansion();
new int GetState_PasteMaskManualExpansion();
new TMaskExpansionMode GetState_PasteMaskExpansionMode();
new int GetState_SolderMaskExpansion();
new int GetState_SolderMaskManualExpansion();
new TMaskExpansionMode GetState_SolderMaskExpansionMode();
new void SetState_PasteMaskExpansion(int argValue);
new void SetState_PasteMaskManualExpansion(int argValue);
new void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);
new void SetState_SolderMaskExpansion(int argValue);
new void SetState_SolderMaskManualExpansion(int argValue);
new void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);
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
new void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
new void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)] bool argValue);
new void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.I1)] bool argValue);
new void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.I1)] bool argValue);
new void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
new void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.I1)] bool argValue);
new void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)] bool argValue);
[return: MarshalAs(UnmanagedType.I1)]
new bool Get_DynamicDraw();
new void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
/// <summary>
/// Strings cross as BSTRs. For a returned string, the marshaller converts the callee-allocated BSTR
/// to a managed string and frees it. For an [In] string argument, it allocates a temporary BSTR
/// that lives only for the call, so a callee that keeps the text must copy it.
/// </summary>
[return: MarshalAs(UnmanagedType.BStr)]
new string GetProperty_UniqueID();
new void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
[return: MarshalAs(UnmanagedType.I1)]
new bool Get_DrawAsPreview();
new void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
new double GetState_PropagationDelay();
new void SetState_PropagationDelay([In] double argValue);
[return: MarshalAs(UnmanagedType.I1)]
new bool GetState_IsEmbeddedComponentCavity();
[return: MarshalAs(UnmanagedType.Interface)]
new Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
new void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
new TObjectId GetInstance_ObjectID();
[return: MarshalAs(UnmanagedType.I1)]
new bool GetQueuedForRedraw();
new void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
/// <summary>
/// TV7_LayerWrapper values carry no MarshalAs, so the runtime's default marshalling for that type
/// applies. Every layer-taking member in this interface depends on that layout agreeing with the
/// native one.
/// </summary>
new TV7_LayerWrapper GetInstance_Layer();
new void SetInstance_Layer(TV7_LayerWrapper argValue);
[return: MarshalAs(UnmanagedType.I1)]
new bool GetIsModified();
new UInt32 GetDRCErrorColor();
new TDRCState GetDRCState();
[return: MarshalAs(UnmanagedType.I1)]
new bool GetState_PasteMaskEnabled();
new void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
[return: MarshalAs(UnmanagedType.I1)]
new bool GetState_PasteMaskManualEnabled();
new void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
[return: MarshalAs(UnmanagedType.I1)]
new bool GetState_PasteMaskUsePercent();
new void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
new double GetState_PasteMaskPercent();
new void SetState_PasteMaskPercent([In] double argValue);
[return: MarshalAs(UnmanagedType.I1)]
new bool GetState_PasteMaskManualUsePercent();
new void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
new double GetState_PasteMaskManualPercent();
new void SetState_PasteMaskManualPercent([In] double argValue);
[return: MarshalAs(UnmanagedType.I1)]
new bool GetOperState_IsModifying();
new void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
new byte GetOperState_SelectionMemoryFlags();
new void SetOperState_SelectionMemoryFlags(byte argValue);
[return: MarshalAs(UnmanagedType.Interface)]
new Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
new void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
[return: MarshalAs(UnmanagedType.Interface)]
new Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
new void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
/// <summary>
/// ConnectiveNode, and FFPGAPin further down, are raw pointer-sized values. Setting one hands over
/// an address with no reference counting. The interface-typed setters around them are different:
/// there the marshaller passes a COM pointer that the callee can AddRef.
/// </summary>
new nint GetOperState_ConnectiveNode();
new void SetOperState_ConnectiveNode(nint argValue);
new UInt32 GetOperState_PreviewColor();
new void SetOperState_PreviewColor(UInt32 argValue);
new float GetOperState_PreviewOpacity();
new void SetOperState_PreviewOpacity(float argValue);
[return: MarshalAs(UnmanagedType.Interface)]
new Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
new void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
[return: MarshalAs(UnmanagedType.Interface)]
new Datalib0_intf.IGroupImplementation GetOperState_vComponent();
new void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
[return: MarshalAs(UnmanagedType.Interface)]
new Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
new void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
[return: MarshalAs(UnmanagedType.Interface)]
new Datalib0_intf.IGroupImplementation GetOperState_vDimension();
new void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
[return: MarshalAs(UnmanagedType.Interface)]
new Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
new void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
new nint GetOperState_FFPGAPin();
new void SetOperState_FFPGAPin(nint argValue);
new int GetOperState_SubPolyIndex();
new void SetOperState_SubPolyIndex(int argValue);
/// <summary>
/// The deletion, touch and creation timestamps are unsigned 32-bit values. Comparing two of them as
/// uint is exact, but subtracting them wraps in unchecked arithmetic; for example, 5u minus 10u
/// gives 4294967291.
/// </summary>
new UInt32 GetOperState_DeletionTimestamp();
new void SetOperState_DeletionTimestamp(UInt32 argValue);
new UInt32 GetOperState_TouchTimestamp();
new void SetOperState_TouchTimestamp(UInt32 argValue);
[return: MarshalAs(UnmanagedType.Interface)]
new AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
new void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
[return: MarshalAs(UnmanagedType.Interface)]
new IPCB_SharedUnion GetOperState_vSharedUnion();
new void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] IPCB_SharedUnion argValue);
[return: MarshalAs(UnmanagedType.Interface)]
new Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
new void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
/// <summary>
/// The VNext, VPrev and VTail getters and GetProperty_3DData all come before the three link
/// setters. GetProperty_3DData has no setter in this interface.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
new Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
[return: MarshalAs(UnmanagedType.Interface)]
new Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
[return: MarshalAs(UnmanagedType.Interface)]
new Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
[return: MarshalAs(UnmanagedType.Interface)]
new AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
new void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
new void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
new void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
[return: MarshalAs(UnmanagedType.Interface)]
new Datalib0_intf.IGroupImplementation GetOperState_vNet();
new void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
new int GetOperState_UnionIndex();
new void SetOperState_UnionIndex(int argValue);
new UInt32 GetOperState_CreationTimestamp();
new void SetOperState_CreationTimestamp(UInt32 argValue);
new TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
new void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);
[return: MarshalAs(UnmanagedType.I1)]
new bool Get_KeepoutEnabled();
new void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
/// <summary>
/// ExpressionResults_Get yields two separate booleans: its return value and the out argument, each
/// marshalled as one byte. They are distinct results and cannot stand in for each other. The Set
/// and Get forms both index by a plain int with no range stated.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
new bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
[return: MarshalAs(UnmanagedType.I1)]
new bool ExpressionResults_Clear();
new void SwapLayerPairsForCustomMaskLayers();
new void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
new void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
new void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
/// <summary>
/// The modify members take booleans whose names say whether state is pushed or popped, and
/// EndModify takes an opaque pointer-sized event argument. The interface cannot require that a
/// BeginModify is closed by an EndModify or CancelModify. The Check variants below form separate
/// slots with the same argument shapes.
/// </summary>
new void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
new void EndModify([In] nint argEventData);
new void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
new void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
new void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
new void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
new void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
new void CheckEndModify([In] nint argEventData);
[return: MarshalAs(UnmanagedType.Interface)]
new Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);
new TViewableObjectID GetState_ViewableObjectID();
new void SetState_Default();
/// <summary>
/// GetState_Location returns the point as one TCoordPointWrapper, while Getstate_x, Getstate_y and
/// their setters handle it as separate ints. COM binds by slot, so the lower-case s in these names
/// does not affect native calls. Managed callers, however, must spell them exactly.
/// </summary>
new TCoordPointWrapper GetState_Location();
new int Getstate_x();
new int Getstate_y();
new void SetState_Location([In] TCoordPointWrapper argLocation);
new void Setstate_x(int argx);
new void Setstate_y(int argy);
[return: MarshalAs(UnmanagedType.I1)]
new bool GetState_StrictHitTest(int argHitX, int argHitY);
new int ViolationCount();
/// <summary>
/// Each of these bounding-rectangle variants uses the same four ref int layout as
/// GetState_BoundingRectangle. The OnLayer form also takes a layer and returns a boolean alongside
/// the four outputs.
/// </summary>
new void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
new void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
new void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
new void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
new void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
[return: MarshalAs(UnmanagedType.I1)]
new bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
[return: MarshalAs(UnmanagedType.BStr)]
new string GetState_ObjectIDString();
/// <summary>
/// Import_FromUser and Import_FromUser_Execute take an untyped object that crosses as IUnknown, and
/// both return a TChangeScope. PreProcess and PostProcess take nothing. The interface does not tie
/// these four calls together, so any sequence among them is up to the caller.
/// </summary>
new TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
new void Import_FromUser_PreProcess();
new TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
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
new void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
new void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
/// <summary>
/// The Fill members take the coordinates collection by ref. The callee may therefore return a
/// different interface pointer from the one passed in, and the caller's variable is overwritten
/// with it. Each also returns a boolean beside the collection.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
new bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
[return: MarshalAs(UnmanagedType.I1)]
new bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
[return: MarshalAs(UnmanagedType.I1)]
new bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
[return: MarshalAs(UnmanagedType.I1)]
new bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
[return: MarshalAs(UnmanagedType.I1)]
new bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
/// <summary>
/// These lookups pair a boolean result with ref outputs. Because the outputs are ref rather than
/// out, they keep the caller's initial values whenever the callee leaves them untouched.
/// Initialising them to a sentinel before the call makes an unwritten output detectable.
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
/// <summary>
/// Move and rotate members take coordinates as ints and angles as doubles. The signatures fix no
/// unit for either.
/// </summary>
new void FreeRotate(int argx, int argy);
new void MoveByXY(int argx, int argy);
new void FastMoveByXY(int argx, int argy);
new void MoveToXY(int argx, int argy);
new void SetState_RotateBy(double argRotationAngle);
new void SetState_SwapToOtherSide(int argAxis, TMirrorOperation argMirrorOperation);
new void SetState_Mirror(int argAxis, TMirrorOperation argMirrorOperation);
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
new bool MaskIsDefinedOnLayer([In] TV7_LayerWrapper argLayer);
new void ResetIndex();
[return: MarshalAs(UnmanagedType.BStr)]
new string GetState_ShortDescriptorString();
/// <summary>
/// Import and Export come first as plain, Version4, Version6 and Version7 pairs, then
/// RequiredParamterSpace, then Version3. Only the Version3 export returns a boolean. The versions
/// are not in numeric order, and that order is part of the slot layout.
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
[return: MarshalAs(UnmanagedType.Interface)]
new Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
new void RevertPadTransformation();
[return: MarshalAs(UnmanagedType.I1)]
new bool IsRoom();
new TObjectId GetState_ObjectIdUseOwner();
[return: MarshalAs(UnmanagedType.I1)]
new bool GetState_LockedUseOwner();
new int MaskExpansion(TV7_LayerWrapper argMaskLayer);
[return: MarshalAs(UnmanagedType.I1)]
new bool HasMaskExpansion(TV7_LayerWrapper argMaskLayer);
new void NormalizeComponentRotation();
new void RemoveFromGraphicalView();
[return: MarshalAs(UnmanagedType.I1)]
new bool HasPasteMaskExpansion();
[return: MarshalAs(UnmanagedType.I1)]
new bool HasSolderMaskExpansion();
/// <summary>
/// argTouchingPrims is marked [In], which means only that the interface pointer is not sent back.
/// The callee still works on the same container object, so anything it adds is visible to the
/// caller afterwards.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
new bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
new void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);
new void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
new int GetState_Calculated_RoutingMinWidth();
new TNetTopology GetState_Calculated_Topology();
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
new TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
/// <summary>
/// The percentage-to-expansion form takes a double and returns an int, and its inverse does the
/// reverse. A round trip through both therefore passes through an int and can lose the fractional
/// part. The rounding used is chosen by the implementing object.
/// </summary>
new int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);
new double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);
[return: MarshalAs(UnmanagedType.I1)]
new bool GetProperty_Selected();
new void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
new void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
[return: MarshalAs(UnmanagedType.I1)]
new bool DisplayOnHiddenLayers();
/// <summary>
/// From here, single flags mostly follow a bare getter name with a Set setter, as with PrimUsed and
/// SetPrimUsed. DRCError is read under that name but written through SetRealTimeDRCError. IsGroup,
/// IsSmartUnion and IsElectricalPrim have no setter in this interface.
/// </summary>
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
new bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);
new UInt32 GetHighLightColor();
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
/// SetState_Preview takes eight positional arguments, ending with two ints followed by three floats
/// in a row. Arguments of the same type next to each other can be transposed without any compiler
/// error.
/// </summary>
new void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, UInt32 argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
new void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
new void SwapAssemblyTestPoint();
new void SwapFabricationTestPoint();
new void SwapTenting();
[return: MarshalAs(UnmanagedType.I1)]
new bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
[return: MarshalAs(UnmanagedType.I1)]
new bool HasOwnPropertiesDialog();
[return: MarshalAs(UnmanagedType.Interface)]
new IPCB_LayerSet GetForbiddenLayers();
new TV7_LayerWrapper DefaultLayerForPlacement();
/// <summary>
/// TryReplaceLayerByKind and TryReplaceLayerByKindMap return a boolean, while
/// TryReplaceLayerByLayer returns nothing. The ByLayer form also puts the board first and the map
/// second, the reverse of the other two.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
new bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
[return: MarshalAs(UnmanagedType.I1)]
new bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
new void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);
new void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
[return: MarshalAs(UnmanagedType.Interface)]
new PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
[return: MarshalAs(UnmanagedType.I1)]
new bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
new void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
[return: MarshalAs(UnmanagedType.I1)]
new bool IsSplitPlaneRegion();
new void SetKeepoutIfPrimOnKeepOutLayer();
[return: MarshalAs(UnmanagedType.BStr)]
new string HelpObjectIDStrings();
[return: MarshalAs(UnmanagedType.I1)]
new bool IsData3DDefined();
new void NewSharedUnion();
[return: MarshalAs(UnmanagedType.I1)]
new bool NeedsToProcessSharedUnion();
new void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
new void HandleBeforeClear();
new void HandleClear();
/// <summary>
/// From the scope expressions onward, the members handle rule data. These include two scope
/// expression strings, the rule-system rule object, priority, the DRC enable flag and naming
/// properties. Each is still a separate slot in this fixed order.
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
new UInt16 GetProperty_TmpPriority();
new void SetProperty_TmpPriority([In] UInt16 argValue);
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
new TRuleLayerKind GetProperty_LayerKind();
[return: MarshalAs(UnmanagedType.BStr)]
new string GetProperty_Name();
new int GetProperty_PassedCount();
new void SetProperty_Comment([In, MarshalAs(UnmanagedType.BStr)] string argValue);
new void SetProperty_DefinedByLogicalDocument([In, MarshalAs(UnmanagedType.I1)] bool argValue);
new void SetProperty_IsAdvanced([In, MarshalAs(UnmanagedType.I1)] bool argValue);
new void SetProperty_LayerKind([In] TRuleLayerKind argValue);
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
new void Initialize([In, MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argSourceRule);
[return: MarshalAs(UnmanagedType.I1)]
new bool ScopeKindIsValid(TScopeKind argScopeKind);
[return: MarshalAs(UnmanagedType.I1)]
new bool ScopeKindFrameIsValid(TScopeKind argScopeKind);
new TUnit GetDisplayUnit();
new UInt16 Priority();
/// <summary>
/// BeginChange passes TRuleSet by ref in both directions, so the callee can write into the caller's
/// variable. EndChange marks the same ref [In], so for a type the marshaller has to copy, changes
/// the callee makes are not copied back.
/// </summary>
new void BeginChange(ref TRuleSet argSavedOnlineDRCSet);
new void EndChange([In] ref TRuleSet argSavedOnlineDRCSet);
[return: MarshalAs(UnmanagedType.BStr)]
new string GetWhatsThisHelpString();
/// <summary>
/// The binary checks take two primitives in a fixed argument order. Nothing in the signatures marks
/// them as symmetric, so swapping argP1 and argP2 is not guaranteed to give the same answer.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
new bool Scope1Includes([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
[return: MarshalAs(UnmanagedType.I1)]
new bool Scope2Includes([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
[return: MarshalAs(UnmanagedType.I1)]
new bool SubscopeMatches([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
[return: MarshalAs(UnmanagedType.I1)]
new bool CheckBinaryScope([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
[return: MarshalAs(UnmanagedType.I1)]
new bool CheckUnaryScope([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
new int GetState_CollisionExpansion();
[return: MarshalAs(UnmanagedType.BStr)]
new string GetState_DataSummaryString();
[return: MarshalAs(UnmanagedType.BStr)]
new string GetState_DescriptorStringEx([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
[return: MarshalAs(UnmanagedType.BStr)]
new string GetState_ScopeDescriptorString();
[return: MarshalAs(UnmanagedType.BStr)]
new string GetState_AttributesDescriptorString([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
[return: MarshalAs(UnmanagedType.BStr)]
new string GetState_ViolationDescriptorString([In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argV);
/// <summary>
/// GetGridEntryValue takes IPCB_Primitive arguments, unlike GetGridEntry1Value to
/// GetGridEntry4Value below, which take IPrimitiveImplementation. Entries 0, 5, 6 and 7 take no
/// arguments at all. The marshaller passes each argument as the interface its parameter declares,
/// so an object must support that exact interface.
/// </summary>
[return: MarshalAs(UnmanagedType.BStr)]
new string GetGridEntryValue(int argi, [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);
new TChangeScope Import_FromUser_Execute_IRuleImplementation([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)] bool argForceDialog);
[return: MarshalAs(UnmanagedType.I1)]
new bool SameAs([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
[return: MarshalAs(UnmanagedType.Interface)]
new AbstractContainer_intf.IContainerImplementation ActualCheck([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
new void ResetCache();
[return: MarshalAs(UnmanagedType.BStr)]
new string GetSearchKeywords();
new TNetScope GetProperty_NetScope();
new void SetProperty_NetScope(TNetScope argValue);
new TRuleKind GetProperty_RuleKind();
new void SetProperty_RuleKind(TRuleKind argValue);
new void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
[return: MarshalAs(UnmanagedType.I1)]
new bool PrimitiveIsAllowedByRule([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
new void ResetScope1Evaluator();
new void ResetScope2Evaluator();
new void UpdateScope1Evaluator(int argPostIndex);
new void UpdateScope2Evaluator(int argPostIndex);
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
/// The same-net filter getter and setter, and GetState_CheckLayer and its setter, are interleaved
/// rather than adjacent. As with every slot here, their spelling and order must stay as declared.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
new bool GetEnableSameNetFillter();
new TClearanceConstraintMode GetMode();
new TV7_LayerWrapper GetState_CheckLayer();
new void SetEnableSameNetFillter([In, MarshalAs(UnmanagedType.I1)] bool argValue);
new void SetState_CheckLayer([In] TV7_LayerWrapper argValue);
/// <summary>
/// The clearance matrix is returned as a raw pointer-sized value. The marshaller does not manage
/// what it points to, so its lifetime is the native side's concern.
/// </summary>
new nint GetObjectClearanceMatrix();
new void SetGap(int argValue);
new int GetGap();
new int GetMaxClearance();
[return: MarshalAs(UnmanagedType.Interface)]
new DynObjectClearanceIdArray_intf.IDynObjectClearanceIdArray GetUsedClearanceRows();
[return: MarshalAs(UnmanagedType.Interface)]
new DynObjectClearanceIdArray_intf.IDynObjectClearanceIdArray GetUsedClearanceCols();
[return: MarshalAs(UnmanagedType.I1)]
new bool IgnoreKeepoutClearance([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
[return: MarshalAs(UnmanagedType.I1)]
new bool IsPrimitivesValidForRule([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
[return: MarshalAs(UnmanagedType.I1)]
new bool IsPrimitivesValidForRuleInternal([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
/// <summary>
/// The two PrimitivesViolate overloads are not adjacent. The form that also takes a violations
/// container comes before the IsMatrix accessors, and the two-argument form comes after them.
/// Managed overload resolution picks between them by argument count, but on the native side they
/// are two unrelated slots.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
new bool PrimitivesViolate([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2, [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argViolations);
[return: MarshalAs(UnmanagedType.I1)]
new bool GetState_IsMatrix();
new void SetState_IsMatrix([In, MarshalAs(UnmanagedType.I1)] bool argValue);
[return: MarshalAs(UnmanagedType.I1)]
new bool PrimitivesViolate([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
/// <summary>
/// GetClearance has six overloads and SetClearance two. They are keyed by two clearance ids, two
/// primitives, or an id followed by a primitive, with or without a layer. Each is a distinct slot
/// in the order shown, and no overload takes a primitive followed by an id.
/// </summary>
new int GetClearance(TObjectClearanceId argClearanceId1, TObjectClearanceId argClearanceId2);
new void SetClearance(TObjectClearanceId argClearanceId1, TObjectClearanceId argClearanceId2, int argClearance);
new int GetClearance([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
new void SetClearance([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2, int argClearance);
new int GetClearance(TObjectClearanceId argClearanceId, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
new int GetClearance(TObjectClearanceId argClearanceId1, TObjectClearanceId argClearanceId2, TV7_LayerWrapper argLayer);
new int GetClearance([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2, TV7_LayerWrapper argLayer);
new int GetClearance(TObjectClearanceId argClearanceId, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, TV7_LayerWrapper argLayer);
[return: MarshalAs(UnmanagedType.Interface)]
new DynLayerCoordPairArray_intf.IDynLayerCoordPairArray GetClearanceOnLayers([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
/// <summary>
/// The hole-clearance members take the primitive with the hole first and the other primitive
/// second. GetHoleClearances returns an IDynLayerCoordPairArray, as GetClearanceOnLayers does,
/// while GetHoleClearanceOnLayer asks about a single layer.
/// </summary>
new int GetHoleClearance([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitiveWithHole, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
[return: MarshalAs(UnmanagedType.Interface)]
new DynLayerCoordPairArray_intf.IDynLayerCoordPairArray GetHoleClearances([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitiveWithHole, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
new int GetHoleClearanceOnLayer([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitiveWithHole, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, TV7_LayerWrapper argLayer);
/// <summary>
/// MaxGap has three forms: no argument, a primitive, or an object id. MinGap has only the first
/// two.
/// </summary>
new int MaxGap();
new int MinGap();
new int MaxGap([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
new int MinGap([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
new int MaxGap(TObjectId argObjId);
new void SetDefaultClearanceValues();
[return: MarshalAs(UnmanagedType.BStr)]
new string ExportToParameterString();
new void ImportFromParameterString([In, MarshalAs(UnmanagedType.BStr)] string argParameterString);
/// <summary>
/// GetHash passes a raw pointer-sized value marked [In]. The marshaller passes the number through
/// unchanged and neither allocates nor frees what it refers to, so the caller must keep that memory
/// valid until the call returns.
/// </summary>
new void GetHash([In] nint argHash);
[return: MarshalAs(UnmanagedType.I1)]
new bool GetIgnorePadToPadClearanceInFootprint();
new void SetIgnorePadToPadClearanceInFootprint([MarshalAs(UnmanagedType.I1)] bool argValue);
new void CopyGeneralFieldsTo([In, MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argRule);
[return: MarshalAs(UnmanagedType.I1)]
new bool IsSameClearanceScope();
/// <summary>
/// Per-layer constraints are read and written through a TGapByLayerInfoKey passed by value. The
/// value stored for a key is itself an IClearanceConstraintImplementation, so each layer entry
/// exposes the whole clearance-constraint interface rather than a bare gap number.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
new Rule_Clearance_intf.IClearanceConstraintImplementation GetState_RuleOnLayer([In] TGapByLayerInfoKey argLayerInfo);
new void SetState_RuleOnLayer([In] TGapByLayerInfoKey argLayerInfo, [In, MarshalAs(UnmanagedType.Interface)] Rule_Clearance_intf.IClearanceConstraintImplementation argValue);
[return: MarshalAs(UnmanagedType.I1)]
new bool GetState_CheckConditions();
new void SetState_CheckConditions([In, MarshalAs(UnmanagedType.I1)] bool argValue);
/// <summary>
/// CreateKey returns a TGapByLayerInfoKey built from a TGapByLayerLayerEnum and a layer. This is
/// the same key type that GetState_RuleOnLayer and SetState_RuleOnLayer take.
/// </summary>
new TGapByLayerInfoKey CreateKey(TGapByLayerLayerEnum argLayerType, TV7_LayerWrapper argLayer);
/// <summary>
/// EnumerateRules receives its callback as an interface pointer, and that callback is invoked while
/// the call is running. The object must therefore stay alive for the whole enumeration.
/// </summary>
new void EnumerateRules([In, MarshalAs(UnmanagedType.Interface)] GapByLayerRuleEnumProc_intf.IGapByLayerRuleEnumProc argProc);
[return: MarshalAs(UnmanagedType.I1)]
new bool LayerRulesIsPresent();
new void ClearItems();
/// <summary>
/// InternalCopyTo takes only a target, whereas CopyTo near the top also takes a TCopyMode; they are
/// separate slots. This member is the last slot, so any member appended to the native interface
/// must be appended after it here as well.
/// </summary>
new void InternalCopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
    }
}
