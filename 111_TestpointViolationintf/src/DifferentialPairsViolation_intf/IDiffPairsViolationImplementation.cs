/*
 * Declares a COM-visible interface through which native and managed code reach one object. The
 * object has board-primitive state (layer, mask, selection and group values), a modification
 * bracket, geometry and hit queries, and parameter-list import and export. It also links to a
 * rule, two primitives plus further involved primitives, and per-layer display polygons. Because
 * the layout is IUnknown-based, callers bind by vtable slot, and the slots come only from the
 * members declared in this body, in written order. Marshaling attributes fix the wire form of each
 * value: one-byte booleans, BSTR strings, COM interface pointers, and IntPtr handles that pass
 * through unconverted.
 */
using System;
using System.Runtime.InteropServices;
using BaseCustomDrawViolation_intf;
using GenericViolation_intf;
using AbstractViolation_intf;
using PCBDataModel.Interfaces.Primitive;
using Datalib0_intf;
using ContainedObject_intf;
using BaseImplementation_intf;
using AbstractContainer_intf;
namespace DifferentialPairsViolation_intf
{

	/// <summary>
	/// With InterfaceIsIUnknown there is no IDispatch, so clients cannot call these members by
	/// name. The first declared member takes the slot right after QueryInterface, AddRef and
	/// Release. Inserting, removing or reordering any member shifts every later slot, so native
	/// code built against the earlier layout would call the wrong method under the same IID given
	/// in the Guid attribute.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComVisible(true)]
	[Guid("3deede72-1ebd-584a-b9a5-9b9ca1febd2d")]
	public interface IDiffPairsViolationImplementation : ICenteredCustomDrawnViolationImplementation, IBaseCustomDrawnViolationImplementation, IViolationImplementation, IAbstractViolationImplementation, IPrimitiveImplementation, IContainedObjectImplementation, IBaseImplementation
	{
		/// <summary>
		/// The pointer crosses as a raw IntPtr, so the marshaler applies no conversion or reference
		/// counting, and IntPtr.Zero arrives as a null pointer. Its lifetime is whatever the
		/// implementation gives it; SetNativeWrapper and the argDestroyNativeWrapper flag of
		/// DoDispose are the other members here that deal with it.
		/// </summary>
		IntPtr GetOrCreateNativeWrapper();

		/// <summary>
		/// Declared void, but exposed to COM without PreserveSig it still returns an HRESULT. An
		/// exception thrown by the managed implementation reaches the native caller as a failing
		/// HRESULT instead of crossing the boundary. The same holds for every member below, with
		/// any declared return value carried as a trailing out parameter.
		/// </summary>
		void SetNativeWrapper(IntPtr argValue);

		/// <summary>
		/// UnmanagedType.Interface on an object return sends an IUnknown pointer, and under COM
		/// rules the caller receives a reference it must release. A null object comes back as a
		/// null pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
	    object GetOrCreateManagedWrapper();

		/// <summary>
		/// Under COM rules the incoming IUnknown is only borrowed for the call. An implementation
		/// that keeps it past return needs its own reference, which the runtime callable wrapper
		/// holds on the managed side.
		/// </summary>
		void SetManagedWrapper([In]
		[MarshalAs(UnmanagedType.Interface)]
		object argValue);

		/// <summary>
		/// UnmanagedType.I1 sends the flag as a single byte, zero for false and one for true.
		/// Without it, default Boolean marshaling uses a four-byte Win32 BOOL, and a caller passing
		/// one byte would leave the upper bytes undefined. Every bool in this interface carries the
		/// same attribute, so all share the one-byte form.
		/// </summary>
		void DoDispose([MarshalAs(UnmanagedType.I1)]
		bool argDestroyNativeWrapper);

		/// <summary>
		/// Returned as an IContainedObjectImplementation pointer, so the native caller gets that
		/// interface without a QueryInterface. PushSelfOnly, PushState, PopState and ClearLastState
		/// below return nothing, so this is the only LastState-named member that hands a value
		/// back.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IContainedObjectImplementation GetProperty_LastState();

		/// <summary>
		/// The node handle is stored and returned as an opaque IntPtr that the interface has no way
		/// to validate. A pointer set here must stay valid for as long as any caller may read it
		/// back.
		/// </summary>
		IntPtr GetProperty_vQuadTreeNode();

		void SetProperty_vQuadTreeNode([In] IntPtr argValue);

		/// <summary>
		/// TCopyMode crosses as its underlying integer, so the marshaler does not reject a value
		/// outside the defined members. The returned interface is a counted reference owned by the
		/// caller.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

