/*
 * Declares the COM-visible, IUnknown-based contract for a rule object that also carries the rule,
 * primitive, contained-object and base-implementation members it inherits, and ends with a
 * double-valued GetState_Maximum/SetState_Maximum pair. Callers on either side of the interop
 * boundary reach an implementation through vtable slots laid out in declaration order, so this
 * member list is also a binary layout: inserting, removing, reordering or retyping a member shifts
 * or breaks every later slot. Values cross the boundary through explicit marshaling rules: bool as
 * one byte, strings as BSTRs, objects as interface pointers, and IntPtr values passed through
 * untouched. Many members come as Get/Set pairs whose parameter widths must match the native side
 * exactly.
 */
using System;
using System.Runtime.InteropServices;
using BaseImplementation_intf;
using ContainedObject_intf;
using Coordinates_intf;
using Datalib0_intf;
using GenericViolation_intf;
using PCBRuleSystem.Interfaces.Rule;
using RT_ParameterList;
using AbstractContainer_intf;
using AdditionalPrimitive3DInformation_intf;
using RT_PCB;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.GeometricPrimitive;
using Rule_Abstract_intf;

namespace Rule_MaxSignalBaseValue_intf {
	/// <summary>
	/// The Guid is the interface identifier that QueryInterface matches, so changing it makes this
	/// a different interface to every existing client. InterfaceIsIUnknown gives a vtable-only
	/// interface with no IDispatch, so late-bound callers cannot invoke these members by name.
	/// </summary>
	[ComVisible(true), Guid("f97d6636-fbc5-575b-bb4b-99af529466be"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IRuleMaxSignalBaseValueImplementation : IRuleImplementation, IPrimitiveImplementation, IContainedObjectImplementation, IBaseImplementation {
		/// <summary>
		/// IntPtr values pass through without conversion or reference counting, so nothing in this
		/// declaration governs the lifetime of what such a pointer refers to.
		/// </summary>
		IntPtr GetOrCreateNativeWrapper();
		void SetNativeWrapper(IntPtr argValue);
		/// <summary>
		/// Applying UnmanagedType.Interface to object marshals it as a plain IUnknown pointer
		/// rather than the default VARIANT, and a null reference crosses as a null pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();
		/// <summary>
		/// The setter uses the same IUnknown-pointer marshaling as the getter above, so the two
		/// stay symmetric.
		/// </summary>
		void SetManagedWrapper([MarshalAs(UnmanagedType.Interface), In] object argValue);
		/// <summary>
		/// UnmanagedType.I1 overrides the COM default for bool, which is a two-byte VARIANT_BOOL.
		/// The native side must read and write a single byte here, where zero is false and any
		/// other value is true.
		/// </summary>
		void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
		[return: MarshalAs(UnmanagedType.Interface)]
		IContainedObjectImplementation GetProperty_LastState();
		/// <summary>
		/// The quad-tree node is exchanged as a raw pointer. The [In] on the setter adds nothing
		/// for a by-value IntPtr, but it keeps the marshaling explicit.
		/// </summary>
		IntPtr GetProperty_vQuadTreeNode();
		void SetProperty_vQuadTreeNode([In] IntPtr argValue);
		/// <summary>
		/// The copy-mode enum crosses as its underlying integer. This slot returns the
		/// contained-object interface and is separate from Replicate_IPrimitiveImplementation
		/// further down, which has its own slot and return type.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
		/// <summary>
		/// The target comes first and the copy mode second; the native slot must keep this
		/// positional order.
		/// </summary>
		void CopyTo([MarshalAs(UnmanagedType.Interface), In] IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
		void PushSelfOnly();
		void PushState(RT_PCB.TCopyMode argCopyMode);
		void PopState();
		void ClearLastState();
		/// <summary>
		/// Each ref int crosses as a pointer to a 32-bit integer, so the caller's current values go
		/// in and the callee's values come back. The low X, low Y, high X, high Y order is fixed
		/// positionally, and every other rectangle-filling method below uses the same order.
		/// </summary>
		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
		/// <summary>
		/// The two InitAfterCreation overloads occupy two separate consecutive slots. COM has no
		/// overloading by name, so a type library export has to give the second one a distinct
		/// decorated name while the vtable order stays as written.
		/// </summary>
		void InitAfterCreation();
		/// <summary>
		/// The nullable annotation on the parameter changes nothing in the marshaling; a null
		/// argument crosses as a null interface pointer.
		/// </summary>
		void InitAfterCreation([MarshalAs(UnmanagedType.Interface), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive? argDMPrimitive);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetInstance_OwnerBoard();
		void SetInstance_OwnerBoard([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argValue);
		/// <summary>
		/// Guid marshals as a 16-byte GUID by value, both as a return value and as the [In]
		/// argument of the setter.
		/// </summary>
		Guid GetGuid();
		void SetGuid([In] Guid argGuid);
		/// <summary>
		/// The three masks have fixed widths of 16, 8 and 16 bits, matching the getters further
		/// down (GetBitField1 as ushort, GetState_BitField2 as byte, GetState_BitField3 as ushort).
		/// Changing one width on only one side misaligns every later argument on the native stack.
		/// </summary>
		void SetBitField1(ushort argMask);
		void SetBitField2(byte argMask);
		void SetBitField3(ushort argMask);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory(int argMemoryIndex);
		void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsPreRoute();
		void SetProperty_IsPreRoute([MarshalAs(UnmanagedType.I1), In] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd1();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd2();
		void SetProperty_DanglingEnd1([MarshalAs(UnmanagedType.I1), In] bool argValue);
		void SetProperty_DanglingEnd2([MarshalAs(UnmanagedType.I1), In] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowDashedDraw();
		void SetProperty_ForceHollowDashedDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowHatchedDraw();
		void SetProperty_ForceHollowHatchedDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_WasInBoard();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InBackground();
		void SetProperty_InBackground([MarshalAs(UnmanagedType.I1), In] bool argValue);
		/// <summary>
		/// The layer-kind map crosses as an interface pointer in both directions, so getter and
		/// setter exchange an object reference, not a copy of its contents.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
		void SetState_LayerKindMap([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argValue);
		ushort GetBitField1();
		byte GetState_BitField2();
		ushort GetState_BitField3();
		/// <summary>
		/// Widths differ across this group: the save index is a signed 32-bit int, the local unique
		/// ID an unsigned 32-bit int, and vIndex and vTag 16-bit unsigned values. The setters below
		/// repeat the same widths.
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
		void SetState_InDRCCheck([MarshalAs(UnmanagedType.I1), In] bool argValue);
		/// <summary>
		/// The Direct variants and the plain paste and solder mask accessors further down are
		/// separate slots with matching types. Setters without [In] still marshal their value-type
		/// argument inward only, since that is the default for by-value parameters, so both sets
		/// cross the boundary the same way.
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
		PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive? GetProperty_DMPrimitive();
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
		/// The Enabled getter and the Direct, vNet, vPolygon, vComponent, vCoordinate and
		/// vDimension variants are distinct one-byte-bool slots. The setters below follow in the
		/// same order.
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
		void SetProperty_Enabled([MarshalAs(UnmanagedType.I1), In] bool argValue);
		void SetProperty_Enabled_Direct([MarshalAs(UnmanagedType.I1), In] bool argValue);
		void SetProperty_Enabled_vNet([MarshalAs(UnmanagedType.I1), In] bool argValue);
		void SetProperty_Enabled_vPolygon([MarshalAs(UnmanagedType.I1), In] bool argValue);
		void SetProperty_Enabled_vComponent([MarshalAs(UnmanagedType.I1), In] bool argValue);
		void SetProperty_Enabled_vCoordinate([MarshalAs(UnmanagedType.I1), In] bool argValue);
		void SetProperty_Enabled_vDimension([MarshalAs(UnmanagedType.I1), In] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DynamicDraw();
		void Set_DynamicDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);
		/// <summary>
		/// The unique ID crosses as a BSTR, a length-prefixed UTF-16 string, and a null string
		/// crosses as a null BSTR. Under COM rules the side that receives a returned BSTR owns it
		/// and frees it after conversion.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_UniqueID();
		void SetProperty_UniqueID([MarshalAs(UnmanagedType.BStr), In] string argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DrawAsPreview();
		void Set_DrawAsPreview([MarshalAs(UnmanagedType.I1), In] bool argValue);
		/// <summary>
		/// The propagation delay is an 8-byte double in both directions.
		/// </summary>
		double GetState_PropagationDelay();
		void SetState_PropagationDelay([In] double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsEmbeddedComponentCavity();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetState_PadOwner();
		void SetState_PadOwner([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argValue);
		RT_PCB.TObjectId GetInstance_ObjectID();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetQueuedForRedraw();
		void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// TV7_LayerWrapper is passed by value in both the getter and the setter, so its layout
		/// must match what the native slot expects.
		/// </summary>
		RT_PCB.TV7_LayerWrapper GetInstance_Layer();
		void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsModified();
		/// <summary>
		/// The DRC error color is a raw 32-bit unsigned value; its channel layout is not defined by
		/// this declaration.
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
		/// <summary>
		/// Writing [In] and MarshalAs as two attribute lists is equivalent to combining them in one
		/// list; the marshaling is the same as for the other bool setters.
		/// </summary>
		void SetState_PasteMaskUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// Paste mask percentages cross as 8-byte doubles, while the manual and expansion values
		/// above cross as 32-bit ints.
		/// </summary>
		double GetState_PasteMaskPercent();
		void SetState_PasteMaskPercent([In] double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualUsePercent();
		void SetState_PasteMaskManualUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		double GetState_PasteMaskManualPercent();
		void SetState_PasteMaskManualPercent([In] double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetOperState_IsModifying();
		void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
		byte GetOperState_SelectionMemoryFlags();
		void SetOperState_SelectionMemoryFlags(byte argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_BackConnectedPrim();
		void SetOperState_BackConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
		void SetOperState_ForwardConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		/// <summary>
		/// The connective node is another raw pointer slot with no reference counting.
		/// </summary>
		IntPtr GetOperState_ConnectiveNode();
		void SetOperState_ConnectiveNode(IntPtr argValue);
		uint GetOperState_PreviewColor();
		void SetOperState_PreviewColor(uint argValue);
		/// <summary>
		/// Preview opacity is a 4-byte float, unlike the double-valued percentages elsewhere; the
		/// native slot must use the same single-precision type.
		/// </summary>
		float GetOperState_PreviewOpacity();
		void SetOperState_PreviewOpacity(float argValue);
		/// <summary>
		/// Each group accessor exchanges a COM interface pointer to an IGroupImplementation;
		/// setting null crosses as a null pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vPolygon();
		void SetOperState_vPolygon([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vComponent();
		void SetOperState_vComponent([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vCoordinate();
		void SetOperState_vCoordinate([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vDimension();
		void SetOperState_vDimension([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vLibComponent();
		void SetOperState_vLibComponent([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		IntPtr GetOperState_FFPGAPin();
		void SetOperState_FFPGAPin(IntPtr argValue);
		int GetOperState_SubPolyIndex();
		void SetOperState_SubPolyIndex(int argValue);
		/// <summary>
		/// Deletion, touch and creation timestamps are 32-bit unsigned values; their units are not
		/// defined here.
		/// </summary>
		uint GetOperState_DeletionTimestamp();
		void SetOperState_DeletionTimestamp(uint argValue);
		uint GetOperState_TouchTimestamp();
		void SetOperState_TouchTimestamp(uint argValue);
		/// <summary>
		/// The violations container crosses as an interface pointer, so a caller and the
		/// implementation share the same container object rather than a copy.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IContainerImplementation GetOperState_Violations();
		void SetOperState_Violations([In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
		void SetOperState_vSharedUnion([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IPCB_SharedUnion argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_SharedUnionOwner();
		void SetOperState_SharedUnionOwner([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		/// <summary>
		/// The VNext, VPrev and VTail getters are grouped before their setters rather than paired
		/// with them, and the slot order must stay exactly as listed.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetProperty_VNext();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetProperty_VPrev();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetProperty_VTail();
		[return: MarshalAs(UnmanagedType.Interface)]
		AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
		void SetProperty_VNext([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argValue);
		void SetProperty_VPrev([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argValue);
		void SetProperty_VTail([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vNet();
		void SetOperState_vNet([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		int GetOperState_UnionIndex();
		void SetOperState_UnionIndex(int argValue);
		uint GetOperState_CreationTimestamp();
		void SetOperState_CreationTimestamp(uint argValue);
		RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
		void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_KeepoutEnabled();
		/// <summary>
		/// The expression index is a signed 32-bit int and the result a one-byte bool.
		/// </summary>
		void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
		/// <summary>
		/// At the native slot this becomes an int argument followed by two byte pointers: first the
		/// out flag argExpressionResult, then the return value as the trailing retval pointer. The
		/// two one-byte results are independent values.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Clear();
		void SwapLayerPairsForCustomMaskLayers();
		/// <summary>
		/// The custom pad shape export and import take the same parameter-list interface; the list
		/// object is shared, not copied.
		/// </summary>
		void Export_ToParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Import_FromParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Init([MarshalAs(UnmanagedType.Interface), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive? argDMPrimitive);
		/// <summary>
		/// BeginModify, EndModify, CancelModify, EndCancelModify and the Check variants form a
		/// group of separate slots whose one-byte flags and raw event-data pointer must keep their
		/// positions. EndModify and CheckEndModify pass event data as an untyped IntPtr.
		/// </summary>
		void BeginModify([MarshalAs(UnmanagedType.I1), In] bool argDoPushState);
		void EndModify([In] IntPtr argEventData);
		void CancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoPopState);
		void EndCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [MarshalAs(UnmanagedType.I1), In] bool argDoPopState);
		void CheckBeginModify([MarshalAs(UnmanagedType.I1), In] bool argDoPushState);
		void CheckCancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoPopState);
		void CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [MarshalAs(UnmanagedType.I1), In] bool argDoPopState);
		void CheckEndModify([In] IntPtr argEventData);
		/// <summary>
		/// This Replicate variant returns IPrimitiveImplementation and has its own slot, separate
		/// from the contained-object Replicate near the top.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
		RT_PCB.TViewableObjectID GetState_ViewableObjectID();
		void SetState_Default();
		/// <summary>
		/// The location can be read as a whole point wrapper or through the separate x and y int
		/// accessors; each form has its own slot.
		/// </summary>
		RT_PCB.TCoordPointWrapper GetState_Location();
		int Getstate_x();
		int Getstate_y();
		void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
		void Setstate_x(int argx);
		void Setstate_y(int argy);
		/// <summary>
		/// The hit test takes two 32-bit coordinates by value and returns a one-byte bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_StrictHitTest(int argHitX, int argHitY);
		int ViolationCount();
		/// <summary>
		/// The jumping, selection, children, painting and solder-mask rectangle methods share the
		/// four ref int layout of GetState_BoundingRectangle.
		/// </summary>
		void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		/// <summary>
		/// The per-layer rectangle adds a by-value layer wrapper ahead of the four ref ints and
		/// reports through its one-byte return value, in addition to filling the ints.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ObjectIDString();
		/// <summary>
		/// The graphical interface argument crosses as a bare IUnknown pointer, and the change
		/// scope comes back as an enum integer through the retval pointer.
		/// </summary>
		RT_PCB.TChangeScope Import_FromUser([MarshalAs(UnmanagedType.Interface), In] object argGraphicalInterface);
		void Import_FromUser_PreProcess();
		RT_PCB.TChangeScope Import_FromUser_Execute([MarshalAs(UnmanagedType.Interface), In] object argGraphicalInterface);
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
		void On_RegisterWithSpatialWarehouse([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argBoard);
		void On_CancelSpatialWarehouseRegistration([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argBoard);
		/// <summary>
		/// A ref interface parameter crosses as a pointer to an interface pointer, so the callee
		/// may replace the caller's coordinates object and the caller then sees the new reference.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
		/// <summary>
		/// The InRect variants add a by-value rectangle wrapper after the ref coordinates
		/// collection.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
		/// <summary>
		/// The closest hot spot and closest anchor methods take the query point by value and write
		/// their answer through ref ints, with a one-byte bool return alongside.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
		/// <summary>
		/// The anchor index is a plain int, and the anchor coordinates come back through the two
		/// ref ints.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
		void HighLight();
		void ConnectivelyInValidate();
		void HideNetConnects();
		void ShowNetConnects();
		void HideNetJumpers();
		void ShowNetJumpers();
		[return: MarshalAs(UnmanagedType.I1)]
		bool SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		/// <summary>
		/// Moves and rotations take 32-bit int coordinates, and the rotation angles are doubles;
		/// this declaration does not fix the units.
		/// </summary>
		void FreeRotate(int argx, int argy);
		void MoveByXY(int argx, int argy);
		void FastMoveByXY(int argx, int argy);
		void MoveToXY(int argx, int argy);
		void SetState_RotateBy(double argRotationAngle);
		/// <summary>
		/// The axis is a plain int and the mirror operation an enum integer; these two parameters
		/// must stay in this order on both sides.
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
		/// The unversioned and versioned parameter-list import/export pairs each have their own
		/// slot. Export_ToParameters_Version3 alone returns a one-byte bool, so its native slot
		/// carries an extra retval pointer that the other exports lack.
		/// </summary>
		void Import_FromParameters([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);
		void Export_ToParameters([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);
		void Import_FromParameters_Version4([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);
		void Export_ToParameters_Version4([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);
		void Import_FromParameters_Version6([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);
		void Export_ToParameters_Version6([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);
		void Import_FromParameters_Version7([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);
		void Export_ToParameters_Version7([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);
		/// <summary>
		/// RequiredParamterSpace returns a signed 32-bit int; the name is used as it stands and
		/// must match the native slot exactly.
		/// </summary>
		int RequiredParamterSpace();
		void Import_FromParameters_Version3([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Export_ToParameters_Version3([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);
		/// <summary>
		/// The one-byte flag selects behavior in the implementation, and the result is a primitive
		/// interface pointer that may be null.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
		void RevertPadTransformation();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRoom();
		RT_PCB.TObjectId GetState_ObjectIdUseOwner();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_LockedUseOwner();
		/// <summary>
		/// Mask expansion for a layer is a signed 32-bit int, and HasMaskExpansion below reports
		/// the corresponding one-byte bool for the same layer argument.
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
		/// The container is supplied by the caller as an interface pointer, and the two one-byte
		/// flags follow it positionally.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetTouchingTracksArcs([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [MarshalAs(UnmanagedType.I1), In] bool argIsLastState, [MarshalAs(UnmanagedType.I1), In] bool argTreatViasAsTracks);
		void GetTouchedPadVia([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
		void SetState_Board([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argBoard);
		/// <summary>
		/// The Calculated getters return plain ints or enum integers with no parameters, so each is
		/// a single-retval slot.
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
		/// These two methods convert in opposite directions: an int expansion from a double
		/// percentage, and a double percentage from an int expansion, each for a given by-value
		/// layer wrapper.
		/// </summary>
		int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
		double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Selected();
		/// <summary>
		/// SetProperty_Selected and SetSelectedBitField are separate slots with the same one-byte
		/// bool parameter.
		/// </summary>
		void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
		void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool DisplayOnHiddenLayers();
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrimUsed();
		void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
		/// <summary>
		/// The many flag getters and setters from here on all use the one-byte bool encoding; the
		/// native side must not widen any of them.
		/// </summary>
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
		/// The file format version crosses as its enum integer and the answer as a one-byte bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
		uint GetHighLightColor();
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
		/// The preview setter takes eight positional arguments: a one-byte bool, a 32-bit unsigned
		/// color, a float opacity, two ints and three floats. A mismatch in any width or position
		/// corrupts the arguments that follow it.
		/// </summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
		void GatherConnectedNets([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argNetList);
		void SwapAssemblyTestPoint();
		void SwapFabricationTestPoint();
		void SwapTenting();
		/// <summary>
		/// IsEqualTo and SameAs further down are separate slots that each compare against a single
		/// primitive interface pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEqualTo([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerSet GetForbiddenLayers();
		RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
		/// <summary>
		/// The layer-kind map, the enum kind and the board are positional; the
		/// TryReplaceLayerByKindMap variant drops the kind argument.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKind([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argBoard);
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKindMap([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argLayerMap, [MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argBoard);
		/// <summary>
		/// Unlike the two TryReplaceLayerByKind slots, this one takes the board first and returns
		/// nothing.
		/// </summary>
		void TryReplaceLayerByLayer([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argBoard, [MarshalAs(UnmanagedType.Interface), In] RT_PCB.ILayersMap argLayerMap);
		void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
		[return: MarshalAs(UnmanagedType.I1)]
		bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
		void ApplyPadSpecificProperties([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argPad);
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
		/// The procedure argument crosses as an IProcPrimitive interface pointer, held by the
		/// caller.
		/// </summary>
		void ExpandPrimitive([MarshalAs(UnmanagedType.Interface), In] IProcPrimitive argProc);
		void HandleBeforeClear();
		void HandleClear();
		/// <summary>
		/// The two scope expressions are BSTR properties, with the getters declared before the
		/// setters.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Scope1Expression();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Scope2Expression();
		void SetProperty_Scope1Expression([MarshalAs(UnmanagedType.BStr), In] string argValue);
		void SetProperty_Scope2Expression([MarshalAs(UnmanagedType.BStr), In] string argValue);
		/// <summary>
		/// The rule-system rule is nullable at both ends; null crosses as a null interface pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule? GetProperty_RSRule();
		void SetProperty_RSRule([MarshalAs(UnmanagedType.Interface), In] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule? argValue);
		/// <summary>
		/// The temporary priority is a 16-bit unsigned value, the same width as Priority further
		/// down.
		/// </summary>
		ushort GetProperty_TmpPriority();
		void SetProperty_TmpPriority([In] ushort argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DRCEnabled();
		void SetProperty_DRCEnabled([MarshalAs(UnmanagedType.I1), In] bool argValue);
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
		void SetProperty_Comment([MarshalAs(UnmanagedType.BStr), In] string argValue);
		void SetProperty_DefinedByLogicalDocument([MarshalAs(UnmanagedType.I1), In] bool argValue);
		void SetProperty_IsAdvanced([MarshalAs(UnmanagedType.I1), In] bool argValue);
		void SetProperty_LayerKind([In] RT_PCB.TRuleLayerKind argValue);
		void SetProperty_Name([MarshalAs(UnmanagedType.BStr), In] string argValue);
		void SetProperty_PassedCount([In] int argValue);
		/// <summary>
		/// The rule's state data is exchanged as a single BSTR in both directions.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_Data();
		void SetState_Data([MarshalAs(UnmanagedType.BStr), In] string argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_RuleEnabled();
		void SetProperty_RuleEnabled([MarshalAs(UnmanagedType.I1), In] bool argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_CustomRuleSetId();
		void SetProperty_CustomRuleSetId([MarshalAs(UnmanagedType.BStr), In] string argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_CustomRuleSetName_ImportExport();
		void SetProperty_CustomRuleSetName_ImportExport([MarshalAs(UnmanagedType.BStr), In] string argValue);
		/// <summary>
		/// Initialize takes a source rule through the IRuleImplementation interface pointer, not
		/// through this derived interface.
		/// </summary>
		void Initialize([MarshalAs(UnmanagedType.Interface), In] IRuleImplementation argSourceRule);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ScopeKindIsValid(RT_PCB.TScopeKind argScopeKind);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ScopeKindFrameIsValid(RT_PCB.TScopeKind argScopeKind);
		RT_PCB.TUnit GetDisplayUnit();
		ushort Priority();
		/// <summary>
		/// BeginChange takes the rule set by ref, so a value can come back to the caller. EndChange
		/// marks the same kind of by-ref parameter [In], which tells the marshaler to copy it
		/// toward the callee only.
		/// </summary>
		void BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
		void EndChange([In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetWhatsThisHelpString();
		/// <summary>
		/// The scope checks take one or two primitive interface pointers and answer with a one-byte
		/// bool; argument order is positional for the two-primitive forms.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool Scope1Includes([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argP);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Scope2Includes([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argP);
		[return: MarshalAs(UnmanagedType.I1)]
		bool SubscopeMatches([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.I1)]
		bool CheckBinaryScope([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.I1)]
		bool CheckUnaryScope([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argP);
		int GetState_CollisionExpansion();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DataSummaryString();
		/// <summary>
		/// The descriptor string builders return BSTRs, which the receiving side owns.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DescriptorStringEx([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ScopeDescriptorString();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_AttributesDescriptorString([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ViolationDescriptorString([MarshalAs(UnmanagedType.Interface), In] IViolationImplementation argV);
		/// <summary>
		/// This grid-entry slot takes RT_PCB.IPCB_Primitive pointers, a different interface type
		/// from the IPrimitiveImplementation pointers used by the numbered GetGridEntry methods
		/// below. Callers must pass objects that expose that interface.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntryValue(int argi, [MarshalAs(UnmanagedType.Interface), In] RT_PCB.IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface), In] RT_PCB.IPCB_Primitive argP2);
		/// <summary>
		/// This slot is distinct from Import_FromUser_Execute above: it adds a trailing one-byte
		/// force-dialog flag and has its own position in the vtable.
		/// </summary>
		RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation([MarshalAs(UnmanagedType.Interface), In] object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)] bool argForceDialog);
		[return: MarshalAs(UnmanagedType.I1)]
		bool SameAs([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argP);
		/// <summary>
		/// The check result comes back as a container interface pointer, which may be null.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation ActualCheck([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argP2);
		void ResetCache();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetSearchKeywords();
		RT_PCB.TNetScope GetProperty_NetScope();
		void SetProperty_NetScope(RT_PCB.TNetScope argValue);
		RT_PCB.TRuleKind GetProperty_RuleKind();
		void SetProperty_RuleKind(RT_PCB.TRuleKind argValue);
		void FillHighlightParameters([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters, [MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrimitiveIsAllowedByRule([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argPrimitive);
		void ResetScope1Evaluator();
		void ResetScope2Evaluator();
		/// <summary>
		/// The post index for the scope evaluators is a signed 32-bit int with no range set here.
		/// </summary>
		void UpdateScope1Evaluator(int argPostIndex);
		void UpdateScope2Evaluator(int argPostIndex);
		/// <summary>
		/// Grid entries 0, 5, 6 and 7 take no arguments, while entries 1 to 4 take two primitive
		/// interface pointers; each is a separate BSTR-returning slot.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry0Value();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry1Value([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry2Value([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry3Value([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry4Value([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry5Value();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry6Value();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry7Value();
		/// <summary>
		/// The maximum is an 8-byte double in both directions. As the last two slots, these are the
		/// only members that can be followed by new ones without shifting any existing slot offset.
		/// </summary>
		double GetState_Maximum();
		void SetState_Maximum([In] double argValue);
	}
}
