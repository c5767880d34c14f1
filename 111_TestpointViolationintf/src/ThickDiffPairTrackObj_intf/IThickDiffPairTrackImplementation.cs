/*
 * Declares a COM-visible interface, exposed to COM callers by a fixed interface identifier and
 * deriving only from IUnknown. It describes a track-like primitive that holds two endpoints, a
 * width and two thin tracks. Everything on this surface is a method signature, and nearly all of
 * them come as getter and setter pairs over one piece of object state. Each call marshals booleans
 * as a single byte, strings as BSTR, object references as COM interface pointers and native
 * handles as raw IntPtr values. For an IUnknown-based interface, the declaration order below is
 * the vtable slot order, so callers bind to members by position and not by name.
 */
using System;
using System.Runtime.InteropServices;
using ThickDiffPairTrackObj_intf;

namespace ThickDiffPairTrackObj_intf
{
	/// <summary>
	/// The Guid is the interface identifier that COM callers pass to QueryInterface. Changing it
	/// means an object no longer answers to the identifier existing callers ask for.
	/// InterfaceIsIUnknown gives a vtable of IUnknown's three methods followed by the members
	/// below, with no IDispatch support. .NET COM interop puts no base-interface members into this
	/// vtable, so the bases listed add no slots here; the members redeclared below are what callers
	/// reach through this identifier.
	/// </summary>
	[Guid("e261f665-8e59-5c76-9661-9840b03b5a66")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IThickDiffPairTrackImplementation : Trackobj_intf.ITrackImplementation, Datalib0_intf.IKeepoutPrimitiveImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
	{
		/// <summary>
		/// The native wrapper travels as a bare IntPtr. The garbage collector neither tracks nor
		/// keeps alive what it points to, and managed code cannot read through it without explicit
		/// marshaling. SetNativeWrapper replaces the stored pointer; nothing in the signature frees
		/// the previous one.
		/// </summary>
		IntPtr GetOrCreateNativeWrapper();

		void SetNativeWrapper(IntPtr argValue);

		/// <summary>
		/// The managed wrapper is marshaled as a COM interface pointer (UnmanagedType.Interface),
		/// not as a variant. Any object passed to SetManagedWrapper must therefore be exposable to
		/// COM as an interface.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();

		void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);

		/// <summary>
		/// The flag is marshaled as one byte. Without the I1 attribute, COM interop would marshal
		/// the bool as a two-byte VARIANT_BOOL, and the native side would read the wrong width.
		/// </summary>
		void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

		/// <summary>
		/// The node is held as an opaque native pointer, so the getter and setter only pass the
		/// address through. Zero is representable as IntPtr.Zero, and the signature gives it no
		/// special meaning.
		/// </summary>
		IntPtr GetProperty_vQuadTreeNode();

		void SetProperty_vQuadTreeNode([In] IntPtr argValue);

		/// <summary>
		/// The copy mode decides how Replicate and CopyTo copy. Replicate returns the copy typed as
		/// IContainedObjectImplementation, while Replicate_IPrimitiveImplementation takes the same
		/// argument but returns IPrimitiveImplementation. They are two separate vtable slots, so
		/// each must be implemented.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

		/// <summary>
		/// The [In] attribute governs only how the interface reference is marshaled. The object
		/// behind argP is shared, not copied, so CopyTo can still change its state.
		/// </summary>
		void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

		void PushSelfOnly();

		void PushState(RT_PCB.TCopyMode argCopyMode);

		void PopState();

		void ClearLastState();

		/// <summary>
		/// The four coordinates come back through ref parameters. C# requires the caller to
		/// initialise them before the call, and the implementation can overwrite any or all of
		/// them. For example, a caller writes int lx = 0, ly = 0, hx = 0, hy = 0 and passes ref lx,
		/// ref ly, ref hx, ref hy. It then reads the rectangle from those same variables.
		/// </summary>
		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		/// <summary>
		/// Returns the same kind of bounds as one TCoordRectWrapper value instead of four ref
		/// integers. The two forms occupy separate vtable slots.
		/// </summary>
		RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

		/// <summary>
		/// COM has no overloading, so the two InitAfterCreation overloads are two distinct vtable
		/// slots in declaration order. A COM caller picks one by slot position, not by argument
		/// type. Moving either overload changes which method such a caller reaches.
		/// </summary>
		void InitAfterCreation();

		void InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

		void SetInstance_OwnerBoard([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// The Guid travels by value as a 16-byte structure, so the setter gets its own copy of the
		/// argument.
		/// </summary>
		Guid GetGuid();

		void SetGuid([In] Guid argGuid);

		/// <summary>
		/// The three bit-field setters take masks of different widths: 16 bits, 8 bits and 16 bits.
		/// Their getters further down return the matching ushort, byte and ushort, so a value read
		/// from one field can be written back to it without narrowing.
		/// </summary>
		void SetBitField1(ushort argMask);

		void SetBitField2(byte argMask);

		void SetBitField3(ushort argMask);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory(int argMemoryIndex);

		void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsPreRoute();

		void SetProperty_IsPreRoute([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// Both dangling-end getters are declared before both setters, unlike most other pairs
		/// here. Inserting a member between them would shift every later slot.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd1();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd2();

		void SetProperty_DanglingEnd1([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetProperty_DanglingEnd2([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowDashedDraw();

		void SetProperty_ForceHollowDashedDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowHatchedDraw();

		void SetProperty_ForceHollowHatchedDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_WasInBoard();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InBackground();

		void SetProperty_InBackground([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

		void SetState_LayerKindMap([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

		/// <summary>
		/// This getter lacks the GetState_ prefix used by its two bit-field siblings. COM binds it
		/// by position, so renaming it leaves COM callers unaffected, but reordering it does not.
		/// </summary>
		ushort GetBitField1();

		byte GetState_BitField2();

		ushort GetState_BitField3();

		int GetState_IndexForSave();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_InDRCCheck();

		uint GetState_LocalUniqueID();

		ushort GetState_vIndex();

		ushort GetState_vTag();

		void SetState_IndexForSave([In] int argValue);

		void SetState_vIndex([In] ushort argValue);

		void SetState_vTag([In] ushort argValue);

		void SetState_InDRCCheck([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// The Direct mask-expansion accessors here and the plain ones declared later take the same
		/// types. They are separate slots with separate implementations, and nothing in the
		/// signatures says how their values relate.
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
		PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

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
		/// Seven Enabled getters come first, then seven setters in the same order, each flag
		/// crossing as one byte. Adding a new Enabled variant in the middle of either group would
		/// shift every later slot.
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

		void SetProperty_Enabled([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetProperty_Enabled_Direct([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetProperty_Enabled_vNet([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetProperty_Enabled_vPolygon([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetProperty_Enabled_vComponent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetProperty_Enabled_vCoordinate([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetProperty_Enabled_vDimension([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DynamicDraw();

		void Set_DynamicDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// BSTR marshaling allocates a new COM string for the unique ID on each crossing. For the
		/// return value, the marshaler copies the BSTR into a managed string and frees it, so the
		/// caller never owns the native buffer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_UniqueID();

		void SetProperty_UniqueID([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DrawAsPreview();

		void Set_DrawAsPreview([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// The propagation delay is a double, so it travels by value without any conversion, unlike
		/// the boolean members.
		/// </summary>
		double GetState_PropagationDelay();

		void SetState_PropagationDelay([In] double argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsEmbeddedComponentCavity();

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

		void SetState_PadOwner([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		RT_PCB.TObjectId GetInstance_ObjectID();

		/// <summary>
		/// The setter's bool has no [In] attribute, but by-value parameters are marshaled in only
		/// anyway. The I1 attribute still matters, because it fixes the width at one byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetQueuedForRedraw();

		void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

		RT_PCB.TV7_LayerWrapper GetInstance_Layer();

		void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

		/// <summary>
		/// Modification state is exposed here only as a getter. No matching setter appears on this
		/// interface.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsModified();

		/// <summary>
		/// The error colour and the DRC state are read-only on this surface. The colour travels as
		/// a plain 32-bit unsigned value.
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

		void SetState_PasteMaskUsePercent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// The paste-mask percentages are doubles, while the manual expansion accessors above use
		/// int. Mixing them requires an explicit conversion on the caller's side.
		/// </summary>
		double GetState_PasteMaskPercent();

		void SetState_PasteMaskPercent([In] double argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualUsePercent();

		void SetState_PasteMaskManualUsePercent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

		double GetState_PasteMaskManualPercent();

		void SetState_PasteMaskManualPercent([In] double argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetOperState_IsModifying();

		void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);

		byte GetOperState_SelectionMemoryFlags();

		void SetOperState_SelectionMemoryFlags(byte argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

		void SetOperState_BackConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

		void SetOperState_ForwardConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// The connective node, like the quad-tree node and the FFPGAPin value, is an opaque
		/// IntPtr. The interface only stores and returns the address and does nothing to manage its
		/// lifetime.
		/// </summary>
		IntPtr GetOperState_ConnectiveNode();

		void SetOperState_ConnectiveNode(IntPtr argValue);

		/// <summary>
		/// The preview colour (uint) and opacity (float) here have the same types as the argColor
		/// and argOpacity parameters of SetState_Preview further down.
		/// </summary>
		uint GetOperState_PreviewColor();

		void SetOperState_PreviewColor(uint argValue);

		float GetOperState_PreviewOpacity();

		void SetOperState_PreviewOpacity(float argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

		void SetOperState_vPolygon([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vComponent();

		void SetOperState_vComponent([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

		void SetOperState_vCoordinate([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vDimension();

		void SetOperState_vDimension([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

		void SetOperState_vLibComponent([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

		IntPtr GetOperState_FFPGAPin();

		void SetOperState_FFPGAPin(IntPtr argValue);

		int GetOperState_SubPolyIndex();

		void SetOperState_SubPolyIndex(int argValue);

		/// <summary>
		/// The deletion, touch and creation timestamps are unsigned 32-bit values. Values above
		/// int.MaxValue remain representable without becoming negative.
		/// </summary>
		uint GetOperState_DeletionTimestamp();

		void SetOperState_DeletionTimestamp(uint argValue);

		uint GetOperState_TouchTimestamp();

		void SetOperState_TouchTimestamp(uint argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

		void SetOperState_Violations([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

		void SetOperState_vSharedUnion([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

		void SetOperState_SharedUnionOwner([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// The three link getters (VNext, VPrev, VTail) appear before their three setters, each
		/// returning IPrimitiveImplementation. A null reference crosses COM as a null interface
		/// pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

		[return: MarshalAs(UnmanagedType.Interface)]
		AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

		void SetProperty_VNext([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		void SetProperty_VPrev([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		void SetProperty_VTail([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vNet();

		void SetOperState_vNet([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

		int GetOperState_UnionIndex();

		void SetOperState_UnionIndex(int argValue);

		uint GetOperState_CreationTimestamp();

		void SetOperState_CreationTimestamp(uint argValue);

		RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

		void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_KeepoutEnabled();

		/// <summary>
		/// ExpressionResults_Get has two boolean results: the return value and the out parameter,
		/// both marshaled as one byte. A C# implementation must assign argExpressionResult on every
		/// return path, as the language requires for out parameters. ExpressionResults_Clear also
		/// returns a boolean.
		/// </summary>
		void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Clear();

		void SwapLayerPairsForCustomMaskLayers();

		void Export_ToParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Init([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

		/// <summary>
		/// The modify methods take one-byte flags named after pushing and popping state. EndModify
		/// and CheckEndModify instead take an opaque IntPtr of event data, which managed code
		/// passes through without interpreting.
		/// </summary>
		void BeginModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPushState);

		void EndModify([In] IntPtr argEventData);

		void CancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);

		void EndCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);

		void CheckBeginModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPushState);

		void CheckCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);

		void CheckEndOrCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);

		void CheckEndModify([In] IntPtr argEventData);

		/// <summary>
		/// This is the second Replicate slot: same copy-mode argument, but the result is typed as
		/// IPrimitiveImplementation.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

		RT_PCB.TViewableObjectID GetState_ViewableObjectID();

		void SetState_Default();

		RT_PCB.TCoordPointWrapper GetState_Location();

		/// <summary>
		/// Getstate_x, Getstate_y, Setstate_x and Setstate_y use a lowercase s, unlike the other
		/// GetState_ members. COM callers bind by slot, but managed callers must use this exact
		/// spelling.
		/// </summary>
		int Getstate_x();

		int Getstate_y();

		void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);

		void Setstate_x(int argx);

		void Setstate_y(int argy);

		/// <summary>
		/// The hit test takes the point as two separate integers and returns a one-byte boolean.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_StrictHitTest(int argHitX, int argHitY);

		int ViolationCount();

		/// <summary>
		/// Each bounding-rectangle variant uses the same four ref integers as
		/// GetState_BoundingRectangle, so callers must initialise all four before each call.
		/// </summary>
		void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		/// <summary>
		/// This variant adds a layer argument and a boolean return alongside the four ref outputs.
		/// A caller can test the return value before relying on the rectangle written back to its
		/// variables.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ObjectIDString();

		/// <summary>
		/// Import_FromUser and Import_FromUser_Execute take the same graphical-interface object and
		/// both return a TChangeScope. The pre-process and post-process members in between take no
		/// arguments.
		/// </summary>
		RT_PCB.TChangeScope Import_FromUser([In] [MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

		void Import_FromUser_PreProcess();

		RT_PCB.TChangeScope Import_FromUser_Execute([In] [MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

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

		void On_RegisterWithSpatialWarehouse([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		void On_CancelSpatialWarehouseRegistration([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		/// <summary>
		/// These coordinate-collection parameters are ref interface references. The implementation
		/// can replace the caller's reference with another object, and the caller sees the new
		/// reference after the call returns.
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
		/// The Closest and AnchorIndexToCoord members return a boolean and write their results
		/// through ref integers. The caller's initial values are passed in along with the query
		/// point.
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

		/// <summary>
		/// SetState_FromParameters and PrepareForParametricPlacement return one-byte booleans,
		/// while the Import_FromParameters members further down return nothing.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool SetState_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		[return: MarshalAs(UnmanagedType.I1)]
		bool PrepareForParametricPlacement([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// The move and rotate members take integer coordinates, while the rotation angles are
		/// doubles.
		/// </summary>
		void FreeRotate(int argx, int argy);

		void MoveByXY(int argx, int argy);

		void FastMoveByXY(int argx, int argy);

		void MoveToXY(int argx, int argy);

		void SetState_RotateBy(double argRotationAngle);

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
		/// The import and export members for versions 4, 6 and 7, plus the unversioned pair, all
		/// take an IParameterList and return void. Each is its own slot, so adding a new version
		/// belongs after the existing ones to keep later slots in place.
		/// </summary>
		void Import_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		int RequiredParamterSpace();

		void Import_FromParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// Unlike the other exports, Export_ToParameters_Version3 returns a boolean.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool Export_ToParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// The single one-byte flag is named argAplyExtendData. The transformed result comes back
		/// as an IPrimitiveImplementation reference.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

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
		/// The containers are marshaled [In], but only the reference crosses. The implementation
		/// can still add items to the container object the caller supplied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetTouchingTracksArcs([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In] [MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In] [MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

		void GetTouchedPadVia([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

		void SetState_Board([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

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
		/// The two mask conversions go in opposite directions between an int expansion and a double
		/// percentage on a given layer. Because the expansion is an integer, converting a
		/// percentage to an expansion and back can lose the fractional part.
		/// </summary>
		int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

		double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

		/// <summary>
		/// Selection has two setters, SetProperty_Selected and SetSelectedBitField, each with its
		/// own slot.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Selected();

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
		/// Each of the boolean flags from here down is a getter paired with a one-byte setter, in
		/// getter-then-setter order.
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

		/// <summary>
		/// Whether the object can be saved is asked per target file-format version, passed as an
		/// enum value.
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
		/// SetState_Preview passes one boolean, a colour, an opacity, two integers and three floats
		/// in one call. The argument order must match the native slot exactly.
		/// </summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

		void GatherConnectedNets([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

		void SwapAssemblyTestPoint();

		void SwapFabricationTestPoint();

		void SwapTenting();

		/// <summary>
		/// The comparison takes another primitive as an interface reference and returns a one-byte
		/// boolean.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEqualTo([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		[return: MarshalAs(UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();

		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerSet GetForbiddenLayers();

		RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

		/// <summary>
		/// The two kind-based layer replacements return a boolean and take the board last.
		/// TryReplaceLayerByLayer returns nothing and takes the board first, followed by an
		/// ILayersMap.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKind([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKindMap([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		void TryReplaceLayerByLayer([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

		void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

		[return: MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

		[return: MarshalAs(UnmanagedType.I1)]
		bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

		void ApplyPadSpecificProperties([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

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

		void ExpandPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

		void HandleBeforeClear();

		void HandleClear();

		/// <summary>
		/// The keepout-restriction import and export share the IParameterList parameter type with
		/// the other parameter import and export members.
		/// </summary>
		void Import_KeepoutRestrictions([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Export_KeepoutRestrictions([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		[return: MarshalAs(UnmanagedType.I1)]
		bool ConvertToKeepoutPrim();

		[return: MarshalAs(UnmanagedType.I1)]
		bool ConvertKeepoutToPrim();

		void SetKeepoutPrimDefaultValues([In] RT_PCB.TKeepoutRestrictionsSet argRestrictions);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsPrimitiveInKeepoutRestriction([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_UseForStub();

		void SetProperty_UseForStub([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// The four endpoint coordinates are plain ints, while Width uses the PCBCoord.TPCBCoord
		/// type, so the two are not interchangeable without conversion.
		/// </summary>
		int GetProperty_X1();

		void SetProperty_X1([In] int argValue);

		int GetProperty_Y1();

		void SetProperty_Y1([In] int argValue);

		int GetProperty_X2();

		void SetProperty_X2([In] int argValue);

		int GetProperty_Y2();

		void SetProperty_Y2([In] int argValue);

		PCBCoord.TPCBCoord GetProperty_Width();

		void SetProperty_Width([In] PCBCoord.TPCBCoord argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_SubnetJumper();

		void SetProperty_SubnetJumper([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// The endpoints are also available as TCoordPointWrapper values. SetEndpoints sets both
		/// ends in a single call.
		/// </summary>
		RT_PCB.TCoordPointWrapper GetOneEnd();

		RT_PCB.TCoordPointWrapper GetOtherEnd();

		void SetOneEnd(RT_PCB.TCoordPointWrapper argOneEnd);

		void SetOtherEnd(RT_PCB.TCoordPointWrapper argOtherEnd);

		void SetEndpoints(RT_PCB.TCoordPointWrapper argOneEnd, RT_PCB.TCoordPointWrapper argOtherEnd);

		void ReverseEndpoints();

		[return: MarshalAs(UnmanagedType.I1)]
		bool TrackOnGrid();

		/// <summary>
		/// LeftToRightCoordinates writes through four ref integers and returns a one-byte boolean,
		/// so the caller must initialise all four before the call.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool LeftToRightCoordinates(ref int argTx1, ref int argTy1, ref int argTx2, ref int argTy2);

		Melnotro.Pcb.Common.BaseGeometry.LineType CreatePCBLineSegment();

		/// <summary>
		/// The length is exposed in three forms: GetLength returns a double, GetRoundedLength
		/// returns an int, and SetLength takes an int.
		/// </summary>
		double GetLength();

		int GetRoundedLength();

		void SetLength(int argValue);

		void SwapX();

		void SwapY();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetNeighbouringSMDPads([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argPrims);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetTouchingTracks([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argPrims);

		/// <summary>
		/// This initialiser has a distinct name, so it is not a third InitAfterCreation overload,
		/// and it occupies its own slot.
		/// </summary>
		void InitAfterCreation_IThickDiffPairTrackImplementation();

		void ForceUpdate_XSizeYSize();

		/// <summary>
		/// RegisterWithTheBoard takes an IBoardImplementation, whereas SetState_Board and the
		/// warehouse members take the board as IPrimitiveImplementation.
		/// </summary>
		void RegisterWithTheBoard([In] [MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard);

		void DeRegisterFromTheBoard();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsCreatedFromPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

		/// <summary>
		/// The inner gap, thin-track width and average length are all returned as plain ints.
		/// </summary>
		int GetInnerGap();

		int ThinTrackWidth();

		int GetAverageLength();

		/// <summary>
		/// The two thin tracks are read through separate getters, each returning
		/// ITrackImplementation. ResetThinTracks and AddThinTrack are the only other members that
		/// mention thin tracks.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Trackobj_intf.ITrackImplementation GetProperty_ThinTrack1();

		[return: MarshalAs(UnmanagedType.Interface)]
		Trackobj_intf.ITrackImplementation GetProperty_ThinTrack2();

		void ResetThinTracks();

		/// <summary>
		/// AddThinTrack occupies the last vtable slot. New members appended after it leave every
		/// existing slot position unchanged.
		/// </summary>
		void AddThinTrack([In] [MarshalAs(UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation argTrack);
	}
}
