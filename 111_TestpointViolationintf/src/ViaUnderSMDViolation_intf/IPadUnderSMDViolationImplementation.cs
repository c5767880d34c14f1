/*
 * Declares a COM-visible, IUnknown-based interface that lists, in regions named after the eight
 * interfaces it derives from, the accessors and operations of a violation object, ending with
 * location, circle-radius, bounding-rectangle and helper-primitive accessors. COM callers reach
 * each method by its vtable position, so declaration order decides which implementation entry a
 * call lands on; region names and member names do not. Values cross the boundary under explicit
 * rules: Booleans as single bytes, strings as BSTRs, objects as interface pointers and handles as
 * raw IntPtr values. The interface holds no state and enforces no call order; both belong to
 * whatever class implements it.
 */
using System;
using System.Runtime.InteropServices;
using RT_ParameterList;
using System.Runtime.CompilerServices;

namespace ViaUnderSMDViolation_intf
{
	/// <summary>
	/// ComVisible(true) exposes the interface to COM even where the assembly default hides types.
	/// InterfaceIsIUnknown places only the three IUnknown slots ahead of these methods and adds no
	/// IDispatch, so COM clients cannot late-bind to members by name. The Guid is the IID a COM
	/// caller passes to QueryInterface; changing it stops existing callers from obtaining the
	/// interface.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("6d36a49c-187a-50a4-8418-9966be71ee36")]
	public interface IPadUnderSMDViolationImplementation
		: ViaUnderSMDViolation_intf.IViaUnderSMDViolationImplementation
		, BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation
		, BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation
		, GenericViolation_intf.IViolationImplementation
		, AbstractViolation_intf.IAbstractViolationImplementation
		, Datalib0_intf.IPrimitiveImplementation
		, ContainedObject_intf.IContainedObjectImplementation
		, BaseImplementation_intf.IBaseImplementation
	{
		#region iBaseImplementation methods

		#region NativeWrapper
		/// <summary>
		/// The first declared method, so it takes vtable slot 3, after QueryInterface, AddRef and
		/// Release in slots 0 to 2; each following member takes the next slot, which puts
		/// SetNativeWrapper at slot 4. COM interop builds this interface's vtable only from the
		/// members declared in its own body, so the base-interface members listed here are what a
		/// COM caller holding this IID actually reaches.
		/// </summary>
		IntPtr GetOrCreateNativeWrapper();
		/// <summary>
		/// IntPtr crosses as a plain pointer-sized number. The marshaller transfers no ownership
		/// and manages no lifetime, so whatever it points to must stay valid for as long as the
		/// other side keeps the value.
		/// </summary>
		void SetNativeWrapper(IntPtr argValue);
		#endregion

		#region ManagedWrapper
		/// <summary>
		/// The wrapper travels as a COM interface pointer. A null reference becomes a null pointer,
		/// and a managed object is handed over through its COM-callable wrapper.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object GetOrCreateManagedWrapper();
		void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] Object argValue);
		#endregion

		#region MethodsIBase
		/// <summary>
		/// I1 makes the flag one byte: false crosses as 0 and true as 1, and a nonzero byte coming
		/// back reads as true. Without I1, COM interop would marshal a Boolean as a two-byte
		/// VARIANT_BOOL, which disagrees with a one-byte implementation.
		/// </summary>
		void DoDispose([MarshalAs(UnmanagedType.I1)] Boolean argDestroyNativeWrapper);
		#endregion
		#endregion

		#region ContainedObject_intf.IContainedObjectImplementation methods

		/// <summary>
		/// Like every method here that has no PreserveSig, its native form returns an HRESULT, and
		/// the declared return value becomes a trailing out-pointer. A null interface pointer in
		/// that slot arrives as null.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState(); //_Wrapper _NotAutomated

		/// <summary>
		/// Getter and setter round-trip a raw pointer value unchanged. Nothing on this boundary
		/// checks that the value still refers to live memory.
		/// </summary>
		IntPtr GetProperty_vQuadTreeNode();
		void SetProperty_vQuadTreeNode([In] IntPtr argValue);

		#region MethodsIContainedObject
		/// <summary>
		/// Replicate hands back a new interface pointer. CopyTo writes into the object the caller
		/// supplies as argP, and both take the copy mode per call.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
		void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
		void PushSelfOnly();
		/// <summary>
		/// PushState takes a copy mode, but PopState and ClearLastState take no arguments, so
		/// anything a pop needs must already be held by the implementing object.
		/// </summary>
		void PushState(RT_PCB.TCopyMode argCopyMode);
		void PopState();
		void ClearLastState();
		/// <summary>
		/// Each coordinate is passed by address. C# requires all four to be assigned before the
		/// call, and after it they hold whatever the callee left, including the caller's own values
		/// for any it did not write.
		/// </summary>
		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		RT_PCB.TCoordRectWrapper Get_BoundingRectangle(); //_Wrapper
		/// <summary>
		/// COM has no overloading, so these two InitAfterCreation overloads occupy two consecutive
		/// slots, the parameterless one first. Swapping the two declarations would send every COM
		/// call to the other overload.
		/// </summary>
		void InitAfterCreation();
		void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		#endregion
		#endregion

		#region IPrimitiveImplementation methods

		/// <summary>
		/// The owner is typed only as IPrimitiveImplementation, so this boundary accepts any
		/// primitive implementation; nothing in the declaration narrows the kind.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
		void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// Guid is a blittable 16-byte struct, so it crosses by value with no conversion.
		/// </summary>
		Guid GetGuid();
		void SetGuid([In] Guid argGuid);

		#region Bitfields
		/// <summary>
		/// The three mask setters use 16, 8 and 16 bits, matching the widths of GetBitField1,
		/// GetState_BitField2 and GetState_BitField3 further down. A wider value needs an explicit
		/// cast, which drops the high bits: (Byte)0x1FF becomes 0xFF.
		/// </summary>
		void SetBitField1(UInt16 argMask);
		void SetBitField2(Byte argMask);
		void SetBitField3(UInt16 argMask);
		#endregion

		/// <summary>
		/// Selection-memory entries are addressed by a signed Int32 index. The declaration sets no
		/// range, so which indices are accepted is up to the implementation.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] Boolean GetProperty_InSelectionMemory(Int32 argMemoryIndex); //_Wrapper
		void SetProperty_InSelectionMemory(Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)] Boolean argValue);

		// Bitfields
		[return: MarshalAs(UnmanagedType.I1)] Boolean GetProperty_IsPreRoute(); //_Wrapper
		void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
		/// <summary>
		/// Here both DanglingEnd getters come before both setters, unlike the neighbouring get/set
		/// pairs. An implementation's slot table must follow this exact order.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] Boolean GetProperty_DanglingEnd1(); //_Wrapper
		[return: MarshalAs(UnmanagedType.I1)] Boolean GetProperty_DanglingEnd2(); //_Wrapper
		void SetProperty_DanglingEnd1([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
		void SetProperty_DanglingEnd2([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
		[return: MarshalAs(UnmanagedType.I1)] Boolean GetProperty_ForceHollowDashedDraw(); //_Wrapper
		void SetProperty_ForceHollowDashedDraw([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
		[return: MarshalAs(UnmanagedType.I1)] Boolean GetProperty_ForceHollowHatchedDraw(); //_Wrapper
		void SetProperty_ForceHollowHatchedDraw([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
		/// <summary>
		/// WasInBoard has only a getter in this interface, so a COM caller holding this IID has no
		/// slot to change it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] Boolean GetProperty_WasInBoard(); //_Wrapper
		[return: MarshalAs(UnmanagedType.I1)] Boolean GetProperty_InBackground(); //_Wrapper
		void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);

		/// <summary>
		/// The layer-kind map crosses as an interface pointer both ways. A null map is passed as a
		/// null pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
		void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);


		/// <summary>
		/// GetBitField1 lacks the GetState_ prefix of the other two getters. COM binds by slot, so
		/// the naming difference has no effect on callers.
		/// </summary>
		UInt16 GetBitField1();
		Byte GetState_BitField2();
		UInt16 GetState_BitField3();


		/// <summary>
		/// IndexForSave is a signed Int32, while vIndex and vTag are UInt16. A value above 65535
		/// cannot be passed to those two setters, and a C# cast such as (UInt16)70000 yields 4464.
		/// </summary>
		Int32 GetState_IndexForSave();
		[return: MarshalAs(UnmanagedType.I1)] Boolean GetState_InDRCCheck();
		UInt32 GetState_LocalUniqueID();
		UInt16 GetState_vIndex();
		UInt16 GetState_vTag();
		void SetState_IndexForSave([In] Int32 argValue);
		void SetState_vIndex([In] UInt16 argValue);
		void SetState_vTag([In] UInt16 argValue);
		void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);


		/// <summary>
		/// The Direct accessors and the same-named accessors in the Wrappers region below are
		/// separate slots with the same value types. The declaration does not say which reads
		/// stored data and which derives it.
		/// </summary>
		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
		void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
		Int32 GetState_PasteMaskManualExpansionDirect();
		void SetState_PasteMaskManualExpansionDirect([In] Int32 argValue);
		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
		void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
		Int32 GetState_SolderMaskManualExpansionDirect();
		void SetState_SolderMaskManualExpansionDirect([In] Int32 argValue);

		#region Wrappers
		/// <summary>
		/// The data-model primitive comes back as an interface pointer, so the caller receives a
		/// reference to the implementation's object, not a copy made by the marshaller.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive(); //_Wrapper

		/// <summary>
		/// Six getters form a block and their six setters follow in the same order, so each setter
		/// sits six slots after its getter. GetState_PasteMaskExpansion and
		/// SetState_PasteMaskExpansion are one example.
		/// </summary>
		Int32 GetState_PasteMaskExpansion();
		Int32 GetState_PasteMaskManualExpansion();
		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
		Int32 GetState_SolderMaskExpansion();
		Int32 GetState_SolderMaskManualExpansion();
		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

		/// <summary>
		/// These setters omit [In]. For by-value Int32 and enum parameters that changes nothing,
		/// because by-value arguments are already marshalled inbound only.
		/// </summary>
		void SetState_PasteMaskExpansion(Int32 argValue);
		void SetState_PasteMaskManualExpansion(Int32 argValue);
		void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
		void SetState_SolderMaskExpansion(Int32 argValue);
		void SetState_SolderMaskManualExpansion(Int32 argValue);
		void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
		#endregion


		/// <summary>
		/// Seven Enabled getters (plain, Direct, vNet, vPolygon, vComponent, vCoordinate,
		/// vDimension) precede seven setters in the same order, so each setter is seven slots after
		/// its getter.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean GetProperty_Enabled();
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean GetProperty_Enabled_Direct();
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean GetProperty_Enabled_vNet();
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean GetProperty_Enabled_vPolygon();
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean GetProperty_Enabled_vComponent();
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean GetProperty_Enabled_vCoordinate();
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean GetProperty_Enabled_vDimension();

		void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
		void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
		void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
		void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
		void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
		void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
		void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);


		/// <summary>
		/// DynamicDraw uses a Get_/Set_ prefix rather than GetProperty_. Only the slot position
		/// matters to a COM caller.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean Get_DynamicDraw();
		void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);

		/// <summary>
		/// UniqueID travels as a BSTR. For the argument, the marshaller allocates a BSTR and frees
		/// it after the call; on return, it converts the callee's BSTR to a managed string and
		/// frees the BSTR. A null string crosses as a null BSTR.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)] String GetProperty_UniqueID();
		void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] String argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		Boolean Get_DrawAsPreview();
		void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);

		/// <summary>
		/// The delay is an eight-byte Double passed by value, with no range imposed here.
		/// </summary>
		Double GetState_PropagationDelay();
		void SetState_PropagationDelay([In] Double argValue);

		/// <summary>
		/// IsEmbeddedComponentCavity has a getter and no setter in this interface.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean GetState_IsEmbeddedComponentCavity();

		/// <summary>
		/// The pad owner crosses as an IPrimitiveImplementation pointer in both directions. Its
		/// getter and setter are adjacent slots.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

		void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		#region Methods IPrimitive
		/// <summary>
		/// Object ID, redraw flag, layer, modified flag, DRC colour and DRC state follow in this
		/// order. GetIsModified has no setter here.
		/// </summary>
		RT_PCB.TObjectId GetInstance_ObjectID();
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean GetQueuedForRedraw();
		void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] Boolean argValue);
		RT_PCB.TV7_LayerWrapper GetInstance_Layer();
		void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean GetIsModified();
		UInt32 GetDRCErrorColor();
		RT_PCB.TDRCState GetDRCState();

		/// <summary>
		/// The paste-mask percentages are Doubles, while the expansions elsewhere are Int32. The
		/// declaration bounds neither, so a value such as 150.0 or -5.0 reaches the implementation
		/// unchanged.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean GetState_PasteMaskEnabled();
		void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] Boolean argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean GetState_PasteMaskManualEnabled();
		void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] Boolean argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean GetState_PasteMaskUsePercent();
		void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
		Double GetState_PasteMaskPercent();
		void SetState_PasteMaskPercent([In] Double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean GetState_PasteMaskManualUsePercent();
		void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
		Double GetState_PasteMaskManualPercent();
		void SetState_PasteMaskManualPercent([In] Double argValue);

		/// <summary>
		/// IsModifying is a one-byte flag with its setter in the next slot, like the other
		/// OperState pairs that follow.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean GetOperState_IsModifying();
		void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] Boolean argValue);
		/// <summary>
		/// The flags travel as one Byte, so 0 to 255 is the full range the boundary can carry.
		/// </summary>
		Byte GetOperState_SelectionMemoryFlags();
		void SetOperState_SelectionMemoryFlags(Byte argValue);
		/// <summary>
		/// The back- and forward-connected primitives are separate getter/setter pairs of interface
		/// pointers. Setting one has no declared effect on the other.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
		void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
		void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// The connective node is a raw pointer value, passed through untouched, just like the
		/// native wrapper handle.
		/// </summary>
		IntPtr GetOperState_ConnectiveNode();
		void SetOperState_ConnectiveNode(IntPtr argValue);

		/// <summary>
		/// The preview colour is a raw UInt32 and the opacity a four-byte Single. Neither has a
		/// range enforced at this boundary.
		/// </summary>
		UInt32 GetOperState_PreviewColor();
		void SetOperState_PreviewColor(UInt32 argValue);
		Single GetOperState_PreviewOpacity();
		void SetOperState_PreviewOpacity(Single argValue);

		/// <summary>
		/// These five group pairs alternate getter then setter, unlike the blocked Enabled
		/// accessors above, so here each setter directly follows its getter.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
		void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vComponent();
		void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
		void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vDimension();
		void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
		void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

		/// <summary>
		/// FFPGAPin crosses as a raw IntPtr, with the same lack of lifetime handling as the other
		/// pointer-valued accessors.
		/// </summary>
		IntPtr GetOperState_FFPGAPin();
		void SetOperState_FFPGAPin(IntPtr argValue);

		/// <summary>
		/// The timestamps are UInt32, so 0 to 4294967295 is all this boundary can carry; the
		/// sub-polygon index is signed.
		/// </summary>
		Int32 GetOperState_SubPolyIndex();
		void SetOperState_SubPolyIndex(Int32 argValue);
		UInt32 GetOperState_DeletionTimestamp();
		void SetOperState_DeletionTimestamp(UInt32 argValue);
		UInt32 GetOperState_TouchTimestamp();
		void SetOperState_TouchTimestamp(UInt32 argValue);

		/// <summary>
		/// The violations container crosses as an interface pointer, so getter and setter share
		/// object references rather than copies.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
		void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

		/// <summary>
		/// The shared union and its owning primitive are separate pairs, each passed as an
		/// interface pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
		void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
		void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// Three linkage getters and the 3D-data getter come first, then setters for only the three
		/// linkage values. 3D data has no setter here.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetProperty_VNext(); //_Wrapper
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev(); //_Wrapper
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetProperty_VTail(); //_Wrapper
		[return: MarshalAs(UnmanagedType.Interface)] AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData(); //_Wrapper

		void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// The vNet group accessors sit here, apart from the other group accessors at 233 to 242.
		/// The vtable follows this placement, not any grouping by meaning.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vNet();
		void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		/// <summary>
		/// The union index is signed Int32 and the creation timestamp UInt32, matching the types of
		/// the other index and timestamp accessors.
		/// </summary>
		Int32 GetOperState_UnionIndex();
		void SetOperState_UnionIndex(Int32 argValue);
		UInt32 GetOperState_CreationTimestamp();
		void SetOperState_CreationTimestamp(UInt32 argValue);

		/// <summary>
		/// The keepout restriction set crosses by value with no MarshalAs, so that type's default
		/// COM marshalling applies. Get_KeepoutEnabled is read-only here.
		/// </summary>
		RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
		void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
		[return: MarshalAs(UnmanagedType.I1)] Boolean Get_KeepoutEnabled();
		#endregion

		/// <summary>
		/// The expression result is addressed by a signed index, and the setter takes the value as
		/// a one-byte Boolean.
		/// </summary>
		void ExpressionResults_Set(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] Boolean argExpressionResult);
		/// <summary>
		/// The return value and the out parameter are separate one-byte Booleans. The out value is
		/// marshalled back only, so anything the caller held in it beforehand is not sent in.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] Boolean ExpressionResults_Get(Int32 argExpressionIndex, [Out, MarshalAs(UnmanagedType.I1)] out Boolean argExpressionResult);
		[return: MarshalAs(UnmanagedType.I1)] Boolean ExpressionResults_Clear();

		void SwapLayerPairsForCustomMaskLayers();

		#region Methods_ParamsForWhatVersion
		/// <summary>
		/// Both custom-pad-shape methods receive the caller's parameter list as an interface
		/// pointer and work on that same object.
		/// </summary>
		void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		#endregion
		#region Methods
		/// <summary>
		/// Init takes a data-model primitive, as the second InitAfterCreation overload does, but it
		/// is a third, separate slot.
		/// </summary>
		void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		/// <summary>
		/// Without PreserveSig, a failure HRESULT from a COM implementation reaches a managed
		/// caller as an exception, and an exception thrown by a managed implementation reaches a
		/// COM caller as a failure HRESULT, so these void methods still report errors.
		/// </summary>
		void BeginModify([In, MarshalAs(UnmanagedType.I1)] Boolean argDoPushState);
		/// <summary>
		/// EndModify and CheckEndModify take their event data as a raw IntPtr. The marshaller
		/// passes the pointer untouched, so the memory must stay valid at least until the call
		/// returns.
		/// </summary>
		void EndModify([In] IntPtr argEventData);
		void CancelModify([In, MarshalAs(UnmanagedType.I1)] Boolean argDoPopState);
		void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] Boolean argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] Boolean argDoPopState);
		void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] Boolean argDoPushState);
		void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] Boolean argDoPopState);
		void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] Boolean argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] Boolean argDoPopState);
		void CheckEndModify([In] IntPtr argEventData);
		/// <summary>
		/// This is a different slot from Replicate at 48 and is typed to return
		/// IPrimitiveImplementation rather than IContainedObjectImplementation.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
		RT_PCB.TViewableObjectID GetState_ViewableObjectID();
		void SetState_Default();
		/// <summary>
		/// Location is offered both as one wrapper value and as separate x and y Int32 accessors.
		/// The lowercase "state" in Getstate_x has no effect on COM binding.
		/// </summary>
		RT_PCB.TCoordPointWrapper GetState_Location(); //_Wrapper
		Int32 Getstate_x();
		Int32 Getstate_y();
		void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation); //_Wrapper
		void Setstate_x(Int32 argx);
		void Setstate_y(Int32 argy);


		/// <summary>
		/// The hit point is passed as two Int32 values by value, and the answer is a one-byte
		/// Boolean.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] Boolean GetState_StrictHitTest(Int32 argHitX, Int32 argHitY);
		Int32 ViolationCount();
		/// <summary>
		/// Each of these rectangle variants uses four ref Int32 values, with the same
		/// pre-assignment and leave-as-is behaviour described above for GetState_BoundingRectangle.
		/// </summary>
		void GetState_BoundingRectangle_ForJumping(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		void GetState_BoundingRectangleForSelection(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		void GetState_BoundingRectangleChildren(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		void GetState_BoundingRectangleForPainting(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		void GetState_BoundingRectangleWithSolderMask(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		/// <summary>
		/// Unlike the other rectangle getters, this one also returns a Boolean. Callers get both
		/// that result and whatever the callee left in the four ref values.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] Boolean GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		[return: MarshalAs(UnmanagedType.BStr)] String GetState_ObjectIDString();
		/// <summary>
		/// The graphical interface parameter is typed as plain Object but marshalled as an
		/// interface pointer. The compiler does no type check, so any COM-visible object is
		/// accepted.
		/// </summary>
		RT_PCB.TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] System.Object argGraphicalInterface);
		void Import_FromUser_PreProcess();
		RT_PCB.TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] System.Object argGraphicalInterface);
		void Import_FromUser_PostProcess();
		[return: MarshalAs(UnmanagedType.I1)] Boolean IsHidden();
		[return: MarshalAs(UnmanagedType.I1)] Boolean IsFreePrimitive();
		/// <summary>
		/// These four methods take no arguments; two return a one-byte Boolean, and
		/// RepositionInSpatialTree and SetState_LayersUsed return nothing.
		/// </summary>
		void RepositionInSpatialTree();
		[return: MarshalAs(UnmanagedType.I1)] Boolean SetState_XSizeYSize();
		void SetState_LayersUsed();
		[return: MarshalAs(UnmanagedType.I1)] Boolean IsRedundent();
		/// <summary>
		/// Registration comes in On_/Cancel pairs. The spatial pair takes the board as a parameter,
		/// and the primary pair takes none.
		/// </summary>
		void On_RegisterWithPrimaryWarehouse();
		void On_CancelPrimaryWarehouseRegistration();
		void On_RegisterWithSpatialWarehouse(
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		void On_CancelSpatialWarehouseRegistration(
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		/// <summary>
		/// The collection is passed by ref as an interface pointer, so the callee may replace the
		/// caller's reference as well as fill it. Callers should read argCoordinates back after the
		/// call instead of holding on to the old reference.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] Boolean FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		[return: MarshalAs(UnmanagedType.I1)] Boolean FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
		[return: MarshalAs(UnmanagedType.I1)] Boolean FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		[return: MarshalAs(UnmanagedType.I1)] Boolean FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
		[return: MarshalAs(UnmanagedType.I1)] Boolean FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		/// <summary>
		/// The query point goes in by value, and results come back through ref parameters alongside
		/// a Boolean return.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] Boolean ClosestHotSpot(Int32 argLocX, Int32 argLocY, ref Int32 argHotSpotX, ref Int32 argHotSpotY);
		[return: MarshalAs(UnmanagedType.I1)] Boolean ClosestAnchor_Coord(Int32 argLocX, Int32 argLocY, ref Int32 argAnchorX, ref Int32 argAnchorY);
		[return: MarshalAs(UnmanagedType.I1)] Boolean ClosestAnchor_Index(Int32 argLocX, Int32 argLocY, ref Int32 argAnchorIndex);
		/// <summary>
		/// The anchor index is a signed Int32 with no range set by the declaration. The coordinates
		/// come back by ref, as in the Closest methods.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] Boolean AnchorIndexToCoord(Int32 argAnchorIndex, ref Int32 argAnchorX, ref Int32 argAnchorY);
		void HighLight();
		void ConnectivelyInValidate();
		void HideNetConnects();
		void ShowNetConnects();
		void HideNetJumpers();
		void ShowNetJumpers();
		/// <summary>
		/// Both methods take the caller's parameter list as an interface pointer and return a
		/// one-byte Boolean.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] Boolean SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)] Boolean PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		/// <summary>
		/// Movement uses Int32 offsets or targets, while rotation angles are Doubles. Mirroring and
		/// side swap take an Int32 axis plus a mirror-operation value.
		/// </summary>
		void FreeRotate(Int32 argx, Int32 argy);
		void MoveByXY(Int32 argx, Int32 argy);
		void FastMoveByXY(Int32 argx, Int32 argy);
		void MoveToXY(Int32 argx, Int32 argy);
		void SetState_RotateBy(Double argRotationAngle);
		void SetState_SwapToOtherSide(Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
		void SetState_Mirror(Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
		void SetState_SwapLayerPairs();
		void SetState_RotateAroundXY(Int32 argx, Int32 argy, Double argRotationAngle);
		/// <summary>
		/// The drag test takes a point by value and returns a one-byte Boolean.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] Boolean GetState_DragTest(Int32 argPntX, Int32 argPntY);
		/// <summary>
		/// Each descriptive string comes back as a BSTR that the marshaller converts to a managed
		/// string and frees.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)] String GetState_Identifier();
		[return: MarshalAs(UnmanagedType.BStr)] String GetState_DescriptorString();
		[return: MarshalAs(UnmanagedType.BStr)] String GetState_DetailString();
		[return: MarshalAs(UnmanagedType.BStr)] String GetState_Handle();
		/// <summary>
		/// The layer wrapper is passed by value with no MarshalAs, so the default marshalling of
		/// that type decides its layout.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] Boolean MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
		void ResetIndex();
		[return: MarshalAs(UnmanagedType.BStr)] String GetState_ShortDescriptorString();
		/// <summary>
		/// Import/export comes in plain, Version4, Version6, Version7 and Version3 forms. Only the
		/// Version3 export returns a Boolean, and the Version3 pair sits after
		/// RequiredParamterSpace, an order the vtable follows.
		/// </summary>
		void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		Int32 RequiredParamterSpace();
		void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)] Boolean Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		/// <summary>
		/// ApplyPadTransformation returns a primitive interface pointer, while
		/// RevertPadTransformation takes nothing and returns nothing.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] Boolean argAplyExtendData);
		void RevertPadTransformation();
		[return: MarshalAs(UnmanagedType.I1)] Boolean IsRoom();
		RT_PCB.TObjectId GetState_ObjectIdUseOwner();
		[return: MarshalAs(UnmanagedType.I1)] Boolean GetState_LockedUseOwner();
		/// <summary>
		/// Both mask queries take the layer by value: MaskExpansion returns an Int32 and
		/// HasMaskExpansion a one-byte Boolean.
		/// </summary>
		Int32 MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
		[return: MarshalAs(UnmanagedType.I1)] Boolean HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
		void NormalizeComponentRotation();
		void RemoveFromGraphicalView();
		[return: MarshalAs(UnmanagedType.I1)] Boolean HasPasteMaskExpansion();
		[return: MarshalAs(UnmanagedType.I1)] Boolean HasSolderMaskExpansion();
		/// <summary>
		/// Results go into a container the caller supplies as an interface pointer, so they land in
		/// an object the caller already holds. The two flags are one-byte Booleans.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] Boolean GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] Boolean argIsLastState, [In, MarshalAs(UnmanagedType.I1)] Boolean argTreatViasAsTracks);
		void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

		/// <summary>
		/// The board is supplied as an IPrimitiveImplementation pointer, as in the spatial
		/// registration methods.
		/// </summary>
		void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		/// <summary>
		/// The calculated values are Int32, apart from the topology and the plane connect style,
		/// which are their own types, and PasteMaskEnabled, which is a Boolean.
		/// </summary>
		Int32 GetState_Calculated_RoutingMinWidth();
		RT_PCB.TNetTopology GetState_Calculated_Topology();
		Int32 GetState_Calculated_RoutingViaWidth();
		Int32 GetState_Calculated_ReliefConductorWidth();
		Int32 GetState_Calculated_ReliefEntries();
		Int32 GetState_Calculated_ReliefAirGap();
		Int32 GetState_Calculated_PasteMaskExpansion();
		[return: MarshalAs(UnmanagedType.I1)] Boolean GetState_Calculated_PasteMaskEnabled();
		Int32 GetState_Calculated_SolderMaskExpansion();
		Int32 GetState_Calculated_PowerPlaneClearance();
		Int32 GetState_Calculated_PowerPlaneReliefExpansion();
		RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
		/// <summary>
		/// These convert in opposite directions for a given layer. Because the expansion is an
		/// Int32, a percentage whose exact expansion is fractional cannot come back unchanged after
		/// a round trip through both calls.
		/// </summary>
		Int32 GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, Double argMaskPercentage);
		Double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, Int32 argMaskExpansion);

		[return: MarshalAs(UnmanagedType.I1)] Boolean GetProperty_Selected(); //_Wrapper
		/// <summary>
		/// C# bool and Boolean are the same type, so the mixed spelling in these setters has no
		/// marshalling effect; I1 still applies.
		/// </summary>
		void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

		/// <summary>
		/// SetSelectedBitField is a different slot from SetProperty_Selected. The declaration does
		/// not tie the two together.
		/// </summary>
		void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] Boolean argB);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean DisplayOnHiddenLayers();
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean PrimUsed();
		void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean DRCError();
		void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);
		/// <summary>
		/// The three MiscFlag getters each have a setter in the next slot, all as one-byte
		/// Booleans.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean MiscFlag1();
		void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean MiscFlag2();
		void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean MiscFlag3();
		void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		Boolean EnableDraw();
		void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean Moveable();
		void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean GetUserRouted();
		void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean TearDrop();
		void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean IsTenting();
		void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean IsTenting_Top();
		void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean IsTenting_Bottom();
		void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean IsPasteEnabled_Top();
		void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean IsPasteEnabled_Bottom();
		void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);

		/// <summary>
		/// The top and bottom test-point flags and assembly test-point flags are four independent
		/// getter/setter pairs. Setting one side has no declared effect on the other.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean IsTestPoint_Top();
		void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean IsTestPoint_Bottom();
		void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean IsAssyTestPoint_Top();
		void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean IsAssyTestPoint_Bottom();
		void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);

		/// <summary>
		/// IsGroup and IsSmartUnion are read-only in this interface, while the In... flags below
		/// each have a setter directly after them.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean IsGroup();
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean IsKeepout();
		void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean IsSmartUnion();
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean AllowGlobalEdit();
		void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean PolygonOutline();
		void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean TempLocked();
		void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean InBoard();
		void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean InPolygon();
		void SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean InComponent();
		void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean InNet();
		void SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean InCoordinate();
		void SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean InDimension();
		void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean InPolygonUnshelving();
		void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		Boolean IsElectricalPrim();

		// V5 Data
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

		/// <summary>
		/// The highlight colour is a raw UInt32. The logical net, component and polygon are group
		/// pointers, but the differential pair comes back as a primitive pointer.
		/// </summary>
		UInt32 GetHighLightColor();
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetLogicalNet();
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetLogicalComponent();
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetLogicalPolygon();
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
		/// <summary>
		/// The board origin comes back as two separate Int32 values rather than one wrapper.
		/// </summary>
		Int32 GetBoardOriginX();
		Int32 GetBoardOriginY();
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean DrawUsingViolationColor();
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean HandleNeeded();
		/// <summary>
		/// CreateHandle and DestroyHandle take and return nothing, so any handle they manage stays
		/// inside the implementing object.
		/// </summary>
		void CreateHandle();
		void DestroyHandle();
		void ResetUniqueIds();
		void ResetGuids();
		/// <summary>
		/// Eight by-value arguments in this order: a one-byte flag, a UInt32 colour, a Single
		/// opacity, two Int32 values and three Singles. Swapping argSX and argSZ by mistake still
		/// compiles because they share a type.
		/// </summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1)] Boolean argEnable, UInt32 argColor, Single argOpacity, Int32 argZ, Int32 argHeight, Single argSX, Single argSY, Single argSZ);
		/// <summary>
		/// Nets are gathered into the container the caller passes in, not returned as a new object.
		/// </summary>
		void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
		void SwapAssemblyTestPoint();
		void SwapFabricationTestPoint();
		void SwapTenting();
		/// <summary>
		/// Equality is decided by the implementation from one interface pointer, with the result
		/// returned as a one-byte Boolean.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean HasOwnPropertiesDialog();

		/// <summary>
		/// The forbidden layers come back as a layer-set interface pointer, and the default
		/// placement layer as a wrapper value.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet GetForbiddenLayers();
		RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

		/// <summary>
		/// Both Try methods return a one-byte Boolean and take the board as their last argument.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		[return: MarshalAs(UnmanagedType.I1)]
		Boolean TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		/// <summary>
		/// Unlike the two Try methods above, this one returns void and takes the board before the
		/// map, so callers get no success result through this declaration.
		/// </summary>
		void TryReplaceLayerByLayer(
			[In, MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation argBoard,
			[In, MarshalAs(UnmanagedType.Interface)]
		RT_PCB.ILayersMap argLayerMap);
		/// <summary>
		/// The layer is passed by value. No mode value is passed in; the method takes only the
		/// layer.
		/// </summary>
		void SwitchOnManualExpansionMode(
			    RT_PCB.TV7_LayerWrapper argLayer);
		/// <summary>
		/// The geometric data-model primitive comes back as an interface pointer, distinct from
		/// GetProperty_DMPrimitive's return type.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

		/// <summary>
		/// The restriction set crosses by value, the same type used by the KeepoutRestrictions
		/// accessors.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

		/// <summary>
		/// The pad argument is a primitive interface pointer, so the declaration itself does not
		/// restrict it to pads.
		/// </summary>
		void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean IsSplitPlaneRegion();
		void SetKeepoutIfPrimOnKeepOutLayer();
		#endregion Methods

		#region Methods_VersionSpecifics
		/// <summary>
		/// The ID strings come back as one BSTR.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)] String HelpObjectIDStrings();
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean IsData3DDefined();
		/// <summary>
		/// NewSharedUnion takes no arguments and returns nothing. NeedsToProcessSharedUnion returns
		/// a one-byte Boolean.
		/// </summary>
		void NewSharedUnion();
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean NeedsToProcessSharedUnion();
		/// <summary>
		/// ExpandPrimitive takes an IProcPrimitive interface pointer.
		/// </summary>
		void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		/// <summary>
		/// HandleBeforeClear and HandleClear are separate slots declared in that order.
		/// </summary>
		void HandleBeforeClear();
		void HandleClear();
		/// <summary>
		/// The rule crosses as a primitive interface pointer. GetRuleKind returns a TRuleKind
		/// value.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetRule();
		void SetRule([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);
		RT_PCB.TRuleKind GetRuleKind();
		/// <summary>
		/// Name travels as a BSTR in both directions, with the same allocation and freeing as
		/// UniqueID.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)] String GetProperty_Name(); //_NamedProperty
		void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] String argValue); //_NamedProperty

		#endregion Methods_VersionSpecifics

		#endregion

		#region IAbstractViolationImplementation methods

		// Methods
		void DoCrossProbe();

		/// <summary>
		/// The custom-draw query returns a one-byte Boolean.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] Boolean IsCustomDrawViolation(); //Unpublished_For_IAbstractViolationImplementation

		/// <summary>
		/// The highlight manager crosses as an interface pointer, and the masking flag is a
		/// one-byte Boolean.
		/// </summary>
		void Highlight_IAbstractViolationImplementation(
			[In, MarshalAs(UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager,
			[In, MarshalAs(UnmanagedType.I1)] Boolean argMasking); //Unpublished_For_IAbstractViolationImplementation

		void MakeViolationLayerCurrent(); //Unpublished_For_IAbstractViolationImplementation

		/// <summary>
		/// The rule set is passed by address rather than by value, and [In] limits marshalling to
		/// the inbound direction.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] Boolean IsForAnyRuleKindInSet(
			[In]
			ref RT_PCB.TRuleSet argRuleKindSet); //Unpublished_For_IAbstractViolationImplementation

		/// <summary>
		/// A single rule kind is passed by value, unlike the set above, which is passed by
		/// reference.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] Boolean IsForRuleKind(RT_PCB.TRuleKind argRuleKind); //Unpublished_For_IAbstractViolationImplementation

		/// <summary>
		/// GetOriginalPrimitive takes a related primitive and returns a primitive interface
		/// pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive(
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive); //Unpublished_For_IAbstractViolationImplementation

		/// <summary>
		/// Three link-related methods each take one primitive interface pointer and return nothing.
		/// </summary>
		void ClearAndRemoveLinkFromRelatedPrimitive(
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive); //Unpublished_For_IAbstractViolationImplementation

		void UnlinkPrimitive(
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive); //Unpublished_For_IAbstractViolationImplementation

		void LinkToPrimitive(
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive); //Unpublished_For_IAbstractViolationImplementation

		/// <summary>
		/// This IParameterList is the same type imported by the using directive at the top, written
		/// here with its full name.
		/// </summary>
		void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters); //Unpublished_For_IAbstractViolationImplementation
		/// <summary>
		/// Takes a rule and two primitives, whereas the initialiser near the end takes a rule and
		/// three. Each is its own slot, and a null primitive crosses as a null pointer.
		/// </summary>
		void InitAfterCreation_IViolationImplementation(
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule,
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2); //Unpublished_For_IAbstractViolationImplementation

		/// <summary>
		/// Primitive1 and Primitive2 each have a getter and a setter, with both getters declared
		/// first.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetPrimitive1(); //Unpublished_For_IAbstractViolationImplementation
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetPrimitive2(); //Unpublished_For_IAbstractViolationImplementation

		void SetPrimitive1([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim); //Unpublished_For_IAbstractViolationImplementation
		void SetPrimitive2([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim); //Unpublished_For_IAbstractViolationImplementation

		/// <summary>
		/// GetCustomRect and SetCustomRect are separated by GetInvolvedPrims, so they are not
		/// adjacent slots.
		/// </summary>
		RT_PCB.TCoordRectWrapper GetCustomRect(); //_Wrapper //Unpublished_For_IAbstractViolationImplementation

		[return: MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation GetInvolvedPrims(); //Unpublished_For_IAbstractViolationImplementation

		void SetCustomRect([In] RT_PCB.TCoordRectWrapper argValue); //_Wrapper //Unpublished_For_IAbstractViolationImplementation

		/// <summary>
		/// GetIsWaiveable and GetIsWaived are separate queries, each returning a one-byte Boolean.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] Boolean GetIsWaiveable(); //Unpublished_For_IAbstractViolationImplementation

		[return: MarshalAs(UnmanagedType.I1)] Boolean GetIsWaived(); //Unpublished_For_IAbstractViolationImplementation
		/// <summary>
		/// The violation colour is a raw UInt32, the same type as the DRC and highlight colours.
		/// </summary>
		UInt32 GetViolationColor(); //Unpublished_For_IAbstractViolationImplementation

		/// <summary>
		/// Waived information crosses as an interface pointer in both directions.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo(); //Unpublished_For_IAbstractViolationImplementation
		void SetWaivedInfo([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo); //Unpublished_For_IAbstractViolationImplementation

		/// <summary>
		/// Here the setter is declared before the getter, the reverse of most pairs, and the vtable
		/// keeps that order.
		/// </summary>
		void SetState_Description([In, MarshalAs(UnmanagedType.BStr)] String argValue); //_NamedProperty
		[return: MarshalAs(UnmanagedType.BStr)] String GetState_Description(); //_NamedProperty

		/// <summary>
		/// Two sub-polygon indices, both signed Int32, with getters first and setters after.
		/// </summary>
		Int32 GetSubPolyIndex1();
		Int32 GetSubPolyIndex2();
		void SetSubPolyIndex1(Int32 argValue);
		void SetSubPolyIndex2(Int32 argValue);

		/// <summary>
		/// This initialiser takes no arguments, unlike the two InitAfterCreation_ variants.
		/// </summary>
		void Init_IViolationImplementation();

		#endregion

		#region IViolationImplementation methods
		/// <summary>
		/// The parameterless form and the two-primitive form are separate slots.
		/// </summary>
		void UpdateDisplayForAssociatedPrimitives();
		void UpdateDisplayForAssociatedPrimitivesWithParams(
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1,
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2); //Unpublished_For_IViolationImplementation

		/// <summary>
		/// The unary query returns a one-byte Boolean.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] Boolean IsViolationUnary(); //Unpublished_For_IViolationImplementation

		/// <summary>
		/// The details string comes back as a BSTR.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)] String GetState_SpecificDetailsString(); //Unpublished_For_IViolationImplementation
		void DoHighlight(); //Unpublished_For_IViolationImplementation

		/// <summary>
		/// Both description methods take one primitive and return a BSTR.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)] String GetPrimitiveDescription(
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive); //Unpublished_For_IViolationImplementation

		[return: MarshalAs(UnmanagedType.BStr)] String GetPrimitiveKindDescription(
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive); //Unpublished_For_IViolationImplementation

		/// <summary>
		/// RemovePrimitiveFromViolation takes the primitive as an interface pointer and returns
		/// nothing.
		/// </summary>
		void RemovePrimitiveFromViolation(
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive); //Unpublished_For_IViolationImplementation

		/// <summary>
		/// These GetState_ getters are separate slots from GetPrimitive1/2 at 632. The declaration
		/// does not say they return the same objects.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetState_Primitive1(); //Unpublished_For_IViolationImplementation
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetState_Primitive2(); //Unpublished_For_IViolationImplementation

		/// <summary>
		/// Validity is returned as a one-byte Boolean.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] Boolean IsValid(); //Unpublished_For_IViolationImplementation

		/// <summary>
		/// The comparison takes the other violation typed as IViolationImplementation, a base of
		/// this interface.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] Boolean IsTheSameViolation(
			[In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation); //Unpublished_For_IViolationImplementation

		/// <summary>
		/// ReplacePrimitive1 and ReplacePrimitive2 each take one primitive interface pointer, with
		/// no matching slot that returns the replaced one.
		/// </summary>
		void ReplacePrimitive1([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive); //Unpublished_For_IViolationImplementation
		void ReplacePrimitive2([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive); //Unpublished_For_IViolationImplementation

		/// <summary>
		/// Added primitives are passed one at a time as interface pointers.
		/// </summary>
		void AddInvolvedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive); //Unpublished_For_IViolationImplementation
		/// <summary>
		/// IsDirectlyConnectedPrimitive checks one primitive and returns a one-byte Boolean.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] Boolean IsDirectlyConnectedPrimitive(
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive); //Unpublished_For_IViolationImplementation

		#endregion

		#region IViaUnderSMDViolationImplementation methods

	#region Wrapped properties

	/// <summary>
	/// GetBoundingRect and SetBoundingRect are separate slots from the GetState_BoundingRectangle
	/// family and pass one wrapper value by value.
	/// </summary>
	RT_PCB.TCoordRectWrapper GetBoundingRect(); //_Wrapper
	void SetBoundingRect([In] RT_PCB.TCoordRectWrapper argValue); //_Wrapper
	/// <summary>
	/// The radius and location getters come first, then their setters in the same order, so each
	/// setter is two slots after its getter.
	/// </summary>
	Int32 GetProperty_CircleRadius(); //_Wrapper
	RT_PCB.TCoordPointWrapper GetProperty_Location(); //_Wrapper
	void SetProperty_CircleRadius([In] Int32 argValue);
	void SetProperty_Location([In] RT_PCB.TCoordPointWrapper argValue);

	#endregion


	// Methods
	void InitAfterCreation_IViaUnderSMDViolationImplementation
	(
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule,
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1,
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2,
			[In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim3
	); //Unpublished_For_IViaUnderSMDViolationImplementation

	/// <summary>
	/// TCoordLine is returned without a MarshalAs, so that type's default COM marshalling decides
	/// its layout.
	/// </summary>
	RT_PCB.TCoordLine GetProperty_45DegLine(); //Unpublished_For_IViaUnderSMDViolationImplementation
	/// <summary>
	/// These are the last two slots. A new member must be added after them, because inserting one
	/// anywhere earlier shifts every following slot and breaks existing COM callers and
	/// implementations.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetProperty_HelperPrim(); //Unpublished_For_IViaUnderSMDViolationImplementation
	void SetProperty_HelperPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue); //Unpublished_For_IViaUnderSMDViolationImplementation
	#endregion

	} // End of Interface IPadUnderSMDViolationImplementation
} // End of namespace ViaUnderSMDViolation_intf
