#pragma warning disable CS0108, CS0114, CS0465, CS1591
using System;
using System.Runtime.InteropServices;

namespace Boardobj_intf
{
	/// <summary>
	/// ComVisible plus InterfaceIsIUnknown means the interface has no IDispatch part, so it cannot
	/// be called late-bound by name. The runtime lays out its vtable as the three IUnknown slots
	/// followed by the members declared here, in source order. GetOrCreateNativeWrapper is
	/// therefore slot 3 and SetNativeWrapper slot 4, and inserting a member above them shifts every
	/// later slot by one while the native side keeps its own layout. The runtime does not place
	/// base-interface members in this vtable, so any base member the native layout needs is
	/// declared again here. The Guid is the IID that QueryInterface is asked for when a native
	/// object is cast to this type.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("5fa581f4-f9b0-508f-817c-b5bd76fdcb13")]
	public interface IPCBLibraryHelperBoardImplementation : IBoardImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
	{
		/// <summary>
		/// Returns a bare pointer-sized value. The runtime does not count references on it, pin
		/// anything for it or free it, so its lifetime is entirely the native side's concern.
		/// </summary>
		nint GetOrCreateNativeWrapper();
		/// <summary>
		/// Stores a raw nint, which passes through unchanged. Nothing in the declaration ties it to
		/// the value GetOrCreateNativeWrapper returns; the caller is responsible for passing
		/// something meaningful.
		/// </summary>
		void SetNativeWrapper(nint argValue);
		/// <summary>
		/// The result is a COM interface pointer typed as object. If it points at a managed object
		/// that was exposed to COM, the marshaller hands back that same managed object; otherwise
		/// it wraps the pointer in a runtime callable wrapper.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();
		/// <summary>
		/// A managed object passed here is exposed through a COM callable wrapper. The wrapper
		/// keeps the object reachable for as long as the native side holds a reference to it.
		/// </summary>
		void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
		/// <summary>
		/// The flag crosses as a single byte because of UnmanagedType.I1. True is sent as 1 and
		/// false as 0.
		/// </summary>
		void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
		/// <summary>
		/// Each Interface-marked return hands back whatever pointer the callee produced. A null
		/// pointer arrives as null, so the result is worth testing before any member is called on
		/// it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
		/// <summary>
		/// The quad-tree node is exchanged as a raw nint in both directions. Managed code can store
		/// and pass it back, but cannot look inside it without knowing its native layout.
		/// </summary>
		nint GetProperty_vQuadTreeNode();
		void SetProperty_vQuadTreeNode([In] nint argValue);
		/// <summary>
		/// Replicate and Replicate_IPrimitiveImplementation take the same TCopyMode but return
		/// different interface types. C# cannot overload on return type alone, which is why the
		/// second one carries a longer name and occupies its own later slot.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
		/// <summary>
		/// argP is marked In, but that only controls whether the reference itself is copied back.
		/// The callee still gets a live interface pointer and can change the target object through
		/// its methods.
		/// </summary>
		void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
		void PushSelfOnly();
		/// <summary>
		/// PushState takes the same TCopyMode enum as Replicate and CopyTo. The enum travels as its
		/// underlying integer.
		/// </summary>
		void PushState(RT_PCB.TCopyMode argCopyMode);
		void PopState();
		void ClearLastState();
		/// <summary>
		/// Each ref int is passed as the address of the caller's variable, because int is
		/// blittable. Whatever the callee writes lands directly in those variables, and any
		/// coordinate it leaves alone keeps the value the caller put in. C# requires all four to be
		/// assigned before the call.
		/// </summary>
		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		/// <summary>
		/// Unlike GetState_BoundingRectangle, this variant returns the rectangle as one
		/// TCoordRectWrapper value rather than through four ref ints.
		/// </summary>
		RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
		/// <summary>
		/// The two InitAfterCreation overloads are two consecutive vtable slots, the parameterless
		/// one first. C# picks between them by argument count, while native code sees them only as
		/// separate entries.
		/// </summary>
		void InitAfterCreation();
		/// <summary>
		/// Takes the same IPCBDM_Primitive type that Init accepts and that GetProperty_DMPrimitive
		/// returns.
		/// </summary>
		void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
		void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// System.Guid crosses by value as the standard 16-byte GUID structure, so no allocation or
		/// ownership is involved.
		/// </summary>
		Guid GetGuid();
		void SetGuid([In] Guid argGuid);
		/// <summary>
		/// The three bit-field setters take masks of different widths: ushort, byte and ushort
		/// again. A wider int has to be cast down at the call site, and the cast truncates; for
		/// example (byte)0x1FF is 0xFF, so the ninth bit never reaches SetBitField2.
		/// </summary>
		void SetBitField1(ushort argMask);
		void SetBitField2(byte argMask);
		void SetBitField3(ushort argMask);
		/// <summary>
		/// The I1 return means the callee's result is read back as one byte, with zero mapping to
		/// false and any other value to true. argMemoryIndex is a plain int, and the declaration
		/// puts no bound on it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory(int argMemoryIndex);
		void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsPreRoute();
		/// <summary>
		/// The In on a bool value parameter changes nothing, since value parameters are already
		/// passed one way only. The I1 still fixes the size at one byte.
		/// </summary>
		void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);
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
		/// <summary>
		/// The layer kind map crosses as an interface pointer in both the getter and the setter, so
		/// the getter hands out a reference rather than a snapshot copy.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
		void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
		/// <summary>
		/// The getter widths match the setters: ushort, byte and ushort. A value read back from
		/// GetBitField1 can therefore be passed to SetBitField1 without a cast.
		/// </summary>
		ushort GetBitField1();
		byte GetState_BitField2();
		ushort GetState_BitField3();
		/// <summary>
		/// IndexForSave is a signed int, LocalUniqueID a uint, and vIndex and vTag ushorts. A
		/// ushort holds 0 to 65535, so (ushort)70000 arrives as 4464, which is 70000 minus 65536.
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
		/// There are two sets of paste and solder mask members, the Direct accessors here and the
		/// plain ones further down. They are separate slots with matching types. The declaration
		/// alone does not say how the callee relates them.
		/// </summary>
		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
		void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
		int GetState_PasteMaskManualExpansionDirect();
		void SetState_PasteMaskManualExpansionDirect([In] int argValue);
		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
		void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
		int GetState_SolderMaskManualExpansionDirect();
		void SetState_SolderMaskManualExpansionDirect([In] int argValue);
		/// <summary>
		/// Returns the data-model primitive as an interface pointer, which can be null. This is the
		/// same type that InitAfterCreation and Init take.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
		/// <summary>
		/// The plain mask accessors carry no In marker on their setters, unlike the Direct ones.
		/// For int and enum values this makes no difference to marshalling.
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
		/// All seven Enabled getters precede the seven Enabled setters, and both runs list the
		/// suffixes in the same order: none, Direct, vNet, vPolygon, vComponent, vCoordinate,
		/// vDimension.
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
		/// <summary>
		/// A BStr return is allocated by the callee. The marshaller copies it into a managed string
		/// and then frees the BSTR. A null BSTR comes back as null, not as an empty string.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_UniqueID();
		/// <summary>
		/// For an In BStr string, the marshaller allocates a BSTR copy for the duration of the call
		/// and frees it afterwards. The callee must copy the text if it wants to keep it.
		/// </summary>
		void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DrawAsPreview();
		void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The propagation delay is exchanged as a double with no unit stated in the signature.
		/// </summary>
		double GetState_PropagationDelay();
		void SetState_PropagationDelay([In] double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsEmbeddedComponentCavity();
		/// <summary>
		/// GetState_PadOwner and SetState_PadOwner exchange the generic IPrimitiveImplementation
		/// type, so nothing at this boundary checks what kind of primitive is stored.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
		void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// Enum returns such as TObjectId travel as their underlying integer. A value that the
		/// native side returns outside the declared members still arrives, as an unnamed enum
		/// value.
		/// </summary>
		RT_PCB.TObjectId GetInstance_ObjectID();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetQueuedForRedraw();
		void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The layer wrapper is passed and returned by value without In or MarshalAs, so its
		/// marshalling follows whatever layout TV7_LayerWrapper itself declares.
		/// </summary>
		RT_PCB.TV7_LayerWrapper GetInstance_Layer();
		void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsModified();
		/// <summary>
		/// The violation colour arrives as a raw uint. The declaration does not state how the
		/// channels are packed into it.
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
		void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// Percentages cross as double, while the manual and computed expansions elsewhere are
		/// ints. Code moving between the two must choose its own rounding.
		/// </summary>
		double GetState_PasteMaskPercent();
		void SetState_PasteMaskPercent([In] double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualUsePercent();
		void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		double GetState_PasteMaskManualPercent();
		void SetState_PasteMaskManualPercent([In] double argValue);
		/// <summary>
		/// IsModifying belongs to the OperState group, whose getters and setters are declared as
		/// adjacent pairs, unlike the Enabled and DanglingEnd groups.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetOperState_IsModifying();
		void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The selection memory flags are a single byte, so at most eight separate bits fit in it.
		/// </summary>
		byte GetOperState_SelectionMemoryFlags();
		void SetOperState_SelectionMemoryFlags(byte argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
		void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
		void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// The connective node is a raw nint. Like the other nint members, it is passed through
		/// untouched and its lifetime is not tracked by the runtime.
		/// </summary>
		nint GetOperState_ConnectiveNode();
		void SetOperState_ConnectiveNode(nint argValue);
		/// <summary>
		/// Preview colour and opacity have the same types, uint and float, as the colour and
		/// opacity arguments of SetState_Preview.
		/// </summary>
		uint GetOperState_PreviewColor();
		void SetOperState_PreviewColor(uint argValue);
		float GetOperState_PreviewOpacity();
		void SetOperState_PreviewOpacity(float argValue);
		/// <summary>
		/// Each OperState group accessor (vPolygon, vComponent, vCoordinate, vDimension,
		/// vLibComponent and later vNet) exchanges an IGroupImplementation pointer. A null in
		/// either direction crosses as a null pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
		void SetOperState_vPolygon(
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vComponent();
		void SetOperState_vComponent(
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
		void SetOperState_vCoordinate(
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vDimension();
		void SetOperState_vDimension(
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
		void SetOperState_vLibComponent(
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		/// <summary>
		/// FFPGAPin is stored as a raw nint, so its target must stay valid for as long as native
		/// code may read it.
		/// </summary>
		nint GetOperState_FFPGAPin();
		void SetOperState_FFPGAPin(nint argValue);
		int GetOperState_SubPolyIndex();
		void SetOperState_SubPolyIndex(int argValue);
		/// <summary>
		/// Deletion, touch and creation timestamps are uint. Comparisons in managed code therefore
		/// need unsigned arithmetic, so that values above 2147483647 are not treated as negative.
		/// </summary>
		uint GetOperState_DeletionTimestamp();
		void SetOperState_DeletionTimestamp(uint argValue);
		uint GetOperState_TouchTimestamp();
		void SetOperState_TouchTimestamp(uint argValue);
		/// <summary>
		/// The violations container is exchanged by reference. Changes made through the returned
		/// container act on the object the native side holds.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
		void SetOperState_Violations(
			[In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
		void SetOperState_vSharedUnion(
			[In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
		void SetOperState_SharedUnionOwner(
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// The VNext, VPrev and VTail getters come first, then GetProperty_3DData, then the three
		/// setters, so the 3D getter sits between the two groups in slot order.
		/// </summary>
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
		void SetOperState_vNet(
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		int GetOperState_UnionIndex();
		void SetOperState_UnionIndex(int argValue);
		uint GetOperState_CreationTimestamp();
		void SetOperState_CreationTimestamp(uint argValue);
		/// <summary>
		/// TKeepoutRestrictionsSet crosses by value both ways. Get_KeepoutEnabled is a separate
		/// read-only flag next to it.
		/// </summary>
		RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
		void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_KeepoutEnabled();
		/// <summary>
		/// The expression result is stored under an int index, and the declaration places no range
		/// on that index.
		/// </summary>
		void ExpressionResults_Set(int argExpressionIndex,
			[MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
		/// <summary>
		/// The return value and the out parameter are two separate one-byte results. C# treats
		/// argExpressionResult as assigned after the call whatever the return value is, so it is up
		/// to the caller to decide which result to act on.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Clear();
		/// <summary>
		/// SwapLayerPairsForCustomMaskLayers takes no arguments and returns nothing, so any effect
		/// can only be observed through other getters.
		/// </summary>
		void SwapLayerPairsForCustomMaskLayers();
		/// <summary>
		/// The export and import for the custom pad shape both take an IParameterList pointer with
		/// In. The callee still reads or writes through that same list object.
		/// </summary>
		void Export_ToParameters_CustomPadShape(
			[In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_CustomPadShape(
			[In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// Init takes the same data-model primitive type as the second InitAfterCreation overload,
		/// but it is a separate slot with its own name.
		/// </summary>
		void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		/// <summary>
		/// BeginModify takes a push flag, CancelModify a pop flag, and EndCancelModify a finish
		/// flag plus a pop flag. Nothing in the signatures links these values, so a caller that
		/// pushes state must track the matching pop itself.
		/// </summary>
		void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		/// <summary>
		/// EndModify and CheckEndModify carry their event data as a raw nint. Whatever it points to
		/// must remain valid for the duration of the call.
		/// </summary>
		void EndModify([In] nint argEventData);
		void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		/// <summary>
		/// CheckEndOrCancelModify has the same two-flag shape as EndCancelModify, but its first
		/// argument is named argIsFinishModify rather than argDoFinishModify.
		/// </summary>
		void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckEndModify([In] nint argEventData);
		/// <summary>
		/// Shares the TCopyMode argument of Replicate but returns IPrimitiveImplementation. The
		/// different name is what lets both declarations coexist.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
		RT_PCB.TViewableObjectID GetState_ViewableObjectID();
		void SetState_Default();
		/// <summary>
		/// The location is available both as a TCoordPointWrapper and as separate x and y ints
		/// through Getstate_x, Getstate_y, Setstate_x and Setstate_y.
		/// </summary>
		RT_PCB.TCoordPointWrapper GetState_Location();
		/// <summary>
		/// Native callers bind by slot, not by name, so the lowercase spelling in Getstate_x and
		/// Setstate_x matters only to managed callers. Renaming is harmless to the native layout;
		/// reordering is not.
		/// </summary>
		int Getstate_x();
		int Getstate_y();
		void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
		void Setstate_x(int argx);
		void Setstate_y(int argy);
		/// <summary>
		/// The hit point is passed as two plain ints by value, and only the one-byte result comes
		/// back.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_StrictHitTest(int argHitX, int argHitY);
		int ViolationCount();
		/// <summary>
		/// Each of these rectangle variants takes the same four ref ints in low X, low Y, high X,
		/// high Y order. Passing the variables in another order compiles without complaint and
		/// silently swaps the meaning of the results.
		/// </summary>
		void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		/// <summary>
		/// GetState_BoundingRectangle_OnLayer adds a bool result on top of the four ref
		/// coordinates. A false return tells nothing about whether the callee touched them, so the
		/// caller's initial values may still be there.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL,
			ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ObjectIDString();
		/// <summary>
		/// Import_FromUser and Import_FromUser_Execute share the same signature: an untyped object
		/// passed as an interface pointer, returning TChangeScope.
		/// </summary>
		RT_PCB.TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
		/// <summary>
		/// The three phase methods are declared in the order PreProcess, Execute, PostProcess. The
		/// signatures do not enforce calling them in that order.
		/// </summary>
		void Import_FromUser_PreProcess();
		RT_PCB.TChangeScope Import_FromUser_Execute(
			[In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
		void Import_FromUser_PostProcess();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsHidden();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsFreePrimitive();
		void RepositionInSpatialTree();
		/// <summary>
		/// Returns a one-byte bool rather than void, unlike the neighbouring SetState_LayersUsed.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool SetState_XSizeYSize();
		void SetState_LayersUsed();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRedundent();
		/// <summary>
		/// The primary warehouse registration pair takes no arguments, while the spatial pair takes
		/// the board as an IPrimitiveImplementation pointer.
		/// </summary>
		void On_RegisterWithPrimaryWarehouse();
		void On_CancelPrimaryWarehouseRegistration();
		void On_RegisterWithSpatialWarehouse(
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		void On_CancelSpatialWarehouseRegistration(
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		/// <summary>
		/// The collection is a ref interface parameter, so the pointer travels both ways. The
		/// callee may replace the collection, and after the call the caller's variable refers to
		/// whatever pointer came back, which could be a different object or null.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		/// <summary>
		/// The InRect variants add a TCoordRectWrapper by value. The collection stays in/out
		/// exactly as in FillCoordinateCollection.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionInRect(
			[MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
			[In] RT_PCB.TCoordRectWrapper argRect);
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollection(
			[MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollectionInRect(
			[MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
			[In] RT_PCB.TCoordRectWrapper argRect);
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionForHotspot(
			[MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		/// <summary>
		/// The search point goes in by value and the found coordinates come back through ref ints.
		/// If the callee does not write them, the caller's starting values remain.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
		/// <summary>
		/// ClosestAnchor_Index returns an int index through ref. AnchorIndexToCoord takes that same
		/// int and writes the matching coordinates, so the two can be chained: index from the
		/// first, coordinates from the second.
		/// </summary>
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
		/// Both SetState_FromParameters and PrepareForParametricPlacement read from an
		/// IParameterList passed by reference and report a one-byte bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool SetState_FromParameters(
			[In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrepareForParametricPlacement(
			[In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// Moves and placements take plain int coordinates by value. FreeRotate also takes an x and
		/// y pair.
		/// </summary>
		void FreeRotate(int argx, int argy);
		void MoveByXY(int argx, int argy);
		void FastMoveByXY(int argx, int argy);
		void MoveToXY(int argx, int argy);
		/// <summary>
		/// The rotation angle is a double. SetState_RotateAroundXY adds an int centre before the
		/// same double angle.
		/// </summary>
		void SetState_RotateBy(double argRotationAngle);
		/// <summary>
		/// SetState_SwapToOtherSide and SetState_Mirror share the same two arguments: an int axis
		/// and a TMirrorOperation enum.
		/// </summary>
		void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
		void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
		void SetState_SwapLayerPairs();
		void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_DragTest(int argPntX, int argPntY);
		/// <summary>
		/// The four string getters each return a callee-allocated BSTR, converted to a managed
		/// string and freed by the marshaller.
		/// </summary>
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
		/// The versioned import and export pairs appear in slot order 4, 6, 7, then
		/// RequiredParamterSpace (spelled that way), then the version 3 pair.
		/// </summary>
		void Import_FromParameters(
			[In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters(
			[In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version4(
			[In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version4(
			[In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version6(
			[In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version6(
			[In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version7(
			[In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version7(
			[In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		int RequiredParamterSpace();
		void Import_FromParameters_Version3(
			[In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// Export_ToParameters_Version3 returns a one-byte bool, while every other export here
		/// returns void, so only this version can report a result to the caller.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool Export_ToParameters_Version3(
			[In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// argAplyExtendData is spelled that way. The result is a primitive pointer that may be
		/// null, and RevertPadTransformation takes no argument naming it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation(
			[MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
		void RevertPadTransformation();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRoom();
		/// <summary>
		/// The UseOwner getters return an object id and a locked flag, declared next to the plain
		/// per-object forms elsewhere in this interface.
		/// </summary>
		RT_PCB.TObjectId GetState_ObjectIdUseOwner();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_LockedUseOwner();
		/// <summary>
		/// MaskExpansion returns an int per layer, and HasMaskExpansion answers as a one-byte bool
		/// for the same layer argument.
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
		/// The container is marked In, which only stops the reference itself from being copied
		/// back. The callee can still add primitives to the container through its methods, and the
		/// two flags travel as single bytes.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
		/// <summary>
		/// GetTouchedPadVia receives its container as an In interface pointer and the layer by
		/// value. It has no return value, so any result can only show up in the container.
		/// </summary>
		void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
		void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		/// <summary>
		/// The Calculated getters return plain ints and enums with no arguments. Each one is a
		/// separate round trip across the boundary.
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
		/// The two converters run in opposite directions between an int expansion and a double
		/// percentage for one layer. Because the int cannot carry a fraction, going percentage to
		/// expansion and back can return a different percentage from the one passed in.
		/// </summary>
		int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer,
			double argMaskPercentage);
		double GetState_MaskPercentageFromExpansionOnLayer(
			RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
		/// <summary>
		/// Two setters touch selection: SetProperty_Selected and SetSelectedBitField, both taking
		/// one byte. They are separate slots, and the signatures do not say how they differ.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Selected();
		void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
		void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool DisplayOnHiddenLayers();
		/// <summary>
		/// The flag accessors from PrimUsed onward pair a bool getter with a Set method taking
		/// argB. A few, such as IsGroup and IsSmartUnion, are read-only.
		/// </summary>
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
		/// Tenting has a combined flag plus Top and Bottom flags, each with its own setter. The
		/// signatures do not say how the combined one relates to the two sides.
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
		/// Fabrication and assembly test points each have a Top and a Bottom flag.
		/// SwapAssemblyTestPoint and SwapFabricationTestPoint take no arguments.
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
		/// <summary>
		/// The In-group flags (InBoard, InPolygon, InComponent, InNet, InCoordinate, InDimension,
		/// InPolygonUnshelving) are declared as getter-then-setter pairs.
		/// </summary>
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
		/// The file format version is passed as an enum value. The one-byte result answers for that
		/// version only.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
		uint GetHighLightColor();
		/// <summary>
		/// The logical accessors return IGroupImplementation pointers, except
		/// GetLogicalDifferentialPair, which returns an IPrimitiveImplementation.
		/// </summary>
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
		/// <summary>
		/// CreateHandle and DestroyHandle take and return nothing. HandleNeeded, declared just
		/// before them, is the only way in this group to ask about the handle.
		/// </summary>
		void CreateHandle();
		void DestroyHandle();
		void ResetUniqueIds();
		void ResetGuids();
		/// <summary>
		/// The preview setter takes eight positional arguments: a one-byte bool, a uint colour, a
		/// float opacity, two ints and three floats. Swapping argSX with argSY, or argZ with
		/// argHeight, compiles silently because the types match.
		/// </summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
		/// <summary>
		/// The net list is filled through an In container pointer. The method returns nothing, so
		/// results appear only in that container.
		/// </summary>
		void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
		void SwapAssemblyTestPoint();
		void SwapFabricationTestPoint();
		void SwapTenting();
		/// <summary>
		/// IsEqualTo compares against another IPrimitiveImplementation passed by reference. A null
		/// argument crosses as a null pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerSet GetForbiddenLayers();
		RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
		/// <summary>
		/// TryReplaceLayerByKind and TryReplaceLayerByKindMap take the layer map first and the
		/// board last and return a bool. TryReplaceLayerByLayer reverses the order, with the board
		/// first and the map second, and returns nothing.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKind(
			[In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap,
			RT_PCB.TMechanicalLayerKind argKind,
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKindMap(
			[In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap,
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		void TryReplaceLayerByLayer(
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard,
			[In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
		void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
		[return: MarshalAs(UnmanagedType.I1)]
		bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
		/// <summary>
		/// ApplyPadSpecificProperties receives the pad as a generic IPrimitiveImplementation, so
		/// nothing at this boundary checks that it really is a pad.
		/// </summary>
		void ApplyPadSpecificProperties(
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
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
		/// ExpandPrimitive hands the callee an IProcPrimitive callback object. A managed
		/// implementation is reached through its COM callable wrapper each time the native side
		/// calls it.
		/// </summary>
		void ExpandPrimitive(
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		void HandleBeforeClear();
		void HandleClear();
		/// <summary>
		/// InitAfterCreation_IBoardImplementation is a separate slot from both InitAfterCreation
		/// overloads. It takes the server window plus two one-byte flags.
		/// </summary>
		void InitAfterCreation_IBoardImplementation(
			[In, MarshalAs(UnmanagedType.Interface)] PCBInterfaces.IPCBDocumentInterface argServerWindow,
			[MarshalAs(UnmanagedType.I1)] bool argForceSTree, [MarshalAs(UnmanagedType.I1)] bool argIsLibrary);
		void InitAfterCreation3DRouted([In, MarshalAs(UnmanagedType.Interface)] PCBInterfaces.IPCBDocumentInterface argServerWindow,
		int argDummy);
		/// <summary>
		/// Area and ComponentsArea are doubles with setters, while Density has only a getter. The
		/// AreaValid and ComponentsAreaValid flags are separate members with their own setters
		/// further down.
		/// </summary>
		double GetProperty_Area();
		void SetProperty_Area([In] double argValue);
		double GetProperty_Density();
		double GetProperty_ComponentsArea();
		void SetProperty_ComponentsArea([In] double argValue);
		int GetProperty_WorldOriginY();
		/// <summary>
		/// Each region and stack lookup comes in a point-only form and a WithLayer form that adds a
		/// layer value. A null pointer arrives as null.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetBoardRegionAtPoint(
			int argX, int argY);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetBoardRegionAtPointWithLayer(int argX, int argY,
			RT_PCB.TV7_LayerWrapper argLayer);
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.ILayerStackImplementation GetLayerStackAtPoint(
			int argX, int argY);
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.ILayerStackImplementation GetLayerStackAtPointWithLayer(int argX, int argY,
			RT_PCB.TV7_LayerWrapper argLayer);
		/// <summary>
		/// The absent-font list is also reachable through AbsentTTFontsDetectedOnLoadCount and
		/// GetAbsentTTFontDetectedOnLoad, which read it one string at a time.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_WideStrings GetProperty_AbsentTTFontsDetectedOnLoad();
		[return: MarshalAs(UnmanagedType.Interface)]
		AdditionalBoardRoutingInformation_intf.IAdditionalBoardRoutingInformationImplementation GetProperty_AdditionalRoutingInfo();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_AreaValid();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_AccordionMakerSettings GetProperty_AutoTraceTuningOptions();
		[return: MarshalAs(UnmanagedType.Interface)]
		BoardFabInfo_intf.IBoardFabInfoImplementation GetProperty_BoardFabInfo();
		/// <summary>
		/// The board id is a plain int returned by value.
		/// </summary>
		int GetProperty_BoardID();
		[return: MarshalAs(UnmanagedType.Interface)]
		BoardRegionsManager_intf.IBoardRegionsManagerImplementation GetProperty_BoardRegionsManager();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_FullComponentsManager GetProperty_FullComponentsManager();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ComponentsAreaValid();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ComponentsAreBeingMoved();
		[return: MarshalAs(UnmanagedType.Interface)]
		ConnectivityGraph_intf.IConnectivityGraphImplementation GetProperty_ConnectivityGraph();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_ConstraintManagerData();
		[return: MarshalAs(UnmanagedType.Interface)]
		StringListContainer_intf.IStringListContainerImplementation GetProperty_ConstraintManagerExtraData();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_CounterHoleParamsPresetList GetProperty_CounterHoleParamsPresetList();
		[return: MarshalAs(UnmanagedType.Interface)]
		CursorSnapOptions_intf.ICursorSnapOptionsImplementation GetProperty_CursorSnapOptions();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_CustomShapeCompatibilityMode();
		[return: MarshalAs(UnmanagedType.Interface)]
		EventHandlerInterfaceDecl.IPCB_DataIntegrityMonitor GetProperty_DataIntegrityMonitor();
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.DataModel.IPCBDM_DataModel GetProperty_DataModel();
		[return: MarshalAs(UnmanagedType.Interface)]
		DiePadBondInfo_intf.IDiePadBondInfoImplementation GetProperty_DiePadBondInfo();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DisableGraphicalView();
		[return: MarshalAs(UnmanagedType.Interface)]
		DrillManager_intf.IDrillManagerImplementation GetProperty_DrillManager();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_EditingFromTos();
		[return: MarshalAs(UnmanagedType.Interface)]
		GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 GetProperty_GraphicalViewConfiguration();
		[return: MarshalAs(UnmanagedType.Interface)]
		GridManager_intf.IGridManagerImplementation GetProperty_GridManager();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_GuidsLoadedFromFile();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_HealthCheckManager GetProperty_HealthCheckerManager();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_InsightViewConfigurationName();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Is3DRouted();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsDestroying();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsLibrary();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_LayersColorsLoaded();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_LoadingComponentFromLibrary();
		/// <summary>
		/// These manual-route and pad/via members are raw nint values. Managed code can only pass
		/// them on; dereferencing one needs the native layout.
		/// </summary>
		nint GetProperty_ManualRoute_LastViaTemplate();
		nint GetProperty_PadViaCache();
		nint GetProperty_PadViaLibrary();
		[return: MarshalAs(UnmanagedType.Interface)]
		PCB3DMovieMakerInterfaces.IPCB3DMovieManager GetProperty_PCB3DMovieManager();
		[return: MarshalAs(UnmanagedType.Interface)]
		PinPairsManager_intf.IPinPairsManagerImplementation GetProperty_PinPairsManager();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_PlaceComponent();
		RT_PCB.TPolygonNameTemplates GetProperty_PolygonNameTemplate();
		[return: MarshalAs(UnmanagedType.Interface)]
		PositiveSolderMask_intf.IPositiveMaskManagerImplementation GetProperty_PositiveMaskManager();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_EventBroadcaster GetProperty_PrimChangesBroadcaster();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LivePrimitiveChanges GetProperty_PrimChangesNotify();
		[return: MarshalAs(UnmanagedType.Interface)]
		PrimitiveCounter_intf.IPrimitiveCounterImplementation GetProperty_PrimitiveCounter();
		[return: MarshalAs(UnmanagedType.Interface)]
		PrintedElectronics.Classes_intf.IPrintedElectronicsPrimitivesImplementation GetProperty_PrintedElectronicsTool();
		[return: MarshalAs(UnmanagedType.Interface)]
		ReuseBlock_intf.IReuseBlockManagerImplementation GetProperty_ReuseBlockManager();
		[return: MarshalAs(UnmanagedType.Interface)]
		AutoRouteGuide_intf.IRouteGuideDataImplementation GetProperty_RouteGuideData();
		/// <summary>
		/// RoutingOptions is returned as a raw nint, unlike most option objects here, which come
		/// back as interface pointers.
		/// </summary>
		nint GetProperty_RoutingOptions();
		[return: MarshalAs(UnmanagedType.Interface)]
		TSelectedObjectsClass_intf.IPcbSelectionFilterImplementation GetProperty_SelectionFilter();
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBInterfaces.IPCBDocumentInterface GetProperty_ServerWindow();
		int GetProperty_SignalLayerPourIndexMaxCount();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_SilkscreenClipperSettings GetProperty_SilkscreenClipperSettings();
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBSimulation_intf.ISimulationManagerImplementation GetProperty_SimulationManager();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_SkipRebuldingSplitPlanesAfterLoad();
		[return: MarshalAs(UnmanagedType.Interface)]
		SpecialSpatialWarehouse_intf.ISpecialSpatialWarehouseSafeImplementation GetProperty_SpecialSpatialWarehouse();
		/// <summary>
		/// StateId and TimeStamp are uint getters. IncrementStateId and IncrementTimestamp return
		/// nothing, so reading the new value takes a separate call to these getters.
		/// </summary>
		uint GetProperty_StateId();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.ITeardropOptions GetProperty_TeardropOptions();
		uint GetProperty_TimeStamp();
		[return: MarshalAs(UnmanagedType.Interface)]
		UnionManager_intf.ITrivialUnionManagerImplementation GetProperty_TrivialUnionManager();
		/// <summary>
		/// The undo/redo value is set through SetProperty_UndoRedo and read back through
		/// GetState_UndoRedo, both as raw nint. DestroyUndoRedo takes no argument.
		/// </summary>
		void SetProperty_UndoRedo([In] nint argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		SmartUnionManager_intf.ISmartUnionManagerImplementation GetProperty_UnionManager();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_UseChooseComponentDlg();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_UseConstraintManager();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_UseSubstackRules();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_ViaStructureManager GetProperty_ViaStructureManager();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_Viewport GetProperty_Viewport();
		/// <summary>
		/// WorkInProgress and ZAxisClearanceGeometryCache are raw nint values with no setters in
		/// this interface.
		/// </summary>
		nint GetProperty_WorkInProgress();
		int GetProperty_WorldOriginX();
		nint GetProperty_ZAxisClearanceGeometryCache();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ZoomOnViolations();
		/// <summary>
		/// SetPolygonNameTemplate is the setter for GetProperty_PolygonNameTemplate, even though it
		/// lacks the SetProperty_ prefix.
		/// </summary>
		void SetPolygonNameTemplate([In] RT_PCB.TPolygonNameTemplates argValue);
		void SetProperty_AreaValid([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_AutoTraceTuningOptions([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_AccordionMakerSettings argValue);
		void SetProperty_ComponentsAreaValid([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_ComponentsAreBeingMoved([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_ConstraintManagerData([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		void SetProperty_CounterHoleParamsPresetList([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_CounterHoleParamsPresetList argValue);
		void SetProperty_CustomShapeCompatibilityMode([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_DisableGraphicalView([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// SetProperty_FaceFillingOptions takes the same IPCB_AccordionMakerSettings type as the
		/// auto trace tuning options. The face filling getter is GetState_FaceFillingOptions.
		/// </summary>
		void SetProperty_FaceFillingOptions([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_AccordionMakerSettings argValue);
		void SetProperty_InsightViewConfigurationName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		void SetProperty_LayersColorsLoaded([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_PlaceComponent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_SignalLayerPourIndexMaxCount([In] int argValue);
		void SetProperty_SkipRebuldingSplitPlanesAfterLoad([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_UseChooseComponentDlg([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_UseConstraintManager([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_UseSubstackRules([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Viewport([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Viewport argValue);
		/// <summary>
		/// The viewport visibility setter is SetProperty_ViewportsAreVisible, while the reads are
		/// GetState_ViewportsAreVisible and GetState_Internal_ViewportsAreVisible.
		/// </summary>
		void SetProperty_ViewportsAreVisible([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The view layer set is typed only as object. Callers must cast or query for the interface
		/// they need.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetProperty_ViewLayerSet();
		[return: MarshalAs(UnmanagedType.Interface)]
		HighlightManager_intf.IGroupHighlightManagerImplementation GetProperty_HighlightManager();
		[return: MarshalAs(UnmanagedType.Interface)]
		ImpedanceCalculation_intf.IImpedanceEvaluatorImplementation GetProperty_ImpedanceEvaluator();
		/// <summary>
		/// The impedance evaluator setter is named SetProperty_FImpedanceEvaluator, while the
		/// getter is GetProperty_ImpedanceEvaluator. Both names must be used exactly as declared.
		/// </summary>
		void SetProperty_FImpedanceEvaluator([In, MarshalAs(UnmanagedType.Interface)] ImpedanceCalculation_intf.IImpedanceEvaluatorImplementation argValue);
		void SetProperty_PrintedElectronicsTool([In, MarshalAs(UnmanagedType.Interface)] PrintedElectronics.Classes_intf.IPrintedElectronicsPrimitivesImplementation argValue);
		/// <summary>
		/// The getter is spelled GetSate_ExportFullGeometry, and its setter is
		/// SetState_ExportFullGeometry, declared much later.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetSate_ExportFullGeometry();
		/// <summary>
		/// Routing layer directions are keyed by a layer value passed in argIndex. Each layer is
		/// read or written with its own call.
		/// </summary>
		RT_PCB.TRouteLayer GetState_RoutingLayerDirections(RT_PCB.TV7_LayerWrapper argIndex);
		void SetState_RoutingLayerDirections(RT_PCB.TV7_LayerWrapper argIndex, [In] RT_PCB.TRouteLayer argValue);
		/// <summary>
		/// The visible grid members come in matching unit, size and multiplication factor triples
		/// for the big grid and the normal grid. GetState_VisibleGridXYSize and
		/// GetState_BigVisibleGridXYSize return sizes through ref doubles.
		/// </summary>
		RT_PCB.TUnit GetState_BigVisibleGridUnit();
		void SetState_BigVisibleGridUnit(RT_PCB.TUnit argGridUnit);
		RT_PCB.TUnit GetState_VisibleGridUnit();
		void SetState_VisibleGridUnit(RT_PCB.TUnit argGridUnit);
		double GetState_BigVisibleGridSize();
		void SetState_BigVisibleGridSize(double argGridSize);
		double GetState_VisibleGridSize();
		void SetState_VisibleGridSize(double argGridSize);
		double GetState_BigVisibleGridMultFactor();
		void SetState_BigVisibleGridMultFactor(double argMultFact);
		double GetState_VisibleGridMultFactor();
		void SetState_VisibleGridMultFactor(double argMultFact);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_SyncWithComponentGrid();
		void SetState_SyncWithComponentGrid([MarshalAs(UnmanagedType.I1)] bool argValue);
		double GetState_ComponentGridSize();
		double GetState_ComponentGridSizeX();
		double GetState_ComponentGridSizeY();
		bool GetState_ElectricalGridEnabled();
		void SetState_ElectricalGridEnabled(bool argValue);
		bool GetState_ElectricalGridUseAllLayers();
		void SetState_ElectricalGridUseAllLayers(bool argValue);
		bool GetState_ElectricalGridSnapToBoardOutline();
		void SetState_ElectricalGridSnapToBoardOutline(bool argValue);
		int GetState_ElectricalGridRange();
		double GetState_ElectricalGridMult();
		void SetState_ElectricalGridRange(int argValue);
		void SetState_ElectricalGridMult(double argValue);
		bool GetState_ObjectGuideSnapEnabled();
		void SetState_ObjectGuideSnapEnabled(bool argValue);
		/// <summary>
		/// Filter view and graphical view state are exchanged as untyped object pointers, so their
		/// type checking happens only when the caller casts them.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetProperty_FilterView();
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetState_GraphicalViewState();
		void SetState_GraphicalViewState([In, MarshalAs(UnmanagedType.Interface)] object argViewState);
		void SetState_GraphicalViewConfiguration([In, MarshalAs(UnmanagedType.Interface)] GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 argViewConfig);
		/// <summary>
		/// The scope test engine is exchanged by interface pointer in both directions.
		/// InvalidateScopeTester and ValidateScopeTester are separate argument-less methods.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ExpressionScriptVariables_intf.IPCBExpressionEngineImplementation GetState_ScopeTestEngine();
		void SetState_ScopeTestEngine([In, MarshalAs(UnmanagedType.Interface)] ExpressionScriptVariables_intf.IPCBExpressionEngineImplementation argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsLocked();
		void SetState_IsLocked([MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The board extents come back through four separate int getters, one per edge, each its
		/// own round trip.
		/// </summary>
		int GetState_BoardMaximumX();
		int GetState_BoardMaximumY();
		int GetState_BoardMinimumX();
		int GetState_BoardMinimumY();
		/// <summary>
		/// OriginX and OriginY have getters and setters, and GetState_Origin returns the same pair
		/// as a TCoordPointWrapper. WorldOriginX and WorldOriginY are separate values.
		/// </summary>
		int GetProperty_OriginX();
		void SetProperty_OriginX([In] int argValue);
		int GetProperty_OriginY();
		void SetProperty_OriginY([In] int argValue);
		void SetProperty_WorldOriginX([In] int argValue);
		void SetProperty_WorldOriginY([In] int argValue);
		RT_PCB.TCoordPointWrapper GetState_Origin();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetTrackChanges();
		/// <summary>
		/// FileGUID is a BSTR string, not the System.Guid used by GetGuid and SetGuid, so any
		/// parsing or formatting is up to the caller.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_FileGUID();
		void SetProperty_FileGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		/// <summary>
		/// The checksum is a uint, while the mesh name is a BSTR string. Each has its own getter
		/// and setter pair.
		/// </summary>
		uint GetProperty_CheckSum_ModelUsedForBoardOutline();
		void SetProperty_CheckSum_ModelUsedForBoardOutline([In] uint argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Name_MeshUsedForBoardOutline();
		void SetProperty_Name_MeshUsedForBoardOutline([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_Stale_ModelUsedForBoardOutline();
		void SetProperty_Stale_ModelUsedForBoardOutline([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_MissingModelsOnLoad();
		void SetProperty_MissingModelsOnLoad([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_StaleModelsOnLoad();
		void SetProperty_StaleModelsOnLoad([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBInterfaces.IPCB_FileVersionInfoList GetProperty_FileVersionInfoList();
		void SetProperty_FileVersionInfoList([In, MarshalAs(UnmanagedType.Interface)] PCBInterfaces.IPCB_FileVersionInfoList argValue);
		/// <summary>
		/// Place markers are indexed by an int. The setters take the index first and the value
		/// second, and no range for the index appears in the signature.
		/// </summary>
		int GetProperty_PlaceMarkerX([In] int argIndex);
		void SetProperty_PlaceMarkerX([In] int argIndex, [In] int argValue);
		int GetProperty_PlaceMarkerY([In] int argIndex);
		void SetProperty_PlaceMarkerY([In] int argIndex, [In] int argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerHashWrapper_intf.ILayerToCoordWrapperImplementation GetProperty_ManualRoute_LastWidth();
		[return: MarshalAs(UnmanagedType.Interface)]
		ViaStyleParams_intf.IViaStyleParamsImplementation GetProperty_ManualRoute_LastViaStyle();
		void SetProperty_ManualRoute_LastViaStyle([In, MarshalAs(UnmanagedType.Interface)] ViaStyleParams_intf.IViaStyleParamsImplementation argValue);
		/// <summary>
		/// LastTargetLength is a plain int with a getter and a setter.
		/// </summary>
		int GetProperty_LastTargetLength();
		void SetProperty_LastTargetLength([In] int argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_LoadFormat();
		void SetProperty_LoadFormat([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_BoardLoadErrorMessage();
		void SetProperty_BoardLoadErrorMessage([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		/// <summary>
		/// BoardOptions is exchanged as a raw nint, so whatever it refers to must remain valid
		/// while either side may use it.
		/// </summary>
		nint GetProperty_BoardOptions();
		void SetProperty_BoardOptions([In] nint argValue);
		/// <summary>
		/// DisplayUnit can be set through both SetProperty_DisplayUnit and SetState_DisplayUnit,
		/// two separate slots taking the same TUnit type.
		/// </summary>
		RT_PCB.TUnit GetProperty_DisplayUnit();
		void SetProperty_DisplayUnit([In] RT_PCB.TUnit argValue);
		RT_PCB.TUnit GetProperty_SnapGridUnit();
		void SetProperty_SnapGridUnit([In] RT_PCB.TUnit argValue);
		double GetProperty_TrackGridSize();
		void SetProperty_TrackGridSize([In] double argValue);
		double GetProperty_ViaGridSize();
		void SetProperty_ViaGridSize([In] double argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		TSelectedObjectsClass_intf.ISelectedObjectsImplementation GetProperty_SelectedObjects();
		void SetProperty_SelectedObjects([In, MarshalAs(UnmanagedType.Interface)] TSelectedObjectsClass_intf.ISelectedObjectsImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		SelectionHistory_intf.ISelectionHistoryImplementation GetProperty_SelectionHistory();
		void SetProperty_SelectionHistory([In, MarshalAs(UnmanagedType.Interface)] SelectionHistory_intf.ISelectionHistoryImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		SelectionMemory_intf.ISelectionMemoryManagerImplementation GetProperty_SelectionMemoryManager();
		void SetProperty_SelectionMemoryManager([In, MarshalAs(UnmanagedType.Interface)] SelectionMemory_intf.ISelectionMemoryManagerImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		ViewManager_intf.IViewManagerImplementation GetProperty_ViewManager();
		void SetProperty_ViewManager([In, MarshalAs(UnmanagedType.Interface)] ViewManager_intf.IViewManagerImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		SheetObj_intf.IPCBSheetImplementation GetProperty_PCBSheet();
		void SetProperty_PCBSheet([In, MarshalAs(UnmanagedType.Interface)] SheetObj_intf.IPCBSheetImplementation argValue);
		/// <summary>
		/// Sorted rule lists are keyed by TRuleKind. The setter takes the kind first, then the list
		/// pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ListContainer_intf.IListContainerImplementation GetProperty_SortedRules([In] RT_PCB.TRuleKind argRuleKind);
		void SetProperty_SortedRules([In] RT_PCB.TRuleKind argRuleKind, [In, MarshalAs(UnmanagedType.Interface)] ListContainer_intf.IListContainerImplementation argRuleList);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_BoardIsBeingRouted();
		void SetProperty_BoardIsBeingRouted([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_BoardPrimitiveIsBeingDragged();
		void SetProperty_BoardPrimitiveIsBeingDragged([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_BoardIsBeingPlaced();
		void SetProperty_BoardIsBeingPlaced([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// BoardVersion is a double, which lets non-integer version numbers be stored.
		/// </summary>
		double GetProperty_BoardVersion();
		void SetProperty_BoardVersion([In] double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_BoardIsBeingMerged();
		void SetProperty_BoardIsBeingMerged([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		RT_PCB.TV7_LayerWrapper GetProperty_RouteToolPathLayer();
		void SetProperty_RouteToolPathLayer([In] RT_PCB.TV7_LayerWrapper argValue);
		int GetProperty_PaintAreaThreshold();
		void SetProperty_PaintAreaThreshold([In] int argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_AnchorDisplayedPrimitive();
		void SetProperty_AnchorDisplayedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// The highlighted anchor index uses the same int type as ClosestAnchor_Index and
		/// AnchorIndexToCoord.
		/// </summary>
		int GetProperty_HighlightedAnchorIndex();
		void SetProperty_HighlightedAnchorIndex([In] int argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_ChannelDesignatorFormat();
		void SetProperty_ChannelDesignatorFormat([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_LastRunVisibilityQuery();
		void SetProperty_LastRunVisibilityQuery([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		PlaneManager_intf.IPlaneManagerImplementation GetProperty_PlaneManager();
		void SetProperty_PlaneManager([In, MarshalAs(UnmanagedType.Interface)] PlaneManager_intf.IPlaneManagerImplementation argValue);
		RT_PCB.TDesignatorDisplayMode GetProperty_DesignatorDisplayMode();
		void SetProperty_DesignatorDisplayMode([In] RT_PCB.TDesignatorDisplayMode argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		BoardLayerSets_intf.IBoardLayerSetManagerImplementation GetProperty_LayerSetsManager();
		void SetProperty_LayerSetsManager([In, MarshalAs(UnmanagedType.Interface)] BoardLayerSets_intf.IBoardLayerSetManagerImplementation argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_SendOnDestroy();
		void SetProperty_SendOnDestroy([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		ProjectVariants_intf.IVariantDataImplementation GetProperty_CurrentVariant();
		void SetProperty_CurrentVariant([In, MarshalAs(UnmanagedType.Interface)] ProjectVariants_intf.IVariantDataImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		BaseImplementation_intf.IBaseImplementation GetProperty_CompLib();
		void SetProperty_CompLib([In, MarshalAs(UnmanagedType.Interface)] BaseImplementation_intf.IBaseImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_RoutingViaStackInfo GetProperty_LastSelectedCurrentStack();
		void SetProperty_LastSelectedCurrentStack([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_RoutingViaStackInfo argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ClearanceByLayerIsPresent();
		void SetProperty_ClearanceByLayerIsPresent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// TBoardLoadFlags crosses by value in both directions.
		/// </summary>
		BoardObjDefs.TBoardLoadFlags GetProperty_BoardLoadFlags();
		void SetProperty_BoardLoadFlags([In] BoardObjDefs.TBoardLoadFlags argValue);
		/// <summary>
		/// RuleSetManager is a raw nint with no setter in this interface.
		/// </summary>
		nint GetProperty_RuleSetManager();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsInForceCheckDRC();
		void SetProperty_IsInForceCheckDRC([MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// Special-string collection is bracketed by StartCollectUsedSpecialStrings and
		/// StopCollectUsedSpecialStrings. AddUsedSpecialStrings and IsUsedSpecialString each take a
		/// single BSTR name.
		/// </summary>
		void StartCollectUsedSpecialStrings();
		void StopCollectUsedSpecialStrings();
		void AddUsedSpecialStrings([In, MarshalAs(UnmanagedType.BStr)] string argName);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsUsedSpecialString([In, MarshalAs(UnmanagedType.BStr)] string argName);
		/// <summary>
		/// AddObjectToHighlightObjectList takes an IPCB_Primitive, a different interface type from
		/// the IPrimitiveImplementation used by most members here.
		/// </summary>
		void AddObjectToHighlightObjectList([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argiPrimitive);
		void SetState_Navigate_HighlightObjectList(RT_Workspace.THighlightMethodSet argHighlightMethods, [MarshalAs(UnmanagedType.I1)] bool argClearExisting);
		/// <summary>
		/// The Ex variant adds three more one-byte flags after the two arguments of the plain form.
		/// Since all of them are bools, passing them in the wrong order compiles silently.
		/// </summary>
		void SetState_Navigate_HighlightObjectListEx(RT_Workspace.THighlightMethodSet argHighlightMethods, [MarshalAs(UnmanagedType.I1)] bool argClearExisting, [MarshalAs(UnmanagedType.I1)] bool argHighBoardOutline, [MarshalAs(UnmanagedType.I1)] bool argClearExistingHighlights, [MarshalAs(UnmanagedType.I1)] bool argFullUpdate);
		nint GetState_UndoRedo();
		void DestroyUndoRedo();
		/// <summary>
		/// The returned object is wrapped in a runtime callable wrapper. The wrapper keeps the
		/// native object referenced until it is collected or released with
		/// Marshal.ReleaseComObject.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		object TempUseSubstackRules([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		BoardOutlineObj_intf.IBoardOutlineImplementation GetProperty_BoardOutline();
		void SetProperty_BoardOutline([In, MarshalAs(UnmanagedType.Interface)] BoardOutlineObj_intf.IBoardOutlineImplementation argValue);
		/// <summary>
		/// GetMasterLayerStack and GetLayerStack return different interface types,
		/// IMasterLayerStackImplementation and IBoardLayerStackImplementation.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.IMasterLayerStackImplementation GetMasterLayerStack();
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.IBoardLayerStackImplementation GetLayerStack();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DrawDotGrid();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DrawDotGridLarge();
		/// <summary>
		/// Snap grid size has a combined value plus separate X and Y values, each a double with its
		/// own setter.
		/// </summary>
		double GetProperty_SnapGridSize();
		double GetProperty_SnapGridSizeX();
		double GetProperty_SnapGridSizeY();
		void SetProperty_DrawDotGrid([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_DrawDotGridLarge([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_SnapGridSize([In] double argValue);
		void SetProperty_SnapGridSizeX([In] double argValue);
		void SetProperty_SnapGridSizeY([In] double argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.IMechanicalLayerPairsImplementation GetProperty_MechanicalPairs();
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.ILayerPairListImplementation GetState_LayerPairs();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_Internal_ViewportsAreVisible();
		/// <summary>
		/// Four LayerStackForPrimitive variants differ in whether they consider the layer and
		/// whether they are named OrNil. Any of them that returns a null pointer gives null in
		/// managed code.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.ILayerStackImplementation LayerStackForPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.ILayerStackImplementation LayerStackForPrimitiveWithLayer([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.ILayerStackImplementation LayerStackForPrimitiveWithLayerOrNil([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.ILayerStackImplementation LayerStackForPrimitiveOrNil([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetBoardRegionForPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		/// <summary>
		/// The region queries return a container pointer, while GetBoardRegionForPrimitive returns
		/// a single primitive. GetBoardRegionsUnderPrimitive adds an int expansion after the
		/// primitive.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetBoardRegionsInRect([In] RT_PCB.TCoordRectWrapper argRect);
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetBoardRegionsInGPCPoly([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_GeometricPolygon argGPCPoly);
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetBoardRegionsUnderPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim, int argExpansion);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_ViewportsAreVisible();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRF20Used();
		int StackStateID();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerSet HighlightedLayerSet();
		[return: MarshalAs(UnmanagedType.BStr)]
		string FileName();
		[return: MarshalAs(UnmanagedType.BStr)]
		string FileName_Display();
		[return: MarshalAs(UnmanagedType.BStr)]
		string FileName_Document();
		[return: MarshalAs(UnmanagedType.BStr)]
		string SubstrateFileName();
		void RegisterWithCurrentLibComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		void CancelRegistrationWithCurrentLibComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		void RegisterWithPrimaryWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		void CancelPrimaryWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		void CancelPrimaryWarehouseRegistration_Lite([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		void SetState_LayersUsedArray();
		/// <summary>
		/// GetState_StrictlyHitObjects takes the layer set before the object set, while
		/// GetState_StrictHitTestBoard takes the object set before the layer set. The types differ,
		/// so swapping them fails to compile rather than failing silently.
		/// </summary>
		void GetState_StrictlyHitObjects(int argHitX, int argHitY, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayerSet, RT_PCB.TObjectSet argObjSet, [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argHitList);
		/// <summary>
		/// ResolveStrictHitTestAmbiguity takes the hit list that GetState_StrictlyHitObjects fills
		/// and returns one primitive, or null.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation ResolveStrictHitTestAmbiguity([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argHitList);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_StrictHitTestBoard(int argHitX, int argHitY, RT_PCB.TObjectSet argObjSet, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayerSet, RT_PCB.TEditingAction argction);
		/// <summary>
		/// There are three Getstate_BoundingRectangleBoard overloads, each its own slot in this
		/// order: partition set with a selected-only flag, IPCB_LayerSet with the flag, and
		/// IPCB_LayerSet with an iteration callback. C# chooses among them from the static argument
		/// types.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool Getstate_BoundingRectangleBoard(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY, RT_PCB.TObjectSet argObjSet, RT_PCB.TLayerPartitionSet argLayerSet, [MarshalAs(UnmanagedType.I1)] bool argOnlySelected);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Getstate_BoundingRectangleBoard(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY, RT_PCB.TObjectSet argObjSet, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayerSet, [MarshalAs(UnmanagedType.I1)] bool argOnlySelected);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Getstate_BoundingRectangleBoard(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY, RT_PCB.TObjectSet argObjSet, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayerSet, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argIterationProc);
		/// <summary>
		/// Getstate_EnabledBoundingRectangle and GetBoardOutlineRectangle use the same four ref
		/// ints as the other rectangle queries and add a one-byte result.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool Getstate_EnabledBoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY, RT_PCB.TObjectSet argObjSet, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayerSet);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetBoardOutlineRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		/// <summary>
		/// The two GetPrimitiveCount overloads differ only in the layer argument, a
		/// TLayerPartitionSet value or an IPCB_LayerSet pointer.
		/// </summary>
		int GetPrimitiveCount(RT_PCB.TObjectSet argObjSet, RT_PCB.TLayerPartitionSet argLayerSet, RT_PCB.TIterationMethod argMethod);
		int GetPrimitiveCount(RT_PCB.TObjectSet argObjSet, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayerSet, RT_PCB.TIterationMethod argMethod);
		void ResetIndices();
		/// <summary>
		/// Each reposition operation has a single-primitive overload and a from-layer/to-layer
		/// overload. The spatial tree pair and the flat structure pair follow the same pattern.
		/// </summary>
		void RepositionPrimitiveInSpatialTree([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		void RepositionPrimitiveInSpatialTree(RT_PCB.TV7_LayerWrapper argFromLayer, RT_PCB.TV7_LayerWrapper argToLayer, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void RepositionGroupObjectsInSpatialWarehouse();
		void RepositionPrimitiveInFlatDataStructure([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		void RepositionPrimitiveInFlatDataStructure(RT_PCB.TV7_LayerWrapper argFromLayer, RT_PCB.TV7_LayerWrapper argToLayer, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		void RepositionPrimitivesFromLayerToLayer([In] RT_PCB.TV7_LayerWrapper argFromLayer, [In] RT_PCB.TV7_LayerWrapper argToLayer);
		/// <summary>
		/// Only the IPCB_LayerSet overload of xProcessItems takes argUseMultiThreading. The
		/// callback object passed in argP is reached through a COM callable wrapper when it is
		/// managed.
		/// </summary>
		void xProcessItems([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argP, RT_PCB.TObjectSet argObjSet, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayerSet, RT_PCB.TIterationMethod argMethod, [MarshalAs(UnmanagedType.I1)] bool argUseMultiThreading);
		void xProcessItems([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argP, RT_PCB.TObjectSet argObjSet, RT_PCB.TLayerPartitionSet argLayerSet, RT_PCB.TIterationMethod argMethod);
		/// <summary>
		/// ProcessPrimitives has the same two layer-argument overloads as xProcessItems, without
		/// the threading flag.
		/// </summary>
		void ProcessPrimitives([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argP, RT_PCB.TObjectSet argObjSet, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayerSet, RT_PCB.TIterationMethod argMethod);
		void ProcessPrimitives([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argP, RT_PCB.TObjectSet argObjSet, RT_PCB.TLayerPartitionSet argLayerSet, RT_PCB.TIterationMethod argMethod);
		/// <summary>
		/// ProcessViolations filters by a violation class name passed as an In BSTR, which is freed
		/// after the call.
		/// </summary>
		void ProcessViolations([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argP, [In, MarshalAs(UnmanagedType.BStr)] string argViolationClassName);
		/// <summary>
		/// Each ProcessAll member takes a single IProcPrimitive callback. ProcessAllComponents
		/// alone also takes a threading flag.
		/// </summary>
		void ProcessAllRules([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		void ProcessAllNets([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		void ProcessAllConnections([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		void ProcessAllCoordinates([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		void ProcessAllComponents([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc, [MarshalAs(UnmanagedType.I1)] bool argUseMultiThreading);
		void ProcessAllEmbeddedBoards([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		void ProcessAllRegions([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		void ProcessAllPolygons([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		void ProcessAllSplitPlanes([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		void ProcessAllTracks([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		void ProcessAllFills([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		void ProcessAllArcs([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		void ProcessAllVias([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		void ProcessAllTexts([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		void ProcessAllPads([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		void ProcessFreePads([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		void ProcessAllViolations([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		void ProcessDiePads([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		void ProcessWirebonds([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		/// <summary>
		/// The changed state has two argument-less setters, one for each value, and a one-byte
		/// getter.
		/// </summary>
		void SetState_DocumentHasChanged();
		void SetState_DocumentHasNotChanged();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_DocumentHasChanged();
		/// <summary>
		/// This has the same parameter list as SetState_RotateBy. A single C# interface cannot
		/// declare two members with the same name and signature, so the second slot carries the
		/// suffix.
		/// </summary>
		void SetState_RotateBy_IBoardImplementation(double argRotationAngle);
		void CancelAllPrimitiveRegistrations();
		/// <summary>
		/// The filter is passed as an untyped object interface pointer, and the progress flag as
		/// one byte.
		/// </summary>
		void RemoveAndDisposeAllExistingViolationsOnBoard([MarshalAs(UnmanagedType.I1)] bool argShowProgress, [In, MarshalAs(UnmanagedType.Interface)] object argFilterFunc);
		/// <summary>
		/// Each options getter returns a raw nint, so none of these option blocks is typed or
		/// lifetime-managed at this boundary.
		/// </summary>
		nint GetState_OutputOptions();
		nint GetState_PrinterOptions();
		nint GetState_GerberOptions();
		nint GetState_AdvancedPlacerOptions();
		nint GetState_DesignRuleCheckerOptions();
		nint GetState_SpecctraRouterOptions();
		nint GetState_EngineeringChangeOrderOptions();
		nint GetState_PinSwapOptions();
		nint GetState_TestpointOptions();
		int GetState_LargestClearance();
		/// <summary>
		/// The CreateDefault methods take no arguments and return nothing, except
		/// CreateDefaultRules, which returns a one-byte bool.
		/// </summary>
		void CreateDefaultFromToClasses();
		void CreateDefaultNetClasses();
		void CreateDefaultxNet();
		void CreateDefaultxNetClasses();
		void CreateDefaultPinPairClasses();
		void CreateDefaultDifferentialPairClasses();
		void CreateDefaultPadClasses();
		void CreateDefaultComponentClasses();
		void CreateDefaultLayerClasses();
		void CreateDefaultPolygonClasses();
		void ReCreateDefaultBoardRegion();
		[return: MarshalAs(UnmanagedType.I1)]
		bool CreateDefaultRules();
		void CreateDefaultRules_Fanout();
		void CreateDefaultRules_DisconnectViasFromPlanes();
		void CreateLayerSetsDefaults();
		void CreateDefaultViewConfiguration();
		void CreateDefaultMechPairIfNotExist();
		void SyncMechCoverLayerViewData();
		void SelectBendingLine([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_BendingLine argBendingLine);
		/// <summary>
		/// File names go in as In BSTR copies. FileName, FileName_Display, FileName_Document and
		/// SubstrateFileName return callee-allocated BSTRs.
		/// </summary>
		void SetFileName([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
		void SetSubstrateFileName([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
		void RebuildFromTos();
		/// <summary>
		/// InvalidatePadCaches, ValidatePadCaches and RebuildPadCaches are three separate
		/// argument-less slots.
		/// </summary>
		void InvalidatePadCaches();
		void ValidatePadCaches();
		void RebuildPadCaches();
		void RebuildAfterLoad();
		void UpdateComponentsCavities();
		void InvalidateViaHeights();
		void RecalculateNetLength();
		void RebuildConnectivityGraph();
		void RebuildViasAndPads();
		/// <summary>
		/// RebuildBackDrill takes one one-byte flag. The neighbouring Rebuild and Update methods
		/// mostly take no argument.
		/// </summary>
		void RebuildBackDrill([MarshalAs(UnmanagedType.I1)] bool argNeedsRebuild);
		void UpdateBoardOutline();
		void UpdatePEData();
		void UpdateRouteToolPathName();
		void UpdateDataAfterLayersChanged([MarshalAs(UnmanagedType.I1)] bool argLayerStackChanges);
		/// <summary>
		/// UpdateAllInvalidPrimitives takes a report flag and returns a one-byte bool, both single
		/// bytes.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool UpdateAllInvalidPrimitives([MarshalAs(UnmanagedType.I1)] bool argReport);
		void GraphicallyInvalidateEmbeddedBoards();
		/// <summary>
		/// argDC travels as a bare pointer-sized value and TRect is passed by value. The caller
		/// keeps ownership of whatever argDC refers to, and the view configuration is passed by
		/// interface pointer.
		/// </summary>
		void RenderTopSideToDC(nint argDC, [In] rt_basic.TRect argDestRect, [In, MarshalAs(UnmanagedType.Interface)] GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 argViewConfig);
		void RenderBottomSideToDC(nint argDC, [In] rt_basic.TRect argDestRect, [In, MarshalAs(UnmanagedType.Interface)] GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 argViewConfig);
		/// <summary>
		/// The PNG renderers take the output path as an In BSTR and an int DPI, and report a
		/// one-byte bool instead of throwing.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool RenderTopSideToPNG([In, MarshalAs(UnmanagedType.BStr)] string argOutputFileName, [In] int argDPI, [In, MarshalAs(UnmanagedType.Interface)] GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 argViewConfig);
		[return: MarshalAs(UnmanagedType.I1)]
		bool RenderBottomSideToPNG([In, MarshalAs(UnmanagedType.BStr)] string argOutputFileName, [In] int argDPI, [In, MarshalAs(UnmanagedType.Interface)] GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 argViewConfig);
		[return: MarshalAs(UnmanagedType.Interface)]
		DrillTableObject_intf.IDrillTableImplementation GetFirstDrillTable();
		[return: MarshalAs(UnmanagedType.I1)]
		bool ContainsDrillTable();
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetBoardRegions();
		void RebuildBoardOutline(RT_PCB.TV7_LayerWrapper argDefiningLayer);
		/// <summary>
		/// GenerateNextDesignator returns a new BSTR built from the component name. The
		/// single-component flag travels as one byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GenerateNextDesignator([In, MarshalAs(UnmanagedType.BStr)] string argCompName, [MarshalAs(UnmanagedType.I1)] bool argSingleComponent);
		[return: MarshalAs(UnmanagedType.I1)]
		bool DesignatorExistOnBoard([In, MarshalAs(UnmanagedType.BStr)] string argDesignator);
		/// <summary>
		/// CheckMakeObjectUniqueName returns nothing, so any renaming shows up only on the
		/// primitive passed in.
		/// </summary>
		void CheckMakeObjectUniqueName([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, [MarshalAs(UnmanagedType.I1)] bool argSkipSelf);
		/// <summary>
		/// The lookups by name or id each take an In BSTR and return a typed interface pointer. A
		/// null pointer arrives as null, so the result is worth testing before use.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Compobj_intf.ICompImplementation Getstate_ComponentByName([In, MarshalAs(UnmanagedType.BStr)] string argS);
		[return: MarshalAs(UnmanagedType.Interface)]
		Padobj_intf.IPadImplementation Getstate_FreePadByName([In, MarshalAs(UnmanagedType.BStr)] string argS);
		[return: MarshalAs(UnmanagedType.Interface)]
		Compobj_intf.ICompImplementation Getstate_ComponentByUniqueId([In, MarshalAs(UnmanagedType.BStr)] string argUniqueId);
		[return: MarshalAs(UnmanagedType.Interface)]
		Netobj_intf.INetImplementation Getstate_NetByName([In, MarshalAs(UnmanagedType.BStr)] string argS);
		[return: MarshalAs(UnmanagedType.Interface)]
		DifferentialPairObj_intf.IDifferentialPairImplementation Getstate_DifferentialPairByName([In, MarshalAs(UnmanagedType.BStr)] string argS);
		[return: MarshalAs(UnmanagedType.Interface)]
		Textobj_intf.ITextImplementation Getstate_TextObject([In, MarshalAs(UnmanagedType.BStr)] string argS);
		/// <summary>
		/// Getstate_ClassByName adds a TClassMemberKind after the name, so the same name can be
		/// looked up under different kinds.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IObjectClassBaseImplementation Getstate_ClassByName([In, MarshalAs(UnmanagedType.BStr)] string argS, RT_PCB.TClassMemberKind argKind);
		[return: MarshalAs(UnmanagedType.Interface)]
		Fromtobj_intf.IFromToImplementation Getstate_FromToByIdentifier([In, MarshalAs(UnmanagedType.BStr)] string argS);
		/// <summary>
		/// The rule set is passed as an In ref: it goes by address, and the In marker tells the
		/// marshaller not to copy it back. The container parameter is spelled
		/// argssociatedViolations, and the three trailing flags are single bytes in the order
		/// online, recursion, creepage.
		/// </summary>
		void CollectAssociatedViolations([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, [In] ref RT_PCB.TRuleSet argRuleSet, [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argssociatedViolations, [MarshalAs(UnmanagedType.I1)] bool argOnlineViolations, [MarshalAs(UnmanagedType.I1)] bool argAVoidRecursion, [MarshalAs(UnmanagedType.I1)] bool argOnlyCreepageViolations);
		/// <summary>
		/// The two RemoveAssociatedViolations overloads take either a container or a primitive plus
		/// rule set and online flag.
		/// </summary>
		void RemoveAssociatedViolations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argssociatedViolations);
		void RemoveAssociatedViolations([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, [In] ref RT_PCB.TRuleSet argRuleSet, [MarshalAs(UnmanagedType.I1)] bool argOnlineViolations);
		void SetState_DisplayUnit(RT_PCB.TUnit argn);
		RT_PCB.TUnit GetState_DisplayUnit();
		void SetState_SnapGridUnit(RT_PCB.TUnit argn);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_AnyNet();
		void GetState_AllUsedDrillLayerPairs([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerPairListImplementation argLayerPairsList);
		/// <summary>
		/// BeginBulkRulesCreation and EndBulkRulesCreation take no arguments. Nothing in the
		/// signatures enforces that they are called in pairs.
		/// </summary>
		void BeginBulkRulesCreation();
		void EndBulkRulesCreation();
		[return: MarshalAs(UnmanagedType.Interface)]
		Rule_Abstract_intf.IRuleImplementation GetState_RuleByRuleName([In, MarshalAs(UnmanagedType.BStr)] string argName);
		/// <summary>
		/// The uniqueness checks take the object and the candidate name. The object is passed in so
		/// that the check can tell it apart from other holders of the name.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool RuleNameUnique([In, MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argRule, [In, MarshalAs(UnmanagedType.BStr)] string argName);
		void UpdateRuleName([In, MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argRule, [In, MarshalAs(UnmanagedType.BStr)] string argOldName, [In, MarshalAs(UnmanagedType.BStr)] string argNewName);
		[return: MarshalAs(UnmanagedType.I1)]
		bool NetNameIsUnique([In, MarshalAs(UnmanagedType.Interface)] Netobj_intf.INetImplementation argNet, [In, MarshalAs(UnmanagedType.BStr)] string argName);
		[return: MarshalAs(UnmanagedType.I1)]
		bool DifferentialPairNameIsUnique([In, MarshalAs(UnmanagedType.Interface)] DifferentialPairObj_intf.IDifferentialPairImplementation argDifferentialPair, [In, MarshalAs(UnmanagedType.BStr)] string argName);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClassNameIsUnique([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IObjectClassBaseImplementation argObjectClass, [In, MarshalAs(UnmanagedType.BStr)] string argName);
		void AssignUniqueNameToRule([In, MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argRule);
		[return: MarshalAs(UnmanagedType.I1)]
		bool LoadFormatIsCurrent();
		/// <summary>
		/// SortNewlyLoadedRules takes the rule set the same way as CollectAssociatedViolations, as
		/// an In ref.
		/// </summary>
		void SortNewlyLoadedRules([In] ref RT_PCB.TRuleSet argRuleSet);
		/// <summary>
		/// InvalidatePlane takes one layer, while ValidateInvalidPlanes takes none.
		/// </summary>
		void InvalidatePlane(RT_PCB.TV7_LayerWrapper argL);
		void ValidateInvalidPlanes();
		void NetRemoved([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argNet);
		/// <summary>
		/// argItemsSelected is a ref one-byte bool, so the caller's value goes in and whatever the
		/// callee leaves comes back, separately from the bool return value. The list is an untyped
		/// object pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool FastCrossSelect([In, MarshalAs(UnmanagedType.Interface)] object argList, [MarshalAs(UnmanagedType.I1)] ref bool argItemsSelected, [MarshalAs(UnmanagedType.I1)] bool argClearExisting);
		/// <summary>
		/// Both visible-grid size queries return X and Y through ref doubles. Values the callee
		/// leaves unwritten keep the caller's initial numbers.
		/// </summary>
		void GetState_VisibleGridXYSize(ref double argXSize, ref double argYSize);
		void GetState_BigVisibleGridXYSize(ref double argXSize, ref double argYSize);
		void NotifyPropertiesChanged();
		void SignalLayerPourIndexMaxCount_Init();
		int SignalLayerPourIndexMaxCount_GetNextValue();
		/// <summary>
		/// BeginIgnoreChanges and EndIgnoreChanges are argument-less. Nothing in the signatures
		/// enforces pairing.
		/// </summary>
		void BeginIgnoreChanges();
		void EndIgnoreChanges();
		bool ElectricalGridEnabled_FlagValue();
		/// <summary>
		/// Per-layer plane net names, used flags and layer objects are keyed by TV7_LayerWrapper.
		/// The setters take the layer first.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_InternalPlaneNetName(RT_PCB.TV7_LayerWrapper argLayer);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_LayerUsed(RT_PCB.TV7_LayerWrapper argLayer);
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.ILayerObjectImplementation GetProperty_LayerObjects(RT_PCB.TV7_LayerWrapper argLayer);
		void SetProperty_InternalPlaneNetName(RT_PCB.TV7_LayerWrapper argLayer, [In, MarshalAs(UnmanagedType.BStr)] string argNetName);
		void SetProperty_LayerUsed(RT_PCB.TV7_LayerWrapper argLayer, [MarshalAs(UnmanagedType.I1)] bool argLayerUsed);
		void SetProperty_EditingFromTos([MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The graphical view getter and setter use the IPCBGraphicalViewInterface type, a null
		/// pointer crossing as null.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		GraphicalInterface.IPCBGraphicalViewInterface GetState_GraphicalView();
		void SetState_GraphicalView([In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argView);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetPrefsCrossSelectMasking();
		RT_Workspace.THighlightMethodSet GetCrossSelectHightlightMethods();
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBInterfaces.IPCB_SitusStrategy GetProperty_SitusStrategy();
		void SetProperty_SitusStrategy([In, MarshalAs(UnmanagedType.Interface)] PCBInterfaces.IPCB_SitusStrategy argValue);
		/// <summary>
		/// Free pad names are keyed by both the template string and the default int. The setter
		/// repeats both keys before the value.
		/// </summary>
		int GetFreePadName([In, MarshalAs(UnmanagedType.BStr)] string argTemplate, int argDefault);
		void SetFreePadName([In, MarshalAs(UnmanagedType.BStr)] string argTemplate, int argDefault, [In] int argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_BoardIsFullyLoaded();
		void SetProperty_BoardIsFullyLoaded([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_LeftToRightSortedTrackEnds();
		void SetProperty_LeftToRightSortedTrackEnds([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		ViaTypeSupport.ViaManager_intf.IViaManagerImplementation GetProperty_ViaManager();
		[return: MarshalAs(UnmanagedType.Interface)]
		DynMechanicalLayerToKindItemArray_intf.IDynMechanicalLayerToKindItemArray GetState_MechanicalLayerKindMapping();
		void SetState_MechanicalLayerKindMapping([In, MarshalAs(UnmanagedType.Interface)] DynMechanicalLayerToKindItemArray_intf.IDynMechanicalLayerToKindItemArray argValue);
		void SetZoomOnViolations([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetState_ExportFullGeometry([MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// P_RegisterWithSpatialWarehouse alone takes a flag, for updating the X and Y sizes. The
		/// flat warehouse pair takes only the primitive.
		/// </summary>
		void P_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP, [In, MarshalAs(UnmanagedType.I1)] bool argUpdateXSizeYSize);
		void P_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		void P_RegisterWithFlatWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		void P_CancelFlatWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		/// <summary>
		/// Each layer iterator call returns a fresh interface pointer. The BottomToTop forms are
		/// separate slots from the default-order ones.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.ILayerObjectImplementationIterator InternalPlaneLayerIterator_BottomToTop();
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.ILayerObjectImplementationIterator LayerIterator_BottomToTop();
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.ILayerObjectImplementationIterator InternalPlaneLayerIterator();
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.ILayerObjectImplementationIterator ElectricalLayerIterator_BottomToTop();
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.ILayerObjectImplementationIterator ElectricalLayerIterator();
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.ILayerObjectImplementationIterator SignalLayerIterator();
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.ILayerObjectImplementationIterator SignalLayerIterator_BottomToTop();
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.ILayerObjectImplementationIterator MechanicalLayerIterator();
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.ILayerObjectImplementationIterator MiscLayerIterator();
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.ILayerObjectImplementationIterator LayerIterator();
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.ILayerObjectImplementationIterator LayerIterator_IncludeNonEditable();
		/// <summary>
		/// SignalLayers, ElectricalLayers and MechanicalLayers return IPCB_LayerSet pointers, while
		/// the iterators return iterator objects.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerSet SignalLayers();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerSet ElectricalLayers();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerSet MechanicalLayers();
		/// <summary>
		/// ClipZoomRect takes the rectangle corners as ref ints, so the adjusted values are written
		/// into the caller's variables. Any corner the callee leaves alone keeps its input value.
		/// </summary>
		void ClipZoomRect(ref int argBx1, ref int argBy1, ref int argBx2, ref int argBy2);
		/// <summary>
		/// argutoDisablePrims is spelled that way. Navigate_HighlightGroup and Navigate_MaskGroup
		/// both end with it.
		/// </summary>
		void Navigate_HighlightGroup([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argGroup, RT_Workspace.THighlightMethodSet argHighlightMethods, [MarshalAs(UnmanagedType.I1)] bool argClearExisting, [MarshalAs(UnmanagedType.I1)] bool argDoFullUpdate, [MarshalAs(UnmanagedType.I1)] bool argutoDisablePrims);
		/// <summary>
		/// Navigate_HighlightObjectList takes the list explicitly, while
		/// SetState_Navigate_HighlightObjectListEx takes the same flags without a list argument.
		/// </summary>
		void Navigate_HighlightObjectList([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argObjectList, RT_Workspace.THighlightMethodSet argHighlightMethods, [MarshalAs(UnmanagedType.I1)] bool argClearExisting, [In, MarshalAs(UnmanagedType.I1)] bool argHighBoardOutline, [In, MarshalAs(UnmanagedType.I1)] bool argClearExistingHighlights, [In, MarshalAs(UnmanagedType.I1)] bool argFullUpdate);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation Navigate_CreateGroupFromObjectList([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argObjectList);
		void Navigate_ZoomOnPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, [MarshalAs(UnmanagedType.I1)] bool argClearExisting);
		void Navigate_ZoomOnGroup([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argGroup, [MarshalAs(UnmanagedType.I1)] bool argClearExisting);
		void Navigate_ZoomOnGroupAndRect([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argGroup, [MarshalAs(UnmanagedType.I1)] bool argClearExisting, RT_PCB.TCoordRectWrapper argRect, [MarshalAs(UnmanagedType.I1)] bool argForceSmooth);
		void Navigate_SelectGroup([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argGroup, [MarshalAs(UnmanagedType.I1)] bool argClearExisting);
		void Navigate_SelectList([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argList, [MarshalAs(UnmanagedType.I1)] bool argClearExisting);
		void Navigate_MaskGroup([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argGroup, [MarshalAs(UnmanagedType.I1)] bool argClearExisting, [In, MarshalAs(UnmanagedType.I1)] bool argMaskBoardOutline, [MarshalAs(UnmanagedType.I1)] bool argutoDisablePrims);
		void Navigate_EnableGroup([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argGroup, [MarshalAs(UnmanagedType.I1)] bool argEnable, [MarshalAs(UnmanagedType.I1)] bool argClearExisting);
		/// <summary>
		/// Navigate_ZoomOnViolations is the only zoom member here that returns a result, a one-byte
		/// bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool Navigate_ZoomOnViolations([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argGroup, [MarshalAs(UnmanagedType.I1)] bool argClearExisting);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation Navigate_GetAffectedObjectsList([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argObjectList);
		/// <summary>
		/// The three Navigate_Clear variants take no arguments and differ only by slot and name.
		/// </summary>
		void Navigate_Clear();
		void Navigate_Clear_No_Update();
		void Navigate_Clear_KeepSelected();
		void EnableAllPrimitives([MarshalAs(UnmanagedType.I1)] bool argMakeEnabled);
		[return: MarshalAs(UnmanagedType.I1)]
		bool DisabledPrimitivesAreEditable();
		void Reset_DisabledPrimitivesAreEditable();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEmptyHighlight();
		/// <summary>
		/// ShelvePolygons takes a selected-only flag, while UnShelvePolygons takes a flag to
		/// suppress repour. PolygonCount takes a flag for counting shelved polygons.
		/// </summary>
		void ShelvePolygons([MarshalAs(UnmanagedType.I1)] bool argSelectedOnly);
		void UnShelvePolygons([MarshalAs(UnmanagedType.I1)] bool argSuppressRepour);
		void ShelveSinglePolygon([In, MarshalAs(UnmanagedType.Interface)] Polyobj_intf.ISignalLayerPolygonImplementation argPolygon);
		int PolygonCount([MarshalAs(UnmanagedType.I1)] bool argCountShelved);
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetSignalPolygons();
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetSplitPlanePolygons();
		int GetState_PlanePullBackDistance(RT_PCB.TV7_LayerWrapper argLayer);
		void ConnectivelyValidateNets();
		/// <summary>
		/// The two CorrectWithZoomPrecision overloads take four ref ints or one ref
		/// TCoordRectWrapper. Either way the callee writes its result into the caller's storage.
		/// </summary>
		void CorrectWithZoomPrecision(ref int argBx1, ref int argBy1, ref int argBx2, ref int argBy2);
		void CorrectWithZoomPrecision(ref RT_PCB.TCoordRectWrapper argR);
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasServerDocument();
		void AutoCreateLayerPairsFromPrimitives();
		void InitializeHealthCheckManager();
		void UpdateAllStandaloneSpecialStrings();
		void ValidateBoardOutlineRegions();
		void RebuildCoverlayOutlines();
		/// <summary>
		/// The coverlay-defined checks each take a sub-stack interface pointer and answer with one
		/// byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsCoverlayLayerDefinedInLayerStackManager([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerStackImplementation argSubStack);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTopCoverlayLayerDefinedInLayerStackManager([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerStackImplementation argSubStack);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsBottomCoverlayLayerDefinedInLayerStackManager([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerStackImplementation argSubStack);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsBoardRegionHasCoverlayRegions([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoardRegion);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsAcceptablePrimitiveForLayerUsed([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
		[return: MarshalAs(UnmanagedType.I1)]
		bool SitusStrategyValid();
		/// <summary>
		/// GetMechanicalLayerDescription returns a BSTR for one layer value.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetMechanicalLayerDescription(RT_PCB.TV7_LayerWrapper argL);
		void InvalidateAffectedSpecialStrings(RT_PCB.TObjectId argObjectID);
		void UpdateSpecialStringsBounds();
		void UpdateBoardSizeRelatedSpecialStrings();
		void InvalidateScopeTester();
		void ValidateScopeTester();
		void Preprocess();
		void PostProcess();
		void Start_LiveHighlightMode();
		void Stop_LiveHighlightMode();
		[return: MarshalAs(UnmanagedType.I1)]
		bool InLiveHighlightMode();
		/// <summary>
		/// The report flag and the result are both single bytes.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ReportStackupCompatibilityForEmbeddedBoards([In, MarshalAs(UnmanagedType.I1)] bool argRunReport);
		/// <summary>
		/// argValidateStr is a ref BSTR. The marshaller sends a BSTR copy of the caller's string
		/// and, after the call, reads back whatever BSTR the callee left, replacing the caller's
		/// string and freeing the native copy.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ValidateEmbeddedArrayLayerStack([MarshalAs(UnmanagedType.BStr)] ref string argValidateStr);
		void Update_PCBGraphicalView([In, MarshalAs(UnmanagedType.I1)] bool argForceRebuild, [In, MarshalAs(UnmanagedType.I1)] bool argRedrawView);
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_Workspace.IComponentMappings RefreshComponentModelMappings();
		void SetState_UpdateViewConfig_MechLayerInSingleLayerMode();
		void SetState_SwitchOutputCapabilityMode([MarshalAs(UnmanagedType.I1)] bool argOutputCapability);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_SwitchOutputCapabilityMode();
		/// <summary>
		/// Both view configuration strings come back through out BSTRs allocated by the callee. C#
		/// treats them as assigned after the call whatever the bool result is.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_ViewConfigAsString([MarshalAs(UnmanagedType.BStr)] out string argConfigType, [MarshalAs(UnmanagedType.BStr)] out string argConfig);
		/// <summary>
		/// The set and force-rebuild variants take the same two In BSTR strings and report a
		/// one-byte bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool SetState_ViewConfigFromString([In, MarshalAs(UnmanagedType.BStr)] string argConfigType, [In, MarshalAs(UnmanagedType.BStr)] string argConfig);
		[return: MarshalAs(UnmanagedType.I1)]
		bool SetState_ViewConfigFromString_ForceRebuild([In, MarshalAs(UnmanagedType.BStr)] string argConfigType, [In, MarshalAs(UnmanagedType.BStr)] string argConfig);
		/// <summary>
		/// SelectNewViewConfiguration takes the type and configuration strings in and returns two
		/// new ones through out BSTRs.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool SelectNewViewConfiguration([In, MarshalAs(UnmanagedType.BStr)] string argConfigType, [In, MarshalAs(UnmanagedType.BStr)] string argConfig, [MarshalAs(UnmanagedType.BStr)] out string argOutConfigType, [MarshalAs(UnmanagedType.BStr)] out string argOutConfig);
		void Update_ViewConfig([In, MarshalAs(UnmanagedType.Interface)] GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 argConfig);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetViewConfigurationByTypeAsString([In, MarshalAs(UnmanagedType.BStr)] string argType, [MarshalAs(UnmanagedType.BStr)] out string argConfig);
		void UpdateCachedVCSRevisionNumberSpecialStrings();
		/// <summary>
		/// The report file name is an In BSTR, the format an enum value, and the two flags single
		/// bytes.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool RunBatchDesignRuleCheck([In, MarshalAs(UnmanagedType.BStr)] string argReportFileName, RT_PCB.TDRCReportFileFormat argDRCReportFormat, [MarshalAs(UnmanagedType.I1)] bool argDisplayReportFile, [MarshalAs(UnmanagedType.I1)] bool argPublishToWeb);
		void ForceUpdate_ViaStartStopLayersFromStack();
		/// <summary>
		/// argZTop and argZBottom are out floats, so C# does not require them to be set before the
		/// call.
		/// </summary>
		void GetState_ZTopBottom(out float argZTop, out float argZBottom);
		/// <summary>
		/// PrepareBeforeSave and PostSave both take TBoarsSavingState by ref, so one variable can
		/// be passed through both calls. Whatever the first call writes is then visible to the
		/// second.
		/// </summary>
		void PrepareBeforeSave(ref BoardObjDefs.TBoarsSavingState argState);
		void PostLoadOrSave([MarshalAs(UnmanagedType.I1)] bool argIsSaving);
		void PostSave(ref BoardObjDefs.TBoarsSavingState argState);
		void ClearPullBackPrimitives();
		/// <summary>
		/// AddObject takes the primitive and its unique id string. RemoveObject needs only the
		/// primitive.
		/// </summary>
		void AddObject([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argObject, [In, MarshalAs(UnmanagedType.BStr)] string argUniqueID);
		void RemoveObject([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argObject);
		/// <summary>
		/// SupportsObject takes an IID as a Guid value and argIntf as a raw nint. The runtime does
		/// not manage whatever argIntf points to.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool SupportsObject([In, MarshalAs(UnmanagedType.BStr)] string argUniqueID, [In] Guid argIID, nint argIntf);
		/// <summary>
		/// GetObjectByUniqueID returns a single primitive, while GetObjectsByUniqueID returns a
		/// container for the same id.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetObjectByUniqueID([In, MarshalAs(UnmanagedType.BStr)] string argUniqueID);
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetObjectsByUniqueID([In, MarshalAs(UnmanagedType.BStr)] string argUniqueID);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GenerateUniqueID();
		void RecreateHandles();
		void LoadViewConfiguration([In, MarshalAs(UnmanagedType.BStr)] string argConfigurationName);
		void PlaceViaStructureFeaturesGeometry();
		void RemoveViaStructureFeaturesGeometry();
		void CheckAndCreateLayerPairFromPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
		/// <summary>
		/// The other board and its layer go in, and a layer value for this board comes out.
		/// argSelfMapping is one byte.
		/// </summary>
		RT_PCB.TV7_LayerWrapper GetOtherBoardLayerMappings([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argOtherBoard, RT_PCB.TV7_LayerWrapper argOtherLayer, [MarshalAs(UnmanagedType.I1)] bool argSelfMapping);
		[return: MarshalAs(UnmanagedType.I1)]
		bool EmbeddedBoardIsPresent();
		void SetSilkscreenClipperSettings([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SilkscreenClipperSettings argValue);
		/// <summary>
		/// The component unique id set is queried by string, but added to and removed from by
		/// component pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ComponentUniqueIDExists([In, MarshalAs(UnmanagedType.BStr)] string argUniqueId);
		void ComponentUniqueIDAdd([In, MarshalAs(UnmanagedType.Interface)] Compobj_intf.ICompImplementation argComp);
		void ComponentUniqueIDRemove([In, MarshalAs(UnmanagedType.Interface)] Compobj_intf.ICompImplementation argComp);
		/// <summary>
		/// The bending graph is exchanged as an untyped object pointer in both directions.
		/// </summary>
		void SetBendingGraph([In, MarshalAs(UnmanagedType.Interface)] object argBendingGraph);
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetBendingGraph();
		void IncrementTimestamp();
		void IncrementStateId();
		void HandleLayerSetChanged();
		void ApplySelectabilityFilter([In, MarshalAs(UnmanagedType.BStr)] string argQueryExpression, [MarshalAs(UnmanagedType.I1)] bool argCanSelectNetPolygons, [MarshalAs(UnmanagedType.I1)] bool argCanSelectNonNetPolygons);
		/// <summary>
		/// The ShowHoleSymbols overloads take either an int layer pair index or a low and high
		/// layer pair. ShowHoleSymbolsEx takes an IDynIntegerArray of indices.
		/// </summary>
		void ShowHoleSymbols(int argSymbolType, int argSymbolSize, int argLayerPairIndex, RT_PCB.TViaStructureType argViaStructureType, RT_PCB.TViaStructureFeatureSide argFeatureSide);
		void ShowHoleSymbols(int argSymbolType, int argSymbolSize, RT_PCB.TV7_LayerWrapper argLowLayer, RT_PCB.TV7_LayerWrapper argHighLAyer, RT_PCB.TViaStructureType argViaStructureType, RT_PCB.TViaStructureFeatureSide argFeatureSide);
		void ShowHoleSymbolsWithCounterHoles(int argSymbolType, int argSymbolSize, RT_PCB.TV7_LayerWrapper argLowLayer, RT_PCB.TV7_LayerWrapper argHighLAyer, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_CounterHoleParams argCounterHoleParams);
		void ShowHoleSymbolsEx(int argSymbolType, int argSymbolSize, [In, MarshalAs(UnmanagedType.Interface)] StdTypesArray_intf.IDynIntegerArray argLayerPairIndices, RT_PCB.TViaStructureType argViaStructureType, RT_PCB.TViaStructureFeatureSide argFeatureSide);
		void ShowAllHoleSymbolsWithCurrentSettings();
		void HideHoleSymbols();
		/// <summary>
		/// GetCoverlayPrimitivesList filters by layer and a touching board region, and returns a
		/// container pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetCoverlayPrimitivesList(RT_PCB.TV7_LayerWrapper argLayer, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argTouchingBoardRegion);
		void CreateCoverlayOutlines([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoardRegion, [MarshalAs(UnmanagedType.I1)] bool argSkipCheckCoverlaysTop, [MarshalAs(UnmanagedType.I1)] bool argSkipCheckCoverlaysBottom);
		void RemoveCoverlayOutlines([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoardRegion, [In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerStackImplementation argSubStack);
		void ResetCoverlayOpeningsCache();
		void RemoveNonExistedCoverlayOutlines();
		/// <summary>
		/// The coverlay layer is written through a ref TV7_LayerWrapper, with the bool reporting
		/// the outcome. The input value is whatever the caller passes in.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetTopCoverlayLayerForLayerStack([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerStackImplementation argLayerStack, ref RT_PCB.TV7_LayerWrapper argCoverlayLayer);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetBottomCoverlayLayerForLayerStack([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerStackImplementation argLayerStack, ref RT_PCB.TV7_LayerWrapper argCoverlayLayer);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTopCoverlayLayerExistInMasterLayerStack([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerStackImplementation argLayerStack);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsBottomCoverlayLayerExistInMasterLayerStack([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerStackImplementation argLayerStack);
		void AssignLayerStackToLayerPairs();
		void UpdateLayerStackTables();
		void UpdateRTPLayerObject();
		void UpdateDrillTablesAndSpecialStringValue();
		void CheckPrimitiveLibraryLink([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void LinkPrimitiveToTemplate([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void UnlinkPrimitiveFromTemplate([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		/// <summary>
		/// LinkToTemplate takes the template as a raw nint, and so do UpdateFromLibrary1 and
		/// UpdateFromLibrary2.
		/// </summary>
		void LinkToTemplate([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, [In] nint argTemplate);
		void UnlinkFromTemplate([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void RemoveUnusedPadViaTemplates();
		void UpdateFromLibrary1([In] nint argTemplate);
		void UpdateFromLibrary2([In] nint argLibrary);
		void CheckDrillPair([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argVia);
		void SetState_PadViaLibraryChanged();
		void StartUpdatingPadViaLibrary();
		void FinishUpdatingPadViaLibrary();
		void RemoveWaivedViolationsForPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		/// <summary>
		/// WaivedViolationsLock returns a raw nint, while WaivedViolationsUnlock takes no argument.
		/// The signatures do not pass the lock value back to the unlock call.
		/// </summary>
		nint WaivedViolationsLock();
		void WaivedViolationsUnlock();
		[return: MarshalAs(UnmanagedType.Interface)]
		GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 PCBGraphicalViewConfiguration_Factory(xPCBTypes.TViewConfigurationKind argViewKind);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_RigidFlexAdditionalLayers();
		void SetState_RigidFlexAdditionalLayers([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetGlobalRenderer();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_DesignVariants GetDesignVariants();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_FullComponents GetFullComponents();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerToColor GetLayersColorProfile();
		/// <summary>
		/// The colour profile setter parameter is spelled arglayerToColor.
		/// </summary>
		void SetLayersColorProfile([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerToColor arglayerToColor);
		void VariantChanged();
		void SetupRouteToolPathLayer(RT_PCB.TV7_LayerWrapper argLayer);
		void SetMechanicalLayerEnabled(RT_PCB.TV7_LayerWrapper argLayer, [MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// ClearLayer and CanClearLayer share the same layer and silent-mode arguments.
		/// CanClearLayerPair takes two layers.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClearLayer([In] RT_PCB.TV7_LayerWrapper argLayer, [MarshalAs(UnmanagedType.I1)] bool argSilentMode);
		[return: MarshalAs(UnmanagedType.I1)]
		bool CanClearLayer([In] RT_PCB.TV7_LayerWrapper argLayer, [MarshalAs(UnmanagedType.I1)] bool argSilentMode);
		[return: MarshalAs(UnmanagedType.I1)]
		bool CanClearLayerPair(RT_PCB.TV7_LayerWrapper argLayerA, RT_PCB.TV7_LayerWrapper argLayerB, [MarshalAs(UnmanagedType.I1)] bool argSilentMode);
		/// <summary>
		/// GetExternalFiles takes a one-byte flag and returns an IExternalFiles pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_ClientServerInterface.IExternalFiles GetExternalFiles([MarshalAs(UnmanagedType.I1)] bool argCheckForExistence);
		/// <summary>
		/// The absent-font count and the indexed getter are separate calls. The declaration does
		/// not state whether indexes start at zero.
		/// </summary>
		int AbsentTTFontsDetectedOnLoadCount();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetAbsentTTFontDetectedOnLoad(int argPos);
		/// <summary>
		/// GetIdentifyingStringForPrimitive returns a BSTR. FindPrimitiveByIdentifyingString takes
		/// one as input and returns a primitive pointer or null.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetIdentifyingStringForPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation FindPrimitiveByIdentifyingString([In, MarshalAs(UnmanagedType.BStr)] string argS);
		[return: MarshalAs(UnmanagedType.Interface)]
		ExpressionManagerObj_intf.IExpressionManagerImplementation GetExpressionManager();
		/// <summary>
		/// The dialogs manager and printed-electronics getters return raw nint values, while the
		/// printed-electronics tool has a typed getter and setter.
		/// </summary>
		nint GetDialogsManager();
		nint GetPrintedElectronics();
		void SetLoadingComponentFromLibrary([MarshalAs(UnmanagedType.I1)] bool argData);
		/// <summary>
		/// The two flags select whether the spatial tree and the flat structure are updated. Both
		/// are single bytes.
		/// </summary>
		void UpdateBoardDataStructures([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim, [MarshalAs(UnmanagedType.I1)] bool argSTreeNeedUpdating, [MarshalAs(UnmanagedType.I1)] bool argFlatDSNeedUpdating);
		void StartModelsMeshing();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSimpleRigidFlexCompatible();
		void NeedsToDowngradeRF20();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRigidFlex();
		/// <summary>
		/// EnableReadOnlyMode and DisableReadOnlyMode each return a one-byte bool, and IsReadOnly
		/// reads the current value.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool EnableReadOnlyMode();
		[return: MarshalAs(UnmanagedType.I1)]
		bool DisableReadOnlyMode();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsReadOnly();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsPrintedElectronics();
		[return: MarshalAs(UnmanagedType.Interface)]
		PrintedElectronics.Classes_intf.IPrintedElectronicsPrimitivesImplementation CreatePrintedElectronicsTool();
		void FreePrintedElectronicsTool();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLayerNumberedDisplayName([In] RT_PCB.TV7_LayerWrapper argLayer);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLayerNumberedDisplayNameForMenu([In] RT_PCB.TV7_LayerWrapper argLayer);
		/// <summary>
		/// The active process object is handed over as a raw nint. AbortActiveProcess and
		/// ActiveProcessWasAborted take no argument.
		/// </summary>
		void SetActiveProcessObject(nint argObj);
		void AbortActiveProcess();
		[return: MarshalAs(UnmanagedType.I1)]
		bool ActiveProcessWasAborted();
		/// <summary>
		/// The layer object goes first, then the old kind, then the new kind. Both kinds have the
		/// same enum type, so swapping them compiles silently.
		/// </summary>
		void AfterChangeMechanicalLayerKind([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IMechanicalLayerImplementation argLayerObject, RT_PCB.TMechanicalLayerKind argLayerKindOld, RT_PCB.TMechanicalLayerKind argLayerKindNew);
		/// <summary>
		/// PlaceAssemblyDesignators returns an int and takes a one-byte update-existing flag.
		/// </summary>
		int PlaceAssemblyDesignators([MarshalAs(UnmanagedType.I1)] bool argUpdateExisting);
		/// <summary>
		/// The tenting flags are passed in the order top then bottom, each one byte.
		/// </summary>
		void AddStackObjectToUpdateTentingAfterLoad([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, [MarshalAs(UnmanagedType.I1)] bool argTentingTop, [MarshalAs(UnmanagedType.I1)] bool argTentingBottom);
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_CopperBodyList GetState_CopperBodyList();
		/// <summary>
		/// GetState_LayerArea takes the copper body list from GetState_CopperBodyList plus a layer,
		/// and returns a double.
		/// </summary>
		double GetState_LayerArea([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_CopperBodyList argCopperBodyList, RT_PCB.TV7_LayerWrapper argLayer);
		/// <summary>
		/// argrrangeComponents is spelled that way. The library itself is passed as a generic
		/// IBaseImplementation.
		/// </summary>
		void ImportFromComponentLibrary([In, MarshalAs(UnmanagedType.Interface)] BaseImplementation_intf.IBaseImplementation argPCBLibrary, [MarshalAs(UnmanagedType.I1)] bool argrrangeComponents);
		void ExportToComponentLibrary([In, MarshalAs(UnmanagedType.Interface)] BaseImplementation_intf.IBaseImplementation argPCBLibrary);
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_ManufacturingInfo.IPCB_ManufacturingInfoProvider GetManufacturingInfoProvider();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_ManufacturingDRCProvider.IPCB_ManufacturingDRCProvider GetManufacturingDRCProvider();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_ManufacturingDRCProvider.XLibraries.IPCB_XLibManufacturingDRCProvider GetXLibManufacturingDRCProvider();
		void InitAutoTraceTuningOptions();
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasShelvedOrModifiedPolygons();
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasMatrixRule();
		void InvalidateHasMatrixRule();
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasPolygonsWithNeckWidthFromRule();
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasWirebonds();
		/// <summary>
		/// SignalLayerCount returns an int directly, without going through the layer iterators.
		/// </summary>
		int SignalLayerCount();
		void CleanupHighlitePrimitiveAfterEditing();
		/// <summary>
		/// The highlight-to-edit primitive is exchanged as an IPCB_Primitive pointer.
		/// CleanupHighlitePrimitiveAfterEditing takes no argument.
		/// </summary>
		void SetHighlitePrimitiveToEdit([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive);
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_Primitive GetHighlitePrimitiveToEdit();
		nint WirebondTemplatesManager();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_GraphicCodeGenerator GraphicCodeGenerator();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_AccordionMakerSettings GetState_FaceFillingOptions();
		/// <summary>
		/// Observers are passed as raw nint values. The runtime keeps nothing alive on their
		/// behalf, so whatever argObserver refers to has to stay valid for as long as native code
		/// may use it.
		/// </summary>
		void AddObserver([In] nint argObserver);
		void RemoveObserver([In] nint argObserver);
		/// <summary>
		/// The rigid-flex 20 setter takes its flag with In and I1. The getter returns one byte.
		/// </summary>
		void SetState_RigidFlex20Enabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_RigidFlex20Enabled();
		[return: MarshalAs(UnmanagedType.Interface)]
		ElectricalCalculation_intf.IElectricalCalculationImplementation GetState_ElectricalCalculation();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsSingleLayerPCB();
		RT_PCB.TV7_LayerWrapper GetState_SingleLayer();
		/// <summary>
		/// The special warehouse register and cancel pair each take a single primitive pointer.
		/// </summary>
		void SpecialWarehouse_Register([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
		void SpecialWarehouse_CancelRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
		void SetGuidsLoadedFromFile([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		LayerObj_intf.ILayerStackImplementation GetFirstValidStackInSingleLayerMode();
		/// <summary>
		/// Extra constraint manager data is appended by Add, replaced by index through Update
		/// (which reports a one-byte bool), counted by GetState_ConstraintManagerExtraDataCount,
		/// and read by index as a BSTR.
		/// </summary>
		void AddConstraintManagerExtraSerializedData([In, MarshalAs(UnmanagedType.BStr)] string argData);
		[return: MarshalAs(UnmanagedType.I1)]
		bool UpdateConstraintManagerExtraSerializedData([In] int argIndex, [In, MarshalAs(UnmanagedType.BStr)] string argData);
		int GetState_ConstraintManagerExtraDataCount();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ConstraintManagerExtraData([In] int argIndex);
		/// <summary>
		/// GetZAxisClearanceGeometry returns a polygon pointer or null for one primitive and layer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_GeometricPolygon GetZAxisClearanceGeometry([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, [In] RT_PCB.TV7_LayerWrapper argLayer);
		/// <summary>
		/// argClearance is an out int, so C# treats it as assigned after the call whatever the bool
		/// result is.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetZAxisClearanceOnLayer([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, [In] RT_PCB.TV7_LayerWrapper argLayer, out int argClearance);
		/// <summary>
		/// The two ClearZAxisClearanceCachedGeometry overloads take a callback, with or without a
		/// layer. RemoveZAxisClearanceCachedGeometry works on one primitive and layer.
		/// </summary>
		void ClearZAxisClearanceCachedGeometry([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argPrimProc);
		void ClearZAxisClearanceCachedGeometry([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argPrimProc, [In] RT_PCB.TV7_LayerWrapper argLayer);
		void RemoveZAxisClearanceCachedGeometry([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, [In] RT_PCB.TV7_LayerWrapper argLayer);
		/// <summary>
		/// CollectZAxisClearanceSupposedPrimitives fills the given container for one layer and
		/// returns nothing.
		/// </summary>
		void CollectZAxisClearanceSupposedPrimitives([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer, [In] RT_PCB.TV7_LayerWrapper argLayer);
	}
}
