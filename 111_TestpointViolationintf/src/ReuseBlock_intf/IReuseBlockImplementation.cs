/*
 * Declares a COM interface contract with a fixed IID and an IUnknown vtable layout. Through it, an
 * object exposes wrapper handles, state snapshots, flag and mask settings, geometry queries,
 * parameter exchange and the handling of a set of contained primitives. The interface holds no
 * state of its own. Both sides agree only on slot order and marshalling, so each member's
 * position, parameter types and MarshalAs attributes together form the binary contract. Values
 * cross as blittable numbers, one-byte booleans, BSTR strings, interface pointers and untyped
 * IntPtr addresses. Several members come in matched Begin/End/Cancel, Push/Pop and Register/Cancel
 * groups that share parameter shapes.
 */
using System;
using System.Runtime.InteropServices;

namespace ReuseBlock_intf
{
	/// <summary>
	/// The Guid is the IID that QueryInterface matches on, so changing it stops existing callers
	/// from obtaining this interface. InterfaceIsIUnknown gives no IDispatch slots, so there is no
	/// late binding by name, and this interface's slots follow directly after the three IUnknown
	/// methods. No member sets PreserveSig, so each slot natively returns an HRESULT and each
	/// managed return value travels as a trailing out parameter. A failure HRESULT and a managed
	/// exception are converted into one another at the boundary.
	/// </summary>
	[Guid("5B4ECBE9-90DC-5F4C-914A-BEA2094173AC")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IReuseBlockImplementation : SmartUnionObject_intf.IMoveableSmartUnionObjectImplementation
	{
		/// <summary>
		/// For COM layout, the runtime builds this interface's vtable only from the members it
		/// declares itself, not from those of its base interface, which is why members are restated
		/// here with `new`. Removing, inserting or reordering any line shifts every later slot and
		/// sends native calls to the wrong method. The `new` modifier only hides same-named base
		/// members for the C# compiler and has no effect on marshalling.
		/// </summary>
		new IntPtr GetOrCreateNativeWrapper();
		/// <summary>
		/// An IntPtr crosses as a bare address that the marshaller copies unchanged. No AddRef or
		/// Release is done for it, so keeping the pointed-to object alive is left to the two sides,
		/// not to the runtime.
		/// </summary>
		new void SetNativeWrapper(IntPtr argValue);
		/// <summary>
		/// On an object, UnmanagedType.Interface behaves like UnmanagedType.IUnknown, so the value
		/// crosses as a plain IUnknown pointer. A managed caller gets either the original managed
		/// object, when the pointer wraps one, or a runtime-callable wrapper that must be cast to a
		/// concrete interface before use.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		new object GetOrCreateManagedWrapper();
		new void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);
		/// <summary>
		/// MarshalAs(I1) sends the bool as a single byte. Without it, COM interop defaults to a
		/// two-byte VARIANT_BOOL in which true is -1, and the two sides would disagree on both the
		/// width and the value of true. The bool results and parameters in this interface are
		/// marshalled the same one-byte way.
		/// </summary>
		new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
		/// <summary>
		/// The returned state object comes back as an interface pointer. PushSelfOnly, PushState,
		/// PopState and ClearLastState follow it in slot order, and PushState takes the same
		/// TCopyMode type as Replicate and CopyTo.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		new ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
		new IntPtr GetProperty_vQuadTreeNode();
		new void SetProperty_vQuadTreeNode([In] IntPtr argValue);
		/// <summary>
		/// Replicate returns a new interface reference, while CopyTo writes into an existing target
		/// passed as argP. Replicate_IPrimitiveImplementation further down takes the same TCopyMode
		/// but returns a different interface type, and it is a separate slot.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		new ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
		new void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
		new void PushSelfOnly();
		new void PushState(RT_PCB.TCopyMode argCopyMode);
		new void PopState();
		new void ClearLastState();
		/// <summary>
		/// The four ref ints are marshalled in both directions: the caller's current values are
		/// sent in and the callee's values are copied back. Callers should therefore initialise
		/// them. Get_BoundingRectangle in the next slot offers the same kind of result as one
		/// returned value instead.
		/// </summary>
		new void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		new RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
		/// <summary>
		/// Dispatch through an IUnknown vtable goes by slot index, not by name, so overloads are
		/// allowed. Each InitAfterCreation overload owns its own slot in declaration order, and the
		/// C# compiler picks between them by argument type.
		/// </summary>
		new void InitAfterCreation();
		new void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		[return: MarshalAs(UnmanagedType.Interface)]
		new Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
		new void SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// Guid is a 16-byte value type. Because the slot returns an HRESULT, the Guid is written
		/// through a hidden out pointer rather than returned in a register.
		/// </summary>
		new Guid GetGuid();
		new void SetGuid([In] Guid argGuid);
		/// <summary>
		/// The three bit-field setters take UInt16, byte and UInt16 in that order. Their getters
		/// further down keep the same widths, even though the second and third carry a GetState_
		/// prefix that the first lacks.
		/// </summary>
		new void SetBitField1(UInt16 argMask);
		new void SetBitField2(byte argMask);
		new void SetBitField3(UInt16 argMask);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_InSelectionMemory(Int32 argMemoryIndex);
		new void SetProperty_InSelectionMemory(Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_IsPreRoute();
		new void SetProperty_IsPreRoute([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_DanglingEnd1();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_DanglingEnd2();
		new void SetProperty_DanglingEnd1([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		new void SetProperty_DanglingEnd2([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_ForceHollowDashedDraw();
		new void SetProperty_ForceHollowDashedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_ForceHollowHatchedDraw();
		new void SetProperty_ForceHollowHatchedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_WasInBoard();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_InBackground();
		new void SetProperty_InBackground([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
		new void SetState_LayerKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
		/// <summary>
		/// These widths must match the bit-field setters above: UInt16, byte, UInt16. Changing one
		/// side alone changes how many bytes cross for that slot.
		/// </summary>
		new UInt16 GetBitField1();
		new byte GetState_BitField2();
		new UInt16 GetState_BitField3();
		new Int32 GetState_IndexForSave();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetState_InDRCCheck();
		/// <summary>
		/// LocalUniqueID has a getter but no setter in this interface, unlike vIndex and vTag,
		/// which are paired with setters a few slots below.
		/// </summary>
		new UInt32 GetState_LocalUniqueID();
		new UInt16 GetState_vIndex();
		new UInt16 GetState_vTag();
		new void SetState_IndexForSave([In] Int32 argValue);
		new void SetState_vIndex([In] UInt16 argValue);
		new void SetState_vTag([In] UInt16 argValue);
		new void SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The Direct accessors form a parallel set next to the non-Direct PasteMask and SolderMask
		/// accessors below. The [In] on the Direct setters makes no marshalling difference for
		/// by-value ints and enums.
		/// </summary>
		new RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
		new void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
		new Int32 GetState_PasteMaskManualExpansionDirect();
		new void SetState_PasteMaskManualExpansionDirect([In] Int32 argValue);
		new RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
		new void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
		new Int32 GetState_SolderMaskManualExpansionDirect();
		new void SetState_SolderMaskManualExpansionDirect([In] Int32 argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
		/// <summary>
		/// Six non-Direct getters are followed by six matching setters in the same order: paste
		/// expansion, paste manual expansion, paste mode, then the same three for solder. Moving
		/// one pair apart would break the slot sequence.
		/// </summary>
		new Int32 GetState_PasteMaskExpansion();
		new Int32 GetState_PasteMaskManualExpansion();
		new RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
		new Int32 GetState_SolderMaskExpansion();
		new Int32 GetState_SolderMaskManualExpansion();
		new RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
		new void SetState_PasteMaskExpansion(Int32 argValue);
		new void SetState_PasteMaskManualExpansion(Int32 argValue);
		new void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
		new void SetState_SolderMaskExpansion(Int32 argValue);
		new void SetState_SolderMaskManualExpansion(Int32 argValue);
		new void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
		/// <summary>
		/// Seven Enabled getters (plain, Direct, vNet, vPolygon, vComponent, vCoordinate,
		/// vDimension) are followed by seven setters in the same order, each taking a one-byte
		/// bool.
		/// </summary>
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
		new void SetProperty_Enabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		new void SetProperty_Enabled_Direct([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		new void SetProperty_Enabled_vNet([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		new void SetProperty_Enabled_vPolygon([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		new void SetProperty_Enabled_vComponent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		new void SetProperty_Enabled_vCoordinate([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		new void SetProperty_Enabled_vDimension([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool Get_DynamicDraw();
		new void Set_DynamicDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// A returned BSTR is allocated by the callee and, on the managed side, copied into a
		/// string and freed by the marshaller. A null BSTR becomes a null string. The setter below
		/// passes a null string as a null BSTR.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		new string GetProperty_UniqueID();
		new void SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool Get_DrawAsPreview();
		new void Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The double crosses as a raw 8-byte value with no conversion.
		/// </summary>
		new double GetState_PropagationDelay();
		new void SetState_PropagationDelay([In] double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetState_IsEmbeddedComponentCavity();
		[return: MarshalAs(UnmanagedType.Interface)]
		new Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
		new void SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		new RT_PCB.TObjectId GetInstance_ObjectID();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetQueuedForRedraw();
		new void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
		new RT_PCB.TV7_LayerWrapper GetInstance_Layer();
		new void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetIsModified();
		/// <summary>
		/// The colour is a raw UInt32 and the runtime applies no colour conversion.
		/// GetOperState_PreviewColor and GetHighLightColor use the same type.
		/// </summary>
		new UInt32 GetDRCErrorColor();
		new RT_PCB.TDRCState GetDRCState();
		/// <summary>
		/// The paste-mask enabled, manual-enabled, use-percent and manual-use-percent flags are
		/// paired with setters that follow directly. The two percent values are doubles.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetState_PasteMaskEnabled();
		new void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetState_PasteMaskManualEnabled();
		new void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetState_PasteMaskUsePercent();
		new void SetState_PasteMaskUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		new double GetState_PasteMaskPercent();
		new void SetState_PasteMaskPercent([In] double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetState_PasteMaskManualUsePercent();
		new void SetState_PasteMaskManualUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		new double GetState_PasteMaskManualPercent();
		new void SetState_PasteMaskManualPercent([In] double argValue);
		/// <summary>
		/// This flag is separate from GetIsModified. BeginModify, EndModify, CancelModify and their
		/// Check variants later in the interface form the operations that bracket a change.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetOperState_IsModifying();
		new void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
		new byte GetOperState_SelectionMemoryFlags();
		new void SetOperState_SelectionMemoryFlags(byte argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
		new void SetOperState_BackConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
		new void SetOperState_ForwardConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// The connective node, like vQuadTreeNode and FFPGAPin, is held as an untyped IntPtr, so
		/// the runtime neither type-checks nor reference-counts it.
		/// </summary>
		new IntPtr GetOperState_ConnectiveNode();
		new void SetOperState_ConnectiveNode(IntPtr argValue);
		new UInt32 GetOperState_PreviewColor();
		new void SetOperState_PreviewColor(UInt32 argValue);
		new float GetOperState_PreviewOpacity();
		new void SetOperState_PreviewOpacity(float argValue);
		/// <summary>
		/// The group accessors for vPolygon, vComponent, vCoordinate, vDimension and vLibComponent
		/// all exchange IGroupImplementation pointers. The vNet pair of the same shape sits further
		/// down, after the linked-list accessors, rather than here.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		new Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
		new void SetOperState_vPolygon([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new Datalib0_intf.IGroupImplementation GetOperState_vComponent();
		new void SetOperState_vComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
		new void SetOperState_vCoordinate([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new Datalib0_intf.IGroupImplementation GetOperState_vDimension();
		new void SetOperState_vDimension([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
		new void SetOperState_vLibComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		new IntPtr GetOperState_FFPGAPin();
		new void SetOperState_FFPGAPin(IntPtr argValue);
		new Int32 GetOperState_SubPolyIndex();
		new void SetOperState_SubPolyIndex(Int32 argValue);
		/// <summary>
		/// Deletion, touch and (further down) creation timestamps are unsigned 32-bit values passed
		/// unchanged in both directions.
		/// </summary>
		new UInt32 GetOperState_DeletionTimestamp();
		new void SetOperState_DeletionTimestamp(UInt32 argValue);
		new UInt32 GetOperState_TouchTimestamp();
		new void SetOperState_TouchTimestamp(UInt32 argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
		new void SetOperState_Violations([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
		new void SetOperState_vSharedUnion([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
		new void SetOperState_SharedUnionOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// The three linked-list getters (VNext, VPrev, VTail) come before GetProperty_3DData, and
		/// their setters come after it. Grouping each getter with its setter would move slots and
		/// break the layout.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		new Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
		[return: MarshalAs(UnmanagedType.Interface)]
		new Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
		[return: MarshalAs(UnmanagedType.Interface)]
		new Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
		[return: MarshalAs(UnmanagedType.Interface)]
		new AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
		new void SetProperty_VNext([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		new void SetProperty_VPrev([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		new void SetProperty_VTail([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new Datalib0_intf.IGroupImplementation GetOperState_vNet();
		new void SetOperState_vNet([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		new Int32 GetOperState_UnionIndex();
		new void SetOperState_UnionIndex(Int32 argValue);
		new UInt32 GetOperState_CreationTimestamp();
		new void SetOperState_CreationTimestamp(UInt32 argValue);
		new RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
		new void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool Get_KeepoutEnabled();
		/// <summary>
		/// The expression results are indexed by Int32. Set writes a one-byte bool.
		/// </summary>
		new void ExpressionResults_Set(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
		/// <summary>
		/// Get has two separate one-byte results: the returned bool and the out
		/// argExpressionResult. For an out parameter, nothing is sent in and only the callee's
		/// written byte is copied back.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		new bool ExpressionResults_Get(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool ExpressionResults_Clear();
		new void SwapLayerPairsForCustomMaskLayers();
		new void Export_ToParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		new void Import_FromParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		new void Init([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		/// <summary>
		/// BeginModify, EndModify, CancelModify and EndCancelModify each have a Check-prefixed
		/// variant with the same parameter types. EndCancelModify's two bools arrive in the order
		/// finish, then pop.
		/// </summary>
		new void BeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		/// <summary>
		/// The event data is an IntPtr passed through unchanged. The marshaller attaches no type or
		/// size to it, so both sides must agree on what it points to.
		/// </summary>
		new void EndModify([In] IntPtr argEventData);
		new void CancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		new void EndCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		new void CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		new void CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		new void CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		new void CheckEndModify([In] IntPtr argEventData);
		[return: MarshalAs(UnmanagedType.Interface)]
		new Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
		new RT_PCB.TViewableObjectID GetState_ViewableObjectID();
		new void SetState_Default();
		/// <summary>
		/// The location is available both as one TCoordPointWrapper and as separate x and y ints.
		/// C# is case-sensitive, so managed callers must write Getstate_x and Setstate_x exactly as
		/// declared, although native callers see only slot numbers.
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
		/// Each bounding-rectangle variant uses the same four ref ints for low and high corners.
		/// The _OnLayer variant also takes a layer and returns a one-byte bool alongside the
		/// written coordinates.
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
		/// The graphical interface is passed as an object marshalled as IUnknown. Import_FromUser
		/// and Import_FromUser_Execute share this signature and both return a TChangeScope, with
		/// PreProcess and PostProcess taking no arguments around them in slot order.
		/// </summary>
		new RT_PCB.TChangeScope Import_FromUser([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
		new void Import_FromUser_PreProcess();
		new RT_PCB.TChangeScope Import_FromUser_Execute([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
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
		/// <summary>
		/// Primary-warehouse registration takes no argument. Spatial-warehouse registration and its
		/// cancellation each take the board as an interface pointer.
		/// </summary>
		new void On_RegisterWithPrimaryWarehouse();
		new void On_CancelPrimaryWarehouseRegistration();
		new void On_RegisterWithSpatialWarehouse([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		new void On_CancelSpatialWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		/// <summary>
		/// A ref interface parameter passes a pointer to the caller's pointer. The callee may store
		/// a different collection there, so after the call the caller's variable can refer to
		/// another object than the one passed in.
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
		/// The search location goes in by value and the found coordinate or index comes back
		/// through ref ints, which are also sent in. The one-byte bool return is a separate result
		/// from these written values.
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
		new bool SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// MoveByXY, FastMoveByXY and MoveToXY all take two ints, and rotation angles are doubles.
		/// Calls that share a signature are told apart only by slot.
		/// </summary>
		new void FreeRotate(int argx, int argy);
		new void MoveByXY(int argx, int argy);
		new void FastMoveByXY(int argx, int argy);
		new void MoveToXY(int argx, int argy);
		new void SetState_RotateBy(double argRotationAngle);
		/// <summary>
		/// SwapToOtherSide and Mirror have identical signatures. The compiler will not catch one
		/// used in place of the other, and exchanging their lines would silently exchange what
		/// native callers invoke.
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
		new bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
		new void ResetIndex();
		[return: MarshalAs(UnmanagedType.BStr)]
		new string GetState_ShortDescriptorString();
		/// <summary>
		/// The parameter import and export methods exchange an IParameterList interface pointer.
		/// Version3 export alone returns a one-byte bool, while the plain, Version4, Version6 and
		/// Version7 exports return nothing.
		/// </summary>
		new void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		new void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		new void Import_FromParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		new void Export_ToParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		new void Import_FromParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		new void Export_ToParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		new void Import_FromParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		new void Export_ToParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		new int RequiredParamterSpace();
		new void Import_FromParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool Export_ToParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// ApplyPadTransformation returns an interface pointer and takes a one-byte bool.
		/// RevertPadTransformation, in the next slot, takes no arguments.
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
		/// MaskExpansion returns an int per mask layer. HasMaskExpansion gives a one-byte bool for
		/// the same layer argument, and HasPasteMaskExpansion and HasSolderMaskExpansion below take
		/// no layer at all.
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
		/// The touching container is passed in as an interface pointer that the callee receives,
		/// not replaces, followed by two one-byte bools in the order last-state, then
		/// vias-as-tracks.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In][MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
		new void GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
		new void SetState_Board([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		/// <summary>
		/// The Calculated getters return plain ints, except Topology and PowerPlaneConnectStyle,
		/// which return enum values, and PasteMaskEnabled, which returns a one-byte bool.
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
		/// The two conversions run in opposite directions: a double percentage to an int expansion,
		/// and an int expansion to a double percentage, both for a given layer.
		/// </summary>
		new int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
		new double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_Selected();
		/// <summary>
		/// SetProperty_Selected and SetSelectedBitField both take one bool but occupy different
		/// slots, so a call cannot be redirected by swapping names.
		/// </summary>
		new void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
		new void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool DisplayOnHiddenLayers();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool PrimUsed();
		new void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
		/// <summary>
		/// DRCError's setter is named SetRealTimeDRCError. IsGroup, IsSmartUnion, IsElectricalPrim
		/// and DisplayOnHiddenLayers in this block have getters only.
		/// </summary>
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
		/// <summary>
		/// The test-point and tenting flags come as Top and Bottom pairs, each getter directly
		/// followed by its setter. Swap methods for assembly and fabrication test points and for
		/// tenting appear later as argument-less calls.
		/// </summary>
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
		/// IsSaveable takes the target file format version as an enum value passed by value.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
		new UInt32 GetHighLightColor();
		/// <summary>
		/// The logical net, component and polygon are returned as group interfaces. The
		/// differential pair is returned as a primitive interface instead.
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
		/// <summary>
		/// HandleNeeded, CreateHandle and DestroyHandle sit in consecutive slots. The handle's
		/// string form is read through GetState_Handle, which returns a BSTR.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		new bool HandleNeeded();
		new void CreateHandle();
		new void DestroyHandle();
		new void ResetUniqueIds();
		new void ResetGuids();
		/// <summary>
		/// The bool enable and UInt32 colour match the types of the preview-colour accessors, and
		/// the float opacity matches PreviewOpacity. Five more int and float values follow in this
		/// fixed order.
		/// </summary>
		new void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, UInt32 argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
		new void GatherConnectedNets([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
		new void SwapAssemblyTestPoint();
		new void SwapFabricationTestPoint();
		new void SwapTenting();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool HasOwnPropertiesDialog();
		[return: MarshalAs(UnmanagedType.Interface)]
		new RT_PCB.IPCB_LayerSet GetForbiddenLayers();
		new RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
		/// <summary>
		/// TryReplaceLayerByKind and TryReplaceLayerByKindMap take the board last and return a
		/// one-byte bool. TryReplaceLayerByLayer takes the board first and returns nothing, so
		/// argument order differs within this group.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		new bool TryReplaceLayerByKind([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool TryReplaceLayerByKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		new void TryReplaceLayerByLayer([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
		new void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
		[return: MarshalAs(UnmanagedType.Interface)]
		new PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
		new void ApplyPadSpecificProperties([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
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
		new void ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		new void HandleBeforeClear();
		new void HandleClear();
		/// <summary>
		/// Keepout restrictions cross as a TKeepoutRestrictionsSet value here. They are also
		/// imported and exported through an IParameterList, and ConvertToKeepoutPrim and
		/// ConvertKeepoutToPrim each return a one-byte bool.
		/// </summary>
		new void Import_KeepoutRestrictions([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		new void Export_KeepoutRestrictions([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool ConvertToKeepoutPrim();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool ConvertKeepoutToPrim();
		new void SetKeepoutPrimDefaultValues([In] RT_PCB.TKeepoutRestrictionsSet argRestrictions);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsPrimitiveInKeepoutRestriction([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		/// <summary>
		/// The X1, X2, Y1 and Y2 accessors use ints, while Area and Rotation use doubles.
		/// RectHeight and RectWidth have getters only.
		/// </summary>
		new int GetProperty_X1();
		new void SetProperty_X1([In] int argValue);
		new int GetProperty_X2();
		new void SetProperty_X2([In] int argValue);
		new int GetProperty_Y1();
		new void SetProperty_Y1([In] int argValue);
		new int GetProperty_Y2();
		new void SetProperty_Y2([In] int argValue);
		new double GetProperty_Area();
		new void SetProperty_Area([In] double argValue);
		new double GetProperty_Rotation();
		new void SetProperty_Rotation([In] double argValue);
		new int GetProperty_RectHeight();
		new int GetProperty_RectWidth();
		/// <summary>
		/// The native rectangle is set from four by-value ints and read back through four ref ints
		/// in the same low-X, low-Y, high-X, high-Y order.
		/// </summary>
		new void SetState_NativeRectangle(int argLowX, int argLowY, int argHighX, int argHighY);
		new void GetState_NativeRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		new RT_PCB.TSmartUnionObjectType GetProperty_UnionType();
		new void SetProperty_UnionType([In] RT_PCB.TSmartUnionObjectType argValue);
		new RT_PCB.TCoordPointWrapper GetProperty_Size();
		new void SetProperty_Size([In] RT_PCB.TCoordPointWrapper argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new AbstractContainer_intf.IContainerImplementation GetProperty_Primitives();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_ShowUnionShape();
		new void SetProperty_ShowUnionShape([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The alignment getter has no setter in this block. The matching setter is
		/// SetState_Alignment, declared much further down.
		/// </summary>
		new RT_PCB.TSmartUnionAlignmentType GetProperty_Alignment();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_ExpansionEnabled();
		new void SetProperty_ExpansionEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_RotationHandleEnabled();
		new void SetProperty_RotationHandleEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_UseMiddleHandles();
		new void SetProperty_UseMiddleHandles([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		new int GetProperty_RotationHandleOffset();
		new void SetProperty_RotationHandleOffset([In] int argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_AutoDeregisterable();
		new void SetProperty_AutoDeregisterable([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		new RT_PCB.TCoordPointWrapper GetProperty_PlaceHolderLocation();
		new void SetProperty_PlaceHolderLocation([In] RT_PCB.TCoordPointWrapper argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_Mirror();
		new void SetProperty_Mirror([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The rotation centre can be read as one TCoordPointWrapper here, or through two ref ints
		/// in a slot declared later.
		/// </summary>
		new RT_PCB.TCoordPointWrapper GetState_RotationCenter();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetState_SharedPrimitives();
		new void DoDraw([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		new void Invalidate();
		new void Refresh();
		/// <summary>
		/// AddLine, AddArc, AddText and CreateText each return the new object as an interface
		/// pointer. AddArc's two angles are doubles.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		new Trackobj_intf.ITrackImplementation AddLine(int argx1, int argy1, int argx2, int argy2, int argLineWidth, [MarshalAs(UnmanagedType.I1)] bool argRelative);
		[return: MarshalAs(UnmanagedType.Interface)]
		new Arcobj_intf.IArcImplementation AddArc(int argCx, int argCy, int argRadius, int argLineWidth, double argngle1, double argngle2);
		[return: MarshalAs(UnmanagedType.Interface)]
		new Textobj_intf.ITextImplementation AddText([In] RT_PCB.TCoordRectWrapper argRect, [In][MarshalAs(UnmanagedType.BStr)] string argValue, [In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate, RT_PCB.TTextAlignment argAlignment);
		/// <summary>
		/// The three AddText overloads occupy three consecutive slots. In the second and third,
		/// argTextSize is passed by ref and whatever the callee writes replaces the caller's
		/// variable.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		new Textobj_intf.ITextImplementation AddText(int argx1, int argy1, [In][MarshalAs(UnmanagedType.BStr)] string argString, [In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTextSettings, int argTextWidth, int argTextHeight, ref RT_PCB.TCoordPointWrapper argTextSize, [MarshalAs(UnmanagedType.I1)] bool argDoNotDraw);
		[return: MarshalAs(UnmanagedType.Interface)]
		new Textobj_intf.ITextImplementation AddText(int argx1, int argy1, [In][MarshalAs(UnmanagedType.BStr)] string argString, [In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTextSettings, ref RT_PCB.TCoordPointWrapper argTextSize, [MarshalAs(UnmanagedType.I1)] bool argDoNotDraw, [MarshalAs(UnmanagedType.I1)] bool argIsBold);
		/// <summary>
		/// Both CalculateTextRect overloads return a TCoordRectWrapper. One measures an existing
		/// text object, and the other measures a location, a string and a template.
		/// </summary>
		new RT_PCB.TCoordRectWrapper CalculateTextRect([In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText);
		new RT_PCB.TCoordRectWrapper CalculateTextRect([In] RT_PCB.TCoordPointWrapper argLocation, [In][MarshalAs(UnmanagedType.BStr)] string argText, [In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate);
		[return: MarshalAs(UnmanagedType.Interface)]
		new Textobj_intf.ITextImplementation CreateText([In] RT_PCB.TCoordPointWrapper argLocation, [In][MarshalAs(UnmanagedType.BStr)] string argValue, [In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate);
		new void FreePrimitives();
		/// <summary>
		/// Group-warehouse registration takes the primitive, while board registration and
		/// unregistration take the board, each as an interface pointer.
		/// </summary>
		new void RegisterWithGroupWarehouse([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		new void CancelGroupWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		new void RegisterOnBoard([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		new void UnRegisterFromBoard([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		new RT_PCB.TCoordPointWrapper GetState_BasePoint();
		[return: MarshalAs(UnmanagedType.Interface)]
		new Datalib0_intf.IPrimitiveImplementation GetState_Placeholder();
		new void NotifyPrimitiveMove(int argx, int argy, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		new void SetState_PrimitivesLocked([MarshalAs(UnmanagedType.I1)] bool argLocked);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetState_PrimitivesLocked();
		/// <summary>
		/// The three GetState_RotationHandle overloads return one point, write two ref ints, or
		/// write four ref ints. Each overload has its own slot.
		/// </summary>
		new RT_PCB.TCoordPointWrapper GetState_RotationHandle();
		new void GetState_RotationHandle(ref int argPntX, ref int argPntY);
		new void GetState_RotationHandle(ref int argPntX, ref int argPntY, ref int argPnt1X, ref int argPnt1Y);
		new void GetState_RotationCenter(ref int argPntX, ref int argPntY);
		/// <summary>
		/// FromString receives a BSTR copied from the caller's string. A null string arrives as a
		/// null BSTR.
		/// </summary>
		new void FromString([In][MarshalAs(UnmanagedType.BStr)] string argStr);
		new void UpdateDynamicDrawPrimitives();
		new void MoveByPlaceHolder();
		new void UpdateBoundingRect();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetState_Valid();
		new void SetState_Alignment([In] RT_PCB.TSmartUnionAlignmentType argValue);
		new int GetState_MaxHeight();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsAccessible(RT_PCB.TEditingAction argAction);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsClearAllowedFor([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsRigid();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool Owns([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		new void RebuildAfterLoad();
		/// <summary>
		/// The callback crosses as an interface pointer. A managed IPrimitiveEnumCallBack passed
		/// here is reached from native code through a COM-callable wrapper. The same bool flag also
		/// appears in CreateGroup.
		/// </summary>
		new void EnumObjects([MarshalAs(UnmanagedType.I1)] bool argAddSmartUnions, [In][MarshalAs(UnmanagedType.Interface)] PrimitiveEnumCallBack_intf.IPrimitiveEnumCallBack argCallback);
		new void DeleteObjectsFromUnion();
		new void CollectObjectsToUnionFromBoard();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool AllowSelectPrimsInUnion();
		new void ExplodeToPrimtives([MarshalAs(UnmanagedType.I1)] bool argResetUnion);
		/// <summary>
		/// PlaceInSelection accepts either a selected-objects interface or a group interface, each
		/// in its own slot. RemoveFromSelection accepts only the group form.
		/// </summary>
		new void PlaceInSelection([In][MarshalAs(UnmanagedType.Interface)] TSelectedObjectsClass_intf.ISelectedObjectsImplementation argSelectionGroup);
		new void PlaceInSelection([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argSelectionGroup);
		new void RemoveFromSelection([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argSelectionGroup);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsPrimitiveValidForUnion([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool EditingHandlesEnabled();
		[return: MarshalAs(UnmanagedType.Interface)]
		new Datalib0_intf.IGroupImplementation CreateGroup([MarshalAs(UnmanagedType.I1)] bool argAddSmartUnions);
		new void Dissolve();
		/// <summary>
		/// The related union IDs come back as an integer-array interface rather than a marshalled
		/// managed array.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		new StdTypesArray_intf.IDynIntegerArray GetRelatedUnionIDs();
		new void Remove();
		/// <summary>
		/// RemoveFromBoard takes a TRemoveMode from ReuseBlockDefs by value. Remove and
		/// UpdateToLatest take no arguments.
		/// </summary>
		new void RemoveFromBoard(ReuseBlockDefs.TRemoveMode argMode);
		new void UpdateToLatest();
		/// <summary>
		/// Designator, PCBLayout and SourceUniqueID are exchanged as BSTR strings. Dissolved is a
		/// one-byte bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		new string GetProperty_Designator();
		new void SetProperty_Designator([In][MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_Dissolved();
		new void SetProperty_Dissolved([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new object GetProperty_Info();
		new void SetProperty_Info([In][MarshalAs(UnmanagedType.Interface)] object argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		new string GetProperty_PCBLayout();
		new void SetProperty_PCBLayout([In][MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		new string GetProperty_SourceUniqueID();
		new void SetProperty_SourceUniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);
	}
}
