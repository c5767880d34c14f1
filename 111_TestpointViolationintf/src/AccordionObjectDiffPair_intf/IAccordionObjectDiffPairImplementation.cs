/*
 * Declares the COM-visible, IUnknown-based vtable contract for one kind of primitive object, so
 * that native and managed code can call each other across the interop boundary. It holds no state
 * of its own. Callers reach behavior only through the slots declared here. An IUnknown-based
 * interface binds by vtable position, so each member in this body takes the next slot after the
 * three IUnknown slots, in source order; the listed base interfaces are exposed as separate
 * interfaces rather than adding slots here. Without PreserveSig, each method crosses as an
 * HRESULT-returning call with its declared result as a trailing retval out-parameter, so
 * exceptions and failure codes turn into one another at the boundary. The attributes fix the wire
 * shape: one-byte booleans, BSTR strings, interface pointers for object references, and raw
 * pointer-sized values for IntPtr.
 */
using System;
using System.Runtime.InteropServices;

namespace AccordionObjectDiffPair_intf
{
	/// <summary>
	/// ComVisible(true) exposes the interface to COM whatever the assembly default is. The GUID
	/// below is its IID, so a QueryInterface for it succeeds only while native code was built
	/// against the same value. InterfaceIsIUnknown gives a plain IUnknown vtable with no IDispatch
	/// or late binding, so inserting, removing or reordering any member below shifts every later
	/// slot and breaks callers built against the old layout.
	/// </summary>
	[ComVisibleAttribute(true)]
	[GuidAttribute("5555a4c1-df7f-5417-b12f-1d3703bebb89")]
	[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAccordionObjectDiffPairImplementation 
		: AbstractAccordionObject_intf.IAbstractAccordionObjectImplementation
		, SmartUnionObject_intf.IMoveableSmartUnionObjectImplementation
		, SmartUnionObject_intf.ISmartUnionObjectImplementation
		, RectObj_intf.IRectangularPrimitiveImplementation
		, Datalib0_intf.IKeepoutPrimitiveImplementation
		, Datalib0_intf.IPrimitiveImplementation
		, ContainedObject_intf.IContainedObjectImplementation
		, BaseImplementation_intf.IBaseImplementation
	{
		/// <summary>
		/// The result crosses as a bare pointer-sized value. The runtime does not AddRef, release
		/// or free whatever it points to, so its lifetime is managed entirely outside the
		/// marshaler.
		/// </summary>
		IntPtr GetOrCreateNativeWrapper();

		/// <summary>
		/// An IntPtr argument is copied as-is. IntPtr.Zero reaches the callee as a null pointer,
		/// and the callee gets no ownership signal from the signature.
		/// </summary>
		void SetNativeWrapper(IntPtr argValue);

		/// <summary>
		/// On a System.Object, UnmanagedType.Interface behaves like UnmanagedType.IUnknown, so any
		/// COM object can come back through this slot without the runtime asking for a specific
		/// IID.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]   object GetOrCreateManagedWrapper();

		/// <summary>
		/// The object goes out as an IUnknown pointer, and a null reference goes out as a null
		/// pointer. [In] means a replacement reference is never copied back to the caller.
		/// </summary>
		void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)]   object argValue);

		/// <summary>
		/// The flag crosses as a single byte, instead of the two-byte VARIANT_BOOL that COM
		/// interfaces use by default. Zero means false and any nonzero byte means true. The same
		/// layout applies to the other bools marked I1 below, and native code that passes a wider
		/// boolean would misalign nothing but would only be read through its low byte.
		/// </summary>
		void DoDispose([MarshalAs(UnmanagedType.I1)]   bool argDestroyNativeWrapper);

		/// <summary>
		/// Because the return type is a specific interface, the marshaler obtains a pointer for
		/// that interface's IID, and a null pointer comes back as null.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]   ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

		/// <summary>
		/// This value and its setter carry an untyped pointer. Nothing here says what it points to
		/// or who frees it, so both sides must agree on that outside the signature.
		/// </summary>
		IntPtr GetProperty_vQuadTreeNode();

		void SetProperty_vQuadTreeNode([In] IntPtr argValue);

		/// <summary>
		/// The copy mode is passed by value. Any change the callee makes to it does not reach the
		/// caller.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]   ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

		/// <summary>
		/// The target argP is passed in as an interface pointer. [In] only stops a new reference
		/// from flowing back; the callee can still call into argP, and that is how a copy can land
		/// in it.
		/// </summary>
		void CopyTo([In] [MarshalAs(UnmanagedType.Interface)]   ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

		/// <summary>
		/// These four state methods take at most a copy-mode value and return nothing. Any ordering
		/// rule between pushing, popping and clearing is set by the implementation, not by these
		/// signatures.
		/// </summary>
		void PushSelfOnly();

		void PushState(RT_PCB.TCopyMode argCopyMode);

		void PopState();

		void ClearLastState();

		/// <summary>
		/// Each ref int crosses as a pointer to a 32-bit integer that the callee can both read and
		/// write. The caller should set all four variables before the call and read them afterward.
		/// The other four-coordinate rectangle getters below use the same in/out shape.
		/// </summary>
		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

		/// <summary>
		/// The two InitAfterCreation overloads have the same name but occupy two distinct, adjacent
		/// slots in this order. Native callers bind by slot, so swapping these lines would swap
		/// which body native code runs.
		/// </summary>
		void InitAfterCreation();

		void InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)]   PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

		[return: MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

		void SetInstance_OwnerBoard([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// System.Guid crosses as the standard 16-byte GUID structure, both as a return value and
		/// as the setter's argument.
		/// </summary>
		Guid GetGuid();

		void SetGuid([In] Guid argGuid);

		/// <summary>
		/// The three masks are unsigned 16-, 8- and 16-bit values with no MarshalAs, so they cross
		/// unchanged at those widths. A caller holding a wider value must narrow it first; in
		/// unchecked C# an int cast to byte keeps only its low 8 bits, so 0x1FF becomes 0xFF.
		/// </summary>
		void SetBitField1(ushort argMask);

		void SetBitField2(byte argMask);

		void SetBitField3(ushort argMask);

		/// <summary>
		/// The signature puts no bound on argMemoryIndex. Any range check, and what happens on an
		/// out-of-range index, belongs to the implementation.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_InSelectionMemory(int argMemoryIndex);

		void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)]   bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_IsPreRoute();

		void SetProperty_IsPreRoute([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_DanglingEnd1();

		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_DanglingEnd2();

		void SetProperty_DanglingEnd1([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		void SetProperty_DanglingEnd2([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_ForceHollowDashedDraw();

		void SetProperty_ForceHollowDashedDraw([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_ForceHollowHatchedDraw();

		void SetProperty_ForceHollowHatchedDraw([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_WasInBoard();

		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_InBackground();

		void SetProperty_InBackground([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		/// <summary>
		/// The map travels as an interface pointer in both directions. The setter passes the
		/// caller's object and does not hand over a copy.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]   RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

		void SetState_LayerKindMap([In] [MarshalAs(UnmanagedType.Interface)]   RT_PCB.IMechanicalLayerKindMap argValue);

		/// <summary>
		/// These getters return the same unsigned 16-, 8- and 16-bit widths that SetBitField1,
		/// SetBitField2 and SetBitField3 accept.
		/// </summary>
		ushort GetBitField1();

		byte GetState_BitField2();

		ushort GetState_BitField3();

		/// <summary>
		/// IndexForSave is a signed 32-bit int, whereas vIndex and vTag just below are unsigned
		/// 16-bit values. A setter given an int must fit the value into 0 to 65535 before it can
		/// pass it.
		/// </summary>
		int GetState_IndexForSave();

		[return: MarshalAs(UnmanagedType.I1)]  bool GetState_InDRCCheck();

		/// <summary>
		/// The unique ID is an unsigned 32-bit value. C# code that compares it with int values must
		/// convert it explicitly.
		/// </summary>
		uint GetState_LocalUniqueID();

		ushort GetState_vIndex();

		ushort GetState_vTag();

		void SetState_IndexForSave([In] int argValue);

		void SetState_vIndex([In] ushort argValue);

		void SetState_vTag([In] ushort argValue);

		void SetState_InDRCCheck([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		/// <summary>
		/// The Direct mask getters and setters here are separate slots from the non-Direct ones
		/// further down. They share the enum and int types, but the signatures alone don't say how
		/// the two sets relate.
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
		/// The returned interface pointer is requested under the IPCBDM_Primitive IID. A null
		/// pointer arrives as null.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]   PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

		/// <summary>
		/// The paste and solder mask getters and setters below mirror each other: an int expansion,
		/// an int manual expansion and a mode enum per mask. Each setter is its own slot, placed
		/// after all six getters.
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
		/// The Enabled family has seven getters (plain, Direct and five v-suffixed), followed by
		/// seven setters in the same order. Each is a separate one-byte bool slot, and the
		/// signatures don't define how the variants combine.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_Enabled();

		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_Enabled_Direct();

		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_Enabled_vNet();

		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_Enabled_vPolygon();

		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_Enabled_vComponent();

		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_Enabled_vCoordinate();

		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_Enabled_vDimension();

		void SetProperty_Enabled([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		void SetProperty_Enabled_Direct([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		void SetProperty_Enabled_vNet([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		void SetProperty_Enabled_vPolygon([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		void SetProperty_Enabled_vComponent([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		void SetProperty_Enabled_vCoordinate([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		void SetProperty_Enabled_vDimension([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		/// <summary>
		/// Get_DynamicDraw and Set_DynamicDraw use the Get_ and Set_ prefix form, but they bind
		/// only by slot position, like every other member here.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]  bool Get_DynamicDraw();

		void Set_DynamicDraw([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		/// <summary>
		/// The string returns as a BSTR, which the marshaler copies into a managed string and then
		/// frees. The native side therefore gives up ownership of the BSTR it returns, and a null
		/// BSTR arrives as null.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]   string GetProperty_UniqueID();

		/// <summary>
		/// For an [In] BSTR parameter, the marshaler allocates a BSTR for the length of the call
		/// and frees it afterward. A native callee that keeps the text must copy it before
		/// returning.
		/// </summary>
		void SetProperty_UniqueID([In] [MarshalAs(UnmanagedType.BStr)]   string argValue);

		[return: MarshalAs(UnmanagedType.I1)]  bool Get_DrawAsPreview();

		void Set_DrawAsPreview([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		/// <summary>
		/// The delay crosses as an 8-byte IEEE double in both directions, with no scaling applied
		/// by the marshaler.
		/// </summary>
		double GetState_PropagationDelay();

		void SetState_PropagationDelay([In] double argValue);

		[return: MarshalAs(UnmanagedType.I1)]  bool GetState_IsEmbeddedComponentCavity();

		/// <summary>
		/// The pad owner getter and setter both carry IPrimitiveImplementation pointers. Passing
		/// null to the setter sends a null pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

		void SetState_PadOwner([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argValue);

		RT_PCB.TObjectId GetInstance_ObjectID();

		[return: MarshalAs(UnmanagedType.I1)]  bool GetQueuedForRedraw();

		/// <summary>
		/// Leaving out [In] changes nothing here, because value-type and bool parameters are
		/// in-only by default. The same holds for the other setters below that lack [In].
		/// </summary>
		void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)]   bool argValue);

		/// <summary>
		/// The layer travels by value as TV7_LayerWrapper, with no MarshalAs attribute.
		/// </summary>
		RT_PCB.TV7_LayerWrapper GetInstance_Layer();

		void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

		[return: MarshalAs(UnmanagedType.I1)]  bool GetIsModified();

		/// <summary>
		/// The color is returned as a raw unsigned 32-bit value. Nothing in the signature gives its
		/// channel layout.
		/// </summary>
		uint GetDRCErrorColor();

		RT_PCB.TDRCState GetDRCState();

		[return: MarshalAs(UnmanagedType.I1)]  bool GetState_PasteMaskEnabled();

		void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)]   bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]  bool GetState_PasteMaskManualEnabled();

		void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)]   bool argValue);

		/// <summary>
		/// Each paste mask percent flag is a one-byte bool, and each percent itself is an 8-byte
		/// double. The plain and Manual variants are separate slot pairs.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]  bool GetState_PasteMaskUsePercent();

		void SetState_PasteMaskUsePercent([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		double GetState_PasteMaskPercent();

		void SetState_PasteMaskPercent([In] double argValue);

		[return: MarshalAs(UnmanagedType.I1)]  bool GetState_PasteMaskManualUsePercent();

		void SetState_PasteMaskManualUsePercent([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		double GetState_PasteMaskManualPercent();

		void SetState_PasteMaskManualPercent([In] double argValue);

		[return: MarshalAs(UnmanagedType.I1)]  bool GetOperState_IsModifying();

		void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)]   bool argValue);

		/// <summary>
		/// The selection memory flags fit in one unsigned byte, so at most eight independent bits
		/// can be carried through this pair.
		/// </summary>
		byte GetOperState_SelectionMemoryFlags();

		void SetOperState_SelectionMemoryFlags(byte argValue);

		[return: MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

		void SetOperState_BackConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

		void SetOperState_ForwardConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// ConnectiveNode is an untyped pointer both ways. The runtime neither validates nor
		/// lifetimes what it refers to.
		/// </summary>
		IntPtr GetOperState_ConnectiveNode();

		void SetOperState_ConnectiveNode(IntPtr argValue);

		uint GetOperState_PreviewColor();

		void SetOperState_PreviewColor(uint argValue);

		/// <summary>
		/// Opacity crosses as a 4-byte float, not a double. A C# double passed to the setter must
		/// be narrowed explicitly and may lose precision.
		/// </summary>
		float GetOperState_PreviewOpacity();

		void SetOperState_PreviewOpacity(float argValue);

		/// <summary>
		/// The five v-suffixed group getters and setters (vPolygon, vComponent, vCoordinate,
		/// vDimension, vLibComponent) all carry IGroupImplementation pointers. vNet uses the same
		/// type further down in a separate pair.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

		void SetOperState_vPolygon([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IGroupImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IGroupImplementation GetOperState_vComponent();

		void SetOperState_vComponent([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IGroupImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

		void SetOperState_vCoordinate([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IGroupImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IGroupImplementation GetOperState_vDimension();

		void SetOperState_vDimension([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IGroupImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

		void SetOperState_vLibComponent([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IGroupImplementation argValue);

		/// <summary>
		/// FFPGAPin is another raw pointer-sized value that passes through the marshaler unchanged.
		/// </summary>
		IntPtr GetOperState_FFPGAPin();

		void SetOperState_FFPGAPin(IntPtr argValue);

		int GetOperState_SubPolyIndex();

		void SetOperState_SubPolyIndex(int argValue);

		/// <summary>
		/// The timestamps are unsigned 32-bit values. Arithmetic on them in default unchecked C#
		/// wraps at 2^32, so 0xFFFFFFFF plus 1 gives 0.
		/// </summary>
		uint GetOperState_DeletionTimestamp();

		void SetOperState_DeletionTimestamp(uint argValue);

		uint GetOperState_TouchTimestamp();

		void SetOperState_TouchTimestamp(uint argValue);

		/// <summary>
		/// The violations container comes back as an interface pointer to the live object, not as a
		/// copy. Changes made through it are visible to every holder of that pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]   AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

		void SetOperState_Violations([In] [MarshalAs(UnmanagedType.Interface)]   AbstractContainer_intf.IContainerImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]   RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

		void SetOperState_vSharedUnion([In] [MarshalAs(UnmanagedType.Interface)]   RT_PCB.IPCB_SharedUnion argValue);

		[return: MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

		void SetOperState_SharedUnionOwner([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// The VNext, VPrev and VTail getters come first, then the 3DData getter, then the three
		/// setters. This interleaving is part of the slot layout and has to stay as written.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

		[return: MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

		[return: MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

		[return: MarshalAs(UnmanagedType.Interface)]   AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

		void SetProperty_VNext([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argValue);

		void SetProperty_VPrev([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argValue);

		void SetProperty_VTail([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IGroupImplementation GetOperState_vNet();

		void SetOperState_vNet([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IGroupImplementation argValue);

		/// <summary>
		/// UnionIndex is a plain signed 32-bit int. Nothing here restricts negative values.
		/// </summary>
		int GetOperState_UnionIndex();

		void SetOperState_UnionIndex(int argValue);

		uint GetOperState_CreationTimestamp();

		void SetOperState_CreationTimestamp(uint argValue);

		/// <summary>
		/// The keepout restrictions set passes by value, so the setter's argument is a snapshot and
		/// later changes to the caller's variable do not reach the object.
		/// </summary>
		RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

		void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);

		[return: MarshalAs(UnmanagedType.I1)]  bool Get_KeepoutEnabled();

		/// <summary>
		/// The expression index is an unbounded int, and the result is a one-byte bool. Validity of
		/// the index is left to the implementation.
		/// </summary>
		void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)]   bool argExpressionResult);

		/// <summary>
		/// Two booleans come back. One is the return value; the other is argExpressionResult, which
		/// is out-only, so no incoming value reaches the callee. Both use the one-byte layout, and
		/// the signature doesn't say whether argExpressionResult is written when the return value
		/// is false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]  bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)]   out bool argExpressionResult);

		[return: MarshalAs(UnmanagedType.I1)]  bool ExpressionResults_Clear();

		void SwapLayerPairsForCustomMaskLayers();

		void Export_ToParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)]   RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)]   RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// Init takes the same data-model primitive interface as the second InitAfterCreation
		/// overload, but it has its own slot after the Import and Export methods above.
		/// </summary>
		void Init([In] [MarshalAs(UnmanagedType.Interface)]   PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

		void BeginModify([In] [MarshalAs(UnmanagedType.I1)]   bool argDoPushState);

		/// <summary>
		/// The event data is an untyped pointer. CheckEndModify takes the same shape.
		/// </summary>
		void EndModify([In] IntPtr argEventData);

		void CancelModify([In] [MarshalAs(UnmanagedType.I1)]   bool argDoPopState);

		/// <summary>
		/// EndCancelModify takes two one-byte flags in a fixed order, argDoFinishModify then
		/// argDoPopState. Swapping the arguments at a call site compiles without error because both
		/// are bool.
		/// </summary>
		void EndCancelModify([In] [MarshalAs(UnmanagedType.I1)]   bool argDoFinishModify, [In] [MarshalAs(UnmanagedType.I1)]   bool argDoPopState);

		void CheckBeginModify([In] [MarshalAs(UnmanagedType.I1)]   bool argDoPushState);

		void CheckCancelModify([In] [MarshalAs(UnmanagedType.I1)]   bool argDoPopState);

		void CheckEndOrCancelModify([In] [MarshalAs(UnmanagedType.I1)]   bool argIsFinishModify, [In] [MarshalAs(UnmanagedType.I1)]   bool argDoPopState);

		void CheckEndModify([In] IntPtr argEventData);

		/// <summary>
		/// This method has Replicate's parameter list but returns a different interface, and C#
		/// permits that only under a different name. It occupies its own slot here, separate from
		/// Replicate's.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

		RT_PCB.TViewableObjectID GetState_ViewableObjectID();

		void SetState_Default();

		/// <summary>
		/// The location is available as a TCoordPointWrapper value and also as separate x and y
		/// ints through Getstate_x and Getstate_y. The setters mirror that split.
		/// </summary>
		RT_PCB.TCoordPointWrapper GetState_Location();

		int Getstate_x();

		int Getstate_y();

		void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);

		void Setstate_x(int argx);

		void Setstate_y(int argy);

		/// <summary>
		/// The hit-test point is two signed ints passed by value, and the answer is a one-byte
		/// bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]  bool GetState_StrictHitTest(int argHitX, int argHitY);

		/// <summary>
		/// ViolationCount returns a signed int, so a caller cannot rule out a negative value from
		/// the signature alone.
		/// </summary>
		int ViolationCount();

		void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		/// <summary>
		/// The bool result is separate from the four in/out coordinates. The signature doesn't say
		/// whether they are written when false comes back, so callers should pre-set them.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]  bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		[return: MarshalAs(UnmanagedType.BStr)]   string GetState_ObjectIDString();

		/// <summary>
		/// The graphical interface argument is a System.Object marshaled as IUnknown. Any COM
		/// object can be passed, and the callee must QueryInterface for whatever it needs.
		/// </summary>
		RT_PCB.TChangeScope Import_FromUser([In] [MarshalAs(UnmanagedType.Interface)]   object argGraphicalInterface);

		/// <summary>
		/// Import_FromUser_PreProcess, Import_FromUser_Execute and Import_FromUser_PostProcess are
		/// three separate slots beside Import_FromUser. Any required calling order between them is
		/// set by the implementation.
		/// </summary>
		void Import_FromUser_PreProcess();

		RT_PCB.TChangeScope Import_FromUser_Execute([In] [MarshalAs(UnmanagedType.Interface)]   object argGraphicalInterface);

		void Import_FromUser_PostProcess();

		[return: MarshalAs(UnmanagedType.I1)]  bool IsHidden();

		[return: MarshalAs(UnmanagedType.I1)]  bool IsFreePrimitive();

		void RepositionInSpatialTree();

		[return: MarshalAs(UnmanagedType.I1)]  bool SetState_XSizeYSize();

		void SetState_LayersUsed();

		[return: MarshalAs(UnmanagedType.I1)]  bool IsRedundent();

		void On_RegisterWithPrimaryWarehouse();

		void On_CancelPrimaryWarehouseRegistration();

		void On_RegisterWithSpatialWarehouse([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argBoard);

		void On_CancelSpatialWarehouseRegistration([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argBoard);

		/// <summary>
		/// The collection is passed by reference as a pointer to an interface pointer. The callee
		/// can replace the caller's reference with another object or with null, and the caller's
		/// variable sees that replacement after the call.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]  bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)]   ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

		/// <summary>
		/// The InRect variants add a rectangle passed by value after the same by-reference
		/// collection, so the rectangle is read-only from the caller's side.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]  bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)]   ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

		[return: MarshalAs(UnmanagedType.I1)]  bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)]   ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

		[return: MarshalAs(UnmanagedType.I1)]  bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)]   ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

		[return: MarshalAs(UnmanagedType.I1)]  bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)]   ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

		/// <summary>
		/// The query point goes in by value, and the hot spot comes back through two ref ints. The
		/// bool result is independent of whether those ints were written.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]  bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

		[return: MarshalAs(UnmanagedType.I1)]  bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

		/// <summary>
		/// ClosestAnchor_Index reports a single int index through a ref parameter, and
		/// AnchorIndexToCoord takes such an index by value and returns coordinates through ref
		/// ints.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]  bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);

		[return: MarshalAs(UnmanagedType.I1)]  bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);

		void HighLight();

		void ConnectivelyInValidate();

		void HideNetConnects();

		void ShowNetConnects();

		void HideNetJumpers();

		void ShowNetJumpers();

		/// <summary>
		/// The parameter list is passed as an interface pointer marked [In]. The callee can still
		/// read from it and call into it during the call.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]  bool SetState_FromParameters([In] [MarshalAs(UnmanagedType.Interface)]   RT_ParameterList.IParameterList argParameters);

		[return: MarshalAs(UnmanagedType.I1)]  bool PrepareForParametricPlacement([In] [MarshalAs(UnmanagedType.Interface)]   RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// The move and rotate methods take signed 32-bit coordinates by value. Angles arrive as
		/// 8-byte doubles in SetState_RotateBy and SetState_RotateAroundXY.
		/// </summary>
		void FreeRotate(int argx, int argy);

		void MoveByXY(int argx, int argy);

		void FastMoveByXY(int argx, int argy);

		void MoveToXY(int argx, int argy);

		void SetState_RotateBy(double argRotationAngle);

		/// <summary>
		/// SetState_SwapToOtherSide and SetState_Mirror share the same signature, an int axis plus
		/// a TMirrorOperation, but they are separate slots.
		/// </summary>
		void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

		void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

		void SetState_SwapLayerPairs();

		void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

		[return: MarshalAs(UnmanagedType.I1)]  bool GetState_DragTest(int argPntX, int argPntY);

		[return: MarshalAs(UnmanagedType.BStr)]   string GetState_Identifier();

		[return: MarshalAs(UnmanagedType.BStr)]   string GetState_DescriptorString();

		[return: MarshalAs(UnmanagedType.BStr)]   string GetState_DetailString();

		[return: MarshalAs(UnmanagedType.BStr)]   string GetState_Handle();

		[return: MarshalAs(UnmanagedType.I1)]  bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);

		void ResetIndex();

		[return: MarshalAs(UnmanagedType.BStr)]   string GetState_ShortDescriptorString();

		/// <summary>
		/// The Import_FromParameters and Export_ToParameters pairs, including the Version4,
		/// Version6 and Version7 pairs that follow, all take one parameter list interface and
		/// return nothing.
		/// </summary>
		void Import_FromParameters([In] [MarshalAs(UnmanagedType.Interface)]   RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters([In] [MarshalAs(UnmanagedType.Interface)]   RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)]   RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)]   RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)]   RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)]   RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)]   RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)]   RT_ParameterList.IParameterList argParameters);

		int RequiredParamterSpace();

		/// <summary>
		/// Unlike the other Export_ToParameters variants, Export_ToParameters_Version3 just below
		/// returns a one-byte bool.
		/// </summary>
		void Import_FromParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)]   RT_ParameterList.IParameterList argParameters);

		[return: MarshalAs(UnmanagedType.I1)]  bool Export_ToParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)]   RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// The flag is a one-byte bool, and the result is a primitive interface pointer. It may be
		/// a different object from this one, and the signature doesn't rule out null.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)]   bool argAplyExtendData);

		void RevertPadTransformation();

		[return: MarshalAs(UnmanagedType.I1)]  bool IsRoom();

		RT_PCB.TObjectId GetState_ObjectIdUseOwner();

		[return: MarshalAs(UnmanagedType.I1)]  bool GetState_LockedUseOwner();

		/// <summary>
		/// MaskExpansion returns a signed int for the given layer. HasMaskExpansion is a separate
		/// bool slot for the same layer argument.
		/// </summary>
		int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

		[return: MarshalAs(UnmanagedType.I1)]  bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

		void NormalizeComponentRotation();

		void RemoveFromGraphicalView();

		[return: MarshalAs(UnmanagedType.I1)]  bool HasPasteMaskExpansion();

		[return: MarshalAs(UnmanagedType.I1)]  bool HasSolderMaskExpansion();

		/// <summary>
		/// The [In] on the container only stops a new reference from being copied back. The callee
		/// can still call into the container it receives, so a container passed here may come back
		/// with different contents. The two trailing flags are one-byte bools.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]  bool GetTouchingTracksArcs([In] [MarshalAs(UnmanagedType.Interface)]   AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In] [MarshalAs(UnmanagedType.I1)]   bool argIsLastState, [In] [MarshalAs(UnmanagedType.I1)]   bool argTreatViasAsTracks);

		void GetTouchedPadVia([In] [MarshalAs(UnmanagedType.Interface)]   AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

		void SetState_Board([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argBoard);

		/// <summary>
		/// The Calculated getters all take no arguments and return ints, enums or a bool. Each is a
		/// fixed slot in this block.
		/// </summary>
		int GetState_Calculated_RoutingMinWidth();

		RT_PCB.TNetTopology GetState_Calculated_Topology();

		int GetState_Calculated_RoutingViaWidth();

		int GetState_Calculated_ReliefConductorWidth();

		int GetState_Calculated_ReliefEntries();

		int GetState_Calculated_ReliefAirGap();

		int GetState_Calculated_PasteMaskExpansion();

		[return: MarshalAs(UnmanagedType.I1)]  bool GetState_Calculated_PasteMaskEnabled();

		int GetState_Calculated_SolderMaskExpansion();

		int GetState_Calculated_PowerPlaneClearance();

		int GetState_Calculated_PowerPlaneReliefExpansion();

		RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();

		/// <summary>
		/// The first of this pair turns a layer and a double into an int, and the second turns a
		/// layer and an int into a double. The signatures alone don't promise that the two
		/// round-trip exactly.
		/// </summary>
		int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

		double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

		/// <summary>
		/// From here a long run of bool getters and setters follows, each pair exchanging a
		/// one-byte flag. The getter and setter of a pair are separate adjacent slots and must keep
		/// this order.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_Selected();

		void SetProperty_Selected([MarshalAs(UnmanagedType.I1)]   bool argB);

		/// <summary>
		/// SetSelectedBitField has the same signature as SetProperty_Selected but is a separate
		/// slot.
		/// </summary>
		void SetSelectedBitField([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool DisplayOnHiddenLayers();

		[return: MarshalAs(UnmanagedType.I1)]  bool PrimUsed();

		void SetPrimUsed([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool DRCError();

		void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool MiscFlag1();

		void SetMiscFlag1([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool MiscFlag2();

		void SetMiscFlag2([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool MiscFlag3();

		void SetMiscFlag3([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool EnableDraw();

		void SetEnableDraw([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool Moveable();

		void SetMoveable([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool GetUserRouted();

		void SetUserRouted([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool TearDrop();

		void SetTearDrop([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool IsTenting();

		void SetIsTenting([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool IsTenting_Top();

		void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool IsTenting_Bottom();

		void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)]   bool argB);

		/// <summary>
		/// The top and bottom paste, test point and assembly test point flags are independent slot
		/// pairs, each carrying one one-byte bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]  bool IsPasteEnabled_Top();

		void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool IsPasteEnabled_Bottom();

		void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool IsTestPoint_Top();

		void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool IsTestPoint_Bottom();

		void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool IsAssyTestPoint_Top();

		void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool IsAssyTestPoint_Bottom();

		void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool IsGroup();

		[return: MarshalAs(UnmanagedType.I1)]  bool IsKeepout();

		void SetIsKeepout([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool IsSmartUnion();

		[return: MarshalAs(UnmanagedType.I1)]  bool AllowGlobalEdit();

		void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool PolygonOutline();

		void SetPolygonOutline([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool TempLocked();

		void SetTempLocked([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool InBoard();

		void SetInBoard([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool InPolygon();

		void SetInPolygon([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool InComponent();

		void SetInComponent([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool InNet();

		void SetInNet([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool InCoordinate();

		void SetInCoordinate([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool InDimension();

		void SetInDimension([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool InPolygonUnshelving();

		void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)]   bool argB);

		[return: MarshalAs(UnmanagedType.I1)]  bool IsElectricalPrim();

		/// <summary>
		/// The required file format version is passed by value as an enum, and the answer is a
		/// one-byte bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]  bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

		/// <summary>
		/// The highlight color is a raw unsigned 32-bit value, like the DRC error color above.
		/// </summary>
		uint GetHighLightColor();

		/// <summary>
		/// The four GetLogical getters return interface pointers: three under IGroupImplementation
		/// and one, GetLogicalDifferentialPair, under IPrimitiveImplementation.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IGroupImplementation GetLogicalNet();

		[return: MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IGroupImplementation GetLogicalComponent();

		[return: MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IGroupImplementation GetLogicalPolygon();

		[return: MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();

		/// <summary>
		/// The board origin is returned as two separate signed ints, not as a point wrapper.
		/// </summary>
		int GetBoardOriginX();

		int GetBoardOriginY();

		[return: MarshalAs(UnmanagedType.I1)]  bool DrawUsingViolationColor();

		[return: MarshalAs(UnmanagedType.I1)]  bool HandleNeeded();

		void CreateHandle();

		void DestroyHandle();

		void ResetUniqueIds();

		void ResetGuids();

		/// <summary>
		/// SetState_Preview takes eight by-value arguments in fixed positions: a one-byte bool, a
		/// uint color, a float opacity, two ints and three floats. The floats are 4-byte values, so
		/// C# doubles must be cast at the call site.
		/// </summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1)]   bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

		/// <summary>
		/// The net list container is passed in, so the callee can add entries to the caller's
		/// object through that pointer.
		/// </summary>
		void GatherConnectedNets([In] [MarshalAs(UnmanagedType.Interface)]   AbstractContainer_intf.IContainerImplementation argNetList);

		void SwapAssemblyTestPoint();

		void SwapFabricationTestPoint();

		void SwapTenting();

		/// <summary>
		/// The comparison target is passed as a primitive interface pointer, and the answer is a
		/// one-byte bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]  bool IsEqualTo([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argPrimitive);

		[return: MarshalAs(UnmanagedType.I1)]  bool HasOwnPropertiesDialog();

		[return: MarshalAs(UnmanagedType.Interface)]   RT_PCB.IPCB_LayerSet GetForbiddenLayers();

		RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

		/// <summary>
		/// TryReplaceLayerByKind takes the map, a kind enum and the board. TryReplaceLayerByKindMap
		/// drops the kind. Both report a one-byte bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]  bool TryReplaceLayerByKind([In] [MarshalAs(UnmanagedType.Interface)]   RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argBoard);

		[return: MarshalAs(UnmanagedType.I1)]  bool TryReplaceLayerByKindMap([In] [MarshalAs(UnmanagedType.Interface)]   RT_PCB.IMechanicalLayerKindMap argLayerMap, [In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argBoard);

		/// <summary>
		/// Unlike the two methods above, TryReplaceLayerByLayer takes the board first and the map
		/// second, and it returns nothing.
		/// </summary>
		void TryReplaceLayerByLayer([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argBoard, [In] [MarshalAs(UnmanagedType.Interface)]   RT_PCB.ILayersMap argLayerMap);

		void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

		[return: MarshalAs(UnmanagedType.Interface)]   PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

		[return: MarshalAs(UnmanagedType.I1)]  bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

		void ApplyPadSpecificProperties([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argPad);

		[return: MarshalAs(UnmanagedType.I1)]  bool IsSplitPlaneRegion();

		void SetKeepoutIfPrimOnKeepOutLayer();

		[return: MarshalAs(UnmanagedType.BStr)]   string HelpObjectIDStrings();

		[return: MarshalAs(UnmanagedType.I1)]  bool IsData3DDefined();

		void NewSharedUnion();

		[return: MarshalAs(UnmanagedType.I1)]  bool NeedsToProcessSharedUnion();

		/// <summary>
		/// The processing object is passed as an interface pointer, so the implementation can call
		/// back into it during the call.
		/// </summary>
		void ExpandPrimitive([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IProcPrimitive argProc);

		void HandleBeforeClear();

		void HandleClear();

		void Import_KeepoutRestrictions([In] [MarshalAs(UnmanagedType.Interface)]   RT_ParameterList.IParameterList argParameters);

		void Export_KeepoutRestrictions([In] [MarshalAs(UnmanagedType.Interface)]   RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// The two keepout conversion methods take no arguments and report a one-byte bool each.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]  bool ConvertToKeepoutPrim();

		[return: MarshalAs(UnmanagedType.I1)]  bool ConvertKeepoutToPrim();

		void SetKeepoutPrimDefaultValues([In] RT_PCB.TKeepoutRestrictionsSet argRestrictions);

		[return: MarshalAs(UnmanagedType.I1)]  bool IsPrimitiveInKeepoutRestriction([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argPrimitive);

		/// <summary>
		/// X1, X2, Y1 and Y2 are each a getter immediately followed by its setter. Each value is a
		/// signed 32-bit int.
		/// </summary>
		int GetProperty_X1();

		void SetProperty_X1([In] int argValue);

		int GetProperty_X2();

		void SetProperty_X2([In] int argValue);

		int GetProperty_Y1();

		void SetProperty_Y1([In] int argValue);

		int GetProperty_Y2();

		void SetProperty_Y2([In] int argValue);

		/// <summary>
		/// Area and rotation cross as 8-byte doubles. RectHeight and RectWidth just below have
		/// getters only, returning ints.
		/// </summary>
		double GetProperty_Area();

		void SetProperty_Area([In] double argValue);

		double GetProperty_Rotation();

		void SetProperty_Rotation([In] double argValue);

		int GetProperty_RectHeight();

		int GetProperty_RectWidth();

		/// <summary>
		/// The native rectangle setter takes four ints by value, while the matching getter fills
		/// four ref ints in the same low-X, low-Y, high-X, high-Y order.
		/// </summary>
		void SetState_NativeRectangle(int argLowX, int argLowY, int argHighX, int argHighY);

		void GetState_NativeRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		RT_PCB.TSmartUnionObjectType GetProperty_UnionType();

		void SetProperty_UnionType([In] RT_PCB.TSmartUnionObjectType argValue);

		/// <summary>
		/// The size is exchanged as a TCoordPointWrapper value in both directions.
		/// </summary>
		RT_PCB.TCoordPointWrapper GetProperty_Size();

		void SetProperty_Size([In] RT_PCB.TCoordPointWrapper argValue);

		/// <summary>
		/// The primitives container is returned as a live interface pointer. Changes made through
		/// it act on the object's own container.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]   AbstractContainer_intf.IContainerImplementation GetProperty_Primitives();

		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_ShowUnionShape();

		void SetProperty_ShowUnionShape([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		RT_PCB.TSmartUnionAlignmentType GetProperty_Alignment();

		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_ExpansionEnabled();

		void SetProperty_ExpansionEnabled([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_RotationHandleEnabled();

		void SetProperty_RotationHandleEnabled([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_UseMiddleHandles();

		void SetProperty_UseMiddleHandles([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		int GetProperty_RotationHandleOffset();

		void SetProperty_RotationHandleOffset([In] int argValue);

		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_AutoDeregisterable();

		void SetProperty_AutoDeregisterable([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		RT_PCB.TCoordPointWrapper GetProperty_PlaceHolderLocation();

		void SetProperty_PlaceHolderLocation([In] RT_PCB.TCoordPointWrapper argValue);

		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_Mirror();

		void SetProperty_Mirror([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		RT_PCB.TCoordPointWrapper GetState_RotationCenter();

		[return: MarshalAs(UnmanagedType.I1)]  bool GetState_SharedPrimitives();

		void DoDraw([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argBoard);

		void Invalidate();

		void Refresh();

		/// <summary>
		/// AddLine takes two endpoints, a width and a one-byte relative flag, and returns the new
		/// track's interface pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]   Trackobj_intf.ITrackImplementation AddLine(int argx1, int argy1, int argx2, int argy2, int argLineWidth, [MarshalAs(UnmanagedType.I1)]   bool argRelative);

		/// <summary>
		/// The arc center, radius and width are ints, and the two angles are 8-byte doubles.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]   Arcobj_intf.IArcImplementation AddArc(int argCx, int argCy, int argRadius, int argLineWidth, double argngle1, double argngle2);

		/// <summary>
		/// The three AddText overloads take different parameter lists and occupy three consecutive
		/// slots. In the second and third, argTextSize is passed by reference, so the callee can
		/// overwrite the caller's value.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]   Textobj_intf.ITextImplementation AddText([In] RT_PCB.TCoordRectWrapper argRect, [In] [MarshalAs(UnmanagedType.BStr)]   string argValue, [In] [MarshalAs(UnmanagedType.Interface)]   Textobj_intf.ITextImplementation argTemplate, RT_PCB.TTextAlignment argAlignment);

		[return: MarshalAs(UnmanagedType.Interface)]   Textobj_intf.ITextImplementation AddText(int argx1, int argy1, [In] [MarshalAs(UnmanagedType.BStr)]   string argString, [In] [MarshalAs(UnmanagedType.Interface)]   Textobj_intf.ITextImplementation argTextSettings, int argTextWidth, int argTextHeight, ref RT_PCB.TCoordPointWrapper argTextSize, [MarshalAs(UnmanagedType.I1)]   bool argDoNotDraw);

		[return: MarshalAs(UnmanagedType.Interface)]   Textobj_intf.ITextImplementation AddText(int argx1, int argy1, [In] [MarshalAs(UnmanagedType.BStr)]   string argString, [In] [MarshalAs(UnmanagedType.Interface)]   Textobj_intf.ITextImplementation argTextSettings, ref RT_PCB.TCoordPointWrapper argTextSize, [MarshalAs(UnmanagedType.I1)]   bool argDoNotDraw, [MarshalAs(UnmanagedType.I1)]   bool argIsBold);

		/// <summary>
		/// The two CalculateTextRect overloads take different parameter lists, each has its own
		/// slot, and both return the rectangle by value.
		/// </summary>
		RT_PCB.TCoordRectWrapper CalculateTextRect([In] [MarshalAs(UnmanagedType.Interface)]   Textobj_intf.ITextImplementation argText);

		RT_PCB.TCoordRectWrapper CalculateTextRect([In] RT_PCB.TCoordPointWrapper argLocation, [In] [MarshalAs(UnmanagedType.BStr)]   string argText, [In] [MarshalAs(UnmanagedType.Interface)]   Textobj_intf.ITextImplementation argTemplate);

		[return: MarshalAs(UnmanagedType.Interface)]   Textobj_intf.ITextImplementation CreateText([In] RT_PCB.TCoordPointWrapper argLocation, [In] [MarshalAs(UnmanagedType.BStr)]   string argValue, [In] [MarshalAs(UnmanagedType.Interface)]   Textobj_intf.ITextImplementation argTemplate);

		void FreePrimitives();

		void RegisterWithGroupWarehouse([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argPrimitive);

		void CancelGroupWarehouseRegistration([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argP);

		void RegisterOnBoard([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argBoard);

		void UnRegisterFromBoard([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argBoard);

		RT_PCB.TCoordPointWrapper GetState_BasePoint();

		[return: MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation GetState_Placeholder();

		void NotifyPrimitiveMove(int argx, int argy, [In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argPrimitive);

		void SetState_PrimitivesLocked([MarshalAs(UnmanagedType.I1)]   bool argLocked);

		[return: MarshalAs(UnmanagedType.I1)]  bool GetState_PrimitivesLocked();

		/// <summary>
		/// Three GetState_RotationHandle overloads follow: one returns a point wrapper, one fills
		/// two ref ints and one fills four. They are three separate slots in this order.
		/// </summary>
		RT_PCB.TCoordPointWrapper GetState_RotationHandle();

		void GetState_RotationHandle(ref int argPntX, ref int argPntY);

		void GetState_RotationHandle(ref int argPntX, ref int argPntY, ref int argPnt1X, ref int argPnt1Y);

		void GetState_RotationCenter(ref int argPntX, ref int argPntY);

		/// <summary>
		/// FromString takes its input as an [In] BSTR that is freed when the call returns.
		/// </summary>
		void FromString([In] [MarshalAs(UnmanagedType.BStr)]   string argStr);

		void UpdateDynamicDrawPrimitives();

		void MoveByPlaceHolder();

		void UpdateBoundingRect();

		[return: MarshalAs(UnmanagedType.I1)]  bool GetState_Valid();

		void SetState_Alignment([In] RT_PCB.TSmartUnionAlignmentType argValue);

		int GetState_MaxHeight();

		[return: MarshalAs(UnmanagedType.I1)]  bool IsAccessible(RT_PCB.TEditingAction argAction);

		[return: MarshalAs(UnmanagedType.I1)]  bool IsClearAllowedFor([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argPrimitive);

		[return: MarshalAs(UnmanagedType.I1)]  bool IsRigid();

		[return: MarshalAs(UnmanagedType.I1)]  bool Owns([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argPrimitive);

		void RebuildAfterLoad();

		/// <summary>
		/// The callback is passed as an interface pointer, so the implementation can call back into
		/// the caller's object while EnumObjects runs. argAddSmartUnions is a one-byte flag.
		/// </summary>
		void EnumObjects([MarshalAs(UnmanagedType.I1)]   bool argAddSmartUnions, [In] [MarshalAs(UnmanagedType.Interface)]   PrimitiveEnumCallBack_intf.IPrimitiveEnumCallBack argCallback);

		void DeleteObjectsFromUnion();

		void CollectObjectsToUnionFromBoard();

		[return: MarshalAs(UnmanagedType.I1)]  bool AllowSelectPrimsInUnion();

		/// <summary>
		/// The reset flag is a one-byte bool passed by value.
		/// </summary>
		void ExplodeToPrimtives([MarshalAs(UnmanagedType.I1)]   bool argResetUnion);

		/// <summary>
		/// The two PlaceInSelection overloads differ only in the interface type of the selection
		/// group, so each request marshals under a different IID and lands in a different slot.
		/// </summary>
		void PlaceInSelection([In] [MarshalAs(UnmanagedType.Interface)]   TSelectedObjectsClass_intf.ISelectedObjectsImplementation argSelectionGroup);

		void PlaceInSelection([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IGroupImplementation argSelectionGroup);

		void RemoveFromSelection([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IGroupImplementation argSelectionGroup);

		[return: MarshalAs(UnmanagedType.I1)]  bool IsPrimitiveValidForUnion([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argPrimitive);

		[return: MarshalAs(UnmanagedType.I1)]  bool EditingHandlesEnabled();

		void SetSeedPrimitive([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// The start and end coordinate getters and setters each carry one signed 32-bit int, a
		/// getter followed by its setter.
		/// </summary>
		int GetPorperty_StartX();

		void SetProperty_StartX([In] int argValue);

		int GetProperty_StartY();

		void SetProperty_StartY([In] int argValue);

		int GetPrperty_EndX();

		void SetProperty_EndX([In] int argValue);

		int GetProperty_EndY();

		void SetProperty_EndY([In] int argValue);

		/// <summary>
		/// The settings controller getter and setter exchange interface pointers. The setter passes
		/// the caller's object itself.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]   RT_PCB.IPCB_AccordionMakerSettings GetProperty_SettingsController();

		void SetProperty_SettingsController([In] [MarshalAs(UnmanagedType.Interface)]   RT_PCB.IPCB_AccordionMakerSettings argValue);

		[return: MarshalAs(UnmanagedType.Interface)]   PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_BoundingPolygon();

		void SetProperty_BoundingPolygon([In] [MarshalAs(UnmanagedType.Interface)]   PolygonalShapeObj_intf.IPolygonalShapeImplementation argValue);

		/// <summary>
		/// The left and right segment indices are unbounded signed ints, so negative values are not
		/// excluded by the signature.
		/// </summary>
		int GetProperty_LeftSegmentInd();

		void SetProperty_LeftSegmentInd([In] int argValue);

		int GetProperty_RightSegmentInd();

		void SetProperty_RightSegmentInd([In] int argValue);

		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_Editing();

		void SetProperty_Editing([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		[return: MarshalAs(UnmanagedType.Interface)]   AbstractContainer_intf.IContainerImplementation GetProperty_SegmentsToTune();

		void SetProperty_SegmentsToTune([In] [MarshalAs(UnmanagedType.Interface)]   AbstractContainer_intf.IContainerImplementation argValue);

		/// <summary>
		/// MakerList is an untyped pointer in both directions. Nothing in the signature manages
		/// what it refers to.
		/// </summary>
		IntPtr GetProperty_MakerList();

		void SetProperty_MakerList([In] IntPtr argValue);

		[return: MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation GetProperty_SeedPrimitive();

		[return: MarshalAs(UnmanagedType.Interface)]   PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_CentralLine();

		void SetProperty_CentralLine([In] [MarshalAs(UnmanagedType.Interface)]   PolygonalShapeObj_intf.IPolygonalShapeImplementation argValue);

		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_Valid();

		void SetProperty_Valid([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_Internal();

		void SetProperty_Internal([In] [MarshalAs(UnmanagedType.I1)]   bool argValue);

		/// <summary>
		/// The union board is typed as IBoardImplementation, narrower than the
		/// IPrimitiveImplementation board arguments used elsewhere in this interface.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]   Boardobj_intf.IBoardImplementation GetProperty_UnionBoard();

		void SetProperty_UnionBoard([In] [MarshalAs(UnmanagedType.Interface)]   Boardobj_intf.IBoardImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]   AbstractAccordionObject_intf.IAbstractTunableSegmentListImplementation GetProperty_TunableSegmentList();

		void UpdateDrivenPrimitive();

		/// <summary>
		/// GetConnecitonLength and GetEstimatedLength each return a signed 32-bit int.
		/// </summary>
		int GetConnecitonLength();

		int GetEstimatedLength();

		/// <summary>
		/// The gauge is an untyped pointer and the position is two ints.
		/// UpdateGauge_IAccordionObjectDiffPairImplementation further down takes a different,
		/// longer list in its own slot.
		/// </summary>
		void UpdateGauge([In] IntPtr argGauge, int argX, int argY);

		[return: MarshalAs(UnmanagedType.BStr)]   string GetStatusString();

		void PrepareTracks([MarshalAs(UnmanagedType.I1)]   bool argRecalcTargetLength);

		void CommitTracksChange();

		[return: MarshalAs(UnmanagedType.I1)]  bool IsBoundingPolygonValid();

		void CancelTracksChange();

		void RebuildSourceNet();

		/// <summary>
		/// BeginApplyNewParamsFromPrimitive reports a one-byte bool, and
		/// EndApplyNewParamsFromPrimitive takes a one-byte flag. Neither signature ties the flag to
		/// that result.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]  bool BeginApplyNewParamsFromPrimitive([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argPrimitive);

		void EndApplyNewParamsFromPrimitive([MarshalAs(UnmanagedType.I1)]   bool argNeedsToRebuild);

		[return: MarshalAs(UnmanagedType.I1)]  bool UpdateNetByPrimitive([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argPrimitive);

		[return: MarshalAs(UnmanagedType.I1)]  bool UpdateLayerByPrimitive([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argPrimitive);

		void ViewManager_UpdateNetLengthsByNet();

		/// <summary>
		/// Both nets are passed in as group interface pointers, old first and new second. Swapping
		/// them at a call site still compiles.
		/// </summary>
		void ExchangeNetInside([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IGroupImplementation argOldNet, [In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IGroupImplementation argNewNet);

		[return: MarshalAs(UnmanagedType.I1)]  bool IsAccordionValid();

		void SetActualMatchedLengthRuleField([In] [MarshalAs(UnmanagedType.Interface)]   RT_PCB.IPCB_MatchedNetLengthsConstraint argRule);

		void Rebuild();

		[return: MarshalAs(UnmanagedType.I1)]  bool RebuildAfterSettingChanged();

		/// <summary>
		/// SegmentsToTuneCount returns a signed int, and GetSegmentToTune takes an int index with
		/// no bound in its signature.
		/// </summary>
		int SegmentsToTuneCount();

		/// <summary>
		/// The four coordinates are out-only. The callee receives pointers to write through, and
		/// the caller's previous values are not passed in.
		/// </summary>
		void GetSegmentToTune([In] int argIndex, [Out] out int argx1, [Out] out int argy1, [Out] out int argx2, [Out] out int argy2);

		/// <summary>
		/// Export_Track and Export_Arc share a shape: the list, the primitive, a BSTR prefix that
		/// is freed after the call, and a one-byte flag.
		/// </summary>
		void Export_Track([In] [MarshalAs(UnmanagedType.Interface)]   RT_ParameterList.IParameterList argParameters, [In] [MarshalAs(UnmanagedType.Interface)]   Trackobj_intf.ITrackImplementation argP, [In] [MarshalAs(UnmanagedType.BStr)]   string argPrefix, [MarshalAs(UnmanagedType.I1)]   bool argExportNet);

		void Export_Arc([In] [MarshalAs(UnmanagedType.Interface)]   RT_ParameterList.IParameterList argParameters, [In] [MarshalAs(UnmanagedType.Interface)]   Arcobj_intf.IArcImplementation argP, [In] [MarshalAs(UnmanagedType.BStr)]   string argPrefix, [MarshalAs(UnmanagedType.I1)]   bool argExportNet);

		/// <summary>
		/// The three Import methods return a one-byte bool and hand back a new primitive through an
		/// out-only interface pointer. The signatures don't tie the bool to whether argPrimitive is
		/// non-null, so callers should test both.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]  bool Import_Track([In] [MarshalAs(UnmanagedType.Interface)]   RT_ParameterList.IParameterList argParameters, [In] [MarshalAs(UnmanagedType.BStr)]   string argPrefix, [In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IGroupImplementation argNet, [Out] [MarshalAs(UnmanagedType.Interface)]   out Datalib0_intf.IPrimitiveImplementation argPrimitive);

		[return: MarshalAs(UnmanagedType.I1)]  bool Import_Arc([In] [MarshalAs(UnmanagedType.Interface)]   RT_ParameterList.IParameterList argParameters, [In] [MarshalAs(UnmanagedType.BStr)]   string argPrefix, [In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IGroupImplementation argNet, [Out] [MarshalAs(UnmanagedType.Interface)]   out Datalib0_intf.IPrimitiveImplementation argPrimitive);

		[return: MarshalAs(UnmanagedType.I1)]  bool Import_Prim([In] [MarshalAs(UnmanagedType.Interface)]   RT_ParameterList.IParameterList argParameters, [In] [MarshalAs(UnmanagedType.BStr)]   string argPrefix, [In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IGroupImplementation argNet, [Out] [MarshalAs(UnmanagedType.Interface)]   out Datalib0_intf.IPrimitiveImplementation argPrimitive);

		void EnsureSettingsControllerCreated([MarshalAs(UnmanagedType.I1)]   bool argIsDiffPair);

		void AddToPrimitiveToNetMap([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argPrimitive, [In] [MarshalAs(UnmanagedType.BStr)]   string argNetName);

		/// <summary>
		/// The accordion list is reached through a count, an indexed getter, a clear and an add.
		/// AccordionListAt takes an unbounded int index.
		/// </summary>
		int AccordionListCount();

		[return: MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation AccordionListAt(int argIndex);

		void AccordionListClear();

		void AddToAccordionList([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argPrimitive);

		/// <summary>
		/// SegmentsToTuneAt, SegmentsToTuneClear and AddToSegmentsToTune mirror the accordion list
		/// methods, with their own unbounded index.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation SegmentsToTuneAt(int argIndex);

		void SegmentsToTuneClear();

		void AddToSegmentsToTune([In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argPrimitive);

		/// <summary>
		/// The callback is an interface pointer the implementation can invoke during the call.
		/// </summary>
		void ProcessAccordionList([In] [MarshalAs(UnmanagedType.Interface)]   AbstractContainer_intf.IItemFuncMethod argProc);

		void SetTuningTypeInternal();

		void RebuildBoundingPolygon();

		void AdjustAccordionMaker();

		void CalculateAccordion();

		void InvalidateDynamicPrimitives();

		[return: MarshalAs(UnmanagedType.I1)]  bool HasActualPrimitives();

		void OnStart();

		void CommitChanges();

		void CancelChanges();

		void UpdateObject();

		void OnSettingsChanged();

		void RemovePrimList();

		void ResetAccordion();

		void RemoveRedundancy();

		void ReverseStartEnd();

		void UpdateLayer([In] RT_PCB.TV7_LayerWrapper argLayer);

		/// <summary>
		/// Current and resistance come back as 8-byte doubles.
		/// </summary>
		double GetState_Current();

		double GetState_Resistance();

		/// <summary>
		/// Serialize returns a BSTR that the marshaler frees after copying it. Deserialize takes
		/// one that it frees after the call.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]   string Serialize();

		void Deserialize([In] [MarshalAs(UnmanagedType.BStr)]   string argData);

		/// <summary>
		/// HashedState, GetState_CentralLineData and GetState_BoundingPolygonData each return a
		/// BSTR with the same ownership rule as Serialize.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]   string HashedState();

		[return: MarshalAs(UnmanagedType.BStr)]   string GetState_CentralLineData();

		[return: MarshalAs(UnmanagedType.BStr)]   string GetState_BoundingPolygonData();

		/// <summary>
		/// This third initializer carries a suffix, so it does not share a name with the two
		/// InitAfterCreation overloads. It takes a board, a primitive, two ints and a one-byte
		/// flag.
		/// </summary>
		void InitAfterCreation_IAccordionObjectDiffPairImplementation([In] [MarshalAs(UnmanagedType.Interface)]   Boardobj_intf.IBoardImplementation argBoard, [In] [MarshalAs(UnmanagedType.Interface)]   Datalib0_intf.IPrimitiveImplementation argP, int argClickedX, int argClickedY, [MarshalAs(UnmanagedType.I1)]   bool argInternal);

		/// <summary>
		/// The gauge is an untyped pointer, and the two net status strings are [In] BSTRs freed
		/// after the call.
		/// </summary>
		void UpdateGauge_IAccordionObjectDiffPairImplementation([In] IntPtr argGauge, int argPosition, [In] [MarshalAs(UnmanagedType.BStr)]   string argNegativeNetStatus, [In] [MarshalAs(UnmanagedType.BStr)]   string argPositiveNetStatus, int argX, int argY);

		/// <summary>
		/// The coordinate formatting callback is an interface pointer the implementation may invoke
		/// while building the returned BSTR.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]   string GetGaugeStatusString([In] [MarshalAs(UnmanagedType.BStr)]   string argNetName, int argOldLength, int argCurrentLength, [In] [MarshalAs(UnmanagedType.Interface)]   CoordToStringFncMethod_intf.ICoordToStringFncMethod argOnCoordToStrCallback);

		/// <summary>
		/// TryUpdateGauge, ViewManager_UpdateNetLength and ReportLengths take the same four ints in
		/// the same order. Mixing up the order at a call site compiles silently.
		/// </summary>
		void TryUpdateGauge(int argSignalLength, int argRoutedLength, int argDiffPairSignalLength, int argDiffPairRoutedLength);

		void ViewManager_UpdateNetLength(int argSignalLength, int argRoutedLength, int argDiffPairSignalLength, int argDiffPairRoutedLength);

		void ReportLengths(int argSignalLength, int argRoutedLength, int argDiffPairSignalLength, int argDiffPairRoutedLength);

		[return: MarshalAs(UnmanagedType.I1)]  bool GetProperty_ProperlyInitialized();

		/// <summary>
		/// The other net is exchanged as an interface pointer in one pair, and its name as a BSTR
		/// in another. The signatures don't keep the two in step.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]   Netobj_intf.INetImplementation GetProperty_OtherNet();

		void SetProperty_OtherNet([In] [MarshalAs(UnmanagedType.Interface)]   Netobj_intf.INetImplementation argValue);

		[return: MarshalAs(UnmanagedType.BStr)]   string GetProperty_OtherNetName();

		void SetProperty_OtherNetName([In] [MarshalAs(UnmanagedType.BStr)]   string argValue);

		/// <summary>
		/// SeparatorInd is an unbounded signed int.
		/// </summary>
		int GetProperty_SeparatorInd();

		void SetProperty_SeparatorInd([In] int argValue);

		/// <summary>
		/// GetNets returns a live container interface pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]   AbstractContainer_intf.IContainerImplementation GetNets();

		/// <summary>
		/// IsValid is a separate slot from GetState_Valid, GetProperty_Valid and IsAccordionValid,
		/// even though all four return a one-byte bool with no arguments.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]  bool IsValid();
	}
}
