/*
 * Declares one COM-visible interface that exposes a hole-to-hole violation object to native
 * callers through an IUnknown-based vtable. The interface lists eight base interfaces, but COM
 * interop builds this interface's vtable only from the members declared in its own body, so every
 * inherited member is restated here in slot order. The order runs from wrapper and state
 * accessors, through primitive, violation and clearance members, to the single hole-to-hole
 * initialiser at the end. Every call crosses the interop marshaller: bools travel as single bytes,
 * strings as BSTRs, object references as interface pointers and raw native handles as IntPtr.
 */
namespace HoleToHoleViolation_intf
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// This is the IID that QueryInterface matches on, and native code binds to this value, so
	/// changing it stops existing callers from obtaining the interface even if every method stays
	/// the same. InterfaceIsIUnknown means there is no IDispatch, so calls go by vtable slot rather
	/// than by name. ComVisible(true) exposes the interface to COM whatever the assembly-wide
	/// default is.
	/// </summary>
	[Guid("58B75B0A-F692-5089-A228-99928E34342A")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComVisible(true)]
	public interface IHoleToHoleViolationImplementation : ClearanceViolation_intf.IClearanceViolationImplementation, BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation, BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation, GenericViolation_intf.IViolationImplementation, AbstractViolation_intf.IAbstractViolationImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
	{
		/// <summary>
		/// These wrapper accessors take the first slots after IUnknown's three. Because the vtable
		/// is positional, inserting, removing or reordering any member anywhere below shifts every
		/// later slot, and native callers then invoke the wrong method. The native wrapper is a
		/// bare IntPtr, so the marshaller neither reference-counts nor frees it; keeping the
		/// pointed-to object alive is up to the two sides of the call.
		/// </summary>
		IntPtr GetOrCreateNativeWrapper();
		/// <summary>
		/// No method here carries PreserveSig, so each one is expected to return an HRESULT on the
		/// native side. The marshaller turns a failing HRESULT into a managed exception, and it
		/// moves each declared return value into a hidden final out parameter.
		/// </summary>
		void SetNativeWrapper(IntPtr argValue);
		/// <summary>
		/// Interface on an object type marshals the same as IUnknown, so the result reaches native
		/// code as an IUnknown pointer with no more specific interface chosen; SetManagedWrapper
		/// below takes its argument the same way.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();
		void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);
		/// <summary>
		/// The bool is marshalled as a single byte (I1). Without the attribute, a COM interface
		/// method marshals bool as a two-byte VARIANT_BOOL, and the native side would read a value
		/// of the wrong width; every bool and Boolean in this interface carries the same attribute
		/// for that reason.
		/// </summary>
		void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
		/// <summary>
		/// The quad-tree node is passed both ways as a raw IntPtr, with no type information and no
		/// lifetime management from the marshaller.
		/// </summary>
		IntPtr GetProperty_vQuadTreeNode();
		void SetProperty_vQuadTreeNode([In] IntPtr argValue);
		/// <summary>
		/// Replicate and CopyTo share the RT_PCB.TCopyMode argument. Replicate returns a new
		/// interface pointer, while CopyTo takes its target as an [In] interface argument and
		/// returns nothing.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
		void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
		void PushSelfOnly();
		void PushState(RT_PCB.TCopyMode argCopyMode);
		void PopState();
		void ClearLastState();
		/// <summary>
		/// The four ref Int32 arguments are passed as pointers to the caller's own variables. C#
		/// therefore requires them to be assigned before the call, and the callee's writes are
		/// visible in them afterwards. Get_BoundingRectangle on the next line returns an
		/// RT_PCB.TCoordRectWrapper by value instead of writing through four pointers.
		/// </summary>
		void GetState_BoundingRectangle(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
		/// <summary>
		/// The two InitAfterCreation overloads occupy two separate, adjacent vtable slots in this
		/// order. COM has no overloading, so a native caller tells them apart only by slot
		/// position; swapping them would send calls with and without the data-model argument to the
		/// wrong entry.
		/// </summary>
		void InitAfterCreation();
		void InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
		void SetInstance_OwnerBoard([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// System.Guid is a 16-byte blittable struct, so it crosses the boundary as a plain GUID
		/// value with no conversion in either direction.
		/// </summary>
		Guid GetGuid();
		void SetGuid([In] Guid argGuid);
		/// <summary>
		/// The three bit-field setters take masks of different widths: 16, 8 and 16 bits. These
		/// match the getters GetBitField1, GetState_BitField2 and GetState_BitField3 further down.
		/// A wider value needs an explicit narrowing cast before it can be passed.
		/// </summary>
		void SetBitField1(System.UInt16 argMask);
		void SetBitField2(System.Byte argMask);
		void SetBitField3(System.UInt16 argMask);
		/// <summary>
		/// The selection-memory flag is addressed by an Int32 index in both the getter and the
		/// setter, and the bool value follows the index in the setter's argument order.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory(System.Int32 argMemoryIndex);
		void SetProperty_InSelectionMemory(System.Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsPreRoute();
		void SetProperty_IsPreRoute([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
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
		/// <summary>
		/// GetProperty_WasInBoard has no matching setter in this interface, unlike the flags on
		/// either side of it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_WasInBoard();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InBackground();
		void SetProperty_InBackground([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
		void SetState_LayerKindMap([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
		/// <summary>
		/// The bit-field getters and the vIndex and vTag accessors return unsigned types of their
		/// exact widths. A managed caller that stores a UInt32 such as GetState_LocalUniqueID in an
		/// Int32 must cast, and values above Int32.MaxValue then become negative.
		/// </summary>
		System.UInt16 GetBitField1();
		Byte GetState_BitField2();
		System.UInt16 GetState_BitField3();
		System.Int32 GetState_IndexForSave();
		[return: MarshalAs(UnmanagedType.I1)]
		System.Boolean GetState_InDRCCheck();
		System.UInt32 GetState_LocalUniqueID();
		System.UInt16 GetState_vIndex();
		System.UInt16 GetState_vTag();
		void SetState_IndexForSave([In] System.Int32 argValue);
		void SetState_vIndex([In] System.UInt16 argValue);
		void SetState_vTag([In] System.UInt16 argValue);
		void SetState_InDRCCheck([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
		/// <summary>
		/// The Direct accessors for paste and solder mask take and return the same types as the
		/// non-Direct accessors further down, an RT_PCB.TMaskExpansionMode enum and a 32-bit
		/// integer; they still have slots of their own.
		/// </summary>
		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
		void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
		System.Int32 GetState_PasteMaskManualExpansionDirect();
		void SetState_PasteMaskManualExpansionDirect([In] System.Int32 argValue);
		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
		void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
		System.Int32 GetState_SolderMaskManualExpansionDirect();
		void SetState_SolderMaskManualExpansionDirect([In] System.Int32 argValue);
		/// <summary>
		/// The data-model primitive returned here is the same interface type accepted by the
		/// InitAfterCreation overload and by Init further down.
		/// </summary>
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
		/// Getters for all seven Enabled variants come first, and the seven setters follow in the
		/// same variant order. This grouping is part of the slot layout, so a new variant added
		/// beside its partner would shift every later slot.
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
		/// Strings cross as BSTRs. For a return value, the marshaller converts the native BSTR to a
		/// managed string and frees it. For an [In] argument, it allocates a temporary BSTR and
		/// releases it after the call. A null managed string is sent as a null BSTR.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_UniqueID();
		void SetProperty_UniqueID([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DrawAsPreview();
		void Set_DrawAsPreview([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The propagation delay crosses as an unchanged 8-byte IEEE double.
		/// </summary>
		Double GetState_PropagationDelay();
		void SetState_PropagationDelay([In] Double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		System.Boolean GetState_IsEmbeddedComponentCavity();
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
		void SetState_PadOwner([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// Enum arguments and returns, such as RT_PCB.TObjectId here, travel as their underlying
		/// integer values. Changing the numeric values of an enum member therefore changes what the
		/// other side receives, even if the name stays the same.
		/// </summary>
		RT_PCB.TObjectId GetInstance_ObjectID();
		[return: MarshalAs(UnmanagedType.I1)]
		System.Boolean GetQueuedForRedraw();
		void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
		RT_PCB.TV7_LayerWrapper GetInstance_Layer();
		void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsModified();
		UInt32 GetDRCErrorColor();
		RT_PCB.TDRCState GetDRCState();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskEnabled();
		void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualEnabled();
		void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		System.Boolean GetState_PasteMaskUsePercent();
		void SetState_PasteMaskUsePercent([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
		Double GetState_PasteMaskPercent();
		void SetState_PasteMaskPercent([In] Double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		System.Boolean GetState_PasteMaskManualUsePercent();
		void SetState_PasteMaskManualUsePercent([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
		Double GetState_PasteMaskManualPercent();
		void SetState_PasteMaskManualPercent([In] Double argValue);
		/// <summary>
		/// The OperState accessors below mix several transport forms. Group and primitive
		/// references travel as interface pointers. The connective node and the FFPGA pin travel as
		/// raw IntPtr values. The preview colour and the timestamps travel as 32-bit unsigned
		/// integers, and the preview opacity as a 4-byte float.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetOperState_IsModifying();
		void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
		System.Byte GetOperState_SelectionMemoryFlags();
		void SetOperState_SelectionMemoryFlags(System.Byte argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
		void SetOperState_BackConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
		void SetOperState_ForwardConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// The connective node is a raw pointer both ways, so the marshaller does not keep alive
		/// whatever it points to.
		/// </summary>
		IntPtr GetOperState_ConnectiveNode();
		void SetOperState_ConnectiveNode(IntPtr argValue);
		System.UInt32 GetOperState_PreviewColor();
		void SetOperState_PreviewColor(System.UInt32 argValue);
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
		System.IntPtr GetOperState_FFPGAPin();
		void SetOperState_FFPGAPin(System.IntPtr argValue);
		System.Int32 GetOperState_SubPolyIndex();
		void SetOperState_SubPolyIndex(System.Int32 argValue);
		System.UInt32 GetOperState_DeletionTimestamp();
		void SetOperState_DeletionTimestamp(System.UInt32 argValue);
		System.UInt32 GetOperState_TouchTimestamp();
		void SetOperState_TouchTimestamp(System.UInt32 argValue);
		/// <summary>
		/// The violations container is exchanged as an
		/// AbstractContainer_intf.IContainerImplementation interface pointer, which is the same
		/// container type that GetInvolvedPrims returns further down.
		/// </summary>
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
		/// GetProperty_3DData sits between the V-link getters and their setters. Native callers
		/// depend on its slot position, not on how the surrounding names group.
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
		System.Int32 GetOperState_UnionIndex();
		void SetOperState_UnionIndex(System.Int32 argValue);
		System.UInt32 GetOperState_CreationTimestamp();
		void SetOperState_CreationTimestamp(System.UInt32 argValue);
		RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
		void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_KeepoutEnabled();
		/// <summary>
		/// ExpressionResults_Get returns one bool and writes a second through its out argument,
		/// each as a single byte. The out value is copied back into the caller's variable after the
		/// native call returns, and the int index comes first in both Get and Set.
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
		/// BeginModify, CancelModify and their Check variants each take one single-byte bool,
		/// EndCancelModify and CheckEndOrCancelModify take two, and EndModify and CheckEndModify
		/// instead receive their event data as a raw IntPtr whose contents the marshaller does not
		/// inspect.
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
		/// This Replicate variant has a slot separate from the Replicate above, even though it
		/// takes the same TCopyMode argument. It returns the primitive interface rather than the
		/// contained-object interface.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
		RT_PCB.TViewableObjectID GetState_ViewableObjectID();
		void SetState_Default();
		RT_PCB.TCoordPointWrapper GetState_Location();
		/// <summary>
		/// Getstate_x, Getstate_y, Setstate_x and Setstate_y keep their lower-case spelling. COM
		/// binds by slot and not by name, so renaming them on the managed side alone would not
		/// affect native callers, but reordering them would.
		/// </summary>
		int Getstate_x();
		int Getstate_y();
		void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
		void Setstate_x(int argx);
		void Setstate_y(int argy);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_StrictHitTest(int argHitX, int argHitY);
		Int32 ViolationCount();
		/// <summary>
		/// Each of these rectangle queries writes four Int32 values through ref pointers, in the
		/// order low X, low Y, high X, high Y. The OnLayer form also returns a single-byte bool and
		/// takes the layer as its first argument.
		/// </summary>
		void GetState_BoundingRectangle_ForJumping(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		void GetState_BoundingRectangleForSelection(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		void GetState_BoundingRectangleChildren(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		void GetState_BoundingRectangleForPainting(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		void GetState_BoundingRectangleWithSolderMask(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ObjectIDString();
		/// <summary>
		/// Import_FromUser and Import_FromUser_Execute take the graphical interface as an object
		/// marshalled as IUnknown and return an RT_PCB.TChangeScope enum value. PreProcess and
		/// PostProcess take no arguments.
		/// </summary>
		RT_PCB.TChangeScope Import_FromUser([In] [MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
		void Import_FromUser_PreProcess();
		RT_PCB.TChangeScope Import_FromUser_Execute([In] [MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
		void Import_FromUser_PostProcess();
		[return: MarshalAs(UnmanagedType.I1)]
		System.Boolean IsHidden();
		[return: MarshalAs(UnmanagedType.I1)]
		System.Boolean IsFreePrimitive();
		void RepositionInSpatialTree();
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean SetState_XSizeYSize();
		void SetState_LayersUsed();
		[return: MarshalAs(UnmanagedType.I1)]
		System.Boolean IsRedundent();
		void On_RegisterWithPrimaryWarehouse();
		void On_CancelPrimaryWarehouseRegistration();
		void On_RegisterWithSpatialWarehouse([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		void On_CancelSpatialWarehouseRegistration([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		/// <summary>
		/// The coordinates collection is passed by ref as an interface pointer. The callee
		/// therefore receives the address of the caller's reference and may replace it with a
		/// different object, so the caller's variable should be read again after the call rather
		/// than relying on an earlier copy.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		System.Boolean FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		[return: MarshalAs(UnmanagedType.I1)]
		System.Boolean FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
		[return: MarshalAs(UnmanagedType.I1)]
		System.Boolean FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		[return: MarshalAs(UnmanagedType.I1)]
		System.Boolean FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
		[return: MarshalAs(UnmanagedType.I1)]
		System.Boolean FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		/// <summary>
		/// The Closest and AnchorIndexToCoord queries take their inputs by value. They return
		/// results through ref Int32 pointers, together with a single-byte bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		System.Boolean ClosestHotSpot(System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argHotSpotX, ref System.Int32 argHotSpotY);
		[return: MarshalAs(UnmanagedType.I1)]
		System.Boolean ClosestAnchor_Coord(System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argAnchorX, ref System.Int32 argAnchorY);
		[return: MarshalAs(UnmanagedType.I1)]
		System.Boolean ClosestAnchor_Index(System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argAnchorIndex);
		[return: MarshalAs(UnmanagedType.I1)]
		System.Boolean AnchorIndexToCoord(System.Int32 argAnchorIndex, ref System.Int32 argAnchorX, ref System.Int32 argAnchorY);
		void HighLight();
		void ConnectivelyInValidate();
		void HideNetConnects();
		void ShowNetConnects();
		void HideNetJumpers();
		void ShowNetJumpers();
		[return: MarshalAs(UnmanagedType.I1)]
		bool SetState_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrepareForParametricPlacement([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// The move and rotate calls take board coordinates as 32-bit ints. Rotation angles are
		/// passed as 8-byte doubles.
		/// </summary>
		void FreeRotate(int argx, int argy);
		void MoveByXY(int argx, int argy);
		void FastMoveByXY(int argx, int argy);
		void MoveToXY(int argx, int argy);
		void SetState_RotateBy(System.Double argRotationAngle);
		/// <summary>
		/// SetState_SwapToOtherSide and SetState_Mirror have identical signatures, an int axis
		/// followed by an RT_PCB.TMirrorOperation enum value. The compiler cannot catch a call that
		/// goes to the wrong one of the two.
		/// </summary>
		void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
		void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
		void SetState_SwapLayerPairs();
		void SetState_RotateAroundXY(int argx, int argy, System.Double argRotationAngle);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_DragTest(int argPntX, int argPntY);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_Identifier();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DescriptorString();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DetailString();
		[return: MarshalAs(UnmanagedType.BStr)]
		System.String GetState_Handle();
		[return: MarshalAs(UnmanagedType.I1)]
		bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
		void ResetIndex();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ShortDescriptorString();
		/// <summary>
		/// The versioned import and export methods each take an RT_ParameterList.IParameterList
		/// interface. Only Export_ToParameters_Version3 returns a bool; the other exporters return
		/// nothing. The Version3 pair also sits after RequiredParamterSpace rather than beside the
		/// other versions.
		/// </summary>
		void Import_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		System.Int32 RequiredParamterSpace();
		void Import_FromParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Export_ToParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// ApplyPadTransformation takes a single-byte bool and returns a primitive interface
		/// pointer. RevertPadTransformation takes no arguments.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] System.Boolean argAplyExtendData);
		void RevertPadTransformation();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRoom();
		RT_PCB.TObjectId GetState_ObjectIdUseOwner();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_LockedUseOwner();
		/// <summary>
		/// The layer is passed by value as an RT_PCB.TV7_LayerWrapper, both here and in
		/// HasMaskExpansion. MaskExpansion returns the value as an int.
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
		/// GetTouchingTracksArcs takes the container to fill as an [In] interface pointer, followed
		/// by two separate single-byte bools. Passing the two bools in the wrong order compiles
		/// without complaint.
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
		/// These two conversions run in opposite directions. The first takes a double percentage
		/// and returns an int expansion, and the second takes an int expansion and returns a double
		/// percentage. Both take the layer first.
		/// </summary>
		int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
		double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Selected();
		/// <summary>
		/// SetProperty_Selected and SetSelectedBitField have the same single-bool signature but
		/// separate slots.
		/// </summary>
		void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
		void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool DisplayOnHiddenLayers();
		/// <summary>
		/// Each flag below has a single-byte bool getter, and most have a matching setter. IsGroup,
		/// IsSmartUnion and IsElectricalPrim have getters only.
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
		/// The required file-format version is an RT_PCB.TAdvPCBFileFormatVersion enum value and
		/// crosses as its underlying integer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
		/// <summary>
		/// The highlight colour, like the DRC error colour and the violation colour elsewhere in
		/// this interface, is returned as a 32-bit unsigned integer.
		/// </summary>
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
		/// Arguments are positional on the native side. The three trailing floats argSX, argSY and
		/// argSZ share a type, so swapping two of them at a call site would compile unnoticed. The
		/// colour is a uint and the opacity is a float.
		/// </summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
		void GatherConnectedNets([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
		void SwapAssemblyTestPoint();
		void SwapFabricationTestPoint();
		void SwapTenting();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEqualTo([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerSet GetForbiddenLayers();
		RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
		/// <summary>
		/// TryReplaceLayerByKind and TryReplaceLayerByKindMap return a single-byte bool.
		/// TryReplaceLayerByLayer returns nothing and takes the board before the layer map, the
		/// reverse of the other two.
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
		/// <summary>
		/// The processing callback arrives as a Datalib0_intf.IProcPrimitive interface pointer.
		/// </summary>
		void ExpandPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		void HandleBeforeClear();
		void HandleClear();
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetRule();
		void SetRule([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);
		RT_PCB.TRuleKind GetRuleKind();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Name();
		void SetProperty_Name([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
		void DoCrossProbe();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsCustomDrawViolation();
		/// <summary>
		/// The interface-name suffix keeps this restated Highlight member distinct within the
		/// single flat declaration. The bool argument is a single byte.
		/// </summary>
		void Highlight_IAbstractViolationImplementation([In] [MarshalAs(UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [In] [MarshalAs(UnmanagedType.I1)] bool argMasking);
		void MakeViolationLayerCurrent();
		/// <summary>
		/// The rule set is passed by reference with [In]. The native side receives a pointer to the
		/// caller's value, but the marshaller does not copy any changes back to the caller.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsForAnyRuleKindInSet([In] ref RT_PCB.TRuleSet argRuleKindSet);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
		void ClearAndRemoveLinkFromRelatedPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void UnlinkPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void LinkToPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void FillHighlightParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// The interface-name suffix separates this initialiser from the InitAfterCreation
		/// overloads above and from the other suffixed initialisers below, since all of them now
		/// share one flat declaration. It takes the rule followed by two primitives.
		/// </summary>
		void InitAfterCreation_IViolationImplementation([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
		void SetPrimitive1([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
		void SetPrimitive2([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
		RT_PCB.TCoordRectWrapper GetCustomRect();
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
		void SetCustomRect([In] RT_PCB.TCoordRectWrapper argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsWaiveable();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsWaived();
		uint GetViolationColor();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
		void SetWaivedInfo([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo);
		void SetState_Description([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_Description();
		/// <summary>
		/// The two sub-polygon indices are plain ints with separate getters and setters, apart from
		/// the single OperState_SubPolyIndex accessor above.
		/// </summary>
		int GetSubPolyIndex1();
		int GetSubPolyIndex2();
		void SetSubPolyIndex1(int argValue);
		void SetSubPolyIndex2(int argValue);
		void Init_IViolationImplementation();
		void UpdateDisplayForAssociatedPrimitives();
		void UpdateDisplayForAssociatedPrimitivesWithParams([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsViolationUnary();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_SpecificDetailsString();
		void DoHighlight();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetPrimitiveDescription([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetPrimitiveKindDescription([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		/// <summary>
		/// RemovePrimitiveFromViolation, ReplacePrimitive1, ReplacePrimitive2, AddInvolvedPrimitive
		/// and IsDirectlyConnectedPrimitive each take one primitive as an [In] interface pointer.
		/// </summary>
		void RemovePrimitiveFromViolation([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsValid();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTheSameViolation([In] [MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);
		void ReplacePrimitive1([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void ReplacePrimitive2([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void AddInvolvedPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsDirectlyConnectedPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		/// <summary>
		/// The bounding rect, the location and the custom rect above are exchanged as wrapper
		/// structs by value, not through ref pointers like the GetState_BoundingRectangle family.
		/// </summary>
		RT_PCB.TCoordRectWrapper GetBoundingRect();
		void SetBoundingRect([In] RT_PCB.TCoordRectWrapper argValue);
		int GetProperty_CircleRadius();
		RT_PCB.TCoordPointWrapper GetProperty_Location();
		void SetProperty_CircleRadius([In] int argValue);
		void SetProperty_Location([In] RT_PCB.TCoordPointWrapper argValue);
		/// <summary>
		/// These two overloads share a name and differ only by the Int32 argGap inserted after
		/// argPrim2. Each overload gets its own slot in this order, and both end with a single-byte
		/// bool.
		/// </summary>
		void InitAfterCreation_IClearanceViolationImplementation([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2, RT_PCB.TCoordPointWrapper argViolPt1, RT_PCB.TCoordPointWrapper argViolPt2, RT_PCB.TV7_LayerWrapper argViolLayer, [MarshalAs(UnmanagedType.I1)] bool argIsHoleClearanceViolation);
		void InitAfterCreation_IClearanceViolationImplementation([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2, Int32 argGap, RT_PCB.TCoordPointWrapper argViolPt1, RT_PCB.TCoordPointWrapper argViolPt2, RT_PCB.TV7_LayerWrapper argViolLayer, [MarshalAs(UnmanagedType.I1)] bool argIsHoleClearanceViolation);
		/// <summary>
		/// The arrow lines are returned by value as RT_PCB.TCoordLine, while the V-lines are
		/// returned as PointArray_intf.IPointArray interface pointers.
		/// </summary>
		RT_PCB.TCoordLine GetProperty_1StArrowLine();
		[return: MarshalAs(UnmanagedType.Interface)]
		PointArray_intf.IPointArray GetProperty_1StVLine();
		RT_PCB.TCoordLine GetProperty_2NdArrowLine();
		[return: MarshalAs(UnmanagedType.Interface)]
		PointArray_intf.IPointArray GetProperty_2NdVLine();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsSameNet();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsShort();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_ItemName1();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_ItemName2();
		/// <summary>
		/// The item types are RT_PCB.TMatrixItemType enum values, and the rule value is an Int32.
		/// The text angle is a double and the text location is a point wrapper.
		/// </summary>
		RT_PCB.TMatrixItemType GetProperty_ItemType1();
		RT_PCB.TMatrixItemType GetProperty_ItemType2();
		Int32 GetProperty_RuleValue();
		Double GetProperty_TextAngle();
		RT_PCB.TCoordPointWrapper GetProperty_TextLocation();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ValueIsIntit();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_ViolationText();
		/// <summary>
		/// The hole-clearance setter sits here, well before its getter. Both slots must keep these
		/// separate positions.
		/// </summary>
		void SetProperty_IsHoleClearanceViolation([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_IsSameNet([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_ItemName1([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
		void SetProperty_ItemName2([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
		void SetProperty_ItemType1([In] RT_PCB.TMatrixItemType argValue);
		void SetProperty_ItemType2([In] RT_PCB.TMatrixItemType argValue);
		void SetProperty_RuleValue([In] Int32 argValue);
		void SetProperty_ViolationPt1([In] RT_PCB.TCoordPointWrapper argValue);
		void SetProperty_ViolationPt2([In] RT_PCB.TCoordPointWrapper argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsHoleClearanceViolation();
		RT_PCB.TCoordPointWrapper GetProperty_ViolationPt1();
		RT_PCB.TCoordPointWrapper GetProperty_ViolationPt2();
		void SetProperty_ValueIsIntit([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The gap is exchanged as an Int32, while the actual clearance is a double. A caller
		/// comparing the two must convert one of them.
		/// </summary>
		Int32 GetProperty_Gap();
		Int32 GetProperty_TextHeight();
		Double GetState_ActualClearance();
		/// <summary>
		/// This is the last slot in the vtable, and it is the only member named for this
		/// interface's own type. Anything added to the interface must go after it so that earlier
		/// slots keep their positions. It takes the same three interface arguments as
		/// InitAfterCreation_IViolationImplementation: a rule and two primitives.
		/// </summary>
		void InitAfterCreation_IHoleToHoleViolationImplementation([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
	}
}