		/// <summary>
		/// Unlike Replicate, here the caller supplies the destination as an [In] interface pointer.
		/// The callee cannot replace that pointer; it can only change the object through that
		/// object's own members.
		/// </summary>
		void CopyTo([In]
		[MarshalAs(UnmanagedType.Interface)]
		IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

		void PushSelfOnly();

		/// <summary>
		/// Push and pop are separate slots with no return value, so nothing in the signatures
		/// reports whether a pop had a matching push. Failures surface only as HRESULTs.
		/// </summary>
		void PushState(RT_PCB.TCopyMode argCopyMode);

		void PopState();

		void ClearLastState();

		/// <summary>
		/// Results come back through four by-reference ints, each passed as a pointer to a 32-bit
		/// integer the callee writes; the callee can also see whatever the caller stored there
		/// first. The same four-pointer shape recurs in the other bounding-rectangle queries below,
		/// while Get_BoundingRectangle returns one TCoordRectWrapper instead.
		/// </summary>
		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

		/// <summary>
		/// The parameterless overload and the IPCBDM_Primitive overload each occupy their own slot,
		/// in this order. A type library exported from this interface gives the later one a
		/// decorated name, since COM has no overloading.
		/// </summary>
		void InitAfterCreation();

		void InitAfterCreation([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPCBDM_Primitive argDMPrimitive);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetInstance_OwnerBoard();

		void SetInstance_OwnerBoard([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argValue);

		Guid GetGuid();

		void SetGuid([In] Guid argGuid);

		/// <summary>
		/// The three masks differ in width (16, 8 and 16 bits), matching GetBitField1,
		/// GetState_BitField2 and GetState_BitField3 below. A wider value must be narrowed first:
		/// an int holding 0x1FF cast to byte for SetBitField2 gives 0xFF unchecked and throws
		/// OverflowException in a checked context.
		/// </summary>
		void SetBitField1(ushort argMask);

		void SetBitField2(byte argMask);

		void SetBitField3(ushort argMask);

		/// <summary>
		/// The memory index is a plain 32-bit int with no range fixed by the signature.
		/// SetProperty_InSelectionMemory takes the same index followed by the one-byte value.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory(int argMemoryIndex);

		void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)]
		bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsPreRoute();

		void SetProperty_IsPreRoute([In]
		[MarshalAs(UnmanagedType.I1)]
		bool argValue);

		/// <summary>
		/// DanglingEnd1 and DanglingEnd2 are declared as two getters followed by two setters, not
		/// as interleaved pairs, and that grouping is part of the slot order.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd1();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd2();

		void SetProperty_DanglingEnd1([In]
		[MarshalAs(UnmanagedType.I1)]
		bool argValue);

		void SetProperty_DanglingEnd2([In]
		[MarshalAs(UnmanagedType.I1)]
		bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowDashedDraw();

		void SetProperty_ForceHollowDashedDraw([In]
		[MarshalAs(UnmanagedType.I1)]
		bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowHatchedDraw();

		void SetProperty_ForceHollowHatchedDraw([In]
		[MarshalAs(UnmanagedType.I1)]
		bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_WasInBoard();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InBackground();

		void SetProperty_InBackground([In]
		[MarshalAs(UnmanagedType.I1)]
		bool argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

		void SetState_LayerKindMap([In]
		[MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IMechanicalLayerKindMap argValue);

		/// <summary>
		/// GetBitField1 has no GetState_ prefix while the other two bit-field getters do. Callers
		/// must use the names as declared; the widths match the setters above.
		/// </summary>
		ushort GetBitField1();

		byte GetState_BitField2();

		ushort GetState_BitField3();

		/// <summary>
		/// IndexForSave is a signed 32-bit int, while vIndex and vTag are 16-bit unsigned and range
		/// only from 0 to 65535. A larger int must be narrowed before it reaches SetState_vIndex or
		/// SetState_vTag.
		/// </summary>
		int GetState_IndexForSave();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_InDRCCheck();

		uint GetState_LocalUniqueID();

		ushort GetState_vIndex();

		ushort GetState_vTag();

		void SetState_IndexForSave([In] int argValue);

		void SetState_vIndex([In] ushort argValue);

		void SetState_vTag([In] ushort argValue);

		void SetState_InDRCCheck([In]
		[MarshalAs(UnmanagedType.I1)]
		bool argValue);

		/// <summary>
		/// Mask expansion appears twice, as the Direct getters and setters here and as the
		/// unsuffixed set further down, each in its own slots. The signatures do not say how the
		/// two relate, so callers choose by name.
		/// </summary>
		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

		void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

		int GetState_PasteMaskManualExpansionDirect();

		void SetState_PasteMaskManualExpansionDirect([In] int argValue);

		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

		void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

		int GetState_SolderMaskManualExpansionDirect();

		void SetState_SolderMaskManualExpansionDirect([In] int argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCBDM_Primitive GetProperty_DMPrimitive();

		/// <summary>
		/// Expansions are signed 32-bit ints, so negative values pass through the signature. Modes
		/// cross as the underlying integer of TMaskExpansionMode.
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
		/// Seven Enabled getters form one block, followed by seven setters in the same order:
		/// plain, Direct, vNet, vPolygon, vComponent, vCoordinate, vDimension. The slot layout
		/// depends on both blocks staying as written.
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

		void SetProperty_Enabled([In]
		[MarshalAs(UnmanagedType.I1)]
		bool argValue);

		void SetProperty_Enabled_Direct([In]
		[MarshalAs(UnmanagedType.I1)]
		bool argValue);

		void SetProperty_Enabled_vNet([In]
		[MarshalAs(UnmanagedType.I1)]
		bool argValue);

		void SetProperty_Enabled_vPolygon([In]
		[MarshalAs(UnmanagedType.I1)]
		bool argValue);

		void SetProperty_Enabled_vComponent([In]
		[MarshalAs(UnmanagedType.I1)]
		bool argValue);

		void SetProperty_Enabled_vCoordinate([In]
		[MarshalAs(UnmanagedType.I1)]
		bool argValue);

		void SetProperty_Enabled_vDimension([In]
		[MarshalAs(UnmanagedType.I1)]
		bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DynamicDraw();

		void Set_DynamicDraw([In]
		[MarshalAs(UnmanagedType.I1)]
		bool argValue);

		/// <summary>
		/// The string returns as a BSTR allocated by the marshaler, which the native caller frees
		/// with SysFreeString. A null string maps to a null BSTR, and because a BSTR carries its
		/// length, embedded null characters survive the crossing.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_UniqueID();

		/// <summary>
		/// For an [In] BSTR argument the marshaler builds a managed string for the call, and the
		/// caller keeps ownership of its own BSTR.
		/// </summary>
		void SetProperty_UniqueID([In]
		[MarshalAs(UnmanagedType.BStr)]
		string argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DrawAsPreview();

		void Set_DrawAsPreview([In]
		[MarshalAs(UnmanagedType.I1)]
		bool argValue);

		double GetState_PropagationDelay();

		void SetState_PropagationDelay([In] double argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsEmbeddedComponentCavity();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetState_PadOwner();

		void SetState_PadOwner([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argValue);

		RT_PCB.TObjectId GetInstance_ObjectID();

		/// <summary>
		/// The SetQueuedForRedraw parameter has no [In] attribute, unlike most setters here. For a
		/// by-value one-byte bool this changes nothing, since by-value parameters default to in.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetQueuedForRedraw();

		void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)]
		bool argValue);

		/// <summary>
		/// TV7_LayerWrapper is passed and returned by value as a structure, so the callee works on
		/// its own copy.
		/// </summary>
		RT_PCB.TV7_LayerWrapper GetInstance_Layer();

		void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsModified();

		uint GetDRCErrorColor();

		RT_PCB.TDRCState GetDRCState();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskEnabled();

		void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)]
		bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualEnabled();

		void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)]
		bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskUsePercent();

		void SetState_PasteMaskUsePercent([In]
		[MarshalAs(UnmanagedType.I1)]
		bool argValue);

		/// <summary>
		/// Percentages are doubles, while expansions are ints.
		/// GetState_MaskExpansionFromPercentageOnLayer and
		/// GetState_MaskPercentageFromExpansionOnLayer below each take one form and return the
		/// other.
		/// </summary>
		double GetState_PasteMaskPercent();

		void SetState_PasteMaskPercent([In] double argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualUsePercent();

		void SetState_PasteMaskManualUsePercent([In]
		[MarshalAs(UnmanagedType.I1)]
		bool argValue);

		double GetState_PasteMaskManualPercent();

		void SetState_PasteMaskManualPercent([In] double argValue);

		/// <summary>
		/// Each OperState member from here through SharedUnionOwner comes as a getter immediately
		/// followed by its setter, so adding one half of a pair would shift all later slots.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetOperState_IsModifying();

		void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)]
		bool argValue);

		byte GetOperState_SelectionMemoryFlags();

		void SetOperState_SelectionMemoryFlags(byte argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_BackConnectedPrim();

		void SetOperState_BackConnectedPrim([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

		void SetOperState_ForwardConnectedPrim([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argValue);

		IntPtr GetOperState_ConnectiveNode();

		void SetOperState_ConnectiveNode(IntPtr argValue);

		/// <summary>
		/// PreviewColor is a 32-bit unsigned value and PreviewOpacity a four-byte float.
		/// SetState_Preview near the end takes the same two types among its eight arguments.
		/// </summary>
		uint GetOperState_PreviewColor();

		void SetOperState_PreviewColor(uint argValue);

		float GetOperState_PreviewOpacity();

		void SetOperState_PreviewOpacity(float argValue);

		/// <summary>
		/// Group references cross as IGroupImplementation interface pointers. A getter returns a
		/// counted reference the caller owns, a setter borrows its argument, and null crosses as a
		/// null pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vPolygon();

		void SetOperState_vPolygon([In]
		[MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vComponent();

		void SetOperState_vComponent([In]
		[MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vCoordinate();

		void SetOperState_vCoordinate([In]
		[MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vDimension();

		void SetOperState_vDimension([In]
		[MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vLibComponent();

		void SetOperState_vLibComponent([In]
		[MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation argValue);

		IntPtr GetOperState_FFPGAPin();

		void SetOperState_FFPGAPin(IntPtr argValue);

		int GetOperState_SubPolyIndex();

		void SetOperState_SubPolyIndex(int argValue);

		/// <summary>
		/// The timestamps are 32-bit unsigned values from 0 to 4294967295. Values above
		/// int.MaxValue need a uint on the managed side rather than a cast to int.
		/// </summary>
		uint GetOperState_DeletionTimestamp();

		void SetOperState_DeletionTimestamp(uint argValue);

		uint GetOperState_TouchTimestamp();

		void SetOperState_TouchTimestamp(uint argValue);

		/// <summary>
		/// The violations container is exchanged as an IContainerImplementation pointer: the getter
		/// hands back a counted reference and the setter borrows the one it is given.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IContainerImplementation GetOperState_Violations();

		void SetOperState_Violations([In]
		[MarshalAs(UnmanagedType.Interface)]
		IContainerImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

		void SetOperState_vSharedUnion([In]
		[MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_SharedUnion argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_SharedUnionOwner();

		void SetOperState_SharedUnionOwner([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argValue);

		/// <summary>
		/// VNext, VPrev and VTail are declared as three getters, then GetProperty_3DData, then the
		/// three setters. The 3D getter sitting between the two groups is part of the slot order.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetProperty_VNext();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetProperty_VPrev();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetProperty_VTail();

		/// <summary>
		/// The 3D data interface is named with its full namespace, which the using directives do
		/// not import.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

		void SetProperty_VNext([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argValue);

		void SetProperty_VPrev([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argValue);

		void SetProperty_VTail([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vNet();

		void SetOperState_vNet([In]
		[MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation argValue);

		/// <summary>
		/// UnionIndex and CreationTimestamp are OperState pairs declared after vNet rather than
		/// with the earlier OperState block, still as getter-then-setter pairs.
		/// </summary>
		int GetOperState_UnionIndex();

		void SetOperState_UnionIndex(int argValue);

		uint GetOperState_CreationTimestamp();

		void SetOperState_CreationTimestamp(uint argValue);

		/// <summary>
		/// TKeepoutRestrictionsSet is passed by value. Get_KeepoutEnabled below has no setter in
		/// this body.
		/// </summary>
		RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

		void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_KeepoutEnabled();

		/// <summary>
		/// Expression results are keyed by a 32-bit index. Set takes the index and a one-byte
		/// result, Get returns one byte and writes a second through a one-byte out pointer, and
		/// Clear returns a one-byte flag.
		/// </summary>
		void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)]
		bool argExpressionResult);

		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Clear();

		void SwapLayerPairsForCustomMaskLayers();

		void Export_ToParameters_CustomPadShape([In]
		[MarshalAs(UnmanagedType.Interface)]
		RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_CustomPadShape([In]
		[MarshalAs(UnmanagedType.Interface)]
		RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// Init takes the same IPCBDM_Primitive argument as the second InitAfterCreation overload
		/// but has its own slot.
		/// </summary>
		void Init([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPCBDM_Primitive argDMPrimitive);

		/// <summary>
		/// The modification members take their options as flags. The begin calls take
		/// argDoPushState, the cancel calls take argDoPopState, the combined calls add
		/// argDoFinishModify or argIsFinishModify, and the end calls take a raw argEventData
		/// pointer. Each Check variant below has the same parameter types as the member it mirrors.
		/// </summary>
		void BeginModify([In]
		[MarshalAs(UnmanagedType.I1)]
		bool argDoPushState);

		/// <summary>
		/// argEventData crosses as an unconverted pointer, with IntPtr.Zero passing null. The
		/// signature does not say what the pointer refers to.
		/// </summary>
		void EndModify([In] IntPtr argEventData);

		void CancelModify([In]
		[MarshalAs(UnmanagedType.I1)]
		bool argDoPopState);

		void EndCancelModify([In]
		[MarshalAs(UnmanagedType.I1)]
		bool argDoFinishModify, [In]
		[MarshalAs(UnmanagedType.I1)]
		bool argDoPopState);

		void CheckBeginModify([In]
		[MarshalAs(UnmanagedType.I1)]
		bool argDoPushState);

		void CheckCancelModify([In]
		[MarshalAs(UnmanagedType.I1)]
		bool argDoPopState);

		void CheckEndOrCancelModify([In]
		[MarshalAs(UnmanagedType.I1)]
		bool argIsFinishModify, [In]
		[MarshalAs(UnmanagedType.I1)]
		bool argDoPopState);

		void CheckEndModify([In] IntPtr argEventData);

		/// <summary>
		/// Takes the same copy mode as Replicate above but returns an IPrimitiveImplementation, in
		/// a separate slot.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

		RT_PCB.TViewableObjectID GetState_ViewableObjectID();

		void SetState_Default();

		RT_PCB.TCoordPointWrapper GetState_Location();

		/// <summary>
		/// Getstate_x, Getstate_y, Setstate_x and Setstate_y are lowercase as declared. COM callers
		/// bind by slot, but managed callers must match the case exactly.
		/// </summary>
		int Getstate_x();

		int Getstate_y();

		void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);

		void Setstate_x(int argx);

		void Setstate_y(int argy);

		/// <summary>
		/// The hit point is passed as two 32-bit coordinates by value, and the answer returns as
		/// one byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_StrictHitTest(int argHitX, int argHitY);

		int ViolationCount();

        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		/// <summary>
		/// Unlike the other bounding-rectangle queries, this one also returns a one-byte flag
		/// besides the four written coordinates, and takes the layer as a by-value wrapper.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ObjectIDString();

		/// <summary>
		/// The graphical interface goes in as an IUnknown pointer and a TChangeScope comes back.
		/// PreProcess, Execute and PostProcess below are separate slots: Execute has the same
		/// parameter and return type, and the other two take and return nothing.
		/// </summary>
		RT_PCB.TChangeScope Import_FromUser([In]
		[MarshalAs(UnmanagedType.Interface)]
		object argGraphicalInterface);

		void Import_FromUser_PreProcess();

		RT_PCB.TChangeScope Import_FromUser_Execute([In]
		[MarshalAs(UnmanagedType.Interface)]
		object argGraphicalInterface);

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

		void On_RegisterWithSpatialWarehouse([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argBoard);

		void On_CancelSpatialWarehouseRegistration([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argBoard);

		/// <summary>
		/// The collection is passed by reference as an interface pointer, so the callee gets a
		/// pointer to the caller's slot and may write back a different object. Under COM in-out
		/// rules the callee releases a pointer it replaces, and the new one arrives counted for the
		/// caller.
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
		/// Each closest query takes the probe location by value and writes its answer through the
		/// by-reference ints. The one-byte return value is separate from those written values.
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
		bool SetState_FromParameters([In]
		[MarshalAs(UnmanagedType.Interface)]
		RT_ParameterList.IParameterList argParameters);

		[return: MarshalAs(UnmanagedType.I1)]
		bool PrepareForParametricPlacement([In]
		[MarshalAs(UnmanagedType.Interface)]
		RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Coordinates and offsets here are signed 32-bit ints, so negative moves pass through.
        /// SetState_RotateBy and SetState_RotateAroundXY take their angles as doubles.
        /// </summary>
        void FreeRotate(int argx, int argy);

        void MoveByXY(int argx, int argy);

        void FastMoveByXY(int argx, int argy);

        void MoveToXY(int argx, int argy);

		void SetState_RotateBy(double argRotationAngle);

        /// <summary>
        /// The mirror members take the axis as a plain int, followed by a TMirrorOperation passed
        /// as its underlying integer.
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
		/// The parameter-list members come as an unversioned Import/Export pair, then pairs for
		/// versions 4, 6 and 7, with version 3 declared after RequiredParamterSpace. Of the
		/// Export_ToParameters members, only Export_ToParameters_Version3 returns a value, a
		/// one-byte flag.
		/// </summary>
		void Import_FromParameters([In]
		[MarshalAs(UnmanagedType.Interface)]
		RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters([In]
		[MarshalAs(UnmanagedType.Interface)]
		RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_Version4([In]
		[MarshalAs(UnmanagedType.Interface)]
		RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters_Version4([In]
		[MarshalAs(UnmanagedType.Interface)]
		RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_Version6([In]
		[MarshalAs(UnmanagedType.Interface)]
		RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters_Version6([In]
		[MarshalAs(UnmanagedType.Interface)]
		RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_Version7([In]
		[MarshalAs(UnmanagedType.Interface)]
		RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters_Version7([In]
		[MarshalAs(UnmanagedType.Interface)]
		RT_ParameterList.IParameterList argParameters);

		int RequiredParamterSpace();

		void Import_FromParameters_Version3([In]
		[MarshalAs(UnmanagedType.Interface)]
		RT_ParameterList.IParameterList argParameters);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Export_ToParameters_Version3([In]
		[MarshalAs(UnmanagedType.Interface)]
		RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// The flag is named argAplyExtendData as declared, and the call returns a primitive
		/// interface reference. RevertPadTransformation takes and returns nothing.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)]
		bool argAplyExtendData);

		void RevertPadTransformation();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRoom();

		RT_PCB.TObjectId GetState_ObjectIdUseOwner();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_LockedUseOwner();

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
		/// The container goes in as an [In] interface pointer the callee cannot replace, though it
		/// can change the container's contents through its own members. The two following flags
		/// travel as one byte each.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetTouchingTracksArcs([In]
		[MarshalAs(UnmanagedType.Interface)]
		IContainerImplementation argTouchingPrims, [In]
		[MarshalAs(UnmanagedType.I1)]
		bool argIsLastState, [In]
		[MarshalAs(UnmanagedType.I1)]
		bool argTreatViasAsTracks);

		void GetTouchedPadVia([In]
		[MarshalAs(UnmanagedType.Interface)]
		IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

		void SetState_Board([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argBoard);

		/// <summary>
		/// The calculated values come back as signed 32-bit ints, except topology and plane connect
		/// style, which are enums, and the paste-mask enabled flag, which is a single byte.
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

		int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

		double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

		/// <summary>
		/// Selected has two setters, SetProperty_Selected and SetSelectedBitField, each taking the
		/// same one-byte argument in a separate slot.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Selected();

		void SetProperty_Selected([MarshalAs(UnmanagedType.I1)]
		bool argB);

		void SetSelectedBitField([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool DisplayOnHiddenLayers();

		/// <summary>
		/// Most flags from here on are a bare-named getter followed by a Set-prefixed setter taking
		/// argB. DRCError pairs with SetRealTimeDRCError, while IsGroup, IsSmartUnion and
		/// IsElectricalPrim have no setter.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrimUsed();

		void SetPrimUsed([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool DRCError();

		void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool MiscFlag1();

		void SetMiscFlag1([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool MiscFlag2();

		void SetMiscFlag2([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool MiscFlag3();

		void SetMiscFlag3([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool EnableDraw();

		void SetEnableDraw([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Moveable();

		void SetMoveable([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetUserRouted();

		void SetUserRouted([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool TearDrop();

		void SetTearDrop([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTenting();

		void SetIsTenting([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTenting_Top();

		void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTenting_Bottom();

		void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsPasteEnabled_Top();

		void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsPasteEnabled_Bottom();

		void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTestPoint_Top();

		void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTestPoint_Bottom();

		void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsAssyTestPoint_Top();

		void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsAssyTestPoint_Bottom();

		void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsGroup();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsKeepout();

		void SetIsKeepout([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSmartUnion();

		[return: MarshalAs(UnmanagedType.I1)]
		bool AllowGlobalEdit();

		void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool PolygonOutline();

		void SetPolygonOutline([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool TempLocked();

		void SetTempLocked([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool InBoard();

		void SetInBoard([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool InPolygon();

		void SetInPolygon([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool InComponent();

		void SetInComponent([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool InNet();

		void SetInNet([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool InCoordinate();

		void SetInCoordinate([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool InDimension();

		void SetInDimension([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool InPolygonUnshelving();

		void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)]
		bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsElectricalPrim();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

		uint GetHighLightColor();

		/// <summary>
		/// The net, component and polygon lookups return group interfaces, but the
		/// differential-pair lookup returns IPrimitiveImplementation.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetLogicalNet();

		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetLogicalComponent();

		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetLogicalPolygon();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetLogicalDifferentialPair();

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
		/// Only argEnable carries a MarshalAs attribute. The other seven arguments are a 32-bit
		/// unsigned colour, a float opacity, two ints and three floats, all by value in the written
		/// order.
		/// </summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1)]
		bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

        /// <summary>
        /// The net list goes in as an [In] container pointer that cannot be replaced, so any data
        /// gathered has to go into that container through its own methods.
        /// </summary>
        void GatherConnectedNets([In]
		[MarshalAs(UnmanagedType.Interface)]
		IContainerImplementation argNetList);

		void SwapAssemblyTestPoint();

		void SwapFabricationTestPoint();

		void SwapTenting();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEqualTo([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argPrimitive);

		[return: MarshalAs(UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();

		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerSet GetForbiddenLayers();

		RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

		/// <summary>
		/// TryReplaceLayerByKind and TryReplaceLayerByKindMap take the map first and the board
		/// last, and return a one-byte flag. TryReplaceLayerByLayer takes the board first and a
		/// layers map second, and returns nothing.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKind([In]
		[MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argBoard);

		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKindMap([In]
		[MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IMechanicalLayerKindMap argLayerMap, [In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argBoard);

        void TryReplaceLayerByLayer([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argBoard, [In]
		[MarshalAs(UnmanagedType.Interface)]
		RT_PCB.ILayersMap argLayerMap);

		void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

		/// <summary>
		/// The geometric primitive interface is named with its full namespace, since only the
		/// Primitive namespace of the data model is imported.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

		[return: MarshalAs(UnmanagedType.I1)]
		bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

		void ApplyPadSpecificProperties([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argPad);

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
		/// The IProcPrimitive argument is an [In] interface pointer borrowed for the duration of
		/// the call.
		/// </summary>
		void ExpandPrimitive([In]
		[MarshalAs(UnmanagedType.Interface)]
		IProcPrimitive argProc);

		void HandleBeforeClear();

		void HandleClear();

		/// <summary>
		/// The rule is exchanged as an IPrimitiveImplementation, while GetRuleKind returns a
		/// TRuleKind value.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetRule();

		void SetRule([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argRule);

		RT_PCB.TRuleKind GetRuleKind();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Name();

		void SetProperty_Name([In]
		[MarshalAs(UnmanagedType.BStr)]
		string argValue);

		void DoCrossProbe();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsCustomDrawViolation();

		/// <summary>
		/// This suffixed member takes a group highlight manager and a one-byte masking flag. It is
		/// a separate slot from HighLight and DoHighlight, which take no arguments.
		/// </summary>
		void Highlight_IAbstractViolationImplementation([In]
		[MarshalAs(UnmanagedType.Interface)]
		HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [In]
		[MarshalAs(UnmanagedType.I1)]
		bool argMasking);

		void MakeViolationLayerCurrent();

		/// <summary>
		/// The rule set is passed [In] by reference, so the callee receives a pointer to the
		/// caller's structure instead of a copy, and the attribute marks it as input only.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsForAnyRuleKindInSet([In] ref RT_PCB.TRuleSet argRuleKindSet);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOriginalPrimitive([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argRelatedPRimitive);

		void ClearAndRemoveLinkFromRelatedPrimitive([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argPrimitive);

		void UnlinkPrimitive([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argPrimitive);

		void LinkToPrimitive([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argPrimitive);

		void FillHighlightParameters([In]
		[MarshalAs(UnmanagedType.Interface)]
		RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// Takes the rule and two primitives. InitAfterCreation_IDiffPairsViolationImplementation
		/// at the end takes the same three followed by a per-layer polygon wrapper, in its own
		/// slot.
		/// </summary>
		void InitAfterCreation_IViolationImplementation([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argRule, [In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argP1, [In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argP2);

		/// <summary>
		/// Primitive slots 1 and 2 appear in three member groups with separate vtable slots:
		/// GetPrimitive and SetPrimitive here, and GetState_Primitive and ReplacePrimitive further
		/// down. All of them return or take IPrimitiveImplementation.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetPrimitive1();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetPrimitive2();

		void SetPrimitive1([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argPrim);

		void SetPrimitive2([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argPrim);

		/// <summary>
		/// The custom rectangle is returned and set by value as TCoordRectWrapper. It is separate
		/// from GetBoundingRect and SetBoundingRect further down, which use the same type.
		/// </summary>
		RT_PCB.TCoordRectWrapper GetCustomRect();

		[return: MarshalAs(UnmanagedType.Interface)]
		IContainerImplementation GetInvolvedPrims();

		void SetCustomRect([In] RT_PCB.TCoordRectWrapper argValue);

		/// <summary>
		/// Waiver state is exposed as two one-byte getters plus a WaivedInfo getter and setter; no
		/// setter for the waived flag itself is declared.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsWaiveable();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsWaived();

		uint GetViolationColor();

		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();

		void SetWaivedInfo([In]
		[MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_WaivedViolationInfo argInfo);

		void SetState_Description([In]
		[MarshalAs(UnmanagedType.BStr)]
		string argValue);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_Description();

		/// <summary>
		/// The two sub-polygon indices are signed 32-bit ints, declared as two getters then two
		/// setters, apart from the OperState sub-polygon index earlier.
		/// </summary>
		int GetSubPolyIndex1();

		int GetSubPolyIndex2();

		void SetSubPolyIndex1(int argValue);

		void SetSubPolyIndex2(int argValue);

		void Init_IViolationImplementation();

		void UpdateDisplayForAssociatedPrimitives();

		/// <summary>
		/// The WithParams variant takes the two primitives explicitly as borrowed [In] pointers,
		/// while UpdateDisplayForAssociatedPrimitives above takes none.
		/// </summary>
		void UpdateDisplayForAssociatedPrimitivesWithParams([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argPrimitive1, [In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argPrimitive2);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsViolationUnary();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_SpecificDetailsString();

		void DoHighlight();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetPrimitiveDescription([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argPrimitive);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetPrimitiveKindDescription([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argPrimitive);

		void RemovePrimitiveFromViolation([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argPrimitive);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetState_Primitive1();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetState_Primitive2();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsValid();

		/// <summary>
		/// The comparison argument is typed as IViolationImplementation rather than this interface,
		/// so any object exposing that interface can be passed.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTheSameViolation([In]
		[MarshalAs(UnmanagedType.Interface)]
		IViolationImplementation argViolation);

		void ReplacePrimitive1([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argPrimitive);

		void ReplacePrimitive2([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argPrimitive);

		/// <summary>
		/// Adds to the same involved-primitive set named by GetInvolvedPrims above, which returns a
		/// container reference the caller owns.
		/// </summary>
		void AddInvolvedPrimitive([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argPrimitive);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsDirectlyConnectedPrimitive([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argPrimitive);

		RT_PCB.TCoordRectWrapper GetBoundingRect();

		void SetBoundingRect([In] RT_PCB.TCoordRectWrapper argValue);

		/// <summary>
		/// CircleRadius is a signed 32-bit int and Location a point wrapper, with both setters
		/// declared after both getters.
		/// </summary>
		int GetProperty_CircleRadius();

		RT_PCB.TCoordPointWrapper GetProperty_Location();

		void SetProperty_CircleRadius([In] int argValue);

		void SetProperty_Location([In] RT_PCB.TCoordPointWrapper argValue);

		/// <summary>
		/// The fourth argument is of the same type that GetProperty_ViolDisplayPolygons returns and
		/// SetProperty_ViolDisplayPolygons takes, so one wrapper object can be handed to any of
		/// them.
		/// </summary>
		void InitAfterCreation_IDiffPairsViolationImplementation([In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argRule, [In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argPrim1, [In]
		[MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation argPrim2, [In]
		[MarshalAs(UnmanagedType.Interface)]
		LayerHashWrapper_intf.ILayerToGPCPolygonWrapperImplementation argUncoupledPolys);

		/// <summary>
		/// The display polygons are exchanged as an interface reference: the getter returns a
		/// counted reference, and null crosses as a null pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerHashWrapper_intf.ILayerToGPCPolygonWrapperImplementation GetProperty_ViolDisplayPolygons();

		void SetProperty_ViolDisplayPolygons([In]
		[MarshalAs(UnmanagedType.Interface)]
		LayerHashWrapper_intf.ILayerToGPCPolygonWrapperImplementation argValue);
	}
}
