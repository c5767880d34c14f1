/*
 * Declares a COM-visible interface through which managed and native code call one kind of
 * violation object, and which they can pass between them. It covers wrapper hand-off, state save
 * and restore, flags and mask settings, geometry and bounding queries, parameter import and
 * export, begin/end/cancel modification calls, links to rules and primitives, and the
 * parallel-span value. No behaviour is defined here. Implementations and callers must both match
 * the exact signatures, parameter order and marshalling attributes. Because the interface is
 * IUnknown-based, the order of members fixes the binary layout that native callers rely on.
 */
using System;
using System.Runtime.InteropServices;

using RT_PCB;
using RT_ParameterList;
using PCBDataModel.Interfaces.GeometricPrimitive;
using PCBDataModel.Interfaces.Primitive;
using Datalib0_intf;
using ContainedObject_intf;
using BaseImplementation_intf;
using AdditionalPrimitive3DInformation_intf;
using GenericViolation_intf;
using AbstractViolation_intf;
using AbstractContainer_intf;
using BaseCustomDrawViolation_intf;
using Coordinates_intf;
using DifferentialPairsViolation_intf;
using LayerHashWrapper_intf;
using HighlightManager_intf;


namespace ParallelSegmentViolation_intf
{
	/// <summary>
	/// The fixed GUID is the interface ID that a QueryInterface call must match, so changing it
	/// cuts off native callers. InterfaceIsIUnknown gives no IDispatch late binding, so the vtable
	/// is IUnknown's three slots followed by this interface's members in declaration order.
	/// Inserting, removing or reordering a member shifts every later slot. In COM interop a derived
	/// interface does not take on its bases' slots, which is why base members are declared again
	/// here. The new keyword only hides a same-signature base member and still gives it a slot of
	/// its own here.
	/// </summary>
	[ComVisible(true), GuidAttribute("6a5fd2b0-fa8e-5124-b9f5-48c1a396c9e5"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IParallelSegmentViolationImplementation : IDiffPairsViolationImplementation, ICenteredCustomDrawnViolationImplementation, IBaseCustomDrawnViolationImplementation, IViolationImplementation, IAbstractViolationImplementation, IPrimitiveImplementation, IContainedObjectImplementation, IBaseImplementation
	{
		/// <summary>
		/// The returned pointer is a plain pointer-sized value: the marshaler does no reference
		/// counting or release on it, so its lifetime is managed outside this call. The caller must
		/// not free it or keep it beyond that lifetime.
		/// </summary>
		IntPtr GetOrCreateNativeWrapper();
		/// <summary>
		/// Takes the same kind of raw pointer as the getter above; nothing in the signature
		/// transfers or counts ownership.
		/// </summary>
		void SetNativeWrapper(IntPtr argValue);
		/// <summary>
		/// Marshalling the object as Interface sends a COM interface pointer instead of the default
		/// VARIANT for an Object return, so the other side must hand back a real COM object.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object GetOrCreateManagedWrapper();
		/// <summary>
		/// The setter uses the same Interface marshalling as the getter, so a plain managed value
		/// that is not COM-visible cannot be passed through this slot.
		/// </summary>
		void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] Object argValue);
		/// <summary>
		/// The flag crosses as a single byte (I1) rather than the default COM boolean, and both
		/// sides must agree on that width. The same rule holds for every parameter or return marked
		/// I1 below.
		/// </summary>
		void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
		[return: MarshalAs(UnmanagedType.Interface)]
		new IContainedObjectImplementation GetProperty_LastState();
		/// <summary>
		/// The quad-tree node is exchanged as an opaque pointer, so managed code can store it and
		/// hand it back but cannot inspect it through this interface.
		/// </summary>
		IntPtr GetProperty_vQuadTreeNode();
		void SetProperty_vQuadTreeNode([In] IntPtr argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
		new void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, TCopyMode argCopyMode);
		/// <summary>
		/// PushSelfOnly, PushState, PopState and ClearLastState form a group with
		/// GetProperty_LastState above. The interface itself does not enforce matching pushes and
		/// pops, so callers keep that balance.
		/// </summary>
		new void PushSelfOnly();
		new void PushState(TCopyMode argCopyMode);
		new void PopState();
		new void ClearLastState();
		/// <summary>
		/// The four ref ints carry the rectangle corners back to the caller. Because they are ref
		/// rather than out, the caller must pass initialised variables, and those values reach the
		/// callee too.
		/// </summary>
		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		/// <summary>
		/// Gives the same kind of rectangle as one wrapper value instead of four ref ints; the two
		/// are separate slots.
		/// </summary>
		TCoordRectWrapper Get_BoundingRectangle();
		/// <summary>
		/// This overload and the next one take separate vtable slots in declaration order, because
		/// COM has no overloading. Swapping their order would send native calls to the wrong one.
		/// </summary>
		void InitAfterCreation();
		void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetInstance_OwnerBoard();
		void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		/// <summary>
		/// The Guid is passed by value, so the caller receives a copy and changing it locally does
		/// not alter the object.
		/// </summary>
		Guid GetGuid();
		void SetGuid([In] Guid argGuid);
		/// <summary>
		/// The three bit-field setters take masks of different widths: 16 bits, 8 bits, then 16
		/// bits. Each matches the width of its getter further down. A wider value would not compile
		/// without an explicit narrowing cast.
		/// </summary>
		void SetBitField1(UInt16 argMask);
		void SetBitField2(byte argMask);
		void SetBitField3(UInt16 argMask);
		/// <summary>
		/// Selection memory is addressed by an int index; the signature does not state the valid
		/// range, so callers keep to indices the implementation accepts.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory(int argMemoryIndex);
		void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsPreRoute();
		void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);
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
		IMechanicalLayerKindMap GetState_LayerKindMap();
		void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);
		/// <summary>
		/// The getter names are uneven here (GetBitField1 against GetState_BitField2 and
		/// GetState_BitField3), and native callers reach them by slot, not by name.
		/// </summary>
		UInt16 GetBitField1();
		byte GetState_BitField2();
		UInt16 GetState_BitField3();
		int GetState_IndexForSave();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_InDRCCheck();
		/// <summary>
		/// The local unique ID is an unsigned 32-bit value, separate from the Guid accessors and
		/// from the string UniqueID further down.
		/// </summary>
		UInt32 GetState_LocalUniqueID();
		/// <summary>
		/// vIndex and vTag are both unsigned 16-bit, so values above 65535 cannot be stored through
		/// these setters.
		/// </summary>
		UInt16 GetState_vIndex();
		UInt16 GetState_vTag();
		void SetState_IndexForSave([In] int argValue);
		void SetState_vIndex([In] UInt16 argValue);
		void SetState_vTag([In] UInt16 argValue);
		void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The Direct mask accessors mark their by-value parameters [In], which is already the
		/// default for by-value arguments and changes nothing in marshalling. The non-Direct set
		/// further down has the same types without it, so the two sets are interchangeable at the
		/// binary level only slot by slot.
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
		IPCBDM_Primitive GetProperty_DMPrimitive();
		/// <summary>
		/// This second set of paste and solder mask accessors sits at its own slots, after the
		/// Direct set. Each expansion is an int and each mode is a TMaskExpansionMode.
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
		/// Enabled has a plain form, a Direct form and one form per group (net, polygon, component,
		/// coordinate, dimension). Each has a matching setter below, in the same order.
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
		void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DynamicDraw();
		void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		String GetProperty_UniqueID();
		void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] String argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DrawAsPreview();
		void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// Propagation delay is a double, unlike the int coordinates and expansions used elsewhere;
		/// the signature gives no unit.
		/// </summary>
		double GetState_PropagationDelay();
		void SetState_PropagationDelay([In] double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsEmbeddedComponentCavity();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetState_PadOwner();
		void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		/// <summary>
		/// The object ID is returned by value as TObjectId; GetState_ObjectIdUseOwner and
		/// GetState_ObjectIDString further down are separate ways to query an identifier.
		/// </summary>
		TObjectId GetInstance_ObjectID();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetQueuedForRedraw();
		void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The layer crosses by value as TV7_LayerWrapper, so changing the returned wrapper does
		/// not change the object's layer without a call to SetInstance_Layer.
		/// </summary>
		TV7_LayerWrapper GetInstance_Layer();
		void SetInstance_Layer(TV7_LayerWrapper argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsModified();
		/// <summary>
		/// The DRC error colour is an unsigned 32-bit value, as are the preview, highlight and
		/// violation colours elsewhere in this interface.
		/// </summary>
		UInt32 GetDRCErrorColor();
		TDRCState GetDRCState();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskEnabled();
		void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualEnabled();
		void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskUsePercent();
		void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The paste-mask percentage is a double and is kept apart from the integer expansion. A
		/// use-percent flag decides which value applies, and each has its own accessor pair.
		/// </summary>
		double GetState_PasteMaskPercent();
		void SetState_PasteMaskPercent([In] double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualUsePercent();
		void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		double GetState_PasteMaskManualPercent();
		void SetState_PasteMaskManualPercent([In] double argValue);
		/// <summary>
		/// The OperState group below holds per-operation data: a modifying flag, selection flags,
		/// connected primitives, group links, timestamps and index values.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetOperState_IsModifying();
		void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// Selection memory flags travel as one byte, so at most eight flags fit in this value.
		/// </summary>
		byte GetOperState_SelectionMemoryFlags();
		void SetOperState_SelectionMemoryFlags(byte argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_BackConnectedPrim();
		void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
		void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		/// <summary>
		/// The connective node is an opaque pointer with no reference counting, like the quad-tree
		/// node above.
		/// </summary>
		IntPtr GetOperState_ConnectiveNode();
		void SetOperState_ConnectiveNode(IntPtr argValue);
		UInt32 GetOperState_PreviewColor();
		void SetOperState_PreviewColor(UInt32 argValue);
		/// <summary>
		/// Preview opacity is a float; SetState_Preview further down sets it along with colour,
		/// height and scale in one call.
		/// </summary>
		float GetOperState_PreviewOpacity();
		void SetOperState_PreviewOpacity(float argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vPolygon();
		void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vComponent();
		void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vCoordinate();
		void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vDimension();
		void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vLibComponent();
		void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		/// <summary>
		/// The FPGA pin link is another raw pointer, so managed code cannot check what it points to
		/// through this interface.
		/// </summary>
		IntPtr GetOperState_FFPGAPin();
		void SetOperState_FFPGAPin(IntPtr argValue);
		/// <summary>
		/// The sub-polygon index is an int; the violation's own GetSubPolyIndex1 and
		/// GetSubPolyIndex2 further down are separate values.
		/// </summary>
		int GetOperState_SubPolyIndex();
		void SetOperState_SubPolyIndex(int argValue);
		/// <summary>
		/// The deletion and touch timestamps are unsigned 32-bit values; the creation timestamp,
		/// with the same type, is declared further down at its own slot.
		/// </summary>
		UInt32 GetOperState_DeletionTimestamp();
		void SetOperState_DeletionTimestamp(UInt32 argValue);
		UInt32 GetOperState_TouchTimestamp();
		void SetOperState_TouchTimestamp(UInt32 argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IContainerImplementation GetOperState_Violations();
		void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_SharedUnion GetOperState_vSharedUnion();
		void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] IPCB_SharedUnion argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_SharedUnionOwner();
		void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new IPrimitiveImplementation GetProperty_VNext();
		[return: MarshalAs(UnmanagedType.Interface)]
		new IPrimitiveImplementation GetProperty_VPrev();
		[return: MarshalAs(UnmanagedType.Interface)]
		new IPrimitiveImplementation GetProperty_VTail();
		[return: MarshalAs(UnmanagedType.Interface)]
		new I3DDataImplementation GetProperty_3DData();
		new void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		new void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		new void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vNet();
		void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		int GetOperState_UnionIndex();
		void SetOperState_UnionIndex(int argValue);
		UInt32 GetOperState_CreationTimestamp();
		void SetOperState_CreationTimestamp(UInt32 argValue);
		/// <summary>
		/// Keepout restrictions cross by value as a set type; InKeepoutRestriction further down
		/// takes a set of the same type to test against.
		/// </summary>
		TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
		void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_KeepoutEnabled();
		/// <summary>
		/// The expression index is an int and the result a one-byte bool.
		/// </summary>
		void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Clear();
		void SwapLayerPairsForCustomMaskLayers();
		/// <summary>
		/// The custom-pad-shape export and import take a parameter list as an interface pointer, so
		/// the callee writes into or reads from the caller's list.
		/// </summary>
		void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Init([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);
		/// <summary>
		/// BeginModify, EndModify, CancelModify and EndCancelModify, with their Check variants,
		/// form a modify bracket. The flags say whether state is pushed or popped. The interface
		/// does not enforce pairing, so callers match each begin with one end or cancel.
		/// </summary>
		void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		/// <summary>
		/// Event data crosses as a raw pointer, so its layout and lifetime are not described by
		/// this signature.
		/// </summary>
		void EndModify([In] IntPtr argEventData);
		void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckEndModify([In] IntPtr argEventData);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);
		TViewableObjectID GetState_ViewableObjectID();
		void SetState_Default();
		/// <summary>
		/// The location comes as one wrapper value from GetState_Location or as two ints from
		/// Getstate_x and Getstate_y. The lowercase Getstate and Setstate names must stay as
		/// written only for managed callers, because native callers use the slot.
		/// </summary>
		TCoordPointWrapper GetState_Location();
		int Getstate_x();
		int Getstate_y();
		void SetState_Location([In] TCoordPointWrapper argLocation);
		void Setstate_x(int argx);
		void Setstate_y(int argy);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_StrictHitTest(int argHitX, int argHitY);
		int ViolationCount();
		/// <summary>
		/// These four bounding-rectangle variants share the same four-ref-int shape, so callers
		/// pass initialised variables that the callee then overwrites.
		/// </summary>
		void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		[return: MarshalAs(UnmanagedType.BStr)]
		String GetState_ObjectIDString();
		/// <summary>
		/// Import_FromUser takes its graphical interface as a COM interface pointer and returns a
		/// TChangeScope. PreProcess, Execute and PostProcess come next as separate slots; Execute
		/// takes the same argument and returns the same type.
		/// </summary>
		TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] Object argGraphicalInterface);
		void Import_FromUser_PreProcess();
		TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] Object argGraphicalInterface);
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
		/// Primary warehouse registration and its cancel take no arguments, while the spatial pair
		/// takes the board as an interface pointer.
		/// </summary>
		void On_RegisterWithPrimaryWarehouse();
		void On_CancelPrimaryWarehouseRegistration();
		void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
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
		bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		/// <summary>
		/// Moves and FreeRotate take int coordinates. Rotation angles are doubles in
		/// SetState_RotateBy and SetState_RotateAroundXY, so angles and coordinates use different
		/// numeric types.
		/// </summary>
		void FreeRotate(int argx, int argy);
		void MoveByXY(int argx, int argy);
		void FastMoveByXY(int argx, int argy);
		void MoveToXY(int argx, int argy);
		void SetState_RotateBy(double argRotationAngle);
		/// <summary>
		/// SwapToOtherSide and Mirror both take an int axis and a TMirrorOperation, in the same
		/// order; swapping the two arguments at a call site would not compile.
		/// </summary>
		void SetState_SwapToOtherSide(int argAxis, TMirrorOperation argMirrorOperation);
		void SetState_Mirror(int argAxis, TMirrorOperation argMirrorOperation);
		void SetState_SwapLayerPairs();
		void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_DragTest(int argPntX, int argPntY);
		[return: MarshalAs(UnmanagedType.BStr)]
		String GetState_Identifier();
		[return: MarshalAs(UnmanagedType.BStr)]
		String GetState_DescriptorString();
		[return: MarshalAs(UnmanagedType.BStr)]
		String GetState_DetailString();
		[return: MarshalAs(UnmanagedType.BStr)]
		String GetState_Handle();
		[return: MarshalAs(UnmanagedType.I1)]
		bool MaskIsDefinedOnLayer([In] TV7_LayerWrapper argLayer);
		void ResetIndex();
		[return: MarshalAs(UnmanagedType.BStr)]
		String GetState_ShortDescriptorString();
		/// <summary>
		/// Parameter import and export come in unversioned and numbered forms (4, 6, 7, then 3).
		/// Each slot follows its declaration order, not version order.
		/// </summary>
		void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		/// <summary>
		/// The name RequiredParamterSpace is spelled as declared, and callers must use that
		/// spelling.
		/// </summary>
		int RequiredParamterSpace();
		void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
		void RevertPadTransformation();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRoom();
		TObjectId GetState_ObjectIdUseOwner();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_LockedUseOwner();
		/// <summary>
		/// MaskExpansion returns an int per mask layer; HasMaskExpansion tests the same layer and
		/// returns a bool.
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
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
		void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);
		void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		/// <summary>
		/// The Calculated getters return ints, except Topology, PasteMaskEnabled and
		/// PowerPlaneConnectStyle, which return their own types.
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
		/// These two calls convert between an int mask expansion and a double percentage on a given
		/// layer, so each one's output type is the other's input type.
		/// </summary>
		int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);
		double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Selected();
		/// <summary>
		/// SetProperty_Selected and SetSelectedBitField take the same bool in separate slots.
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
		/// <summary>
		/// From here on, most flags are declared as a one-byte getter immediately followed by its
		/// setter. IsGroup, IsSmartUnion and IsElectricalPrim are getters with no setter.
		/// </summary>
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
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);
		/// <summary>
		/// The highlight colour is an unsigned 32-bit value; the signature does not state its
		/// channel layout.
		/// </summary>
		UInt32 GetHighLightColor();
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetLogicalNet();
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetLogicalComponent();
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetLogicalPolygon();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetLogicalDifferentialPair();
		/// <summary>
		/// The board origin is returned as two separate ints, not as a point wrapper.
		/// </summary>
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
		/// The preview call takes eight arguments of mixed types. Reordering the float scales or
		/// the int height and Z at a call site can compile silently when the types line up, so
		/// argument order matters.
		/// </summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, UInt32 argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
		/// <summary>
		/// Connected nets are added to the caller's container through its interface pointer.
		/// </summary>
		void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNetList);
		void SwapAssemblyTestPoint();
		void SwapFabricationTestPoint();
		void SwapTenting();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet GetForbiddenLayers();
		TV7_LayerWrapper DefaultLayerForPlacement();
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);
		void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCBDM_GeometricPrimitive DMGeometricPrimitive();
		[return: MarshalAs(UnmanagedType.I1)]
		bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
		void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSplitPlaneRegion();
		void SetKeepoutIfPrimOnKeepOutLayer();
		[return: MarshalAs(UnmanagedType.BStr)]
		String HelpObjectIDStrings();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsData3DDefined();
		void NewSharedUnion();
		[return: MarshalAs(UnmanagedType.I1)]
		bool NeedsToProcessSharedUnion();
		/// <summary>
		/// ExpandPrimitive takes a callback object as an interface pointer, so the callee can call
		/// back into the caller during the call.
		/// </summary>
		void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);
		/// <summary>
		/// HandleBeforeClear and HandleClear are separate slots declared in that order.
		/// </summary>
		void HandleBeforeClear();
		void HandleClear();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetRule();
		void SetRule([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRule);
		TRuleKind GetRuleKind();
		[return: MarshalAs(UnmanagedType.BStr)]
		String GetProperty_Name();
		void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] String argValue);
		void DoCrossProbe();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsCustomDrawViolation();
		/// <summary>
		/// The highlight manager is passed as an interface pointer together with a one-byte masking
		/// flag; DoHighlight further down takes no arguments.
		/// </summary>
		void Highlight_IAbstractViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] IGroupHighlightManagerImplementation argHighlightManager, [In, MarshalAs(UnmanagedType.I1)] bool argMasking);
		void MakeViolationLayerCurrent();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsForAnyRuleKindInSet([In] ref TRuleSet argRuleKindSet);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsForRuleKind(TRuleKind argRuleKind);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOriginalPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRelatedPRimitive);
		void ClearAndRemoveLinkFromRelatedPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		void UnlinkPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		/// <summary>
		/// LinkToPrimitive, UnlinkPrimitive and ClearAndRemoveLinkFromRelatedPrimitive each take
		/// one primitive interface; the interface does not enforce pairing between links and
		/// unlinks.
		/// </summary>
		void LinkToPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		/// <summary>
		/// This initialiser takes the rule and two primitives in that order, matching GetPrimitive1
		/// and GetPrimitive2 below.
		/// </summary>
		void InitAfterCreation_IViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetPrimitive1();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetPrimitive2();
		void SetPrimitive1([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim);
		void SetPrimitive2([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim);
		/// <summary>
		/// The custom rectangle crosses by value, so the getter's result is a copy and changes take
		/// effect only through SetCustomRect.
		/// </summary>
		TCoordRectWrapper GetCustomRect();
		[return: MarshalAs(UnmanagedType.Interface)]
		IContainerImplementation GetInvolvedPrims();
		void SetCustomRect([In] TCoordRectWrapper argValue);
		/// <summary>
		/// IsWaiveable and IsWaived are separate one-byte answers; the waived information object is
		/// exchanged as an interface pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsWaiveable();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsWaived();
		UInt32 GetViolationColor();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_WaivedViolationInfo GetWaivedInfo();
		void SetWaivedInfo([In, MarshalAs(UnmanagedType.Interface)] IPCB_WaivedViolationInfo argInfo);
		/// <summary>
		/// The description is set and read as a BSTR, so the marshaler allocates it on the way in
		/// and frees it on the way back.
		/// </summary>
		void SetState_Description([In, MarshalAs(UnmanagedType.BStr)] String argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		String GetState_Description();
		/// <summary>
		/// The two sub-polygon indices are ints, one for each primitive, in the same order as
		/// Primitive1 and Primitive2.
		/// </summary>
		int GetSubPolyIndex1();
		int GetSubPolyIndex2();
		void SetSubPolyIndex1(int argValue);
		void SetSubPolyIndex2(int argValue);
		void Init_IViolationImplementation();
		void UpdateDisplayForAssociatedPrimitives();
		/// <summary>
		/// The WithParams form names the two primitives explicitly; the plain form above takes no
		/// arguments.
		/// </summary>
		void UpdateDisplayForAssociatedPrimitivesWithParams([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive2);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsViolationUnary();
		[return: MarshalAs(UnmanagedType.BStr)]
		String GetState_SpecificDetailsString();
		void DoHighlight();
		[return: MarshalAs(UnmanagedType.BStr)]
		String GetPrimitiveDescription([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.BStr)]
		String GetPrimitiveKindDescription([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		void RemovePrimitiveFromViolation([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetState_Primitive1();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetState_Primitive2();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsValid();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsTheSameViolation([In, MarshalAs(UnmanagedType.Interface)] IViolationImplementation argViolation);
		/// <summary>
		/// ReplacePrimitive1, ReplacePrimitive2 and AddInvolvedPrimitive each take one primitive
		/// interface; GetInvolvedPrims above returns the container.
		/// </summary>
		void ReplacePrimitive1([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		void ReplacePrimitive2([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		void AddInvolvedPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsDirectlyConnectedPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		TCoordRectWrapper GetBoundingRect();
		void SetBoundingRect([In] TCoordRectWrapper argValue);
		/// <summary>
		/// The circle radius is an int and the location a point wrapper, both passed by value with
		/// setters that follow.
		/// </summary>
		int GetProperty_CircleRadius();
		TCoordPointWrapper GetProperty_Location();
		void SetProperty_CircleRadius([In] int argValue);
		void SetProperty_Location([In] TCoordPointWrapper argValue);
		/// <summary>
		/// The differential-pair initialiser extends the plain violation initialiser with a
		/// polygon-wrapper interface as the fourth argument.
		/// </summary>
		void InitAfterCreation_IDiffPairsViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim2, [In, MarshalAs(UnmanagedType.Interface)] ILayerToGPCPolygonWrapperImplementation argUncoupledPolys);
		[return: MarshalAs(UnmanagedType.Interface)]
		ILayerToGPCPolygonWrapperImplementation GetProperty_ViolDisplayPolygons();
		void SetProperty_ViolDisplayPolygons([In, MarshalAs(UnmanagedType.Interface)] ILayerToGPCPolygonWrapperImplementation argValue);
		/// <summary>
		/// The parallel-segment initialiser takes the same four arguments as the differential-pair
		/// one, plus an int span as a fifth argument. Callers must give all five in this order.
		/// </summary>
		void InitAfterCreation_IParallelSegmentViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim2, [In, MarshalAs(UnmanagedType.Interface)] ILayerToGPCPolygonWrapperImplementation argUncoupledPolys, int argParallelSpan);
		/// <summary>
		/// The parallel span is an int, and the setter accepts any int; the signature puts no bound
		/// on it.
		/// </summary>
		int GetProperty_ParallelSpan();
		void SetProperty_ParallelSpan([In] int argValue);
	}
}
