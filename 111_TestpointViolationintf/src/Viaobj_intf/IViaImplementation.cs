/*
 * Declares the COM contract through which a via object is driven across the managed/native
 * boundary. It covers the via's geometry, layer stack, pad sizes, mask expansion, thermal and
 * custom reliefs, back drills, connectivity flags, persistence to parameter lists and the
 * bracketing of edits. The interface holds no code of its own: every member is a slot that the
 * object behind the interface pointer fills, and callers reach it only through that pointer.
 * Values cross through explicit marshaling, with booleans as one byte, strings as BSTRs, objects
 * as interface pointers and native handles as raw pointer-sized integers. Because the interface
 * derives from IUnknown directly, the declaration order below is the binary layout that both sides
 * share.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.Pcb.Common;
using PCBDataModel.Interfaces.GeometricPrimitive;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.StackObject;
using PCBDataModel.Interfaces.Via;

namespace Viaobj_intf
{

	/// <summary>
	/// The GUID is the interface identifier that QueryInterface matches on, so it must stay equal
	/// to the identifier the native side was built with. If they differ, a cast to this interface
	/// fails at runtime with an InvalidCastException rather than at compile time.
	/// InterfaceIsIUnknown means the slots follow the three IUnknown methods with no IDispatch
	/// entries, so late-bound callers cannot reach these members by name.
	/// </summary>
	[ComVisible(true)]
	[Guid("48f1345e-909b-5c93-9018-c6e72f2d1143")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IViaImplementation : StackObj_intf.IStackObjectImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
	{
		/// <summary>
		/// For an IUnknown-based interface, the runtime lays out the vtable from the members
		/// declared in this body only, in textual order; members of the four base interfaces listed
		/// above occupy no slots here. Inserting, removing or reordering any line below shifts
		/// every later slot, and calls then land on the wrong native method with no error raised.
		/// The pointer returned here is a plain integer that the marshaler neither reference-counts
		/// nor frees.
		/// </summary>
		IntPtr GetOrCreateNativeWrapper();
		/// <summary>
		/// The pointer arrives as a bare address. The interop layer does not AddRef or Release
		/// whatever it points to, so keeping that object alive for as long as it is held is up to
		/// the caller.
		/// </summary>
		void SetNativeWrapper(IntPtr argValue);
		/// <summary>
		/// Unless a member carries PreserveSig, and none here do, a call that crosses COM treats
		/// each slot as returning an HRESULT, with the declared return value passed back through a
		/// hidden final out parameter. A failure code therefore surfaces in the managed caller as
		/// an exception, not as a special return value. A returned interface pointer reaches the
		/// caller either as a runtime callable wrapper around a native object or, when it wraps a
		/// managed object, as that object itself.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();
		/// <summary>
		/// [In] with UnmanagedType.Interface passes the interface pointer one way only; the callee
		/// cannot hand a different object back through this parameter. A null argument is sent as a
		/// null pointer.
		/// </summary>
		void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
		/// <summary>
		/// UnmanagedType.I1 sends the flag as a single byte holding 0 or 1 instead of the four-byte
		/// Win32 BOOL that the marshaler uses for bool by default. Every bool parameter and return
		/// in this interface carries the same attribute. A member added without it would be read
		/// with the wrong width on the other side, and neighbouring stack data could be taken as
		/// part of the value.
		/// </summary>
		void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
		/// <summary>
		/// The quad-tree node travels as an IntPtr in both directions, so it is not wrapped as an
		/// object and no reference count is attached. The getter hands back the same kind of raw
		/// address the setter takes.
		/// </summary>
		IntPtr GetProperty_vQuadTreeNode();
		void SetProperty_vQuadTreeNode([In] IntPtr argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
		/// <summary>
		/// argP is passed one way as an interface pointer, so the target object is supplied by the
		/// caller. Any copy made into it happens inside the callee; no object comes back through
		/// this parameter.
		/// </summary>
		void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
		void PushSelfOnly();
		void PushState(RT_PCB.TCopyMode argCopyMode);
		void PopState();
		void ClearLastState();
		/// <summary>
		/// The four ref parameters are read-write: the caller's values go in and whatever the
		/// callee writes comes back. C# requires the caller to initialise them, and any coordinate
		/// the callee leaves untouched returns unchanged. The corners cross as separate ints rather
		/// than in the rectangle wrapper that Get_BoundingRectangle returns by value.
		/// </summary>
		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
		/// <summary>
		/// InitAfterCreation is declared twice, first with no arguments and then with a data-model
		/// primitive. In an IUnknown interface each overload takes its own consecutive slot, so the
		/// two must keep this order; C# overload resolution then picks the slot from the argument
		/// list.
		/// </summary>
		void InitAfterCreation();
		void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
		void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// System.Guid crosses as a 16-byte value copied in each direction, so a caller that
		/// changes the returned Guid changes only its own copy until it passes it to SetGuid.
		/// </summary>
		Guid GetGuid();
		void SetGuid([In] Guid argGuid);
		/// <summary>
		/// The three bit-field setters take masks of different widths (ushort, byte and ushort),
		/// matching the return widths of GetBitField1, GetState_BitField2 and GetState_BitField3
		/// further down. Passing an int variable needs an explicit cast, and in an unchecked
		/// context that cast drops the high bits without error.
		/// </summary>
		void SetBitField1(ushort argMask);
		void SetBitField2(byte argMask);
		void SetBitField3(ushort argMask);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory(int argMemoryIndex);
		void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsPreRoute();
		void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The two DanglingEnd getters come before their two setters rather than interleaved. It is
		/// slot position, not getter/setter pairing, that both sides rely on.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd1();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd2();
		void SetProperty_DanglingEnd1([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_DanglingEnd2([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowDashedDraw();
		void SetProperty_ForceHollowDashedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowHatchedDraw();
		void SetProperty_ForceHollowHatchedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_WasInBoard();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InBackground();
		void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
		void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
		ushort GetBitField1();
		byte GetState_BitField2();
		ushort GetState_BitField3();
		/// <summary>
		/// IndexForSave is a signed 32-bit value, while vIndex and vTag below are unsigned 16-bit
		/// values limited to 0 through 65535. Storing a larger count into either of those needs a
		/// cast that truncates.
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
		void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The members suffixed Direct and the plain mask accessors further down are separate
		/// slots. Nothing in their signatures ties them to the same stored value, so a write
		/// through one should not be assumed to appear through the other.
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
		/// Mask expansion values cross as plain ints and their modes as the TMaskExpansionMode
		/// enum. The manual expansion and the mode each have their own getter and setter, so
		/// setting a value does not by its signature change the mode.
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
		/// Seven Enabled getters, the plain one, the Direct one and five suffixed with the name of
		/// a grouping, are declared before the seven matching setters in the same order.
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
		/// Some setters in this group list [MarshalAs] before [In] and some after. Attribute order
		/// has no effect: every one of them passes the flag in as a single byte.
		/// </summary>
		void SetProperty_Enabled([MarshalAs(UnmanagedType.I1), In] bool argValue);
		void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vNet([MarshalAs(UnmanagedType.I1), In] bool argValue);
		void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vCoordinate([MarshalAs(UnmanagedType.I1), In] bool argValue);
		void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DynamicDraw();
		void Set_DynamicDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);
		/// <summary>
		/// Strings cross as BSTRs. On return, the marshaler builds a managed string from the BSTR
		/// the callee allocated with the COM allocator and then frees it; on input, it creates a
		/// temporary BSTR for the duration of the call and releases it afterwards. A null managed
		/// string travels as a null BSTR.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_UniqueID();
		void SetProperty_UniqueID([MarshalAs(UnmanagedType.BStr), In] string argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DrawAsPreview();
		void Set_DrawAsPreview([MarshalAs(UnmanagedType.I1), In] bool argValue);
		/// <summary>
		/// The propagation delay crosses as a double, while the other stored quantities nearby are
		/// integers.
		/// </summary>
		double GetState_PropagationDelay();
		void SetState_PropagationDelay([In] double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsEmbeddedComponentCavity();
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
		void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		RT_PCB.TObjectId GetInstance_ObjectID();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetQueuedForRedraw();
		void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// TV7_LayerWrapper is passed and returned by value, so the callee works on a copy and
		/// changes made to the argument inside the call are not seen by the caller.
		/// </summary>
		RT_PCB.TV7_LayerWrapper GetInstance_Layer();
		void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsModified();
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
		void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// Paste mask percentages cross as doubles, separate from the integer expansions. The
		/// UsePercent flags are separate slots from the percent values, and each of these members
		/// has its own setter.
		/// </summary>
		double GetState_PasteMaskPercent();
		void SetState_PasteMaskPercent([In] double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualUsePercent();
		void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		double GetState_PasteMaskManualPercent();
		void SetState_PasteMaskManualPercent([In] double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetOperState_IsModifying();
		void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
		byte GetOperState_SelectionMemoryFlags();
		void SetOperState_SelectionMemoryFlags(byte argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
		void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
		void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// The connective node, like the FPGA pin further down, is a raw IntPtr that the marshaler
		/// does not track. A stale address passed to the setter is stored as given.
		/// </summary>
		IntPtr GetOperState_ConnectiveNode();
		void SetOperState_ConnectiveNode(IntPtr argValue);
		uint GetOperState_PreviewColor();
		void SetOperState_PreviewColor(uint argValue);
		/// <summary>
		/// Opacity crosses as a 4-byte float, while the preview color next to it is a 32-bit
		/// unsigned integer.
		/// </summary>
		float GetOperState_PreviewOpacity();
		void SetOperState_PreviewOpacity(float argValue);
		/// <summary>
		/// Each grouping accessor in this run (polygon, component, coordinate, dimension, library
		/// component) returns and accepts an IGroupImplementation interface pointer, so passing
		/// null to a setter sends a null pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
		void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vComponent();
		void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
		void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vDimension();
		void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
		void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		IntPtr GetOperState_FFPGAPin();
		void SetOperState_FFPGAPin(IntPtr argValue);
		int GetOperState_SubPolyIndex();
		void SetOperState_SubPolyIndex(int argValue);
		/// <summary>
		/// Timestamps cross as 32-bit unsigned integers, and the same type is used for creation,
		/// deletion and touch times.
		/// </summary>
		uint GetOperState_DeletionTimestamp();
		void SetOperState_DeletionTimestamp(uint argValue);
		uint GetOperState_TouchTimestamp();
		void SetOperState_TouchTimestamp(uint argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
		void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
		void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
		void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
		[return: MarshalAs(UnmanagedType.Interface)]
		AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
		void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vNet();
		void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		int GetOperState_UnionIndex();
		void SetOperState_UnionIndex(int argValue);
		uint GetOperState_CreationTimestamp();
		void SetOperState_CreationTimestamp(uint argValue);
		RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
		void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_KeepoutEnabled();
		/// <summary>
		/// Results are addressed by an int index; no range is stated in the declaration, and the
		/// setter and getter use the same index parameter.
		/// </summary>
		void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Clear();
		void SwapLayerPairsForCustomMaskLayers();
		void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// Init takes the data-model primitive one way, like the argument form of
		/// InitAfterCreation, but it sits in its own slot.
		/// </summary>
		void Init([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);
		void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		/// <summary>
		/// argEventData is a bare pointer: whatever it addresses is neither copied nor marshaled,
		/// so that memory must stay valid for the whole call. EndModify and CheckEndModify are the
		/// only members of this family that take it; the others take only one-byte flags.
		/// </summary>
		void EndModify([In] IntPtr argEventData);
		void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckEndModify([In] IntPtr argEventData);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
		RT_PCB.TViewableObjectID GetState_ViewableObjectID();
		void SetState_Default();
		/// <summary>
		/// The location can be read or written as one TCoordPointWrapper value or as separate int x
		/// and y coordinates through the next four members.
		/// </summary>
		RT_PCB.TCoordPointWrapper GetState_Location();
		int Getstate_x();
		int Getstate_y();
		void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
		void Setstate_x(int argx);
		void Setstate_y(int argy);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_StrictHitTest(int argHitX, int argHitY);
		int ViolationCount();
		/// <summary>
		/// Each bounding-rectangle variant fills four ref ints in the same low-x, low-y, high-x,
		/// high-y order. Swapping two arguments at a call site compiles and marshals without
		/// complaint.
		/// </summary>
		void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		/// <summary>
		/// The returned flag is separate from the four coordinates. A caller that ignores it reads
		/// whatever the callee left in the refs, which start as the caller's own values.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ObjectIDString();
		/// <summary>
		/// argGraphicalInterface is typed object but marshaled as an interface pointer. A managed
		/// object passed here is exposed through a COM callable wrapper, and a native object
		/// through its existing pointer. Import_FromUser and Import_FromUser_Execute both return a
		/// TChangeScope as an integer enum value.
		/// </summary>
		RT_PCB.TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
		void Import_FromUser_PreProcess();
		RT_PCB.TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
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
		void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		/// <summary>
		/// The collection is passed by ref. The callee receives the caller's interface pointer and
		/// may write a different one, or null, back, so after the call the caller's variable can
		/// refer to another object. The returned flag is reported separately from that.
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
		bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// Coordinates for moves and rotation centres are ints. Rotation angles are doubles, and
		/// their unit is not stated in these signatures.
		/// </summary>
		void FreeRotate(int argx, int argy);
		void MoveByXY(int argx, int argy);
		void FastMoveByXY(int argx, int argy);
		void MoveToXY(int argx, int argy);
		void SetState_RotateBy(double argRotationAngle);
		/// <summary>
		/// argAxis is a plain int and the mirror operation an integer enum. Both are passed by
		/// value, and the declaration places no limit on the axis value.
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
		/// The plain, Version3, Version4, Version6 and Version7 import and export members are
		/// distinct slots. Calling one of them says nothing, at the signature level, about which
		/// format the others read or write.
		/// </summary>
		void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		int RequiredParamterSpace();
		void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// Only the Version3 exporter here returns a flag. As with the other exporters, a failure
		/// code from the callee arrives as an exception rather than through that flag.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
		void RevertPadTransformation();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRoom();
		RT_PCB.TObjectId GetState_ObjectIdUseOwner();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_LockedUseOwner();
		/// <summary>
		/// Mask expansion is queried per layer by passing a TV7_LayerWrapper by value.
		/// HasMaskExpansion answers for the same layer argument with a one-byte flag.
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
		/// The touching primitives are gathered into the container the caller supplies, so the
		/// caller owns that container before and after the call. The two trailing flags are
		/// independent one-byte inputs.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [MarshalAs(UnmanagedType.I1), In] bool argIsLastState, [MarshalAs(UnmanagedType.I1), In] bool argTreatViasAsTracks);
		void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
		void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		/// <summary>
		/// The Calculated accessors have no setters in this interface. They return ints, or an enum
		/// for the topology and the plane connect style.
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
		/// These two members map between an int expansion and a double percentage on a given layer.
		/// Because the expansion side is an integer, a round trip through both cannot in general
		/// reproduce every percentage exactly.
		/// </summary>
		int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
		double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
		/// <summary>
		/// From here to IsSaveable the members are mostly one-byte flag getters, each followed by a
		/// setter that takes argB. DisplayOnHiddenLayers, IsGroup, IsSmartUnion and
		/// IsElectricalPrim have no setter here, and DRCError is paired with SetRealTimeDRCError.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Selected();
		void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
		/// <summary>
		/// SetSelectedBitField is its own slot, separate from SetProperty_Selected, even though
		/// both take the same single flag.
		/// </summary>
		void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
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
		/// IsTenting and its Top and Bottom variants are three independent slots with three
		/// setters. The signatures do not say whether the combined flag follows the two sides, so
		/// each must be read and written on its own.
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
		/// Test point flags come in fabrication and assembly forms, each split into top and bottom
		/// with its own getter and setter.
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
		/// <summary>
		/// The required file format version is passed as an integer enum, so both sides must agree
		/// on its numbering.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
		uint GetHighLightColor();
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalNet();
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalComponent();
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalPolygon();
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
		/// <summary>
		/// The board origin is returned as two separate ints rather than as a point wrapper.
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
		/// All eight arguments are positional: a one-byte enable flag, a uint color, a float
		/// opacity, int argZ and argHeight, and three floats argSX, argSY and argSZ. Swapping argZ
		/// with argHeight, or any two of the floats, compiles and marshals without complaint.
		/// </summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
		void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
		void SwapAssemblyTestPoint();
		void SwapFabricationTestPoint();
		void SwapTenting();
		/// <summary>
		/// The comparison target crosses as an interface pointer of the general primitive type, not
		/// of this via interface.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerSet GetForbiddenLayers();
		RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
		/// <summary>
		/// Both TryReplaceLayerByKind members report through a returned flag, while
		/// TryReplaceLayerByLayer returns nothing. A failure code from any of them still surfaces
		/// as an exception.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
		void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCBDM_GeometricPrimitive DMGeometricPrimitive();
		[return: MarshalAs(UnmanagedType.I1)]
		bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
		void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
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
		void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		void HandleBeforeClear();
		void HandleClear();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCBDM_StackObject GetProperty_DMStackObject();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_StackCache GetProperty_Cache();
		/// <summary>
		/// The unused stub values here take no layer. GetState_TopUnusedStub and
		/// GetState_BottomUnusedStub further down also report a layer through a ref argument.
		/// </summary>
		int GetProperty_BottomUnusedStub();
		int GetProperty_TopUnusedStub();
		int GetProperty_HoleOversize();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_BackDrillSource();
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.ILayerStackImplementation GetProperty_LayerStack();
		void SetProperty_LayerStack([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerStackImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		BoardRegionObj_intf.IBoardRegionImplementation GetProperty_BoardRegion();
		RT_PCB.TV7_LayerWrapper GetProperty_TopLayer();
		RT_PCB.TV7_LayerWrapper GetProperty_BottomLayer();
		RT_PCB.TV7_LayerWrapper GetProperty_TopSignalLayer();
		RT_PCB.TV7_LayerWrapper GetProperty_BottomSignalLayer();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_HasPlaneConnection();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_SafeLayerToBoolean GetProperty_RemovedPads();
		/// <summary>
		/// Split planes, hole straddling and plane connection are indexed by a TV7_LayerWrapper
		/// passed by value. Each index value selects its own entry for both the getter and the
		/// setter.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		SplitPlaneObj_intf.ISplitPlaneImplementation GetProperty_vSplitPlanes(RT_PCB.TV7_LayerWrapper argIndex);
		void SetProperty_vSplitPlanes(RT_PCB.TV7_LayerWrapper argIndex, [In, MarshalAs(UnmanagedType.Interface)] SplitPlaneObj_intf.ISplitPlaneImplementation argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsHoleStraddling(RT_PCB.TV7_LayerWrapper argIndex);
		void SetProperty_IsHoleStraddling(RT_PCB.TV7_LayerWrapper argIndex, [In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_PadViaTemplateLink GetProperty_TemplateLink();
		void SetProperty_TemplateLink([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_PadViaTemplateLink argTemplateLink);
		/// <summary>
		/// The thermal relief type and data are read and written per layer. The data crosses as the
		/// TPadViaThermalReliefData value, copied in each direction.
		/// </summary>
		RT_PCB.TPadViaThermalReliefDataType GetProperty_ThermalReliefDataType([In] RT_PCB.TV7_LayerWrapper argDataForLayer);
		void SetProperty_ThermalReliefDataType([In] RT_PCB.TV7_LayerWrapper argDataForLayer, [In] RT_PCB.TPadViaThermalReliefDataType argValue);
		RT_PCB.TPadViaThermalReliefData GetProperty_ThermalReliefData([In] RT_PCB.TV7_LayerWrapper argDataForLayer);
		void SetProperty_ThermalReliefData([In] RT_PCB.TV7_LayerWrapper argDataForLayer, [In] RT_PCB.TPadViaThermalReliefData argReliefData);
		int GetProperty_ManualThermalReliefsCount();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IStackObjectThermalReliefIterator GetProperty_ThermalReliefsIterator();
		[return: MarshalAs(UnmanagedType.Interface)]
		StackObj_intf.IStackObjectImplementationEnumerable GetState_BackDrills();
		[return: MarshalAs(UnmanagedType.Interface)]
		PcbCustomRelief_intf.ICustomReliefInfoImplementation GetProperty_CustomReliefInfo([In] RT_PCB.TV7_LayerWrapper argLayer);
		void SetProperty_CustomReliefInfo([In] RT_PCB.TV7_LayerWrapper argLayer, [In, MarshalAs(UnmanagedType.Interface)] PcbCustomRelief_intf.ICustomReliefInfoImplementation argValue);
		void SetEditCustomReliefLayer([In] RT_PCB.TV7_LayerWrapper argValue);
		/// <summary>
		/// These tolerance accessors sit in different slots from the _IViaImplementation-suffixed
		/// ones with the same int signatures further down.
		/// </summary>
		int GetProperty_HolePositiveTolerance();
		void SetProperty_HolePositiveTolerance([In] int argValue);
		int GetProperty_HoleNegativeTolerance();
		void SetProperty_HoleNegativeTolerance([In] int argValue);
		RT_PCB.TV7_LayerWrapper GetProperty_FEditCustomReliefLayerDirect();
		double GetProperty_FPropagationDelayDirect();
		void SetProperty_FPropagationDelayDirect([In] double argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		PcbCustomRelief_intf.ILayerToCustomReliefInfoImplementation GetProperty_FCustomReliefLocationDataDirect();
		void SetProperty_FCustomReliefLocationDataDirect([In, MarshalAs(UnmanagedType.Interface)] PcbCustomRelief_intf.ILayerToCustomReliefInfoImplementation argValue);
		RT_PCB.TV7_LayerWrapper GetProperty_BottomBackDrillStopLayer();
		RT_PCB.TV7_LayerWrapper GetProperty_TopBackDrillStopLayer();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Plated();
		[return: MarshalAs(UnmanagedType.I1)]
		bool AllowEditConductorByPadEdge();
		/// <summary>
		/// X and Y pad offsets are kept per layer. Each axis has its own getter and setter, all
		/// taking the layer by value.
		/// </summary>
		int GetProperty_XPadOffsetOnLayer(RT_PCB.TV7_LayerWrapper argL);
		int GetProperty_YPadOffsetOnLayer(RT_PCB.TV7_LayerWrapper argL);
		void SetProperty_XPadOffsetOnLayer(RT_PCB.TV7_LayerWrapper argL, [In] int argValue);
		void SetProperty_YPadOffsetOnLayer(RT_PCB.TV7_LayerWrapper argL, [In] int argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_SolderMaskExpansionFromHoleEdge();
		void SetProperty_SolderMaskExpansionFromHoleEdge([MarshalAs(UnmanagedType.I1)] bool argValue);
		int GetProperty_HoleSize();
		void SetProperty_HoleSize(int argValue);
		void SwapPadParametersOnLayers([In] RT_PCB.TV7_LayerWrapper argTopLayer, [In] RT_PCB.TV7_LayerWrapper argBottomLayer);
		void UpdateParametersOnLayersFromExternalSource([In] RT_PCB.TV7_LayerWrapper argToLayer, [In] RT_PCB.TV7_LayerWrapper argFromLayer, [In, MarshalAs(UnmanagedType.Interface)] StackObj_intf.IStackObjectImplementation argSource);
		void ReplaceGeneralLayer(RT_PCB.TV7_LayerWrapper argLayerFrom, RT_PCB.TV7_LayerWrapper argLayerTo);
		void AdjustStackObject();
		/// <summary>
		/// The per-layer form takes a mask layer and sits in a different slot from the
		/// parameterless GetState_Calculated_SolderMaskExpansion above.
		/// </summary>
		int GetState_Calculated_SolderMaskExpansion_IStackObjectImplementation(RT_PCB.TV7_LayerWrapper argMaskLayer);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_Calculated_IsTentingTop();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_Calculated_IsTentingBottom();
		[return: MarshalAs(UnmanagedType.I1)]
		bool PadConnectedOnLayer(RT_PCB.TV7_LayerWrapper argLayer);
		[return: MarshalAs(UnmanagedType.I1)]
		bool PadConnectedOnLayerEx(RT_PCB.TV7_LayerWrapper argLayer);
		void RestoreUnusedPads();
		void RemoveUnusedPads([MarshalAs(UnmanagedType.I1)] bool argPreserveStartEnd);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IntersectLayer(RT_PCB.TV7_LayerWrapper argLayer);
		void StopCustomEditors();
		void RemoveBackDrills();
		void RegisterBackDrills();
		void UnregisterBackDrills();
		void CopyBackDrillsTo([In, MarshalAs(UnmanagedType.Interface)] StackObj_intf.IStackObjectImplementation argTargetObject, RT_PCB.TCopyMode argCopyMode);
		void AddBackDrill([In, MarshalAs(UnmanagedType.Interface)] StackObj_intf.IStackObjectImplementation argBackDrill);
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasBackDrillVia([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBackDrill);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsBackDrillLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
		/// <summary>
		/// The ref layer argument goes in and can come back changed, while the stub value is the
		/// int return. The caller must supply an initial layer, as C# requires for ref.
		/// </summary>
		int GetState_TopUnusedStub(ref RT_PCB.TV7_LayerWrapper argLayer);
		int GetState_BottomUnusedStub(ref RT_PCB.TV7_LayerWrapper argLayer);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsBackDrillsPresent();
		void CopyThermalReliefTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
		void RemoveThermalRelief([In] RT_PCB.TV7_LayerWrapper argDataForLayer);
		void SetAllThermalReliefsToRule();
		[return: MarshalAs(UnmanagedType.I1)]
		bool EqualsThermalReliefs([In, MarshalAs(UnmanagedType.Interface)] StackObj_intf.IStackObjectImplementation argObj);
		void SetThermalReliefsAsParamString([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void GetThermalReliefsFromParamString([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void SetPropagationDelayAsParamString([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void GetPropagationDelayFromParamString([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// Each mask-mode update has a plain slot and an Internal slot. They are declared as
		/// separate methods, so calling one does not by its signature invoke the other.
		/// </summary>
		void UpdateSolderMaskExpansionMode();
		void UpdateSolderMaskExpansionModeInternal();
		void UpdatePasteMaskExpansionMode();
		void UpdatePasteMaskExpansionModeInternal();
		int CustomReliefsCount();
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasCustomReliefs();
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasAutoReliefs();
		[return: MarshalAs(UnmanagedType.Interface)]
		CalculatedReliefDataEnumerable_intf.ICalculatedReliefDataEnumerable GetCalculated_ReliefList([In] RT_PCB.TV7_LayerWrapper argLayer);
		/// <summary>
		/// The calculated relief is written into a caller-supplied TCalculatedReliefData through
		/// ref, while the returned flag is reported separately from the struct contents.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetCalculatedReliefAtLocation([In] RT_PCB.TV7_LayerWrapper argLayer, [In] RT_PCB.TCoordPointWrapper argLocation, ref PcbCustomReliefDefs.TCalculatedReliefData argResultRelief);
		void EditCustomReliefOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
		void ExportCustomReliefToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void ImportCustomReliefFromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_RegionShape GetShapeForCustomRelief([In] RT_PCB.TV7_LayerWrapper argLayer);
		void ClearCustomRelief([In] RT_PCB.TV7_LayerWrapper argLayer);
		void AddCustomReliefAt([In] RT_PCB.TV7_LayerWrapper argLayer, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_RegionShape argShape, [In] RT_PCB.TCoordPointWrapper argLocation);
		void RemoveCustomReliefAt([In] RT_PCB.TV7_LayerWrapper argLayer, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_RegionShape argShape, [In] RT_PCB.TCoordPointWrapper argLocation);
		/// <summary>
		/// Custom reliefs can be added or removed either by shape and location or by edge index
		/// with a double parameter along that edge; these are four distinct slots.
		/// </summary>
		void AddCustomRelief([In] RT_PCB.TV7_LayerWrapper argLayer, [In] int argEdgeIndex, [In] double argParameter);
		void RemoveCustomRelief([In] RT_PCB.TV7_LayerWrapper argLayer, [In] int argEdgeIndex, [In] double argParameter);
		RT_PCB.TV7_LayerWrapper MapToStackLayer(RT_PCB.TV7_LayerWrapper argLayer);
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasLayerConnectionEx(RT_PCB.TV7_LayerWrapper argLayer);
		void InvalidateCache();
		void ResetCache();
		/// <summary>
		/// argProc is an interface pointer the callee can call back into while this method runs. A
		/// managed implementation passed here is reached through a COM callable wrapper.
		/// </summary>
		void ForEachStackLayer([MarshalAs(UnmanagedType.I1)] bool argSkipEndingLayers, [In, MarshalAs(UnmanagedType.Interface)] ILayerProc argProc);
		void AddToStackedViaCache([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		/// <summary>
		/// The argument is another object exposed through this same interface, so the method
		/// compares or reads two vias through identical slots.
		/// </summary>
		void CheckUpdateSkipViaPads([In, MarshalAs(UnmanagedType.Interface)] IViaImplementation argOldVia);
		RT_PCB.TPadMode GetProperty_Mode();
		void SetProperty_Mode([In] RT_PCB.TPadMode argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCBDM_Via GetProperty_DMVia();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsConnectedToPlane(RT_PCB.TV7_LayerWrapper argIndex);
		void SetProperty_IsConnectedToPlane(RT_PCB.TV7_LayerWrapper argIndex, [In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.ILayerObjectImplementation GetProperty_StartLayer();
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.ILayerObjectImplementation GetProperty_StopLayer();
		/// <summary>
		/// Stack size is set and read per layer with an int value. The low and high layers are
		/// single wrapper values, and MultiLayerHighBits is an unsigned 16-bit value.
		/// </summary>
		int GetProperty_StackSize(RT_PCB.TV7_LayerWrapper argIndex);
		RT_PCB.TV7_LayerWrapper GetProperty_vLowLayer();
		RT_PCB.TV7_LayerWrapper GetProperty_vHighLayer();
		ushort GetProperty_MultiLayerHighBits();
		void SetProperty_StackSize(RT_PCB.TV7_LayerWrapper argIndex, [In] int argValue);
		void SetProperty_vLowLayer([In] RT_PCB.TV7_LayerWrapper argValue);
		void SetProperty_vHighLayer([In] RT_PCB.TV7_LayerWrapper argValue);
		void SetProperty_MultiLayerHighBits([In] ushort argValue);
		RT_PCB.TShape GetProperty_ShapeOnLayer(RT_PCB.TV7_LayerWrapper argIndex);
		/// <summary>
		/// The bottom, middle and top size setters come before their getters in this block.
		/// </summary>
		void SetProperty_BotSize([In] int argValue);
		void SetProperty_MidSize([In] int argValue);
		void SetProperty_TopSize([In] int argValue);
		int GetProperty_BotSize();
		int GetProperty_MidSize();
		int GetProperty_TopSize();
		/// <summary>
		/// These accessors carry the _IViaImplementation suffix and use slots different from the
		/// unsuffixed tolerance accessors declared earlier. Nothing here says the two pairs share
		/// storage.
		/// </summary>
		int GetProperty_HolePositiveTolerance_IViaImplementation();
		void SetProperty_HolePositiveTolerance_IViaImplementation([In] int argValue);
		int GetProperty_HoleNegativeTolerance_IViaImplementation();
		void SetProperty_HoleNegativeTolerance_IViaImplementation([In] int argValue);
		RT_PCB.TDrillLayerPairType GetState_DrillLayerPairType();
		void SetState_DrillLayerPairType([In] RT_PCB.TDrillLayerPairType argValue);
		/// <summary>
		/// Heights are ints and the delay is a double. GetState_Height_For_List takes a group as an
		/// interface pointer, while the other height members take nothing.
		/// </summary>
		int GetState_Height();
		int GetState_Height_For_List([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argList);
		int GetState_FullViaHeight();
		double GetState_Delay();
		/// <summary>
		/// Four maximum sizes (overall, signal layers, no-hole and internal planes) each have an
		/// int getter and setter. They are declared getters first, then setters.
		/// </summary>
		int GetProperty_MaxSize();
		int GetProperty_MaxSizeSignalLayers();
		int GetProperty_MaxSizeNoHole();
		int GetProperty_MaxSizeInternalPlanes();
		void SetProperty_MaxSize([In] int argValue);
		void SetProperty_MaxSizeSignalLayers([In] int argValue);
		void SetProperty_MaxSizeNoHole([In] int argValue);
		void SetProperty_MaxSizeInternalPlanes([In] int argValue);
		int GetProperty_SizeOnLayer(RT_PCB.TV7_LayerWrapper argIndex);
		void SetProperty_SizeOnLayer(RT_PCB.TV7_LayerWrapper argIndex, [In] int argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		StackObj_intf.IStackObjectImplementation GetProperty_SourceObject();
		/// <summary>
		/// The SizesValid flag can be set directly here, and InvalidateSizes, ValidateSizes and
		/// ReValidateSizes below are separate parameterless slots.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_SizesValid();
		void SetProperty_SizesValid([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		RT_PCB.TV7_LayerWrapper TopSideLayer();
		RT_PCB.TV7_LayerWrapper BottomSideLayer();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_BoundingRectangle_ForSplitPlanePouring(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		/// <summary>
		/// The hole rectangle returns as a TCoordRectWrapper by value, unlike the ref-int rectangle
		/// queries.
		/// </summary>
		RT_PCB.TCoordRectWrapper GetState_HoleBR();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsShapeStack();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IntersectLayer_IViaImplementation([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayerSet);
		/// <summary>
		/// The second argument is a one-byte flag passed by value; the style comes back as an
		/// integer enum.
		/// </summary>
		RT_PCB.TPlaneConnectionStyle GetState_PlaneConnectionStyleForLayer(RT_PCB.TV7_LayerWrapper argLayer, [MarshalAs(UnmanagedType.I1)] bool argCheckForIntersection);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsPlaneConnectionAmbiguous();
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.IDrillLayerPairImplementation GenerateDrillLayerPair();
		[return: MarshalAs(UnmanagedType.I1)]
		bool UseSolderMaskFromHole();
		void UpdateCache();
		void InvalidateSizes();
		void ValidateSizes();
		void ReValidateSizes();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsHoleSizeValid();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsCounterHole();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_CounterHoleParams GetCounterHoleParams();
		/// <summary>
		/// HasChanged and CacheHasChanged are separate one-byte queries with no arguments.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasChanged();
		[return: MarshalAs(UnmanagedType.I1)]
		bool CacheHasChanged();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerSet StackLayers();
		/// <summary>
		/// StackLayerIterator needs the board passed as an interface pointer, while
		/// DefinitionLayerIterator below takes no arguments.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerIterator StackLayerIterator([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		/// <summary>
		/// DefinedOnLayer and DefinedOnLayer_Strict take the same layer argument and return
		/// separate answers from separate slots.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool DefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
		[return: MarshalAs(UnmanagedType.I1)]
		bool DefinedOnLayer_Strict([In] RT_PCB.TV7_LayerWrapper argLayer);
		BaseGeometry.CircleType CreateCircle(RT_PCB.TV7_LayerWrapper argLayer);
		/// <summary>
		/// Both half arcs are written through ref into caller-owned TLowArc values, while
		/// CreateCircleFromHole returns a single TLowArc by value.
		/// </summary>
		void Create2HalfArcs(RT_PCB.TV7_LayerWrapper argLayer, ref DistanceGeometry.TLowArc argArc1, ref DistanceGeometry.TLowArc argArc2);
		DistanceGeometry.TLowArc CreateCircleFromHole();
		void InvalidateViaHeight();
		int GetProperty_Size();
		void SetProperty_Size([In] int argValue);
		void SetProperty_ShieldingRow([In] int argValue);
		int GetProperty_ShieldingRow();
		/// <summary>
		/// The back drill flag has a setter, while the bottom and top variants below are read-only
		/// here. TopBottomBackDrill has its own setter.
		/// </summary>
		void SetProperty_IsBackDrill([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsBackDrill();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsBottomBackDrill();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsTopBackDrill();
		void SetProperty_SourceObject([In, MarshalAs(UnmanagedType.Interface)] StackObj_intf.IStackObjectImplementation argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_TopBottomBackDrill();
		void SetProperty_TopBottomBackDrill([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The structure type is an integer enum. The structure itself crosses as an interface
		/// pointer, so the getter hands back a reference rather than a copy.
		/// </summary>
		RT_PCB.TViaStructureType GetProperty_ViaStructureType();
		void SetProperty_ViaStructureType([In] RT_PCB.TViaStructureType argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_ViaStructure GetProperty_ViaStructure();
		void SetProperty_ViaStructure([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_ViaStructure argValue);
		int GetProperty_PatternId();
		void SetProperty_PatternId([In] int argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsBlindOrBuried();
		void RecalculateSplitPlaneConnections();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerIterator DefinitionLayerIterator();
		void ClearStackSizes();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_ViaStructure GetViaStructureReplica();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetTouchingSMDPads([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argPrims);
		[return: MarshalAs(UnmanagedType.I1)]
		bool UsePadOnPlaneLayers(RT_PCB.TV7_LayerWrapper argLayer);
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.IDrillLayerPairImplementation FindDrillLayerPair();
		/// <summary>
		/// The view configuration goes in as an interface pointer, and the display text comes back
		/// as a string-list container interface.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		StringListContainer_intf.IStringListContainerImplementation GetViaDisplayText([In, MarshalAs(UnmanagedType.Interface)] GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 argViewConfig);
		/// <summary>
		/// Both the board and the drill layer pair are passed one way as interface pointers, and
		/// the answer is a single one-byte flag.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool LayerPairEqual([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IDrillLayerPairImplementation argLayerPair);
	}
}
