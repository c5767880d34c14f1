#pragma warning disable 105, 108, 114
using System;
using System.Runtime.InteropServices;
using Melnotro.Edp.Classes;


using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Interfaces;
using PCBDataModel.Interfaces.Primitive;


using PCBDataModel.Interfaces.GeometricPrimitive;



namespace ZAxisClearanceViolation_intf
{
	/// <summary>
	/// The GUID is the interface identifier that COM QueryInterface matches on. A caller built
	/// against this value gets E_NOINTERFACE if it changes. Under COM rules, a published interface
	/// whose slots change needs a new identifier.
	/// </summary>
	[Guid("c7450a95-f6f6-5d47-ab0d-d6e9366ac201")]
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IZAxisClearanceViolationImplementation: global::ClearanceViolation_intf.IClearanceViolationImplementation, global::BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation, global::BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation, global::GenericViolation_intf.IViolationImplementation, global::AbstractViolation_intf.IAbstractViolationImplementation, global::Datalib0_intf.IPrimitiveImplementation, global::ContainedObject_intf.IContainedObjectImplementation, global::BaseImplementation_intf.IBaseImplementation
	{
		/// <summary>
		/// nint is pointer-sized: 4 bytes in a 32-bit process and 8 in a 64-bit one. Storing these
		/// handle values in an int would truncate them on 64-bit.
		/// </summary>
		nint GetOrCreateNativeWrapper();
		void SetNativeWrapper(nint argValue);

		/// <summary>
		/// UnmanagedType.Interface on an object return passes a raw IUnknown pointer. If that
		/// pointer belongs to a managed object exposed through COM, the runtime hands back the
		/// original managed object instead of a wrapper.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();
		/// <summary>
		/// The argument crosses as an IUnknown pointer. A null reference is passed as a null
		/// pointer.
		/// </summary>
		void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

		/// <summary>
		/// UnmanagedType.I1 makes the bool a single byte holding 0 or 1. Without it, COM interop
		/// would pass a 2-byte VARIANT_BOOL, and the two sides would read the flag at different
		/// widths.
		/// </summary>
		void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

		[return: MarshalAs(UnmanagedType.Interface)]
		global::ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
		/// <summary>
		/// vQuadTreeNode is carried as a pointer-sized integer, so its getter and setter must keep
		/// the full nint width.
		/// </summary>
		nint GetProperty_vQuadTreeNode();
		void SetProperty_vQuadTreeNode([In] nint argValue);

		/// <summary>
		/// Replicate and Replicate_IPrimitiveImplementation take the same argument but return
		/// different interface types. C# cannot overload on return type alone, so the second needs
		/// a different name. The copy mode enum crosses as its underlying integer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		global::ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
		/// <summary>
		/// argP is an input interface pointer. [In] covers only the pointer, so the object it
		/// points to can still be changed through its own methods.
		/// </summary>
		void CopyTo([In, MarshalAs(UnmanagedType.Interface)] global::ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
		void PushSelfOnly();
		/// <summary>
		/// PushState, PopState and ClearLastState each take their own slot. The declaration itself
		/// imposes no calling order between them.
		/// </summary>
		void PushState(RT_PCB.TCopyMode argCopyMode);
		void PopState();
		void ClearLastState();

		/// <summary>
		/// The four coordinates come back through ref int pointers, so a caller must assign the
		/// variables before the call. For example, `int lx = 0, ly = 0, hx = 0, hy = 0;` is passed
		/// and then holds the values written by the implementation.
		/// </summary>
		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		/// <summary>
		/// This returns the rectangle as a struct by value instead of through four refs. The
		/// struct's layout must match the layout the implementer uses.
		/// </summary>
		RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
		/// <summary>
		/// The parameterless InitAfterCreation and the overload taking a data-model primitive
		/// occupy two separate slots in this order. COM has no overloading, and type-library export
		/// gives the later overload a decorated name.
		/// </summary>
		void InitAfterCreation();
		void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

		[return: MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
		void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// System.Guid crosses as a 16-byte struct by value, both in GetGuid's result and in
		/// SetGuid's argument.
		/// </summary>
		System.Guid GetGuid();
		void SetGuid([In] System.Guid argGuid);

		/// <summary>
		/// The mask widths are 16, 8 and 16 bits, matching GetBitField1, GetState_BitField2 and
		/// GetState_BitField3. A wider value must be cast down, and the cast keeps only the low
		/// bits; for example, (byte)0x1FF passes 0xFF to SetBitField2.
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
		/// The getters for DanglingEnd1 and DanglingEnd2 come before both setters. Regrouping them
		/// into get/set pairs would reorder the vtable slots.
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

		/// <summary>
		/// The layer kind map crosses as an interface pointer, so getter and setter exchange a
		/// shared object rather than copying it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
		void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

		ushort GetBitField1();
		byte GetState_BitField2();
		ushort GetState_BitField3();
		/// <summary>
		/// IndexForSave is a signed 32-bit int, while vIndex and vTag are 16-bit unsigned values in
		/// the range 0 to 65535.
		/// </summary>
		int GetState_IndexForSave();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_InDRCCheck();
		/// <summary>
		/// LocalUniqueID is an unsigned 32-bit value, so it can hold up to 4294967295 and never
		/// appears negative to managed code.
		/// </summary>
		uint GetState_LocalUniqueID();
		ushort GetState_vIndex();
		ushort GetState_vTag();
		void SetState_IndexForSave([In] int argValue);
		void SetState_vIndex([In] ushort argValue);
		void SetState_vTag([In] ushort argValue);
		void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// Mask expansion modes cross as the enum's underlying integer. Both sides must agree on
		/// the numeric value of each member.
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
		global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

		/// <summary>
		/// This second group of mask expansion accessors has no Direct suffix, and its setters
		/// carry no [In] marker. For by-value ints and enums, [In] has no effect on marshaling, so
		/// the signatures are equivalent.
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
		/// Seven Enabled getters are followed by seven setters in the same suffix order. A new
		/// suffix would have to be added to both runs without disturbing the later slots.
		/// </summary>
		[return : MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled();
		[return : MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_Direct();
		[return : MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vNet();
		[return : MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vPolygon();
		[return : MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vComponent();
		[return : MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vCoordinate();
		[return : MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vDimension();
		void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)] bool argValue);

		[return : MarshalAs(UnmanagedType.I1)]
		bool Get_DynamicDraw();
		void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// A returned BSTR is copied into a managed string and then freed by the marshaler, so the
		/// implementer must allocate a new BSTR for each call. A null BSTR becomes a null string.
		/// </summary>
		[return : MarshalAs(UnmanagedType.BStr)]
		string GetProperty_UniqueID();
		/// <summary>
		/// For an input BSTR, the marshaler allocates the string before the call and frees it
		/// afterwards. An implementation that keeps the text must copy it.
		/// </summary>
		void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);

		[return : MarshalAs(UnmanagedType.I1)]
		bool Get_DrawAsPreview();
		void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The propagation delay crosses as an 8-byte double, both when read and when written.
		/// </summary>
		double GetState_PropagationDelay();
		void SetState_PropagationDelay([In] double argValue);

		[return : MarshalAs(UnmanagedType.I1)]
		bool GetState_IsEmbeddedComponentCavity();

		/// <summary>
		/// PadOwner is exchanged as a primitive interface pointer. A null pointer maps to and from
		/// a null reference.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
		void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

		RT_PCB.TObjectId GetInstance_ObjectID();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetQueuedForRedraw();
		void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The layer wrapper crosses by value, so the setter receives a copy and later changes to
		/// the caller's variable do not reach the object.
		/// </summary>
		RT_PCB.TV7_LayerWrapper GetInstance_Layer();
		void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

		[return : MarshalAs(UnmanagedType.I1)]
		bool GetIsModified();

		/// <summary>
		/// The DRC error colour is an unsigned 32-bit value. Its channel layout is not expressed in
		/// the signature.
		/// </summary>
		uint GetDRCErrorColor();
		RT_PCB.TDRCState GetDRCState();

		[return : MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskEnabled();
		void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return : MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualEnabled();
		void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return : MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskUsePercent();
		void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The paste mask percent is a double, while the expansion values above are ints. The two
		/// kinds of values do not share one numeric type.
		/// </summary>
		double GetState_PasteMaskPercent();
		void SetState_PasteMaskPercent([In] double argValue);
		[return : MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualUsePercent();
		void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		double GetState_PasteMaskManualPercent();
		void SetState_PasteMaskManualPercent([In] double argValue);

		[return : MarshalAs(UnmanagedType.I1)]
		bool GetOperState_IsModifying();
		void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// Selection memory flags fit in one byte, so at most eight distinct bit flags can travel
		/// through this pair.
		/// </summary>
		byte GetOperState_SelectionMemoryFlags();
		void SetOperState_SelectionMemoryFlags(byte argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
		void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
		void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// ConnectiveNode and FFPGAPin are pointer-sized like the wrapper handles, so the 32-bit
		/// versus 64-bit width rule applies to them too.
		/// </summary>
		nint GetOperState_ConnectiveNode();
		void SetOperState_ConnectiveNode(nint argValue);
		uint GetOperState_PreviewColor();
		void SetOperState_PreviewColor(uint argValue);
		/// <summary>
		/// The preview opacity is a 4-byte float, not a double. A double must be narrowed before it
		/// is passed.
		/// </summary>
		float GetOperState_PreviewOpacity();
		void SetOperState_PreviewOpacity(float argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
		void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IGroupImplementation GetOperState_vComponent();
		void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
		void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IGroupImplementation GetOperState_vDimension();
		void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
		void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
		nint GetOperState_FFPGAPin();
		void SetOperState_FFPGAPin(nint argValue);
		int GetOperState_SubPolyIndex();
		void SetOperState_SubPolyIndex(int argValue);
		/// <summary>
		/// The deletion, touch and creation timestamps are unsigned 32-bit values.
		/// </summary>
		uint GetOperState_DeletionTimestamp();
		void SetOperState_DeletionTimestamp(uint argValue);
		uint GetOperState_TouchTimestamp();
		void SetOperState_TouchTimestamp(uint argValue);

		/// <summary>
		/// The violations container crosses as an interface pointer. The setter replaces the
		/// reference the object holds; it does not copy the container's contents.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		global::AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
		void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
		void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
		void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// The VNext, VPrev and VTail getters and the 3DData getter precede the three setters. The
		/// 3DData member has no setter in this interface.
		/// </summary>
		[return : MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
		[return : MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
		[return : MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
		[return : MarshalAs(UnmanagedType.Interface)]
		global::AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
		void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
		void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
		void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IGroupImplementation GetOperState_vNet();
		void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
		int GetOperState_UnionIndex();
		void SetOperState_UnionIndex(int argValue);
		uint GetOperState_CreationTimestamp();
		void SetOperState_CreationTimestamp(uint argValue);

		/// <summary>
		/// The keepout restriction set crosses by value as a single argument.
		/// </summary>
		RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
		void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
		[return : MarshalAs(UnmanagedType.I1)]
		bool Get_KeepoutEnabled();

		/// <summary>
		/// ExpressionResults_Get hands back two one-byte booleans: its return value, and
		/// argExpressionResult written through an out pointer. A C# caller must pass an out
		/// variable even when only the return value is wanted.
		/// </summary>
		void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Clear();

		void SwapLayerPairsForCustomMaskLayers();
		/// <summary>
		/// Parameter lists are passed as input interface pointers. The implementer can still add to
		/// or read from the list through its methods, since [In] covers only the pointer.
		/// </summary>
		void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		/// <summary>
		/// Each modify method's flags are separate one-byte booleans. EndModify and CheckEndModify
		/// take their event data as a pointer-sized value rather than an object.
		/// </summary>
		void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		void EndModify([In] nint argEventData);
		void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckEndModify([In] nint argEventData);
		/// <summary>
		/// This name carries a suffix because it differs from Replicate only in its return type.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
		RT_PCB.TViewableObjectID GetState_ViewableObjectID();
		void SetState_Default();
		/// <summary>
		/// The location is available both as a struct and as separate x and y ints, with matching
		/// setters for each form.
		/// </summary>
		RT_PCB.TCoordPointWrapper GetState_Location();
		int Getstate_x();
		int Getstate_y();
		void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
		void Setstate_x(int argx);
		void Setstate_y(int argy);
		[return : MarshalAs(UnmanagedType.I1)]
		bool GetState_StrictHitTest(int argHitX, int argHitY);
		int ViolationCount();
		/// <summary>
		/// Each of these rectangle variants returns four coordinates through ref ints in low-x,
		/// low-y, high-x, high-y order. Callers must initialise all four variables before the call.
		/// </summary>
		void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		[return : MarshalAs(UnmanagedType.I1)]
		bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		[return : MarshalAs(UnmanagedType.BStr)]
		string GetState_ObjectIDString();
		/// <summary>
		/// The graphical interface argument is any COM object passed as IUnknown. Import_FromUser
		/// and Import_FromUser_Execute both return a change scope enum as its underlying integer.
		/// </summary>
		RT_PCB.TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
		void Import_FromUser_PreProcess();
		RT_PCB.TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
		void Import_FromUser_PostProcess();
		[return : MarshalAs(UnmanagedType.I1)]
		bool IsHidden();
		[return : MarshalAs(UnmanagedType.I1)]
		bool IsFreePrimitive();
		void RepositionInSpatialTree();
		[return : MarshalAs(UnmanagedType.I1)]
		bool SetState_XSizeYSize();
		void SetState_LayersUsed();
		[return : MarshalAs(UnmanagedType.I1)]
		bool IsRedundent();
		void On_RegisterWithPrimaryWarehouse();
		void On_CancelPrimaryWarehouseRegistration();
		void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
		void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
		[return : MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);
		[return : MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
		[return : MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);
		[return : MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
		[return : MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);
		[return : MarshalAs(UnmanagedType.I1)]
		bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
		[return : MarshalAs(UnmanagedType.I1)]
		bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
		[return : MarshalAs(UnmanagedType.I1)]
		bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
		[return : MarshalAs(UnmanagedType.I1)]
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
		/// Moves and rotations take integer coordinates and a double angle. The angle unit is not
		/// encoded in the signature.
		/// </summary>
		void FreeRotate(int argx, int argy);
		void MoveByXY(int argx, int argy);
		void FastMoveByXY(int argx, int argy);
		void MoveToXY(int argx, int argy);
		void SetState_RotateBy(double argRotationAngle);
		/// <summary>
		/// The swap and mirror operations take an int axis together with a mirror operation enum,
		/// both passed by value.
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
		/// The versioned import and export pairs take separate slots. Export_ToParameters_Version3
		/// alone returns a boolean, so a caller cannot treat the export members as one uniform
		/// shape.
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
		[return: MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
		void RevertPadTransformation();
		[return : MarshalAs(UnmanagedType.I1)]
		bool IsRoom();
		RT_PCB.TObjectId GetState_ObjectIdUseOwner();
		[return : MarshalAs(UnmanagedType.I1)]
		bool GetState_LockedUseOwner();
		/// <summary>
		/// Both the mask expansion query and its boolean counterpart take the layer by value.
		/// </summary>
		int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
		[return : MarshalAs(UnmanagedType.I1)]
		bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
		void NormalizeComponentRotation();
		void RemoveFromGraphicalView();
		[return : MarshalAs(UnmanagedType.I1)]
		bool HasPasteMaskExpansion();
		[return : MarshalAs(UnmanagedType.I1)]
		bool HasSolderMaskExpansion();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
		void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
		void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
		/// <summary>
		/// These calculated getters return ints or enums by value. The topology and plane connect
		/// style cross as their enums' underlying integers.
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
		/// These two members convert in opposite directions. The first takes a double percentage
		/// and returns an int expansion; the second takes an int expansion and returns a double
		/// percentage.
		/// </summary>
		int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
		double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Selected();
		/// <summary>
		/// SetProperty_Selected and SetSelectedBitField both take a one-byte boolean and occupy
		/// separate slots.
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
		/// The flag accessors from here on each use a one-byte boolean. Their getters and setters
		/// alternate, and that order defines their slots.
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
		bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
		uint GetHighLightColor();
		[return: MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IGroupImplementation GetLogicalNet();
		[return: MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IGroupImplementation GetLogicalComponent();
		[return: MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IGroupImplementation GetLogicalPolygon();
		[return: MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
		/// <summary>
		/// The board origin is returned as two separate ints rather than a point struct.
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
		/// The preview arguments cross by value as a one-byte boolean, an unsigned colour, a float
		/// opacity, two ints and three floats. Swapping two arguments of the same type would
		/// compile but pass the wrong values.
		/// </summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
		void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argNetList);
		void SwapAssemblyTestPoint();
		void SwapFabricationTestPoint();
		void SwapTenting();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerSet GetForbiddenLayers();
		RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
		void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
		void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

		[return: MarshalAs(UnmanagedType.Interface)]
		global::PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
		[return : MarshalAs(UnmanagedType.I1)]
		bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
		void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPad);
		[return : MarshalAs(UnmanagedType.I1)]
		bool IsSplitPlaneRegion();
		void SetKeepoutIfPrimOnKeepOutLayer();
		[return: MarshalAs(UnmanagedType.BStr)]
		string HelpObjectIDStrings();
		[return : MarshalAs(UnmanagedType.I1)]
		bool IsData3DDefined();
		void NewSharedUnion();
		[return: MarshalAs(UnmanagedType.I1)]
		bool NeedsToProcessSharedUnion();
		/// <summary>
		/// The procedure argument is an interface pointer that the implementer can call back
		/// through.
		/// </summary>
		void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IProcPrimitive argProc);
		void HandleBeforeClear();
		void HandleClear();
		[return: MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetRule();
		void SetRule([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argRule);
		RT_PCB.TRuleKind GetRuleKind();
		[return: MarshalAs(UnmanagedType.BStr)]
		new string GetProperty_Name();
		new void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		void DoCrossProbe();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsCustomDrawViolation();
		void Highlight_IAbstractViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] global::HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [In, MarshalAs(UnmanagedType.I1)] bool argMasking);
		void MakeViolationLayerCurrent();
		
		
		[return : MarshalAs(UnmanagedType.I1)]
		bool IsForAnyRuleKindInSet([In] ref RT_PCB.TRuleSet argRuleKindSet);
		[return : MarshalAs(UnmanagedType.I1)]
		bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);
		[return : MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
		void ClearAndRemoveLinkFromRelatedPrimitive([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void UnlinkPrimitive([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void LinkToPrimitive([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// The rule and both primitives cross as separate interface pointers, and any of them may
		/// be null at the marshaling level.
		/// </summary>
		void InitAfterCreation_IViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
		[return: MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
		void SetPrimitive1([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrim);
		void SetPrimitive2([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrim);
		/// <summary>
		/// The custom rectangle is read and written as a struct by value, so changing a returned
		/// copy does not update the object.
		/// </summary>
		RT_PCB.TCoordRectWrapper GetCustomRect();
		[return: MarshalAs(UnmanagedType.Interface)]
		global::AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
		void SetCustomRect([In] RT_PCB.TCoordRectWrapper argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsWaiveable();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsWaived();
		/// <summary>
		/// The violation colour is unsigned 32-bit, the same width as the DRC error and highlight
		/// colours.
		/// </summary>
		uint GetViolationColor();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
		/// <summary>
		/// The waived-violation info crosses as an interface pointer, so the object keeps a
		/// reference to the caller's instance.
		/// </summary>
		void SetWaivedInfo([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo);
		void SetState_Description([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_Description();
		/// <summary>
		/// Sub-polygon indexes are signed ints. A negative value is representable.
		/// </summary>
		int GetSubPolyIndex1();
		int GetSubPolyIndex2();
		void SetSubPolyIndex1(int argValue);
		void SetSubPolyIndex2(int argValue);
		void Init_IViolationImplementation();
		void UpdateDisplayForAssociatedPrimitives();
		void UpdateDisplayForAssociatedPrimitivesWithParams([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive2);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsViolationUnary();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_SpecificDetailsString();
		void DoHighlight();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetPrimitiveDescription([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetPrimitiveKindDescription([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void RemovePrimitiveFromViolation([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
		[return: MarshalAs(UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsValid();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTheSameViolation([In, MarshalAs(UnmanagedType.Interface)] global::GenericViolation_intf.IViolationImplementation argViolation);
		void ReplacePrimitive1([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void ReplacePrimitive2([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void AddInvolvedPrimitive([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsDirectlyConnectedPrimitive([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
		/// <summary>
		/// The bounding rectangle accessors and the location accessors exchange structs by value.
		/// The circle radius is a plain int.
		/// </summary>
		RT_PCB.TCoordRectWrapper GetBoundingRect();
		void SetBoundingRect([In] RT_PCB.TCoordRectWrapper argValue);
		int GetProperty_CircleRadius();
		RT_PCB.TCoordPointWrapper GetProperty_Location();
		void SetProperty_CircleRadius([In] int argValue);
		void SetProperty_Location([In] RT_PCB.TCoordPointWrapper argValue);

		/// <summary>
		/// The two clearance initializers are separate slots. The second inserts an int gap between
		/// the primitives and the points, so callers must pick the overload whose argument order
		/// matches.
		/// </summary>
		void InitAfterCreation_IClearanceViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrim1, [In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrim2, RT_PCB.TCoordPointWrapper argViolPt1, RT_PCB.TCoordPointWrapper argViolPt2, RT_PCB.TV7_LayerWrapper argViolLayer, [MarshalAs(UnmanagedType.I1)] bool argIsHoleClearanceViolation);
		void InitAfterCreation_IClearanceViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrim1, [In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrim2, int argGap, RT_PCB.TCoordPointWrapper argViolPt1, RT_PCB.TCoordPointWrapper argViolPt2, RT_PCB.TV7_LayerWrapper argViolLayer, [MarshalAs(UnmanagedType.I1)] bool argIsHoleClearanceViolation);
		/// <summary>
		/// The arrow lines come back as TCoordLine structs by value. The vertical lines come back
		/// as point-array interface pointers.
		/// </summary>
		RT_PCB.TCoordLine GetProperty_1StArrowLine();
		[return: MarshalAs(UnmanagedType.Interface)]
		global::PointArray_intf.IPointArray GetProperty_1StVLine();
		RT_PCB.TCoordLine GetProperty_2NdArrowLine();
		[return: MarshalAs(UnmanagedType.Interface)]
		global::PointArray_intf.IPointArray GetProperty_2NdVLine();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsSameNet();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsShort();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_ItemName1();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_ItemName2();
		/// <summary>
		/// Item types cross as the matrix item type enum's underlying integer, matching their
		/// setters.
		/// </summary>
		RT_PCB.TMatrixItemType GetProperty_ItemType1();
		RT_PCB.TMatrixItemType GetProperty_ItemType2();
		int GetProperty_RuleValue();
		double GetProperty_TextAngle();
		RT_PCB.TCoordPointWrapper GetProperty_TextLocation();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ValueIsIntit();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_ViolationText();
		void SetProperty_IsHoleClearanceViolation([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_IsSameNet([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_ItemName1([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		void SetProperty_ItemName2([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		void SetProperty_ItemType1([In] RT_PCB.TMatrixItemType argValue);
		void SetProperty_ItemType2([In] RT_PCB.TMatrixItemType argValue);
		void SetProperty_RuleValue([In] int argValue);
		/// <summary>
		/// The two violation points are set as separate structs by value. They are read back
		/// through GetProperty_ViolationPt1 and GetProperty_ViolationPt2.
		/// </summary>
		void SetProperty_ViolationPt1([In] RT_PCB.TCoordPointWrapper argValue);
		void SetProperty_ViolationPt2([In] RT_PCB.TCoordPointWrapper argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsHoleClearanceViolation();
		RT_PCB.TCoordPointWrapper GetProperty_ViolationPt1();
		RT_PCB.TCoordPointWrapper GetProperty_ViolationPt2();
		void SetProperty_ValueIsIntit([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The gap and the text height are plain ints with no setter in this interface.
		/// </summary>
		int GetProperty_Gap();
		int GetProperty_TextHeight();

		/// <summary>
		/// The actual clearance is a double, unlike the int gap and rule value.
		/// </summary>
		double GetState_ActualClearance();

		/// <summary>
		/// This initializer belongs to this interface alone. The 3D points and the two layers cross
		/// by value, so the object receives copies of the caller's values.
		/// </summary>
		void InitAfterCreation_IZAxisClearanceViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrim1, [In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrim2, RT_PCB.TCoordPoint3D argPoint1, RT_PCB.TCoordPoint3D argPoint2, RT_PCB.TV7_LayerWrapper argLayer1, RT_PCB.TV7_LayerWrapper argLayer2);
		/// <summary>
		/// Layer1 and Layer2 each have a getter followed by a setter, and that order fixes their
		/// slots.
		/// </summary>
		RT_PCB.TV7_LayerWrapper GetProperty_Layer1();
		void SetProperty_Layer1([In] RT_PCB.TV7_LayerWrapper argValue);
		RT_PCB.TV7_LayerWrapper GetProperty_Layer2();
		void SetProperty_Layer2([In] RT_PCB.TV7_LayerWrapper argValue);
		/// <summary>
		/// The 3D violation points are read and written as TCoordPoint3D structs by value. A
		/// returned point is a copy, and changing it does not update the object.
		/// </summary>
		RT_PCB.TCoordPoint3D GetProperty_ViolationPt3D1();
		void SetProperty_ViolationPt3D1([In] RT_PCB.TCoordPoint3D argValue);
		RT_PCB.TCoordPoint3D GetProperty_ViolationPt3D2();
		void SetProperty_ViolationPt3D2([In] RT_PCB.TCoordPoint3D argValue);
	}
}
