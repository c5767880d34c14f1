/*
 * Declares the COM contract through which managed code and a native object exchange calls for a
 * custom-drawn violation primitive: wrapper handles, saved state, geometry and bounding
 * rectangles, mask settings, flag bits, parameter import and export, modify brackets, and the
 * links between the violation and its primitives. As an IUnknown-based interop interface, each
 * member is reached through a vtable slot fixed by its position in this declaration, so
 * declaration order binds each call, not the name. Values cross with explicit marshalling:
 * booleans as one byte, strings as BSTRs, objects as COM interface pointers and native handles as
 * pointer-sized integers.
 */
using System;
using System.Runtime.InteropServices;
namespace BaseCustomDrawViolation_intf {
	/// <summary>
	/// Exposing the interface to COM lets a managed implementation be handed to native callers
	/// through a COM-callable wrapper, in addition to managed code calling a native object through
	/// a runtime-callable wrapper.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("47bb829e-3a0f-5159-8a29-635817697928")]
	public interface IBaseCustomDrawnViolationImplementation:GenericViolation_intf.IViolationImplementation {
		/// <summary>
		/// Handles travel as nint, so they hold a full address in both 32-bit and 64-bit processes.
		/// The marshaller passes them through untouched, with no reference counting or lifetime
		/// tracking, so whatever they point to stays owned by native code.
		/// </summary>
		nint GetOrCreateNativeWrapper();
		void SetNativeWrapper(nint argValue);
		[return:MarshalAs(UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();
		void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);
		/// <summary>
		/// MarshalAs(I1) sends a bool as a single byte, zero for false and nonzero for true,
		/// instead of the default four-byte Win32 BOOL. The other bool parameters and returns in
		/// this interface carry the same attribute, so the native signatures must use one-byte
		/// booleans as well.
		/// </summary>
		void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
		[return:MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
		/// <summary>
		/// The quad-tree node is an opaque native pointer. Managed code can store and return it,
		/// but it cannot dereference it without unsafe code or Marshal reads.
		/// </summary>
		nint GetProperty_vQuadTreeNode();
		void SetProperty_vQuadTreeNode([In] nint argValue);
		[return:MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
		void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
		void PushSelfOnly();
		void PushState(RT_PCB.TCopyMode argCopyMode);
		void PopState();
		void ClearLastState();
		/// <summary>
		/// The four ref ints are marshalled in and out. Because int is blittable, the marshaller
		/// passes the address of each caller variable, and native code writes the rectangle corners
		/// straight into them. C# requires each variable to be definitely assigned before the call,
		/// so callers typically set them to 0 first.
		/// </summary>
		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		/// <summary>
		/// Returns the rectangle as a single wrapper value copied back by value, instead of through
		/// four ref arguments.
		/// </summary>
		RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
		/// <summary>
		/// The two InitAfterCreation overloads occupy two consecutive slots. C# picks between them
		/// by argument list, but the native side sees two distinct functions, so their relative
		/// order must stay as declared.
		/// </summary>
		void InitAfterCreation();
		void InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
		void SetInstance_OwnerBoard([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// System.Guid is a 16-byte blittable struct, so it is returned and passed by value without
		/// conversion.
		/// </summary>
		System.Guid GetGuid();
		void SetGuid([In] System.Guid argGuid);
		/// <summary>
		/// The three bit-field setters take masks of different widths (16, 8 and 16 bits), matching
		/// GetBitField1, GetState_BitField2 and GetState_BitField3 further down. Passing a wider
		/// value needs an explicit cast, which drops the high bits: 0x10001 cast to ushort becomes
		/// 0x0001.
		/// </summary>
		void SetBitField1(ushort argMask);
		void SetBitField2(byte argMask);
		void SetBitField3(ushort argMask);
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory(int argMemoryIndex);
		void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsPreRoute();
		void SetProperty_IsPreRoute([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd1();
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd2();
		void SetProperty_DanglingEnd1([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_DanglingEnd2([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowDashedDraw();
		void SetProperty_ForceHollowDashedDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowHatchedDraw();
		void SetProperty_ForceHollowHatchedDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_WasInBoard();
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InBackground();
		void SetProperty_InBackground([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		[return:MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
		void SetState_LayerKindMap([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
		ushort GetBitField1();
		byte GetState_BitField2();
		ushort GetState_BitField3();
		/// <summary>
		/// IndexForSave is a signed 32-bit int, while vIndex and vTag are unsigned 16-bit values,
		/// so the latter two cannot hold anything above 65535.
		/// </summary>
		int GetState_IndexForSave();
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_InDRCCheck();
		/// <summary>
		/// LocalUniqueID is unsigned 32-bit, so the full range 0 to 4294967295 arrives without sign
		/// change. Storing it in an int would turn values above 2147483647 negative.
		/// </summary>
		uint GetState_LocalUniqueID();
		ushort GetState_vIndex();
		ushort GetState_vTag();
		void SetState_IndexForSave([In] int argValue);
		void SetState_vIndex([In] ushort argValue);
		void SetState_vTag([In] ushort argValue);
		void SetState_InDRCCheck([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// Paste and solder mask expansion have the Direct accessors here and the plain accessors
		/// from GetState_PasteMaskExpansion onward. They are separate slots, so both sets must stay
		/// in place even where they look alike.
		/// </summary>
		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
		void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
		int GetState_PasteMaskManualExpansionDirect();
		void SetState_PasteMaskManualExpansionDirect([In] int argValue);
		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
		void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
		int GetState_SolderMaskManualExpansionDirect();
		void SetState_SolderMaskManualExpansionDirect([In] int argValue);
		[return:MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
		int GetState_PasteMaskExpansion();
		int GetState_PasteMaskManualExpansion();
		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
		int GetState_SolderMaskExpansion();
		int GetState_SolderMaskManualExpansion();
		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
		/// <summary>
		/// These setters omit the [In] attribute that most setters here carry. For a by-value int
		/// or enum this changes nothing, because by-value parameters are already marshalled one
		/// way, into the call.
		/// </summary>
		void SetState_PasteMaskExpansion(int argValue);
		void SetState_PasteMaskManualExpansion(int argValue);
		void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
		void SetState_SolderMaskExpansion(int argValue);
		void SetState_SolderMaskManualExpansion(int argValue);
		void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
		/// <summary>
		/// Enabled has a general pair, a Direct pair and one pair each for net, polygon, component,
		/// coordinate and dimension. All seven getters come before all seven setters, and that
		/// grouping fixes the slots.
		/// </summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled();
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_Direct();
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vNet();
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vPolygon();
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vComponent();
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vCoordinate();
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vDimension();
		void SetProperty_Enabled([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_Direct([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vNet([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vPolygon([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vComponent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vCoordinate([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vDimension([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		[return:MarshalAs(UnmanagedType.I1)]
		bool Get_DynamicDraw();
		void Set_DynamicDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The unique ID is marshalled as a BSTR, a length-prefixed UTF-16 string. On return the
		/// marshaller copies it into a managed string and frees the native BSTR. On the setter it
		/// allocates a temporary BSTR for the call and frees it afterwards. A null string crosses
		/// as a null BSTR.
		/// </summary>
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetProperty_UniqueID();
		void SetProperty_UniqueID([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
		[return:MarshalAs(UnmanagedType.I1)]
		bool Get_DrawAsPreview();
		void Set_DrawAsPreview([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// Propagation delay crosses by value as an 8-byte double.
		/// </summary>
		double GetState_PropagationDelay();
		void SetState_PropagationDelay([In] double argValue);
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_IsEmbeddedComponentCavity();
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
		void SetState_PadOwner([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		RT_PCB.TObjectId GetInstance_ObjectID();
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetQueuedForRedraw();
		void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The layer is a wrapper value passed and returned by value, and its marshalling follows
		/// the layout of RT_PCB.TV7_LayerWrapper.
		/// </summary>
		RT_PCB.TV7_LayerWrapper GetInstance_Layer();
		void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetIsModified();
		/// <summary>
		/// The DRC error color comes back as an unsigned 32-bit value; the marshaller performs no
		/// color conversion.
		/// </summary>
		uint GetDRCErrorColor();
		RT_PCB.TDRCState GetDRCState();
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskEnabled();
		void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualEnabled();
		void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskUsePercent();
		void SetState_PasteMaskUsePercent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// Paste mask percentages are doubles, while the matching use-percent switches are one-byte
		/// booleans. The plain and Manual variants are independent slots.
		/// </summary>
		double GetState_PasteMaskPercent();
		void SetState_PasteMaskPercent([In] double argValue);
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualUsePercent();
		void SetState_PasteMaskManualUsePercent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		double GetState_PasteMaskManualPercent();
		void SetState_PasteMaskManualPercent([In] double argValue);
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetOperState_IsModifying();
		void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// Selection memory flags cross as one unsigned byte. The per-index bool accessors
		/// GetProperty_InSelectionMemory and SetProperty_InSelectionMemory are separate slots
		/// above.
		/// </summary>
		byte GetOperState_SelectionMemoryFlags();
		void SetOperState_SelectionMemoryFlags(byte argValue);
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
		void SetOperState_BackConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
		void SetOperState_ForwardConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// ConnectiveNode here and FFPGAPin below are opaque nint pointers, which the marshaller
		/// stores and returns without interpretation.
		/// </summary>
		nint GetOperState_ConnectiveNode();
		void SetOperState_ConnectiveNode(nint argValue);
		/// <summary>
		/// SetState_Preview further down also takes a color of this uint type and an opacity of
		/// this float type among its arguments, in addition to these separate accessors.
		/// </summary>
		uint GetOperState_PreviewColor();
		void SetOperState_PreviewColor(uint argValue);
		float GetOperState_PreviewOpacity();
		void SetOperState_PreviewOpacity(float argValue);
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
		void SetOperState_vPolygon([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vComponent();
		void SetOperState_vComponent([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
		void SetOperState_vCoordinate([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vDimension();
		void SetOperState_vDimension([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
		void SetOperState_vLibComponent([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		nint GetOperState_FFPGAPin();
		void SetOperState_FFPGAPin(nint argValue);
		int GetOperState_SubPolyIndex();
		void SetOperState_SubPolyIndex(int argValue);
		/// <summary>
		/// Deletion, touch and creation timestamps cross unchanged as unsigned 32-bit values.
		/// </summary>
		uint GetOperState_DeletionTimestamp();
		void SetOperState_DeletionTimestamp(uint argValue);
		uint GetOperState_TouchTimestamp();
		void SetOperState_TouchTimestamp(uint argValue);
		[return:MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
		void SetOperState_Violations([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
		[return:MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
		void SetOperState_vSharedUnion([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
		void SetOperState_SharedUnionOwner([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// The VNext, VPrev and VTail getters are separated from their setters by
		/// GetProperty_3DData, which has no setter here. Keeping that interleaving is required for
		/// every later slot to line up.
		/// </summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
		[return:MarshalAs(UnmanagedType.Interface)]
		AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
		void SetProperty_VNext([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		void SetProperty_VPrev([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		void SetProperty_VTail([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vNet();
		void SetOperState_vNet([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		int GetOperState_UnionIndex();
		void SetOperState_UnionIndex(int argValue);
		uint GetOperState_CreationTimestamp();
		void SetOperState_CreationTimestamp(uint argValue);
		/// <summary>
		/// Keepout restrictions travel as a TKeepoutRestrictionsSet value. InKeepoutRestriction
		/// further down takes a value of the same type.
		/// </summary>
		RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
		void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
		[return:MarshalAs(UnmanagedType.I1)]
		bool Get_KeepoutEnabled();
		/// <summary>
		/// Expression results are addressed by a 32-bit index. ExpressionResults_Get returns a
		/// one-byte bool and also writes a separate one-byte value through the [Out] parameter. C#
		/// lets the out variable be uninitialised, and only the callee's byte is copied back into
		/// it.
		/// </summary>
		void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
		[return:MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Get(int argExpressionIndex, [Out, MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
		[return:MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Clear();
		void SwapLayerPairsForCustomMaskLayers();
		void Export_ToParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// Init takes the data-model primitive, like the second InitAfterCreation overload and
		/// unlike the parameterless Init_IViolationImplementation near the end. All three are
		/// distinct slots.
		/// </summary>
		void Init([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		/// <summary>
		/// The modify methods form begin, end and cancel calls, each with a Check-prefixed
		/// counterpart. EndModify and CheckEndModify take an opaque nint event pointer that the
		/// marshaller passes without inspecting.
		/// </summary>
		void BeginModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		void EndModify([In] nint argEventData);
		void CancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		/// <summary>
		/// Both arguments are bools, so EndCancelModify(true, false) and EndCancelModify(false,
		/// true) compile equally well. The positional order of argDoFinishModify and argDoPopState
		/// is all that tells them apart, and named arguments make calls clearer.
		/// </summary>
		void EndCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckBeginModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		void CheckCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckEndOrCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckEndModify([In] nint argEventData);
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
		RT_PCB.TViewableObjectID GetState_ViewableObjectID();
		void SetState_Default();
		RT_PCB.TCoordPointWrapper GetState_Location();
		/// <summary>
		/// Getstate_x, Getstate_y, Setstate_x and Setstate_y handle single coordinates as ints.
		/// GetState_Location and SetState_Location exchange the pair as one TCoordPointWrapper
		/// value.
		/// </summary>
		int Getstate_x();
		int Getstate_y();
		void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
		void Setstate_x(int argx);
		void Setstate_y(int argy);
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_StrictHitTest(int argHitX, int argHitY);
		int ViolationCount();
		/// <summary>
		/// Each bounding-rectangle variant uses the same four in-and-out ints as
		/// GetState_BoundingRectangle. Only the OnLayer variant also returns a one-byte bool
		/// besides the coordinates.
		/// </summary>
		void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_ObjectIDString();
		/// <summary>
		/// Import_FromUser takes the graphical interface as an untyped COM object and returns a
		/// change scope. PreProcess, Execute and PostProcess below are separate slots, and Execute
		/// has the same signature as Import_FromUser.
		/// </summary>
		RT_PCB.TChangeScope Import_FromUser([In] [MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
		void Import_FromUser_PreProcess();
		RT_PCB.TChangeScope Import_FromUser_Execute([In] [MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
		void Import_FromUser_PostProcess();
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsHidden();
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsFreePrimitive();
		void RepositionInSpatialTree();
		[return:MarshalAs(UnmanagedType.I1)]
		bool SetState_XSizeYSize();
		void SetState_LayersUsed();
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsRedundent();
		void On_RegisterWithPrimaryWarehouse();
		void On_CancelPrimaryWarehouseRegistration();
		void On_RegisterWithSpatialWarehouse([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		void On_CancelSpatialWarehouseRegistration([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		/// <summary>
		/// The coordinate collection is passed by ref as an interface, so the marshaller sends a
		/// pointer to an interface pointer. The callee may replace the collection, and the caller's
		/// variable then refers to whatever object comes back, with the wrapper handling reference
		/// counts.
		/// </summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		[return:MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
		[return:MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		[return:MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
		[return:MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		/// <summary>
		/// ClosestHotSpot, ClosestAnchor_Coord, ClosestAnchor_Index and AnchorIndexToCoord each
		/// return a one-byte bool and report their results through ref ints. Those ints must be
		/// initialised first because C# ref demands it.
		/// </summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
		[return:MarshalAs(UnmanagedType.I1)]
		bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
		[return:MarshalAs(UnmanagedType.I1)]
		bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
		[return:MarshalAs(UnmanagedType.I1)]
		bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
		void HighLight();
		void ConnectivelyInValidate();
		void HideNetConnects();
		void ShowNetConnects();
		void HideNetJumpers();
		void ShowNetJumpers();
		[return:MarshalAs(UnmanagedType.I1)]
		bool SetState_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		[return:MarshalAs(UnmanagedType.I1)]
		bool PrepareForParametricPlacement([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// Moves take coordinates as 32-bit ints and rotations take angles as doubles. MoveByXY and
		/// FastMoveByXY share a signature, so only slot order keeps them apart.
		/// </summary>
		void FreeRotate(int argx, int argy);
		void MoveByXY(int argx, int argy);
		void FastMoveByXY(int argx, int argy);
		void MoveToXY(int argx, int argy);
		void SetState_RotateBy(double argRotationAngle);
		/// <summary>
		/// SetState_SwapToOtherSide and SetState_Mirror have identical signatures (an int axis and
		/// a TMirrorOperation). Swapping their declarations would still compile but would call the
		/// other function.
		/// </summary>
		void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
		void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
		void SetState_SwapLayerPairs();
		void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_DragTest(int argPntX, int argPntY);
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_Identifier();
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_DescriptorString();
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_DetailString();
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_Handle();
		[return:MarshalAs(UnmanagedType.I1)]
		bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
		void ResetIndex();
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_ShortDescriptorString();
		/// <summary>
		/// Parameter import and export come in plain, Version3, Version4, Version6 and Version7
		/// forms, each in its own slot. Only Export_ToParameters_Version3 returns a bool.
		/// Import_FromParameters_Version3 sits after RequiredParamterSpace rather than beside the
		/// other versions, and that order must stay.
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
		[return:MarshalAs(UnmanagedType.I1)]
		bool Export_ToParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// ApplyPadTransformation takes a one-byte flag and returns a primitive interface.
		/// RevertPadTransformation takes nothing and returns nothing.
		/// </summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
		void RevertPadTransformation();
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsRoom();
		RT_PCB.TObjectId GetState_ObjectIdUseOwner();
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_LockedUseOwner();
		/// <summary>
		/// MaskExpansion returns an int for a mask layer, and HasMaskExpansion answers with a
		/// one-byte bool for the same kind of argument.
		/// </summary>
		int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
		[return:MarshalAs(UnmanagedType.I1)]
		bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
		void NormalizeComponentRotation();
		void RemoveFromGraphicalView();
		[return:MarshalAs(UnmanagedType.I1)]
		bool HasPasteMaskExpansion();
		[return:MarshalAs(UnmanagedType.I1)]
		bool HasSolderMaskExpansion();
		/// <summary>
		/// GetTouchingTracksArcs takes a container to fill plus two one-byte flags. Both flags are
		/// bools, so argument order alone distinguishes them.
		/// </summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetTouchingTracksArcs([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In] [MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In] [MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
		/// <summary>
		/// [In] here applies to the interface pointer only. The callee still receives the live
		/// container and can add to it through its own methods.
		/// </summary>
		void GetTouchedPadVia([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
		void SetState_Board([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		/// <summary>
		/// The Calculated getters return ints for widths, gaps, entries and expansions, and enum
		/// values for topology and plane connect style, all by value.
		/// </summary>
		int GetState_Calculated_RoutingMinWidth();
		RT_PCB.TNetTopology GetState_Calculated_Topology();
		int GetState_Calculated_RoutingViaWidth();
		int GetState_Calculated_ReliefConductorWidth();
		int GetState_Calculated_ReliefEntries();
		int GetState_Calculated_ReliefAirGap();
		int GetState_Calculated_PasteMaskExpansion();
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_Calculated_PasteMaskEnabled();
		int GetState_Calculated_SolderMaskExpansion();
		int GetState_Calculated_PowerPlaneClearance();
		int GetState_Calculated_PowerPlaneReliefExpansion();
		RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
		/// <summary>
		/// These two conversions go in opposite directions for one layer: percentage (double) to
		/// expansion (int), and expansion (int) to percentage (double). The int result drops any
		/// fraction, so a round trip need not reproduce the starting percentage.
		/// </summary>
		int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
		double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
		/// <summary>
		/// Selection has SetProperty_Selected and a separate SetSelectedBitField slot, both taking
		/// a one-byte bool.
		/// </summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Selected();
		void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
		void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool DisplayOnHiddenLayers();
		[return:MarshalAs(UnmanagedType.I1)]
		bool PrimUsed();
		void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool DRCError();
		void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);
		/// <summary>
		/// The flag accessors from here on come in getter-then-setter pairs, each a one-byte bool.
		/// A few, such as IsGroup and IsSmartUnion, have no setter.
		/// </summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool MiscFlag1();
		void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool MiscFlag2();
		void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool MiscFlag3();
		void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool EnableDraw();
		void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool Moveable();
		void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetUserRouted();
		void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool TearDrop();
		void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsTenting();
		void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsTenting_Top();
		void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsTenting_Bottom();
		void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsPasteEnabled_Top();
		void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsPasteEnabled_Bottom();
		void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
		/// <summary>
		/// Fabrication and assembly test-point flags have separate top and bottom pairs.
		/// SwapAssemblyTestPoint, SwapFabricationTestPoint and SwapTenting further down are
		/// parameterless slots.
		/// </summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsTestPoint_Top();
		void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsTestPoint_Bottom();
		void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsAssyTestPoint_Top();
		void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsAssyTestPoint_Bottom();
		void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsGroup();
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsKeepout();
		void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsSmartUnion();
		[return:MarshalAs(UnmanagedType.I1)]
		bool AllowGlobalEdit();
		void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool PolygonOutline();
		void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool TempLocked();
		void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool InBoard();
		void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool InPolygon();
		void SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool InComponent();
		void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool InNet();
		void SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool InCoordinate();
		void SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool InDimension();
		void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool InPolygonUnshelving();
		void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsElectricalPrim();
		/// <summary>
		/// IsSaveable takes the file format version by value and answers with a one-byte bool.
		/// </summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
		uint GetHighLightColor();
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalNet();
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalComponent();
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalPolygon();
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
		/// <summary>
		/// Board origin coordinates come back as two separate 32-bit ints.
		/// </summary>
		int GetBoardOriginX();
		int GetBoardOriginY();
		[return:MarshalAs(UnmanagedType.I1)]
		bool DrawUsingViolationColor();
		[return:MarshalAs(UnmanagedType.I1)]
		bool HandleNeeded();
		void CreateHandle();
		void DestroyHandle();
		void ResetUniqueIds();
		void ResetGuids();
		/// <summary>
		/// SetState_Preview takes eight by-value arguments of mixed widths: a one-byte bool, a uint
		/// color, a float opacity, two ints and three floats. They are passed positionally, so
		/// reordering argSX, argSY and argSZ would compile but swap their meaning.
		/// </summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
		void GatherConnectedNets([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
		void SwapAssemblyTestPoint();
		void SwapFabricationTestPoint();
		void SwapTenting();
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsEqualTo([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return:MarshalAs(UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();
		[return:MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerSet GetForbiddenLayers();
		RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
		/// <summary>
		/// TryReplaceLayerByLayer takes the board first and the map second, the reverse of the two
		/// TryReplaceLayerByKind methods, and unlike them it returns nothing.
		/// </summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKind([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		[return:MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKindMap([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		void TryReplaceLayerByLayer([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
		void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
		[return:MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
		[return:MarshalAs(UnmanagedType.I1)]
		bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
		void ApplyPadSpecificProperties([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsSplitPlaneRegion();
		void SetKeepoutIfPrimOnKeepOutLayer();
		[return:MarshalAs(UnmanagedType.BStr)]
		string HelpObjectIDStrings();
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsData3DDefined();
		void NewSharedUnion();
		[return:MarshalAs(UnmanagedType.I1)]
		bool NeedsToProcessSharedUnion();
		/// <summary>
		/// ExpandPrimitive receives a procedure interface from the caller and returns nothing.
		/// </summary>
		void ExpandPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		void HandleBeforeClear();
		void HandleClear();
		/// <summary>
		/// The rule is exchanged as a primitive interface, while GetRuleKind returns only its kind
		/// value.
		/// </summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetRule();
		void SetRule([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);
		RT_PCB.TRuleKind GetRuleKind();
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Name();
		void SetProperty_Name([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
		/// <summary>
		/// The violation-specific slots begin around here and run to the end of the declaration.
		/// </summary>
		void DoCrossProbe();
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsCustomDrawViolation();
		/// <summary>
		/// Takes a group highlight manager and a one-byte masking flag.
		/// </summary>
		void Highlight_IAbstractViolationImplementation([In] [MarshalAs(UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [In] [MarshalAs(UnmanagedType.I1)] bool argMasking);
		void MakeViolationLayerCurrent();
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsForAnyRuleKindInSet([In] ref RT_PCB.TRuleSet argRuleKindSet);
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);
		/// <summary>
		/// GetOriginalPrimitive maps a related primitive to another primitive interface, which may
		/// be null.
		/// </summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
		/// <summary>
		/// ClearAndRemoveLinkFromRelatedPrimitive, UnlinkPrimitive and LinkToPrimitive each take
		/// one primitive and occupy separate slots in this order.
		/// </summary>
		void ClearAndRemoveLinkFromRelatedPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void UnlinkPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void LinkToPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void FillHighlightParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// The rule and both primitives share one interface type, so passing them in the wrong
		/// order compiles. Position alone tells argRule, argP1 and argP2 apart.
		/// </summary>
		void InitAfterCreation_IViolationImplementation([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		/// <summary>
		/// GetPrimitive1 and GetPrimitive2 are distinct slots from GetState_Primitive1 and
		/// GetState_Primitive2 further down, even though they share a return type.
		/// </summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
		void SetPrimitive1([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
		void SetPrimitive2([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
		/// <summary>
		/// The custom rect getter and setter are separated by GetInvolvedPrims, and that
		/// interleaving is part of the slot layout.
		/// </summary>
		RT_PCB.TCoordRectWrapper GetCustomRect();
		[return:MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
		void SetCustomRect([In] RT_PCB.TCoordRectWrapper argValue);
		/// <summary>
		/// Waivability and waived state are one-byte bools, while GetWaivedInfo and SetWaivedInfo
		/// exchange an interface.
		/// </summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetIsWaiveable();
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetIsWaived();
		uint GetViolationColor();
		[return:MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
		void SetWaivedInfo([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo);
		void SetState_Description([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_Description();
		/// <summary>
		/// Both sub-polygon indices are signed 32-bit ints, with getters before setters.
		/// </summary>
		int GetSubPolyIndex1();
		int GetSubPolyIndex2();
		void SetSubPolyIndex1(int argValue);
		void SetSubPolyIndex2(int argValue);
		void Init_IViolationImplementation();
		void UpdateDisplayForAssociatedPrimitives();
		/// <summary>
		/// Takes two primitive interfaces of the same type, so their order at the call site decides
		/// which is which.
		/// </summary>
		void UpdateDisplayForAssociatedPrimitivesWithParams([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsViolationUnary();
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_SpecificDetailsString();
		void DoHighlight();
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetPrimitiveDescription([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetPrimitiveKindDescription([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void RemovePrimitiveFromViolation([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
		[return:MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsValid();
		/// <summary>
		/// The other violation is passed through the generic violation interface rather than this
		/// one.
		/// </summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsTheSameViolation([In] [MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);
		void ReplacePrimitive1([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void ReplacePrimitive2([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void AddInvolvedPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsDirectlyConnectedPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		/// <summary>
		/// GetBoundingRect and SetBoundingRect occupy the last two slots. A slot added after them
		/// leaves every earlier position intact, whereas one added anywhere above shifts everything
		/// that follows.
		/// </summary>
		RT_PCB.TCoordRectWrapper GetBoundingRect();
		void SetBoundingRect([In] RT_PCB.TCoordRectWrapper argValue);
	}
}
