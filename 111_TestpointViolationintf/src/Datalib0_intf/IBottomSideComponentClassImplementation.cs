/*
 * Declares a COM-visible, IUnknown-based vtable contract through which managed code drives an
 * implementing object, and restates the members of every interface it derives from. The members
 * run in fixed bands: wrapper and disposal hooks, saved-state and bounding-box queries, per-object
 * flags and mask settings, editing and geometry operations, parameter import and export, and
 * finally class membership. Every call passes through the interop marshaller, so booleans cross as
 * single bytes, strings as BSTRs, objects as interface pointers and IntPtr values as untracked
 * native pointers. No method carries PreserveSig, so a failing HRESULT from the implementation
 * surfaces as a managed exception instead of a return code.
 */
using System;
using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.GeometricPrimitive;
using PCBDataModel.Interfaces.SafeStringList;

namespace Datalib0_intf
{
	/// <summary>
	/// ComVisible and the Guid below expose this type as a COM interface with that fixed
	/// identifier, and InterfaceIsIUnknown makes it early-bound only, with no IDispatch support.
	/// Each method takes a vtable slot in declaration order, after the three IUnknown slots.
	/// Inserting, removing or reordering any line here shifts every later slot and breaks binary
	/// agreement with the other side. COM interop does not carry inherited interface members into
	/// this vtable, which is why the base interfaces' members are declared again in this body.
	/// </summary>
	[ComVisible(true)]
	[Guid("1D77C8C3-D86D-5C4D-A48B-F0898C60F4EF")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IBottomSideComponentClassImplementation : IComponentSubSetClassImplementation, IObjectClassImplementation, IObjectClassBaseImplementation, IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
	{
		/// <summary>
		/// Returns a raw native pointer that the runtime neither reference-counts nor tracks, so
		/// this signature gives the caller no lifetime guarantee. SetNativeWrapper on the next slot
		/// accepts the same untracked pointer type.
		/// </summary>
		IntPtr GetOrCreateNativeWrapper();
		void SetNativeWrapper(IntPtr argValue);
		/// <summary>
		/// The returned object crosses as a COM interface pointer. A native object arrives wrapped
		/// in a runtime callable wrapper, while a managed object passed back through COM is
		/// unwrapped to itself.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();
		void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);
		/// <summary>
		/// The flag is marshalled as a one-byte boolean. Without MarshalAs I1, a bool in a COM
		/// interface defaults to a two-byte VARIANT_BOOL, which would misalign the argument with
		/// the other side. Every bool parameter and return in this interface carries the same
		/// attribute for that reason.
		/// </summary>
		void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
		/// <summary>
		/// vQuadTreeNode travels as a bare pointer in both directions, so a zero or stale value
		/// passes through unchanged; the marshaller does not validate it.
		/// </summary>
		IntPtr GetProperty_vQuadTreeNode();
		void SetProperty_vQuadTreeNode([In] IntPtr argValue);
		/// <summary>
		/// Replicate hands back a fresh interface pointer. CopyTo returns nothing and receives the
		/// other object as argP. Both take the copy mode by value as an RT_PCB enum.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
		void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
		/// <summary>
		/// The four state methods here take no object arguments, so whatever state they act on is
		/// held by the implementing object itself. This contract does not enforce any call order
		/// between them.
		/// </summary>
		void PushSelfOnly();
		void PushState(RT_PCB.TCopyMode argCopyMode);
		void PopState();
		void ClearLastState();
		/// <summary>
		/// The four ints are passed by reference in both directions: the caller supplies variables
		/// and reads the corner values back from them after the call. Get_BoundingRectangle on the
		/// next slot returns a TCoordRectWrapper struct by value instead.
		/// </summary>
		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
		/// <summary>
		/// The two InitAfterCreation overloads occupy consecutive slots. COM has no overloading, so
		/// each is a separate entry distinguished only by position, and swapping them would route
		/// native calls to the wrong one.
		/// </summary>
		void InitAfterCreation();
		void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetInstance_OwnerBoard();
		void SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		/// <summary>
		/// System.Guid crosses as a 16-byte value in both directions; the [In] on the setter
		/// matches the default for a struct passed by value.
		/// </summary>
		Guid GetGuid();
		void SetGuid([In] Guid argGuid);
		/// <summary>
		/// The masks have fixed widths: 16 bits for BitField1 and BitField3, and 8 bits for
		/// BitField2, matching the getters further down. Changing a parameter type here changes the
		/// size of the argument the other side reads.
		/// </summary>
		void SetBitField1(ushort argMask);
		void SetBitField2(byte argMask);
		void SetBitField3(ushort argMask);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory(int argMemoryIndex);
		void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsPreRoute();
		void SetProperty_IsPreRoute([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd1();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd2();
		void SetProperty_DanglingEnd1([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_DanglingEnd2([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowDashedDraw();
		void SetProperty_ForceHollowDashedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowHatchedDraw();
		void SetProperty_ForceHollowHatchedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_WasInBoard();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InBackground();
		void SetProperty_InBackground([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The map is passed as an interface reference in both directions. [In] on the setter
		/// governs only the direction of the reference, not whether the callee may change the
		/// object behind it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
		void SetState_LayerKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
		/// <summary>
		/// GetBitField1 uses a plain Get prefix while its siblings use GetState_. The return widths
		/// mirror the setters above: ushort, byte, ushort.
		/// </summary>
		ushort GetBitField1();
		byte GetState_BitField2();
		ushort GetState_BitField3();
		int GetState_IndexForSave();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_InDRCCheck();
		/// <summary>
		/// LocalUniqueID is a 32-bit unsigned value, separate from the BSTR UniqueID and the Guid
		/// accessors elsewhere in this interface.
		/// </summary>
		uint GetState_LocalUniqueID();
		/// <summary>
		/// vIndex and vTag are 16-bit unsigned, so values above 65535 cannot be expressed through
		/// these accessors.
		/// </summary>
		ushort GetState_vIndex();
		ushort GetState_vTag();
		void SetState_IndexForSave([In] int argValue);
		void SetState_vIndex([In] ushort argValue);
		void SetState_vTag([In] ushort argValue);
		void SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The paste and solder mask settings appear twice. The Direct-suffixed accessors here and
		/// the unsuffixed ones below are separate vtable slots, and the signatures alone do not
		/// make them equivalent.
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
		/// Expansions are plain ints and modes are TMaskExpansionMode enums. Unlike the Direct
		/// accessors, the six getters are grouped before the six setters.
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
		/// Seven Enabled getters are followed by the seven matching setters in the same order, each
		/// carrying a single byte-wide boolean.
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
		void SetProperty_Enabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_Direct([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vNet([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vPolygon([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vComponent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vCoordinate([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vDimension([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DynamicDraw();
		void Set_DynamicDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// UniqueID crosses as a BSTR. The marshaller copies the returned buffer into a managed
		/// string and frees the native one, and the setter allocates a fresh BSTR for the duration
		/// of the call. A null managed string is passed as a null BSTR.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_UniqueID();
		void SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DrawAsPreview();
		void Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The propagation delay is a 64-bit double, so it keeps fractional values that the
		/// int-based coordinate accessors cannot.
		/// </summary>
		double GetState_PropagationDelay();
		void SetState_PropagationDelay([In] double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsEmbeddedComponentCavity();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetState_PadOwner();
		void SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		RT_PCB.TObjectId GetInstance_ObjectID();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetQueuedForRedraw();
		void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// TV7_LayerWrapper is passed by value here and in every other method of this interface
		/// that takes or returns a layer, so none of them can write a layer back through an
		/// argument.
		/// </summary>
		RT_PCB.TV7_LayerWrapper GetInstance_Layer();
		void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsModified();
		/// <summary>
		/// The DRC error color is a 32-bit unsigned integer, as are the preview and highlight
		/// colors further down. How channels are packed into it is not fixed by this signature.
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
		void SetState_PasteMaskUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The mask percentages are doubles while the corresponding expansions elsewhere are ints,
		/// so the two forms of a setting differ in type as well as in meaning.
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
		/// <summary>
		/// The selection memory flags are exposed as one 8-bit value, while the per-index accessors
		/// near the top read and write single booleans.
		/// </summary>
		byte GetOperState_SelectionMemoryFlags();
		void SetOperState_SelectionMemoryFlags(byte argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_BackConnectedPrim();
		void SetOperState_BackConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
		void SetOperState_ForwardConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		/// <summary>
		/// ConnectiveNode is another untracked native pointer, passed through without reference
		/// counting.
		/// </summary>
		IntPtr GetOperState_ConnectiveNode();
		void SetOperState_ConnectiveNode(IntPtr argValue);
		uint GetOperState_PreviewColor();
		void SetOperState_PreviewColor(uint argValue);
		/// <summary>
		/// Preview opacity is a 32-bit float, narrower than the doubles used for percentages.
		/// SetState_Preview later takes the same color and opacity types among its arguments.
		/// </summary>
		float GetOperState_PreviewOpacity();
		void SetOperState_PreviewOpacity(float argValue);
		/// <summary>
		/// Each of these group accessors exchanges an IGroupImplementation reference, with a null
		/// reference marshalled as a null interface pointer.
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
		/// <summary>
		/// FFPGAPin is exchanged as a raw pointer, like the other IntPtr members, with no type
		/// information crossing the boundary.
		/// </summary>
		IntPtr GetOperState_FFPGAPin();
		void SetOperState_FFPGAPin(IntPtr argValue);
		int GetOperState_SubPolyIndex();
		void SetOperState_SubPolyIndex(int argValue);
		/// <summary>
		/// Deletion, touch and creation timestamps are 32-bit unsigned values. The type fixes only
		/// their width, so wraparound past 4294967295 is not handled by the contract.
		/// </summary>
		uint GetOperState_DeletionTimestamp();
		void SetOperState_DeletionTimestamp(uint argValue);
		uint GetOperState_TouchTimestamp();
		void SetOperState_TouchTimestamp(uint argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
		void SetOperState_Violations([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
		void SetOperState_vSharedUnion([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_SharedUnionOwner();
		void SetOperState_SharedUnionOwner([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		/// <summary>
		/// The three link getters are followed by the 3D data getter and only then by the three
		/// link setters. This interleaving is part of the slot layout.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetProperty_VNext();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetProperty_VPrev();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetProperty_VTail();
		[return: MarshalAs(UnmanagedType.Interface)]
		AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
		void SetProperty_VNext([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		void SetProperty_VPrev([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		void SetProperty_VTail([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vNet();
		void SetOperState_vNet([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		int GetOperState_UnionIndex();
		void SetOperState_UnionIndex(int argValue);
		uint GetOperState_CreationTimestamp();
		void SetOperState_CreationTimestamp(uint argValue);
		/// <summary>
		/// The keepout restrictions travel as a value of the set type, so each call passes the
		/// whole set rather than a reference to shared data.
		/// </summary>
		RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
		void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_KeepoutEnabled();
		/// <summary>
		/// ExpressionResults_Get reports through two separate booleans, its return value and the
		/// out argument, and the signature does not say how the two relate. ExpressionResults_Clear
		/// also returns a boolean.
		/// </summary>
		void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Clear();
		void SwapLayerPairsForCustomMaskLayers();
		void Export_ToParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// Init takes the same IPCBDM_Primitive argument as the second InitAfterCreation overload,
		/// but it occupies its own slot.
		/// </summary>
		void Init([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);
		/// <summary>
		/// The modify methods come in plain and Check-prefixed forms with matching arguments.
		/// EndModify and CheckEndModify take an untyped native pointer for event data, so
		/// IntPtr.Zero can be passed, and what it means is up to the implementation.
		/// </summary>
		void BeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		void EndModify([In] IntPtr argEventData);
		void CancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		/// <summary>
		/// Both arguments are booleans of the same type, so passing them in swapped order still
		/// compiles and goes unnoticed; keep the finish flag first and the pop flag second.
		/// </summary>
		void EndCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		void CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		/// <summary>
		/// As with EndCancelModify, the two adjacent booleans can be swapped without a compile
		/// error, so argument order has to be checked by hand.
		/// </summary>
		void CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckEndModify([In] IntPtr argEventData);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
		RT_PCB.TViewableObjectID GetState_ViewableObjectID();
		void SetState_Default();
		/// <summary>
		/// The location is available both as a TCoordPointWrapper struct and as separate int x and
		/// y accessors. Those accessors are spelled Getstate_ and Setstate_ with a lower-case s,
		/// and callers must use them as written.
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
		/// Four more bounding-rectangle variants share the four ref-int layout. The OnLayer form
		/// adds a layer argument and also returns a boolean alongside the four values.
		/// </summary>
		void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ObjectIDString();
		/// <summary>
		/// Import_FromUser takes its graphical interface as an untyped COM object and returns a
		/// TChangeScope. The PreProcess, Execute and PostProcess slots that follow are declared
		/// separately, and Execute has the same signature as Import_FromUser.
		/// </summary>
		RT_PCB.TChangeScope Import_FromUser([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
		void Import_FromUser_PreProcess();
		RT_PCB.TChangeScope Import_FromUser_Execute([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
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
		void On_RegisterWithSpatialWarehouse([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		void On_CancelSpatialWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		/// <summary>
		/// The coordinate collection is passed by ref as an interface, so the callee can replace
		/// the caller's reference as well as use the object. After the call, the caller's variable
		/// may refer to a different collection.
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
		/// The probe location goes in by value and the result comes back through the ref ints, with
		/// a boolean beside it. ClosestAnchor_Index returns an int index instead, and
		/// AnchorIndexToCoord takes such an index and gives coordinates back through ref ints.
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
		/// Both methods receive the same parameter list interface and answer with a boolean.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// Moves take integer offsets or targets. FreeRotate takes a point, whereas
		/// SetState_RotateBy takes a double angle and SetState_RotateAroundXY takes both.
		/// </summary>
		void FreeRotate(int argx, int argy);
		void MoveByXY(int argx, int argy);
		void FastMoveByXY(int argx, int argy);
		void MoveToXY(int argx, int argy);
		void SetState_RotateBy(double argRotationAngle);
		/// <summary>
		/// SwapToOtherSide and Mirror have identical signatures, an int axis and a mirror operation
		/// enum, so only their slot positions tell them apart.
		/// </summary>
		void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
		void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
		void SetState_SwapLayerPairs();
		void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_DragTest(int argPntX, int argPntY);
		/// <summary>
		/// These descriptive strings all come back as BSTRs, which the marshaller converts to
		/// managed strings and frees.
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
		/// Parameter import and export come as an unversioned pair followed by versions 4, 6, 7 and
		/// then 3, in that order rather than numerically. RequiredParamterSpace sits between the
		/// version 7 and version 3 pairs, and only Export_ToParameters_Version3 returns a boolean.
		/// </summary>
		void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		int RequiredParamterSpace();
		void Import_FromParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Export_ToParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
		void RevertPadTransformation();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRoom();
		RT_PCB.TObjectId GetState_ObjectIdUseOwner();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_LockedUseOwner();
		/// <summary>
		/// MaskExpansion returns an int for the given layer, and HasMaskExpansion answers a yes or
		/// no question for the same kind of layer argument.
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
		/// The two booleans after the container share a type, so their order must be kept by hand.
		/// [In] on the container covers only the reference, not changes to its contents.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In][MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
		void GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
		void SetState_Board([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		/// <summary>
		/// The Calculated getters return ints, apart from the topology, connect style and
		/// paste-enabled values, which come back as enums or a boolean.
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
		/// The two conversions take a layer plus one form of a mask value and give back the other
		/// form. A double percentage goes in and an int expansion comes out, or the reverse.
		/// Because the expansion is an int, a percentage that maps to a fractional expansion cannot
		/// survive a round trip exactly.
		/// </summary>
		int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
		double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
		/// <summary>
		/// SetProperty_Selected and SetSelectedBitField have identical signatures but are distinct
		/// slots. The signatures give no reason to treat them as interchangeable.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Selected();
		void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
		void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool DisplayOnHiddenLayers();
		/// <summary>
		/// From here on most flags are a getter followed by a setter that takes one byte-wide
		/// boolean. DRCError is paired with SetRealTimeDRCError, the only setter in this run whose
		/// name does not mirror its getter.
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
		/// Tenting, paste and test-point flags exist once for each side as separate getter and
		/// setter slots, and IsTenting has its own pair besides the per-side ones.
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
		/// <summary>
		/// IsGroup, IsSmartUnion and later IsElectricalPrim have a getter only, so the contract
		/// offers no way to set them.
		/// </summary>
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
		/// The required file format version is passed as an enum value, so the answer can differ
		/// for each version asked about.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
		uint GetHighLightColor();
		/// <summary>
		/// The logical net, component and polygon come back as group interfaces, while the
		/// differential pair comes back as a primitive interface.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetLogicalNet();
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetLogicalComponent();
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetLogicalPolygon();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetLogicalDifferentialPair();
		/// <summary>
		/// The board origin is exposed as two separate int getters rather than a point struct.
		/// </summary>
		int GetBoardOriginX();
		int GetBoardOriginY();
		[return: MarshalAs(UnmanagedType.I1)]
		bool DrawUsingViolationColor();
		[return: MarshalAs(UnmanagedType.I1)]
		bool HandleNeeded();
		/// <summary>
		/// CreateHandle and DestroyHandle take no arguments, and HandleNeeded is the only handle
		/// member that returns anything.
		/// </summary>
		void CreateHandle();
		void DestroyHandle();
		void ResetUniqueIds();
		void ResetGuids();
		/// <summary>
		/// SetState_Preview takes eight positional values. The int z and height, and the three
		/// float scales, are adjacent arguments of the same type, so a transposition compiles
		/// silently.
		/// </summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
		/// <summary>
		/// The net list is passed [In] as an interface, which fixes only the direction of the
		/// reference; the callee can still add to the container the caller supplied.
		/// </summary>
		void GatherConnectedNets([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
		void SwapAssemblyTestPoint();
		void SwapFabricationTestPoint();
		void SwapTenting();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerSet GetForbiddenLayers();
		RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
		/// <summary>
		/// Argument order differs between these three: the two KindMap forms take the map first and
		/// the board last, while TryReplaceLayerByLayer takes the board first.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKind([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		void TryReplaceLayerByLayer([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
		void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
		/// <summary>
		/// DMGeometricPrimitive returns a different interface type from GetProperty_DMPrimitive, so
		/// the two are not substitutes at the call site.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCBDM_GeometricPrimitive DMGeometricPrimitive();
		[return: MarshalAs(UnmanagedType.I1)]
		bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
		void ApplyPadSpecificProperties([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSplitPlaneRegion();
		void SetKeepoutIfPrimOnKeepOutLayer();
		[return: MarshalAs(UnmanagedType.BStr)]
		string HelpObjectIDStrings();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsData3DDefined();
		/// <summary>
		/// NewSharedUnion and NeedsToProcessSharedUnion sit beside the shared-union accessors
		/// earlier in the interface, but they are separate slots.
		/// </summary>
		void NewSharedUnion();
		[return: MarshalAs(UnmanagedType.I1)]
		bool NeedsToProcessSharedUnion();
		void ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);
		void HandleBeforeClear();
		void HandleClear();
		/// <summary>
		/// A parameterless InitAfterCreation is already declared earlier, so this base-interface
		/// version needs a suffixed name to avoid a duplicate signature in C#. The kind-taking
		/// overload keeps the same suffix.
		/// </summary>
		void InitAfterCreation_IObjectClassBaseImplementation();
		void InitAfterCreation_IObjectClassBaseImplementation(RT_PCB.TClassMemberKind argKind);
		RT_PCB.TClassMemberKind GetProperty_MemberKind();
		void SetProperty_MemberKind([In] RT_PCB.TClassMemberKind argValue);
		/// <summary>
		/// Name has both a getter and a setter as BSTRs, but DisplayName has a getter only.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Name();
		void SetProperty_Name([In][MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_DisplayName();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_SuperClass();
		void SetProperty_SuperClass([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_SchAutoGeneratedClass();
		void SetProperty_SchAutoGeneratedClass([MarshalAs(UnmanagedType.I1)] bool argAutoGenerated);
		/// <summary>
		/// The member count is a plain int. Members can be added or removed either by BSTR name or
		/// by primitive interface, each through its own slot.
		/// </summary>
		int GetProperty_MembersCount();
		void AddMemberByName([In][MarshalAs(UnmanagedType.BStr)] string argName);
		void RemoveMemberByName([In][MarshalAs(UnmanagedType.BStr)] string argName);
		void AddMember([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
		void RemoveMember([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
		void RemoveAllMembers();
		/// <summary>
		/// The three IsMember overloads take a name, a primitive, or a primitive plus a predicate
		/// interface. They keep this slot order because COM sees them as unrelated entries.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsMember([In][MarshalAs(UnmanagedType.BStr)] string argS);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsMember([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsMember([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP, [In][MarshalAs(UnmanagedType.Interface)] IPredicateFunction argPredicateToCheck);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsClusterMember([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
		/// <summary>
		/// Layer membership takes the layer wrapper by value for the test, the add and the remove.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsLayerMember(RT_PCB.TV7_LayerWrapper argL);
		void AddLayerMember(RT_PCB.TV7_LayerWrapper argL);
		void RemoveLayerMember(RT_PCB.TV7_LayerWrapper argL);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsValidObjectKind([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
		/// <summary>
		/// argnExactMatch is a one-byte boolean that changes how the container of primitives is
		/// compared against the members.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool AreAllMembers([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argPrimitives, [MarshalAs(UnmanagedType.I1)] bool argnExactMatch);
		/// <summary>
		/// The three overloads differ in their target and their filter: a group with
		/// IAddMemberPredicateProcedure, a container with IAddMemberPredicateProcedure2, and a
		/// container with IPredicateFunction and no members-only flag.
		/// </summary>
		void AddMemberPrimitivesToContainer([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argGroup, [MarshalAs(UnmanagedType.I1)] bool argMembersOnly, [In][MarshalAs(UnmanagedType.Interface)] IAddMemberPredicateProcedure argPredicateToCheck);
		void AddMemberPrimitivesToContainer([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argPrimsList, [MarshalAs(UnmanagedType.I1)] bool argMembersOnly, [In][MarshalAs(UnmanagedType.Interface)] IAddMemberPredicateProcedure2 argPredicateToCheck);
		void AddMemberPrimitivesToContainer([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argPrimsList, [In][MarshalAs(UnmanagedType.Interface)] IPredicateFunction argFilterFunc);
		/// <summary>
		/// Members filtered by a layer set come back as an enumerable interface, while
		/// MembersAsList returns the members as a string list interface.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		PrimitiveImplementationEnumerable_intf.IPrimitiveImplementationEnumerable GetClassMembersByLayers([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayers);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCBDM_SafeStringList MembersAsList();
		/// <summary>
		/// This initializer takes both a member kind and a component subset kind. The subset kind
		/// can also be read and changed through the getter and setter that follow.
		/// </summary>
		void InitAfterCreation_IComponentSubSetClassImplementation(RT_PCB.TClassMemberKind argKind, [In] RT_PCB.TAutoGeneratedClassKind argCompSubSetKind);
		RT_PCB.TAutoGeneratedClassKind GetState_ComponentSubSetKind();
		void SetState_ComponentSubSetKind([In] RT_PCB.TAutoGeneratedClassKind argValue);
	}
}
