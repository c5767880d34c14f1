/*
 * Declares one COM-callable interface that carries a rule object's whole surface in a single
 * vtable. It covers native and managed wrapper handles, copy and undo state, primitive flags and
 * geometry, mask expansion, persistence through parameter lists, modification brackets, and rule
 * scope and checking. Native code calls into it by slot position, so the order of the declarations
 * below is the binary layout both sides share. Data crosses the boundary in fixed forms: bools as
 * one byte, strings as BSTRs, object references as COM interface pointers, native handles as
 * pointer-sized integers. The parameter flags tie BeginModify to PushState and CancelModify to
 * PopState, but this declaration enforces no call order itself.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.GeometricPrimitive;
using PCBRuleSystem.Interfaces.Rule;
using RT_PCB;
using AbstractContainer_intf;
using BaseImplementation_intf;
using ContainedObject_intf;
using Datalib0_intf;
using Rule_Abstract_intf;

namespace Rule_MaxUndershootFall_intf {
	/// <summary>
	/// ComVisible exposes the interface to COM. InterfaceIsIUnknown gives it a plain IUnknown base
	/// with no IDispatch, so callers must bind early through the vtable and cannot look members up
	/// by name at run time. The Guid is the interface identifier that native code passes to
	/// QueryInterface to get exactly this layout, so any change to the member list below changes
	/// what that identifier promises.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("8c7ccd49-4fd7-5f1a-ab50-5a8ccc32c5ad")]
	public interface IMaxUndershootFallImplementation : Rule_Abstract_intf.IRuleImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation {
		/// <summary>
		/// The handle is an nint, so it is 4 bytes in a 32-bit process and 8 in a 64-bit one, and
		/// the same declaration serves both. Managed callers receive it as an opaque number, and
		/// the marshaller does nothing to keep the native object behind it alive.
		/// </summary>
		nint GetOrCreateNativeWrapper();
		void SetNativeWrapper(
			nint argValue);
		/// <summary>
		/// UnmanagedType.Interface on a System.Object behaves like IUnknown, so the returned
		/// wrapper arrives as a bare interface pointer typed as object, and callers must cast it to
		/// something useful. The setter below takes the same kind of pointer, and a null reference
		/// crosses as a null pointer.
		/// </summary>
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();
		void SetManagedWrapper(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
		/// <summary>
		/// UnmanagedType.I1 overrides the default four-byte Win32 BOOL, so the flag travels as a
		/// single byte where zero means false and any other value means true. Every bool in this
		/// interface that carries the same attribute follows that rule, and native code must
		/// declare a one-byte type in the matching slot.
		/// </summary>
		void DoDispose(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
		/// <summary>
		/// The quad tree node is exposed as a raw pointer-sized integer, not as an interface, so
		/// the marshaller does no reference counting on it and the value is meaningful only to
		/// native code.
		/// </summary>
		nint GetProperty_vQuadTreeNode();
		void SetProperty_vQuadTreeNode(
		[In] nint argValue);
		/// <summary>
		/// TCopyMode crosses as its underlying integer. Replicate returns a new contained object,
		/// while CopyTo writes into an object the caller supplies, so in the CopyTo case the caller
		/// owns the target before and after the call.
		/// </summary>
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
		void CopyTo(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, TCopyMode argCopyMode);
		void PushSelfOnly();
		/// <summary>
		/// PushState takes the same TCopyMode as Replicate and CopyTo, and PopState takes none, so
		/// the mode chosen at push time is all the pop has to go on. GetProperty_LastState and
		/// ClearLastState expose and discard that saved state from outside the pair, and
		/// PushSelfOnly is a separate entry point that takes no mode.
		/// </summary>
		void PushState(TCopyMode argCopyMode);
		void PopState();
		void ClearLastState();
		/// <summary>
		/// The four coordinates come back through ref parameters, so C# requires the caller to pass
		/// four assigned int variables, which are then overwritten. For example, corners at (100,
		/// 200) and (300, 450) would give a width of 300 − 100 = 200 and a height of 450 − 200 =
		/// 250. This declaration does not say whether the high edge is inclusive.
		/// </summary>
		void GetState_BoundingRectangle(
			ref int argLowX,
			ref int argLowY,
			ref int argHighX,
			ref int argHighY);
		/// <summary>
		/// A second route to a rectangle, returned as one TCoordRectWrapper value instead of four
		/// ref parameters; nothing declared here states that it matches GetState_BoundingRectangle.
		/// </summary>
		TCoordRectWrapper Get_BoundingRectangle();
		/// <summary>
		/// The two InitAfterCreation overloads share a name in C#, but each occupies its own vtable
		/// slot, so native callers tell them apart only by position. The overload that takes an
		/// IPCBDM_Primitive has the same parameter type as Init further down.
		/// </summary>
		void InitAfterCreation();
		void InitAfterCreation(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
		void SetInstance_OwnerBoard(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// Guid is a 16-byte value type and crosses the boundary as a plain GUID structure, copied
		/// by value in both directions, with no interface pointer or reference count involved.
		/// </summary>
		Guid GetGuid();
		void SetGuid(
		[In] Guid argGuid);
		/// <summary>
		/// The three bit-field setters differ in width: the first and third take a 16-bit ushort
		/// mask, the second an 8-bit byte mask, so a mask such as 0x0100 fits the first and third
		/// but not the second. The matching getters further down are named unevenly: GetBitField1,
		/// then GetState_BitField2 and GetState_BitField3.
		/// </summary>
		void SetBitField1(
	ushort argMask);
		void SetBitField2(
	byte argMask);
		void SetBitField3(
	ushort argMask);
		/// <summary>
		/// Selection memory membership is read and written per index. The int index is passed as
		/// given, and no range for it is declared here.
		/// </summary>
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory(
			int argMemoryIndex);
		void SetProperty_InSelectionMemory(
		int argMemoryIndex,
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_IsPreRoute();
		void SetProperty_IsPreRoute(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_DanglingEnd1();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_DanglingEnd2();
		void SetProperty_DanglingEnd1(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		void SetProperty_DanglingEnd2(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_ForceHollowDashedDraw();
		void SetProperty_ForceHollowDashedDraw(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_ForceHollowHatchedDraw();
		void SetProperty_ForceHollowHatchedDraw(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_WasInBoard();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_InBackground();
		void SetProperty_InBackground(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The layer kind map crosses as an interface pointer. The setter passes it [In], which
		/// only stops the pointer itself from being copied back; the callee can still call methods
		/// on the map object.
		/// </summary>
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		IMechanicalLayerKindMap GetState_LayerKindMap();
		void SetState_LayerKindMap(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);
		ushort GetBitField1();
		byte GetState_BitField2();
		ushort GetState_BitField3();
		/// <summary>
		/// The save index is a signed int. The vIndex and vTag values beside it are ushorts, so
		/// they hold 0 to 65535, and a larger value assigned through a cast would wrap before it
		/// reached the setter.
		/// </summary>
		int GetState_IndexForSave();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_InDRCCheck();
		uint GetState_LocalUniqueID();
		ushort GetState_vIndex();
		ushort GetState_vTag();
		void SetState_IndexForSave(
		[In] int argValue);
		void SetState_vIndex(
		[In] ushort argValue);
		void SetState_vTag(
		[In] ushort argValue);
		void SetState_InDRCCheck(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// Two parallel families handle paste and solder mask settings: these Direct members, and
		/// the plainer GetState_/SetState_ members that follow GetProperty_DMPrimitive. They use
		/// the same int and TMaskExpansionMode types, and this declaration does not say how one
		/// family relates to the other.
		/// </summary>
		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
		void SetState_PasteMaskExpansionModeDirect(
		[In] RT_PCB.TMaskExpansionMode argValue);
		int GetState_PasteMaskManualExpansionDirect();
		void SetState_PasteMaskManualExpansionDirect(
		[In] int argValue);
		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
		void SetState_SolderMaskExpansionModeDirect(
		[In] RT_PCB.TMaskExpansionMode argValue);
		int GetState_SolderMaskManualExpansionDirect();
		void SetState_SolderMaskManualExpansionDirect(
		[In] int argValue);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
		int GetState_PasteMaskExpansion();
		int GetState_PasteMaskManualExpansion();
		TMaskExpansionMode GetState_PasteMaskExpansionMode();
		int GetState_SolderMaskExpansion();
		int GetState_SolderMaskManualExpansion();
		TMaskExpansionMode GetState_SolderMaskExpansionMode();
		void SetState_PasteMaskExpansion(
			int argValue);
		void SetState_PasteMaskManualExpansion(
			int argValue);
		void SetState_PasteMaskExpansionMode(
			TMaskExpansionMode argValue);
		void SetState_SolderMaskExpansion(
			int argValue);
		void SetState_SolderMaskManualExpansion(
			int argValue);
		void SetState_SolderMaskExpansionMode(
			TMaskExpansionMode argValue);
		/// <summary>
		/// The enabled state has seven getters and seven matching setters: a general one, a Direct
		/// one, and five named for vNet, vPolygon, vComponent, vCoordinate and vDimension. Those
		/// five names match the OperState group accessors further down, which also include a
		/// vLibComponent that has no enabled counterpart here.
		/// </summary>
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled_Direct();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled_vNet();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled_vPolygon();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled_vComponent();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled_vCoordinate();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled_vDimension();
		void SetProperty_Enabled(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_Direct(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vNet(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vPolygon(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vComponent(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vCoordinate(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vDimension(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool Get_DynamicDraw();
		void Set_DynamicDraw(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// Strings in this interface cross as BSTRs, which are length-prefixed UTF-16 buffers. For
		/// a returned BSTR, the marshaller copies it into a managed string and frees the native
		/// buffer, and a null BSTR becomes a null string. On input, a null string is passed as a
		/// null BSTR.
		/// </summary>
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetProperty_UniqueID();
		void SetProperty_UniqueID(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool Get_DrawAsPreview();
		void Set_DrawAsPreview(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// Propagation delay is an 8-byte IEEE double and crosses unchanged; no unit is stated by
		/// the signature.
		/// </summary>
		double GetState_PropagationDelay();
		void SetState_PropagationDelay(
		[In] double argValue);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_IsEmbeddedComponentCavity();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
		void SetState_PadOwner(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// The object id returns as a TObjectId value. GetState_ObjectIdUseOwner and
		/// GetState_ObjectIDString, further down, give the same kind of identity as a second value
		/// and as a BSTR.
		/// </summary>
		TObjectId GetInstance_ObjectID();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetQueuedForRedraw();
		void SetQueuedForRedraw(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		TV7_LayerWrapper GetInstance_Layer();
		void SetInstance_Layer(TV7_LayerWrapper argValue);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetIsModified();
		/// <summary>
		/// The DRC error color arrives as a 32-bit unsigned value, the same type that
		/// GetHighLightColor and the preview color use. The signature does not state its channel
		/// layout.
		/// </summary>
		uint GetDRCErrorColor();
		TDRCState GetDRCState();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_PasteMaskEnabled();
		void SetState_PasteMaskEnabled(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_PasteMaskManualEnabled();
		void SetState_PasteMaskManualEnabled(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_PasteMaskUsePercent();
		void SetState_PasteMaskUsePercent(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// Paste mask percentages travel as doubles, while the expansions travel as ints.
		/// GetState_MaskExpansionFromPercentageOnLayer and its inverse, further down, convert
		/// between the two forms on a given layer.
		/// </summary>
		double GetState_PasteMaskPercent();
		void SetState_PasteMaskPercent(
		[In] double argValue);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_PasteMaskManualUsePercent();
		void SetState_PasteMaskManualUsePercent(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		double GetState_PasteMaskManualPercent();
		void SetState_PasteMaskManualPercent(
		[In] double argValue);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetOperState_IsModifying();
		void SetOperState_IsModifying(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The selection memory flags fit in one byte, so at most eight separate bits can be
		/// carried through this pair of accessors.
		/// </summary>
		byte GetOperState_SelectionMemoryFlags();
		void SetOperState_SelectionMemoryFlags(byte argValue);
		/// <summary>
		/// The back- and forward-connected primitives are interface pointers that can be null. A
		/// null from native code arrives as a null reference, so callers must check before use.
		/// </summary>
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
		void SetOperState_BackConnectedPrim(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
		void SetOperState_ForwardConnectedPrim(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// The connective node and the FFPGAPin value are raw pointer-sized handles like the native
		/// wrapper handle. No reference counting or lifetime management applies to them on the
		/// managed side.
		/// </summary>
		nint GetOperState_ConnectiveNode();
		void SetOperState_ConnectiveNode(
		nint argValue);
		/// <summary>
		/// Preview color is a uint and preview opacity a float, the same types that
		/// SetState_Preview takes as its second and third arguments.
		/// </summary>
		uint GetOperState_PreviewColor();
		void SetOperState_PreviewColor(uint argValue);
		float GetOperState_PreviewOpacity();
		void SetOperState_PreviewOpacity(float argValue);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
		void SetOperState_vPolygon(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vComponent();
		void SetOperState_vComponent(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
		void SetOperState_vCoordinate(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vDimension();
		void SetOperState_vDimension(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
		void SetOperState_vLibComponent(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		nint GetOperState_FFPGAPin();
		void SetOperState_FFPGAPin(
		nint argValue);
		int GetOperState_SubPolyIndex();
		void SetOperState_SubPolyIndex(
		int argValue);
		/// <summary>
		/// The deletion, touch and creation timestamps are 32-bit unsigned values, so each holds 0
		/// to 4294967295. A negative int cast to uint before a call would arrive as a large
		/// positive number.
		/// </summary>
		uint GetOperState_DeletionTimestamp();
		void SetOperState_DeletionTimestamp(
		uint argValue);
		uint GetOperState_TouchTimestamp();
		void SetOperState_TouchTimestamp(
		uint argValue);
		/// <summary>
		/// The violations container crosses as a COM interface pointer; ViolationCount further down
		/// returns a plain int count through a separate slot.
		/// </summary>
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
		void SetOperState_Violations(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		IPCB_SharedUnion GetOperState_vSharedUnion();
		void SetOperState_vSharedUnion(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IPCB_SharedUnion argValue);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
		void SetOperState_SharedUnionOwner(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// VNext, VPrev and VTail each have a getter and a setter, all typed as
		/// IPrimitiveImplementation. A null pointer in either direction maps to a null reference.
		/// </summary>
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
		void SetProperty_VNext(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		void SetProperty_VPrev(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		void SetProperty_VTail(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vNet();
		void SetOperState_vNet(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		int GetOperState_UnionIndex();
		void SetOperState_UnionIndex(
		int argValue);
		uint GetOperState_CreationTimestamp();
		void SetOperState_CreationTimestamp(
		uint argValue);
		TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
		void SetProperty_KeepoutRestrictions(
		[In] TKeepoutRestrictionsSet argValue);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool Get_KeepoutEnabled();
		/// <summary>
		/// ExpressionResults_Get returns two separate one-byte bools: the method result and
		/// argExpressionResult through the out parameter. C# forces the caller to supply a variable
		/// for the out value. Set takes the index and the value, and Clear reports its own bool.
		/// </summary>
		void ExpressionResults_Set(
			int argExpressionIndex,
			[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool ExpressionResults_Get(
			int argExpressionIndex,
			[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool argExpressionResult);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool ExpressionResults_Clear();
		void SwapLayerPairsForCustomMaskLayers();
		/// <summary>
		/// The custom pad shape export and import both take a caller-owned IParameterList. [In]
		/// applies only to the pointer, so the callee still reads from or writes to the list
		/// through its methods.
		/// </summary>
		void Export_ToParameters_CustomPadShape(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_CustomPadShape(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Init(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		/// <summary>
		/// Each modification call has a Check counterpart with the same parameters. BeginModify and
		/// CheckBeginModify take argDoPushState, CancelModify and CheckCancelModify take
		/// argDoPopState, and EndModify and CheckEndModify take an nint of event data.
		/// EndCancelModify and CheckEndOrCancelModify take two flags, but the Check form names the
		/// first one argIsFinishModify rather than argDoFinishModify.
		/// </summary>
		void BeginModify(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
		void EndModify(
		[In] nint argEventData);
		void CancelModify(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
		void EndCancelModify(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify,
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
		void CheckBeginModify(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
		void CheckCancelModify(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
		void CheckEndOrCancelModify(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify,
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
		void CheckEndModify(
		[In] nint argEventData);
		/// <summary>
		/// C# cannot overload on return type alone, so this second replicate method takes a
		/// distinct name. It has the same kind of argument as Replicate but returns
		/// IPrimitiveImplementation instead of IContainedObjectImplementation.
		/// </summary>
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
		TViewableObjectID GetState_ViewableObjectID();
		void SetState_Default();
		/// <summary>
		/// Location can be read or written as a whole TCoordPointWrapper or one axis at a time
		/// through Getstate_x, Getstate_y, Setstate_x and Setstate_y. Setting x and y separately
		/// takes two calls, and another caller could observe the point between them.
		/// </summary>
		TCoordPointWrapper GetState_Location();
		int Getstate_x();
		int Getstate_y();
		void SetState_Location(
		[In] RT_PCB.TCoordPointWrapper argLocation);
		void Setstate_x(
		int argx);
		void Setstate_y(
		int argy);
		/// <summary>
		/// The strict hit test takes the point as two plain ints, with no layer and no tolerance
		/// argument, and returns a one-byte bool.
		/// </summary>
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_StrictHitTest(
			int argHitX,
			int argHitY);
		int ViolationCount();
		/// <summary>
		/// Seven rectangle queries, counting GetState_BoundingRectangle, use the same four ref int
		/// outputs. Only the OnLayer form also takes a layer and returns a bool.
		/// </summary>
		void GetState_BoundingRectangle_ForJumping(
			ref int argLowX,
			ref int argLowY,
			ref int argHighX,
			ref int argHighY);
		void GetState_BoundingRectangleForSelection(
			ref int argLowX,
			ref int argLowY,
			ref int argHighX,
			ref int argHighY);
		void GetState_BoundingRectangleChildren(
			ref int argLowX,
			ref int argLowY,
			ref int argHighX,
			ref int argHighY);
		void GetState_BoundingRectangleForPainting(
			ref int argLowX,
			ref int argLowY,
			ref int argHighX,
			ref int argHighY);
		void GetState_BoundingRectangleWithSolderMask(
			ref int argLowX,
			ref int argLowY,
			ref int argHighX,
			ref int argHighY);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_BoundingRectangle_OnLayer(
			TV7_LayerWrapper argL,
			ref int argLowX,
			ref int argLowY,
			ref int argHighX,
			ref int argHighY);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_ObjectIDString();
		/// <summary>
		/// Import_FromUser and Import_FromUser_Execute take the same object argument and return
		/// TChangeScope. PreProcess and PostProcess take nothing and return nothing.
		/// Import_FromUser_Execute_IRuleImplementation, further down, is a separate slot that adds
		/// an argForceDialog flag.
		/// </summary>
		TChangeScope Import_FromUser(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
		void Import_FromUser_PreProcess();
		TChangeScope Import_FromUser_Execute(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
		void Import_FromUser_PostProcess();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsHidden();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsFreePrimitive();
		void RepositionInSpatialTree();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool SetState_XSizeYSize();
		void SetState_LayersUsed();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsRedundent();
		/// <summary>
		/// Registration comes in register and cancel pairs. The primary warehouse pair takes no
		/// arguments, and the spatial pair passes the board as an IPrimitiveImplementation.
		/// </summary>
		void On_RegisterWithPrimaryWarehouse();
		void On_CancelPrimaryWarehouseRegistration();
		void On_RegisterWithSpatialWarehouse(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		void On_CancelSpatialWarehouseRegistration(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		/// <summary>
		/// The coordinates collection is passed by ref, which marshals as a pointer to an interface
		/// pointer, so the callee may replace the caller's object and the caller sees the new one
		/// afterwards. C# requires the caller's variable to be assigned before the call, even if
		/// only to null. The bool result is separate from the collection itself.
		/// </summary>
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool FillCoordinateCollection(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool FillCoordinateCollectionInRect(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
		[In] TCoordRectWrapper argRect);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool FillAnchorCoordinateCollection(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool FillAnchorCoordinateCollectionInRect(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
		[In] TCoordRectWrapper argRect);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool FillCoordinateCollectionForHotspot(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		/// <summary>
		/// The nearest hot spot or anchor is found from an input point and written through two ref
		/// ints, with a bool result. ClosestAnchor_Index returns an anchor index instead, and
		/// AnchorIndexToCoord turns an index back into coordinates.
		/// </summary>
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool ClosestHotSpot(
			int argLocX,
			int argLocY,
			ref int argHotSpotX,
			ref int argHotSpotY);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool ClosestAnchor_Coord(
			int argLocX,
			int argLocY,
			ref int argAnchorX,
			ref int argAnchorY);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool ClosestAnchor_Index(
			int argLocX,
			int argLocY,
			ref int argAnchorIndex);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool AnchorIndexToCoord(
			int argAnchorIndex,
			ref int argAnchorX,
			ref int argAnchorY);
		void HighLight();
		void ConnectivelyInValidate();
		void HideNetConnects();
		void ShowNetConnects();
		void HideNetJumpers();
		void ShowNetJumpers();
		/// <summary>
		/// SetState_FromParameters and PrepareForParametricPlacement both read a caller-owned
		/// IParameterList and report success as one-byte bools.
		/// </summary>
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool SetState_FromParameters(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool PrepareForParametricPlacement(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void FreeRotate(
		int argx,
		int argy);
		/// <summary>
		/// MoveByXY, FastMoveByXY and MoveToXY share one signature of two ints. Swapping which one
		/// is called compiles without complaint, so the method name is the only thing that
		/// separates their meaning.
		/// </summary>
		void MoveByXY(
		int argx,
		int argy);
		void FastMoveByXY(
		int argx,
		int argy);
		void MoveToXY(
		int argx,
		int argy);
		/// <summary>
		/// Rotation angles are doubles. SetState_RotateBy takes only the angle, while
		/// SetState_RotateAroundXY takes the centre as two ints first and the angle last.
		/// </summary>
		void SetState_RotateBy(
			double argRotationAngle);
		/// <summary>
		/// Both the swap and mirror calls take an int axis and a TMirrorOperation, in that order.
		/// The enum crosses as its underlying integer.
		/// </summary>
		void SetState_SwapToOtherSide(
			int argAxis, TMirrorOperation
			argMirrorOperation);
		void SetState_Mirror(
			int argAxis,
			TMirrorOperation argMirrorOperation);
		void SetState_SwapLayerPairs();
		void SetState_RotateAroundXY(
			int argx,
			int argy,
			double argRotationAngle);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_DragTest(
			int argPntX,
			int argPntY);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_Identifier();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_DescriptorString();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_DetailString();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_Handle();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool MaskIsDefinedOnLayer(
		[In] TV7_LayerWrapper argLayer);
		void ResetIndex();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_ShortDescriptorString();
		/// <summary>
		/// Parameter import and export exist unversioned and for versions 3, 4, 6 and 7, each
		/// taking a caller-owned IParameterList. Only the version 3 export returns a bool; the
		/// others report nothing. RequiredParamterSpace returns an int on its own, without a list.
		/// </summary>
		void Import_FromParameters(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version4(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version4(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version6(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version6(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version7(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version7(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		int RequiredParamterSpace();
		void Import_FromParameters_Version3(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool Export_ToParameters_Version3(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// ApplyPadTransformation returns a primitive interface pointer, possibly null. The
		/// one-byte flag uses the short UnmanagedType form, which is the same enum as the fully
		/// qualified one through the using directive at the top.
		/// </summary>
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation(
		[MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
		void RevertPadTransformation();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsRoom();
		TObjectId GetState_ObjectIdUseOwner();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_LockedUseOwner();
		/// <summary>
		/// MaskExpansion returns an int for one mask layer, and HasMaskExpansion answers for the
		/// same layer type as a bool. HasPasteMaskExpansion and HasSolderMaskExpansion take no
		/// layer.
		/// </summary>
		int MaskExpansion(
		TV7_LayerWrapper argMaskLayer);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool HasMaskExpansion(
		TV7_LayerWrapper argMaskLayer);
		void NormalizeComponentRotation();
		void RemoveFromGraphicalView();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool HasPasteMaskExpansion();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool HasSolderMaskExpansion();
		/// <summary>
		/// The touching primitives container is passed [In], which stops only the pointer from
		/// being copied back; the callee can still add to or clear the container through its
		/// methods. The two flags are separate one-byte bools.
		/// </summary>
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetTouchingTracksArcs(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims,
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState,
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);
		void GetTouchedPadVia(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck,
		TV7_LayerWrapper argLayer);
		void SetState_Board(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		/// <summary>
		/// The Calculated getters take no arguments and return plain values: ints for widths, gaps,
		/// entries, clearances and expansions, one bool for paste mask enabled, and TNetTopology
		/// and TPlaneConnectStyle enum values.
		/// </summary>
		int GetState_Calculated_RoutingMinWidth();
		TNetTopology GetState_Calculated_Topology();
		int GetState_Calculated_RoutingViaWidth();
		int GetState_Calculated_ReliefConductorWidth();
		int GetState_Calculated_ReliefEntries();
		int GetState_Calculated_ReliefAirGap();
		int GetState_Calculated_PasteMaskExpansion();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_Calculated_PasteMaskEnabled();
		int GetState_Calculated_SolderMaskExpansion();
		int GetState_Calculated_PowerPlaneClearance();
		int GetState_Calculated_PowerPlaneReliefExpansion();
		TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
		/// <summary>
		/// The two layer conversions point in opposite directions, percentage as a double to
		/// expansion as an int and back. Because the expansion is an int, any percentage that maps
		/// between two integers cannot survive a round trip exactly.
		/// </summary>
		int GetState_MaskExpansionFromPercentageOnLayer(
			TV7_LayerWrapper argLayer,
			double argMaskPercentage);
		double GetState_MaskPercentageFromExpansionOnLayer(
			TV7_LayerWrapper argLayer,
			int argMaskExpansion);
		/// <summary>
		/// Selection has one getter and two setters, SetProperty_Selected and SetSelectedBitField,
		/// both taking a one-byte flag.
		/// </summary>
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Selected();
		void SetProperty_Selected(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		void SetSelectedBitField(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool DisplayOnHiddenLayers();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool PrimUsed();
		void SetPrimUsed(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		/// <summary>
		/// The DRC error getter and its setter are named differently: DRCError reads the flag and
		/// SetRealTimeDRCError writes it.
		/// </summary>
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool DRCError();
		void SetRealTimeDRCError(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool MiscFlag1();
		void SetMiscFlag1(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool MiscFlag2();
		void SetMiscFlag2(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool MiscFlag3();
		void SetMiscFlag3(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool EnableDraw();
		void SetEnableDraw(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool Moveable();
		void SetMoveable(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetUserRouted();
		void SetUserRouted(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool TearDrop();
		void SetTearDrop(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsTenting();
		void SetIsTenting(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		/// <summary>
		/// Tenting, paste, test point and assembly test point flags each come as Top and Bottom
		/// getter and setter pairs. The no-argument SwapTenting, SwapFabricationTestPoint and
		/// SwapAssemblyTestPoint further down share their names with these flags.
		/// </summary>
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsTenting_Top();
		void SetIsTenting_Top(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsTenting_Bottom();
		void SetIsTenting_Bottom(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsPasteEnabled_Top();
		void SetIsPasteEnabled_Top(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsPasteEnabled_Bottom();
		void SetIsPasteEnabled_Bottom(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsTestPoint_Top();
		void SetIsTestPoint_Top(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsTestPoint_Bottom();
		void SetIsTestPoint_Bottom(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsAssyTestPoint_Top();
		void SetIsAssyTestPoint_Top(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsAssyTestPoint_Bottom();
		void SetIsAssyTestPoint_Bottom(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		/// <summary>
		/// IsGroup, IsSmartUnion and IsElectricalPrim are read-only here, with no setter in the
		/// interface. Most neighbouring flags have a Set method with an argB parameter.
		/// </summary>
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsGroup();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsKeepout();
		void SetIsKeepout(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsSmartUnion();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool AllowGlobalEdit();
		void SetAllowGlobalEdit(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool PolygonOutline();
		void SetPolygonOutline(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool TempLocked();
		void SetTempLocked(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InBoard();
		void SetInBoard(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InPolygon();
		void SetInPolygon(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InComponent();
		void SetInComponent(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InNet();
		void SetInNet(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InCoordinate();
		void SetInCoordinate(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InDimension();
		void SetInDimension(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InPolygonUnshelving();
		void SetInPolygonUnshelving(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsElectricalPrim();
		/// <summary>
		/// IsSaveable checks against a caller-supplied TAdvPCBFileFormatVersion, so the same object
		/// can give different answers for different target versions.
		/// </summary>
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsSaveable(
		TAdvPCBFileFormatVersion argRequiredVersion);
		uint GetHighLightColor();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalNet();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalComponent();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalPolygon();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
		/// <summary>
		/// The board origin is read as two separate ints, so a caller that needs both makes two
		/// calls.
		/// </summary>
		int GetBoardOriginX();
		int GetBoardOriginY();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool DrawUsingViolationColor();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool HandleNeeded();
		/// <summary>
		/// HandleNeeded returns a bool, and CreateHandle and DestroyHandle take and return nothing.
		/// GetState_Handle, further up, returns the handle as a BSTR.
		/// </summary>
		void CreateHandle();
		void DestroyHandle();
		void ResetUniqueIds();
		void ResetGuids();
		/// <summary>
		/// SetState_Preview takes eight positional arguments. The three scale values argSX, argSY
		/// and argSZ are all floats, and argZ and argHeight are both ints, so passing them in the
		/// wrong order compiles silently.
		/// </summary>
		void SetState_Preview(
		[MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable,
		uint argColor,
		float argOpacity,
		int argZ,
		int argHeight,
		float argSX,
		float argSY,
		float argSZ);
		/// <summary>
		/// GatherConnectedNets receives a caller-owned container. [In] applies only to the pointer,
		/// so the callee can still add entries to it.
		/// </summary>
		void GatherConnectedNets(
		[In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
		void SwapAssemblyTestPoint();
		void SwapFabricationTestPoint();
		void SwapTenting();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEqualTo([In, MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();
		[return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		IPCB_LayerSet GetForbiddenLayers();
		TV7_LayerWrapper DefaultLayerForPlacement();
		/// <summary>
		/// Three layer replacement calls take a board and a map. TryReplaceLayerByKind also takes a
		/// single TMechanicalLayerKind. TryReplaceLayerByLayer puts the board before the map and
		/// returns nothing, unlike the two Try calls that return bools.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKind(
		[In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap,
		TMechanicalLayerKind argKind,
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKindMap(
		[In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap,
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		void TryReplaceLayerByLayer(
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard,
		[In, MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);
		void SwitchOnManualExpansionMode(
		TV7_LayerWrapper argLayer);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCBDM_GeometricPrimitive DMGeometricPrimitive();
		[return: MarshalAs(UnmanagedType.I1)]
		bool InKeepoutRestriction(
		TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
		void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSplitPlaneRegion();
		void SetKeepoutIfPrimOnKeepOutLayer();
		[return: MarshalAs(UnmanagedType.BStr)]
		string HelpObjectIDStrings();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsData3DDefined();
		/// <summary>
		/// NewSharedUnion takes no arguments, and NeedsToProcessSharedUnion returns a bool. The
		/// shared union itself is read and written through the OperState accessors further up.
		/// </summary>
		void NewSharedUnion();
		[return: MarshalAs(UnmanagedType.I1)]
		bool NeedsToProcessSharedUnion();
		void ExpandPrimitive(
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		void HandleBeforeClear();
		void HandleClear();
		/// <summary>
		/// Both scope expressions are read and written as BSTRs. Scope1Includes and Scope2Includes
		/// test a primitive against them, and ResetScope1Evaluator, ResetScope2Evaluator and the
		/// Update pair taking an int argPostIndex act on their evaluators.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Scope1Expression();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Scope2Expression();
		void SetProperty_Scope1Expression(
		[In, MarshalAs(UnmanagedType.BStr)] string argValue);
		void SetProperty_Scope2Expression(
		[In, MarshalAs(UnmanagedType.BStr)] string argValue);
		/// <summary>
		/// The getter names IPCBDM_Rule without its namespace while the setter qualifies it; the
		/// using directive for PCBRuleSystem.Interfaces.Rule makes them the same type.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCBDM_Rule GetProperty_RSRule();
		void SetProperty_RSRule(
		[In, MarshalAs(UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
		/// <summary>
		/// The temporary priority and Priority() both use ushort, so they are limited to 0 to
		/// 65535.
		/// </summary>
		ushort GetProperty_TmpPriority();
		void SetProperty_TmpPriority(
		[In] ushort argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DRCEnabled();
		void SetProperty_DRCEnabled(
		[In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_RestoringPushedState();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Comment();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DefinedByLogicalDocument();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsAdvanced();
		TRuleLayerKind GetProperty_LayerKind();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Name();
		/// <summary>
		/// The passed count is a signed int read and written through its own pair of slots.
		/// </summary>
		int GetProperty_PassedCount();
		void SetProperty_Comment(
		[In, MarshalAs(UnmanagedType.BStr)] string argValue);
		void SetProperty_DefinedByLogicalDocument(
		[In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_IsAdvanced(
		[In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_LayerKind(
		[In] TRuleLayerKind argValue);
		void SetProperty_Name(
		[In, MarshalAs(UnmanagedType.BStr)] string argValue);
		void SetProperty_PassedCount(
		[In] int argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_Data();
		void SetState_Data(
		[In, MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_RuleEnabled();
		void SetProperty_RuleEnabled(
		[In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_CustomRuleSetId();
		void SetProperty_CustomRuleSetId(
		[In, MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_CustomRuleSetName_ImportExport();
		void SetProperty_CustomRuleSetName_ImportExport(
		[In, MarshalAs(UnmanagedType.BStr)] string argValue);
		/// <summary>
		/// Initialize takes another rule implementation as its source, as an interface pointer that
		/// the callee receives but does not hand back.
		/// </summary>
		void Initialize(
		[In, MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argSourceRule);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ScopeKindIsValid(
		TScopeKind argScopeKind);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ScopeKindFrameIsValid(
		TScopeKind argScopeKind);
		TUnit GetDisplayUnit();
		ushort Priority();
		/// <summary>
		/// BeginChange takes the rule set by plain ref, marshalled in and out, while EndChange
		/// marks its ref [In], asking the marshaller to pass the value in only. The shared
		/// parameter name argSavedOnlineDRCSet links the two calls.
		/// </summary>
		void BeginChange(
		ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
		void EndChange(
		[In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetWhatsThisHelpString();
		[return: MarshalAs(UnmanagedType.I1)]
		bool Scope1Includes(
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Scope2Includes(
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		/// <summary>
		/// SubscopeMatches and CheckBinaryScope test a pair of primitives, and CheckUnaryScope
		/// tests one. All three return one-byte bools.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool SubscopeMatches(
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.I1)]
		bool CheckBinaryScope(
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.I1)]
		bool CheckUnaryScope(
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		int GetState_CollisionExpansion();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DataSummaryString();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DescriptorStringEx(
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ScopeDescriptorString();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_AttributesDescriptorString(
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		/// <summary>
		/// The violation descriptor takes a GenericViolation_intf violation, unlike the
		/// neighbouring descriptor methods, which take one or two primitives.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ViolationDescriptorString(
		[In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argV);
		/// <summary>
		/// GetGridEntryValue selects an entry by int and takes two RT_PCB.IPCB_Primitive pointers.
		/// GetGridEntry1Value to GetGridEntry4Value take IPrimitiveImplementation pointers instead,
		/// and entries 0, 5, 6 and 7 take no arguments.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntryValue(
		int argi,
		[In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP1,
		[In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP2);
		TChangeScope Import_FromUser_Execute_IRuleImplementation(
		[In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface,
		[MarshalAs(UnmanagedType.I1)]
		bool argForceDialog);
		[return: MarshalAs(UnmanagedType.I1)]
		bool SameAs(
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		/// <summary>
		/// ActualCheck returns a container interface pointer for a pair of primitives, and the
		/// pointer may be null.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation ActualCheck(
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		void ResetCache();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetSearchKeywords();
		TNetScope GetProperty_NetScope();
		void SetProperty_NetScope(
		TNetScope argValue);
		TRuleKind GetProperty_RuleKind();
		void SetProperty_RuleKind(
		TRuleKind argValue);
		/// <summary>
		/// FillHighlightParameters writes into a caller-owned parameter list for a pair of
		/// primitives; [In] applies only to the pointers.
		/// </summary>
		void FillHighlightParameters(
		[In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters,
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrimitiveIsAllowedByRule(
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void ResetScope1Evaluator();
		void ResetScope2Evaluator();
		void UpdateScope1Evaluator(
		int argPostIndex);
		void UpdateScope2Evaluator(
		int argPostIndex);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry0Value();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry1Value(
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry2Value(
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry3Value(
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry4Value(
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
		[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry5Value();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry6Value();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry7Value();
		/// <summary>
		/// The maximum is an 8-byte double. The setter that follows it in the next slot takes the
		/// same double type and keeps its name as declared, SetState_Maxismum.
		/// </summary>
		double GetState_Maximum();
		void SetState_Maxismum(
		[In] double argValue);
	}
}
