/*
 * Declares the COM contract through which native code and .NET code call a max/min length
 * violation object. Its members cover the violation's rule and primitives, a broad set of
 * board-primitive state and operations, and hooks that pair a managed object with a native
 * wrapper. COM interop does not place inherited members in an IUnknown-based interface's vtable,
 * so the full method list is written out here, and each method's slot is its position in this
 * list. Booleans cross as one byte, strings as BSTR, objects as interface pointers and handles as
 * raw pointers. The last six members carry the length and delay figures of this violation kind.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.Edp.Classes;
namespace MaxMinLengthViolation_intf
{
	/// <summary>
	/// Visible to COM as a pure IUnknown vtable interface with no IDispatch, so callers bind by
	/// slot and cannot reach these methods by name through late binding. The Guid below is the
	/// interface ID native code asks for. Changing it, or inserting, removing or reordering any
	/// member, moves what native callers bind to and breaks them with no compile error on either
	/// side.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[System.Runtime.InteropServices.Guid("324910e1-724d-5aaa-b939-f0002cc901b4") /* IMaxMinLengthViolationImplementation */]
	public interface IMaxMinLengthViolationImplementation : BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation, GenericViolation_intf.IViolationImplementation, AbstractViolation_intf.IAbstractViolationImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
	{
		/// <summary>
		/// The native wrapper crosses as a bare IntPtr, so the marshaller neither counts references
		/// on it nor frees it; whoever stores it through SetNativeWrapper has to manage its
		/// lifetime.
		/// </summary>
		IntPtr GetOrCreateNativeWrapper();
		void SetNativeWrapper(IntPtr argValue);
		/// <summary>
		/// Unlike the native wrapper above, the managed wrapper crosses as a COM interface pointer,
		/// so the runtime handles its reference counting on both sides.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();
		void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
		/// <summary>
		/// Booleans in this list are marked I1 so they cross as one byte. Without it the marshaller
		/// would use its COM default, a two-byte VARIANT_BOOL, and a native side reading one byte
		/// would see wrong values.
		/// </summary>
		void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
		/// <summary>
		/// Returns the contained-object interface rather than this violation's own type, so a
		/// caller needs a cast or QueryInterface to reach violation members on the result.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
		/// <summary>
		/// The quad tree node is a raw pointer in both directions; passing it here transfers no
		/// ownership.
		/// </summary>
		IntPtr GetProperty_vQuadTreeNode();
		void SetProperty_vQuadTreeNode([In] IntPtr argValue);
		/// <summary>
		/// Replicate and Replicate_IPrimitiveImplementation further down take the same argument and
		/// differ only in return type. C# does not allow overloads that differ only by return type,
		/// so the second form carries its own name and slot.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
		/// <summary>
		/// Writes into an object the caller supplies, while Replicate returns a new result; argP
		/// must be non-null for the call to have a target.
		/// </summary>
		void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
		void PushSelfOnly();
		void PushState(RT_PCB.TCopyMode argCopyMode);
		void PopState();
		void ClearLastState();
		/// <summary>
		/// Results come back through the four ref integers, which the callee writes in place;
		/// Get_BoundingRectangle on the next line returns a rectangle as one wrapper value instead.
		/// </summary>
		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
		/// <summary>
		/// The two InitAfterCreation overloads occupy two consecutive slots, the parameterless one
		/// first. Type library export gives the later overload a suffixed name, but vtable callers
		/// see only the slot order.
		/// </summary>
		void InitAfterCreation();
		void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
		void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// System.Guid is a 16-byte value type and crosses by value, so no marshalling attribute is
		/// needed on either accessor.
		/// </summary>
		System.Guid GetGuid();
		void SetGuid([In] System.Guid argGuid);
		/// <summary>
		/// The setters take UInt16, byte and UInt16 in that order. GetBitField1, GetState_BitField2
		/// and GetState_BitField3 further down return the same widths, so a value read from one can
		/// go back to its setter with no narrowing.
		/// </summary>
		void SetBitField1(UInt16 argMask);
		void SetBitField2(byte argMask);
		void SetBitField3(UInt16 argMask);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory(int argMemoryIndex);
		void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsPreRoute();
		void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// Both DanglingEnd getters come before both setters, unlike the pairs around them, and
		/// that order is part of the slot layout to keep.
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
		UInt16 GetBitField1();
		byte GetState_BitField2();
		UInt16 GetState_BitField3();
		int GetState_IndexForSave();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_InDRCCheck();
		uint GetState_LocalUniqueID();
		UInt16 GetState_vIndex();
		UInt16 GetState_vTag();
		void SetState_IndexForSave([In] int argValue);
		void SetState_vIndex([In] UInt16 argValue);
		void SetState_vTag([In] UInt16 argValue);
		void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The Direct mask accessors occupy slots of their own, separate from the non-Direct ones
		/// declared below; both sets must stay, each in its place.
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
		/// Seven Enabled getters (plain, Direct, vNet, vPolygon, vComponent, vCoordinate,
		/// vDimension) are followed by seven setters in the same order.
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
		/// BSTR marshalling copies the native string into a managed string and releases the native
		/// BSTR. On the setter the marshaller allocates a BSTR for the call, so neither side keeps
		/// the other's buffer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_UniqueID();
		void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DrawAsPreview();
		void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The propagation delay crosses as an 8-byte double, as does the violation delay at the
		/// end of the list.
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
		/// The layer wrapper passes by value with no [In] attribute; for a value parameter that is
		/// already in-only.
		/// </summary>
		RT_PCB.TV7_LayerWrapper GetInstance_Layer();
		void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsModified();
		/// <summary>
		/// Colors in this list (DRC error, preview, highlight, violation) all cross as UInt32; the
		/// channel layout is not stated in these signatures.
		/// </summary>
		UInt32 GetDRCErrorColor();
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
		double GetState_PasteMaskPercent();
		void SetState_PasteMaskPercent([In] double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualUsePercent();
		void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		double GetState_PasteMaskManualPercent();
		void SetState_PasteMaskManualPercent([In] double argValue);
		/// <summary>
		/// The OperState accessors below mix interface pointers, raw IntPtr handles, UInt32
		/// timestamps and float opacity. Each pair keeps its getter directly before its setter.
		/// </summary>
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
		/// The connective node crosses as a bare IntPtr, so ownership stays with whoever created
		/// it; the same holds for FFPGAPin below.
		/// </summary>
		IntPtr GetOperState_ConnectiveNode();
		void SetOperState_ConnectiveNode(IntPtr argValue);
		UInt32 GetOperState_PreviewColor();
		void SetOperState_PreviewColor(UInt32 argValue);
		/// <summary>
		/// Opacity is a 4-byte float here, matching the float opacity argument of SetState_Preview
		/// further down.
		/// </summary>
		float GetOperState_PreviewOpacity();
		void SetOperState_PreviewOpacity(float argValue);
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
		/// Deletion and touch timestamps are UInt32, as is CreationTimestamp below. Values at or
		/// above 2^31 are still positive here, so a caller that casts them to int would see them
		/// turn negative.
		/// </summary>
		UInt32 GetOperState_DeletionTimestamp();
		void SetOperState_DeletionTimestamp(UInt32 argValue);
		UInt32 GetOperState_TouchTimestamp();
		void SetOperState_TouchTimestamp(UInt32 argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
		void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
		void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
		void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// The three V getters are followed by GetProperty_3DData before the three V setters; that
		/// interleaving is part of the slot layout.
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
		void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		int GetOperState_UnionIndex();
		void SetOperState_UnionIndex(int argValue);
		UInt32 GetOperState_CreationTimestamp();
		void SetOperState_CreationTimestamp(UInt32 argValue);
		/// <summary>
		/// The keepout restriction set crosses by value, so the caller's copy is not changed by the
		/// setter.
		/// </summary>
		RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
		void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_KeepoutEnabled();
		/// <summary>
		/// Set stores one boolean per expression index. Get returns a boolean and also writes one
		/// through the out parameter, and the two are separate results, so a caller must read both
		/// rather than treat the return value as the expression result.
		/// </summary>
		void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Clear();
		/// <summary>
		/// The custom pad shape export and import both work on a caller-supplied parameter list
		/// rather than returning a new one.
		/// </summary>
		void SwapLayerPairsForCustomMaskLayers();
		void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		/// <summary>
		/// The modify calls take one-byte flags that choose whether state is pushed or popped, and
		/// EndModify and CheckEndModify take event data as a raw pointer that passes no ownership.
		/// EndCancelModify and CheckEndOrCancelModify take two flags each, so their argument order
		/// matters.
		/// </summary>
		void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		void EndModify([In] IntPtr argEventData);
		void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckEndModify([In] IntPtr argEventData);
		/// <summary>
		/// Same argument as Replicate above but typed to return the primitive interface; see the
		/// note there on why the name differs.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
		RT_PCB.TViewableObjectID GetState_ViewableObjectID();
		void SetState_Default();
		/// <summary>
		/// Location is exposed both as one point wrapper and as separate x and y accessors; their
		/// lowercase "state" spelling is part of their names and must be matched exactly.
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
		/// Every bounding-rectangle variant below reports its corners through four ref integers.
		/// The OnLayer variant also returns a boolean, so callers should check it before using the
		/// corners.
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
		/// Import_FromUser and Import_FromUser_Execute both take the graphical interface as a COM
		/// interface pointer and return a change scope; PreProcess and PostProcess take nothing and
		/// return nothing.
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
		/// The coordinate collections pass by ref, so the callee may store a different object in
		/// the caller's variable; callers should use the variable's value after the call, not a
		/// copy taken before it.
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
		/// Each Closest and AnchorIndex method reports through ref integers and returns a boolean,
		/// and the ref values are only meaningful when that boolean says a result was found.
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
		bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// Moves and rotations take integer coordinates, while rotation angles are doubles.
		/// SetState_RotateAroundXY takes both, point first and angle last.
		/// </summary>
		void FreeRotate(int argx, int argy);
		void MoveByXY(int argx, int argy);
		void FastMoveByXY(int argx, int argy);
		void MoveToXY(int argx, int argy);
		void SetState_RotateBy(double argRotationAngle);
		/// <summary>
		/// SwapToOtherSide and Mirror share one signature, an integer axis and a mirror operation,
		/// but occupy separate slots.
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
		/// Import/Export pairs run plain, Version4, Version6, Version7, then RequiredParamterSpace,
		/// then Version3. Version3 export is the only one that returns a boolean; the other exports
		/// return nothing. This order is the slot order and must not be sorted.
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
		[return: MarshalAs(UnmanagedType.I1)]
		bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// Returns a primitive interface, and RevertPadTransformation follows directly after it as
		/// a separate call.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
		void RevertPadTransformation();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRoom();
		RT_PCB.TObjectId GetState_ObjectIdUseOwner();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_LockedUseOwner();
		/// <summary>
		/// MaskExpansion returns an int for the given mask layer; HasMaskExpansion asks the same
		/// layer question as a boolean.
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
		/// Fills the caller's container rather than returning one. The two boolean flags cross as
		/// single bytes in the order shown.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
		void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
		void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		/// <summary>
		/// The Calculated getters return integers except Topology and PowerPlaneConnectStyle, which
		/// return enum types, and PasteMaskEnabled, which returns a boolean.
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
		/// Percentage goes in as a double and the expansion comes back as an int, while the second
		/// method maps an int back to a double. A round trip through both need not return the exact
		/// starting percentage, since any fractional expansion is lost in the int.
		/// </summary>
		int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
		double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Selected();
		/// <summary>
		/// SetProperty_Selected and SetSelectedBitField take the same boolean but sit in separate
		/// slots; GetProperty_Selected is the only getter for either.
		/// </summary>
		void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
		void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool DisplayOnHiddenLayers();
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrimUsed();
		void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
		/// <summary>
		/// DRCError's setter in this list is SetRealTimeDRCError; there is no SetDRCError, so code
		/// pairing getters and setters by name will not find it.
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
		/// <summary>
		/// IsGroup and IsSmartUnion have no setter here, while IsKeepout, declared between them,
		/// does.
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
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
		UInt32 GetHighLightColor();
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalNet();
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalComponent();
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalPolygon();
		/// <summary>
		/// Unlike the net, component and polygon lookups above it, which return group interfaces,
		/// the differential pair comes back as a primitive interface.
		/// </summary>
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
		/// Eight positional arguments: a one-byte enable flag, UInt32 color, float opacity, two
		/// ints, then three floats. A native caller sees one flat argument list, so swapping the
		/// two ints or any of the floats compiles but passes wrong values.
		/// </summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, UInt32 argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
		void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
		void SwapAssemblyTestPoint();
		void SwapFabricationTestPoint();
		void SwapTenting();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerSet GetForbiddenLayers();
		RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
		/// <summary>
		/// TryReplaceLayerByKind and TryReplaceLayerByKindMap take the map first and the board last
		/// and return a boolean. TryReplaceLayerByLayer takes the board first and the map second
		/// and returns nothing.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
		void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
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
		/// <summary>
		/// ExpandPrimitive hands the object to a caller-supplied procedure interface rather than
		/// returning results.
		/// </summary>
		void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		void HandleBeforeClear();
		void HandleClear();
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetRule();
		void SetRule([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);
		RT_PCB.TRuleKind GetRuleKind();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Name();
		void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		void DoCrossProbe();
		/// <summary>
		/// From here the list covers violation behaviour.
		/// Highlight_IAbstractViolationImplementation is a separate slot from HighLight above and
		/// takes a highlight manager and a one-byte masking flag.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsCustomDrawViolation();
		void Highlight_IAbstractViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [In, MarshalAs(UnmanagedType.I1)] bool argMasking);
		void MakeViolationLayerCurrent();
		/// <summary>
		/// The rule set is passed by reference with [In], so it is not copied as a value on the way
		/// in.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsForAnyRuleKindInSet([In] ref RT_PCB.TRuleSet argRuleKindSet);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
		void ClearAndRemoveLinkFromRelatedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void UnlinkPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void LinkToPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// Takes a rule and two primitives; the max/min variants at the end of the list take the
		/// same three plus a length or a delay.
		/// </summary>
		void InitAfterCreation_IViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		/// <summary>
		/// Primitive1 and Primitive2 are reachable through these accessors and also through
		/// GetState_Primitive1, GetState_Primitive2, ReplacePrimitive1 and ReplacePrimitive2
		/// further down, each in its own slot.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
		void SetPrimitive1([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
		void SetPrimitive2([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
		/// <summary>
		/// GetInvolvedPrims sits between GetCustomRect and SetCustomRect, so the custom rectangle's
		/// getter and setter are not adjacent in the slot order.
		/// </summary>
		RT_PCB.TCoordRectWrapper GetCustomRect();
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
		void SetCustomRect([In] RT_PCB.TCoordRectWrapper argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsWaiveable();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsWaived();
		UInt32 GetViolationColor();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
		void SetWaivedInfo([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo);
		void SetState_Description([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_Description();
		/// <summary>
		/// These two sub-polygon indexes are separate from the single OperState sub-polygon index
		/// declared earlier.
		/// </summary>
		int GetSubPolyIndex1();
		int GetSubPolyIndex2();
		void SetSubPolyIndex1(int argValue);
		void SetSubPolyIndex2(int argValue);
		void Init_IViolationImplementation();
		void UpdateDisplayForAssociatedPrimitives();
		void UpdateDisplayForAssociatedPrimitivesWithParams([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsViolationUnary();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_SpecificDetailsString();
		void DoHighlight();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetPrimitiveDescription([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetPrimitiveKindDescription([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void RemovePrimitiveFromViolation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsValid();
		/// <summary>
		/// Takes the generic violation interface, so any violation kind can be compared, not only
		/// max/min length ones.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTheSameViolation([In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);
		void ReplacePrimitive1([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void ReplacePrimitive2([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void AddInvolvedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsDirectlyConnectedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		/// <summary>
		/// GetBoundingRect and SetBoundingRect pass one rectangle wrapper by value, unlike the
		/// ref-integer bounding-rectangle methods earlier in the list.
		/// </summary>
		RT_PCB.TCoordRectWrapper GetBoundingRect();
		void SetBoundingRect([In] RT_PCB.TCoordRectWrapper argValue);
		/// <summary>
		/// Two overloads differ only in the last argument. A call passing 5 binds to this int
		/// length form, while a call passing 5.0 binds to the double delay form on the next line,
		/// so the literal type decides which figure is recorded.
		/// </summary>
		void InitAfterCreation_IMaxMinLengthViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2, int argViolLength);
		void InitAfterCreation_IMaxMinLengthViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2, double argViolDelay);
		/// <summary>
		/// The delay is a double and the length an int, matching the two overloads above; each
		/// getter comes directly before its setter.
		/// </summary>
		double GetProperty_ViolDelay();
		void SetProperty_ViolDelay([In] double argValue);
		int GetProperty_ViolLength();
		void SetProperty_ViolLength([In] int argValue);
	}
}
