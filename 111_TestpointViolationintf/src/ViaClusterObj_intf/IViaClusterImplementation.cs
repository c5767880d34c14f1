/*
 * Declares one COM-visible, IUnknown-based interface, and the CLR's COM marshaller turns each
 * member into a vtable slot that native and managed code call across. The interface carries no
 * state of its own. Every argument and return value crosses the boundary under the MarshalAs rules
 * written on it: one-byte booleans, BSTR strings, COM interface pointers, raw pointer-sized
 * integers and plain blittable numbers. The members cover wrapper handles, saved state, geometry
 * and bounding rectangles, mask and flag settings, links to owning groups, parameter import and
 * export, modify bracketing, and group-level registration and iteration.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

#pragma warning disable 1591

namespace ViaClusterObj_intf 
{

	#region IViaClusterImplementation Interface
	/// <summary>
	/// ComVisible exposes the interface to COM, and InterfaceIsIUnknown makes it a pure vtable
	/// interface with no IDispatch late binding. Slots follow QueryInterface, AddRef and Release in
	/// the order the members are declared here, and the Guid is the IID that callers query for.
	/// Reordering, inserting or removing a member, or changing the Guid, shifts or invalidates
	/// slots for binary callers built against the current layout. The CLR does not place members of
	/// the listed base interfaces in this vtable, so any slot that must be reachable through this
	/// IID has to be declared here.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("08180904-0702-58cb-978c-5b3d1773a723")]
	public interface IViaClusterImplementation : Datalib0_intf.IGroupImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
	{
		/// <summary>
		/// IntPtr is marshalled as a plain pointer-sized integer, so no AddRef, Release or freeing
		/// happens on either side. A zero value comes through as IntPtr.Zero. Because no method
		/// here carries PreserveSig, each one is seen natively as returning an HRESULT with its C#
		/// return value moved to a trailing out parameter, and a failing HRESULT surfaces in
		/// managed code as an exception.
		/// </summary>
		IntPtr GetOrCreateNativeWrapper();
		void SetNativeWrapper ( IntPtr argValue);
		/// <summary>
		/// The returned object travels as a reference-counted COM interface pointer. A managed
		/// object is handed out through a COM-callable wrapper, and a native object comes back
		/// wrapped in a runtime-callable wrapper. A null reference crosses as a null pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] object GetOrCreateManagedWrapper();
		void SetManagedWrapper ( [In][MarshalAs(UnmanagedType.Interface)] object argValue);
		/// <summary>
		/// UnmanagedType.I1 sends the flag as one byte (0 for false, non-zero for true). Without
		/// it, a bool on a COM interface would default to a two-byte VARIANT_BOOL, and the slot's
		/// native signature would no longer match.
		/// </summary>
		void DoDispose ( [MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
		/// <summary>
		/// The returned pointer is typed as the contained-object interface rather than this one, so
		/// a caller needing via-cluster members must query for this IID on the result.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
		IntPtr GetProperty_vQuadTreeNode();
		void SetProperty_vQuadTreeNode ( [In] IntPtr argValue);
		/// <summary>
		/// The copy-mode enum crosses by value as its underlying integer. The result is typed as
		/// the contained-object interface, while Replicate_IPrimitiveImplementation further down
		/// takes the same argument but returns the primitive interface type.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation Replicate ( RT_PCB.TCopyMode argCopyMode);
		/// <summary>
		/// [In] controls only the direction in which the pointer is marshalled. The callee still
		/// receives a live reference to argP's object and can change that object.
		/// </summary>
		void CopyTo ( [In][MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
		void PushSelfOnly();
		void PushState ( RT_PCB.TCopyMode argCopyMode);
		void PopState();
		void ClearLastState();
		/// <summary>
		/// The four ref arguments cross as pointers to 32-bit integers, so the callee can both read
		/// and overwrite them. C# requires each one to be definitely assigned before the call, even
		/// if only as a placeholder such as 0.
		/// </summary>
		void GetState_BoundingRectangle ( ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		/// <summary>
		/// The wrapper struct is returned by value. Under the HRESULT signature transformation,
		/// natively it becomes a trailing out-pointer to the struct.
		/// </summary>
		RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
		void InitAfterCreation();
		/// <summary>
		/// COM has no overloading, so this second InitAfterCreation occupies its own slot
		/// immediately after the parameterless one. Type library export gives it a suffixed name
		/// such as InitAfterCreation_2, and native callers must bind by slot or by that exported
		/// name.
		/// </summary>
		void InitAfterCreation ( [In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
		void SetInstance_OwnerBoard ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// Guid is a 16-byte value type, blittable, and passed by value in both directions with no
		/// allocation.
		/// </summary>
		Guid GetGuid();
		void SetGuid ( [In] Guid argGuid);
		/// <summary>
		/// The three bit-field setters take different widths (16, 8 and 16 bits), and the getters
		/// further down return the same widths. A mask wider than its field cannot be passed: for
		/// example, 0x1FF does not fit the byte taken by SetBitField2 and has to be cast, which
		/// drops the top bit and leaves 0xFF.
		/// </summary>
		void SetBitField1 ( UInt16 argMask);
		void SetBitField2 ( byte argMask);
		void SetBitField3 ( UInt16 argMask);
		/// <summary>
		/// The selection-memory index is a signed 32-bit value with no range stated here, so a
		/// negative or oversized index reaches the implementation unchanged.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_InSelectionMemory ( Int32 argMemoryIndex);
		void SetProperty_InSelectionMemory ( Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_IsPreRoute();
		void SetProperty_IsPreRoute ( [In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_DanglingEnd1();
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_DanglingEnd2();
		void SetProperty_DanglingEnd1 ( [In][MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_DanglingEnd2 ( [In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_ForceHollowDashedDraw();
		void SetProperty_ForceHollowDashedDraw ( [In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_ForceHollowHatchedDraw();
		void SetProperty_ForceHollowHatchedDraw ( [In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_WasInBoard();
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_InBackground();
		void SetProperty_InBackground ( [In][MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The layer-kind map crosses as an interface pointer in both directions. The getter's
		/// pointer is reference-counted through the wrapper, so holding it keeps the map object
		/// alive.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
		void SetState_LayerKindMap ( [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
		UInt16 GetBitField1();
		byte GetState_BitField2();
		UInt16 GetState_BitField3();
		/// <summary>
		/// Save index and vIndex/vTag use different widths. IndexForSave is signed 32-bit, while
		/// vIndex and vTag are unsigned 16-bit and limited to 0–65535. A larger value must be
		/// narrowed before calling SetState_vIndex or SetState_vTag, for example 70000 becomes
		/// 4464.
		/// </summary>
		Int32 GetState_IndexForSave();
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_InDRCCheck();
		UInt32 GetState_LocalUniqueID();
		UInt16 GetState_vIndex();
		UInt16 GetState_vTag();
		void SetState_IndexForSave ( [In] Int32 argValue);
		void SetState_vIndex ( [In] UInt16 argValue);
		void SetState_vTag ( [In] UInt16 argValue);
		void SetState_InDRCCheck ( [In][MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The *Direct mask getters and setters have slots separate from the non-Direct ones
		/// declared below with the same value types. A caller choosing between them is choosing a
		/// distinct slot, not an alias.
		/// </summary>
		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
		void SetState_PasteMaskExpansionModeDirect ( [In] RT_PCB.TMaskExpansionMode argValue);
		Int32 GetState_PasteMaskManualExpansionDirect();
		void SetState_PasteMaskManualExpansionDirect ( [In] Int32 argValue);
		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
		void SetState_SolderMaskExpansionModeDirect ( [In] RT_PCB.TMaskExpansionMode argValue);
		Int32 GetState_SolderMaskManualExpansionDirect();
		void SetState_SolderMaskManualExpansionDirect ( [In] Int32 argValue);
		[return: MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
		/// <summary>
		/// PasteMaskExpansion and SolderMaskExpansion, together with their Manual variants, are
		/// signed 32-bit, so negative expansion values pass through unchanged. The Mode members use
		/// the RT_PCB mask-expansion enum.
		/// </summary>
		Int32 GetState_PasteMaskExpansion();
		Int32 GetState_PasteMaskManualExpansion();
		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
		Int32 GetState_SolderMaskExpansion();
		Int32 GetState_SolderMaskManualExpansion();
		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
		void SetState_PasteMaskExpansion ( Int32 argValue);
		void SetState_PasteMaskManualExpansion ( Int32 argValue);
		void SetState_PasteMaskExpansionMode ( RT_PCB.TMaskExpansionMode argValue);
		void SetState_SolderMaskExpansion ( Int32 argValue);
		void SetState_SolderMaskManualExpansion ( Int32 argValue);
		void SetState_SolderMaskExpansionMode ( RT_PCB.TMaskExpansionMode argValue);
		/// <summary>
		/// Enabled has one general getter/setter pair, a Direct pair and five v-prefixed pairs,
		/// each with its own slot. Getters are grouped before setters, and that grouping is part of
		/// the slot layout.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled();
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled_Direct();
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled_vNet();
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled_vPolygon();
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled_vComponent();
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled_vCoordinate();
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled_vDimension();
		void SetProperty_Enabled ( [In][MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_Direct ( [In][MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vNet ( [In][MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vPolygon ( [In][MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vComponent ( [In][MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vCoordinate ( [In][MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vDimension ( [In][MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// DynamicDraw and DrawAsPreview use the bare Get_/Set_ prefix rather than
		/// GetProperty_/SetProperty_. Their slots still follow declaration order like every other
		/// member.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool Get_DynamicDraw();
		void Set_DynamicDraw ( [In][MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// UniqueID crosses as a BSTR. For the returned string, the marshaller builds a managed
		/// string and frees the native BSTR. For the setter, it allocates a temporary BSTR for the
		/// duration of the call. A null string crosses as a null BSTR.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)] string GetProperty_UniqueID();
		void SetProperty_UniqueID ( [In][MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.I1)] bool Get_DrawAsPreview();
		void Set_DrawAsPreview ( [In][MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// PropagationDelay is a 64-bit double in both directions. It is the only state value here
		/// of that type apart from the paste-mask percentages and PatternAngle.
		/// </summary>
		double GetState_PropagationDelay();
		void SetState_PropagationDelay ( [In] double argValue);
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_IsEmbeddedComponentCavity();
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
		void SetState_PadOwner ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		RT_PCB.TObjectId GetInstance_ObjectID();
		[return: MarshalAs(UnmanagedType.I1)] bool GetQueuedForRedraw();
		void SetQueuedForRedraw ( [MarshalAs(UnmanagedType.I1)] bool argValue);
		RT_PCB.TV7_LayerWrapper GetInstance_Layer();
		void SetInstance_Layer ( RT_PCB.TV7_LayerWrapper argValue);
		[return: MarshalAs(UnmanagedType.I1)] bool GetIsModified();
		/// <summary>
		/// The DRC error colour is an unsigned 32-bit value passed as-is. No colour conversion
		/// happens in the marshalling.
		/// </summary>
		UInt32 GetDRCErrorColor();
		RT_PCB.TDRCState GetDRCState();
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_PasteMaskEnabled();
		void SetState_PasteMaskEnabled ( [MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_PasteMaskManualEnabled();
		void SetState_PasteMaskManualEnabled ( [MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_PasteMaskUsePercent();
		void SetState_PasteMaskUsePercent ( [In][MarshalAs(UnmanagedType.I1)] bool argValue);
		double GetState_PasteMaskPercent();
		void SetState_PasteMaskPercent ( [In] double argValue);
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_PasteMaskManualUsePercent();
		void SetState_PasteMaskManualUsePercent ( [In][MarshalAs(UnmanagedType.I1)] bool argValue);
		double GetState_PasteMaskManualPercent();
		void SetState_PasteMaskManualPercent ( [In] double argValue);
		[return: MarshalAs(UnmanagedType.I1)] bool GetOperState_IsModifying();
		void SetOperState_IsModifying ( [MarshalAs(UnmanagedType.I1)] bool argValue);
		byte GetOperState_SelectionMemoryFlags();
		void SetOperState_SelectionMemoryFlags ( byte argValue);
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
		void SetOperState_BackConnectedPrim ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
		void SetOperState_ForwardConnectedPrim ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// ConnectiveNode, like vQuadTreeNode and FFPGAPin, is a raw pointer-sized value. Storing
		/// one through its setter copies only the address, and the pointed-to memory is neither
		/// kept alive nor released by this call.
		/// </summary>
		IntPtr GetOperState_ConnectiveNode();
		void SetOperState_ConnectiveNode ( IntPtr argValue);
		UInt32 GetOperState_PreviewColor();
		void SetOperState_PreviewColor ( UInt32 argValue);
		/// <summary>
		/// Preview opacity is a 32-bit float, unlike the doubles used elsewhere in this interface.
		/// Passing a double requires an explicit cast that may lose precision.
		/// </summary>
		float GetOperState_PreviewOpacity();
		void SetOperState_PreviewOpacity ( float argValue);
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
		void SetOperState_vPolygon ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vComponent();
		void SetOperState_vComponent ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
		void SetOperState_vCoordinate ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vDimension();
		void SetOperState_vDimension ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
		void SetOperState_vLibComponent ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		IntPtr GetOperState_FFPGAPin();
		void SetOperState_FFPGAPin ( IntPtr argValue);
		Int32 GetOperState_SubPolyIndex();
		void SetOperState_SubPolyIndex ( Int32 argValue);
		/// <summary>
		/// The three timestamps (deletion, touch and creation) are unsigned 32-bit. Arithmetic on
		/// them wraps after 4294967295, for example 4294967295 + 1 gives 0 in unchecked code.
		/// </summary>
		UInt32 GetOperState_DeletionTimestamp();
		void SetOperState_DeletionTimestamp ( UInt32 argValue);
		UInt32 GetOperState_TouchTimestamp();
		void SetOperState_TouchTimestamp ( UInt32 argValue);
		/// <summary>
		/// The violations container crosses as an interface pointer. A null pointer is a legal
		/// value for the marshaller, so callers of the getter must handle a null reference.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
		void SetOperState_Violations ( [In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
		void SetOperState_vSharedUnion ( [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
		void SetOperState_SharedUnionOwner ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// The VNext, VPrev and VTail getters are declared together, then the 3D-data getter, then
		/// the three setters. That interleaving is part of the vtable layout.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
		[return: MarshalAs(UnmanagedType.Interface)] AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
		void SetProperty_VNext ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		void SetProperty_VPrev ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		void SetProperty_VTail ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vNet();
		void SetOperState_vNet ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		Int32 GetOperState_UnionIndex();
		void SetOperState_UnionIndex ( Int32 argValue);
		UInt32 GetOperState_CreationTimestamp();
		void SetOperState_CreationTimestamp ( UInt32 argValue);
		RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
		void SetProperty_KeepoutRestrictions ( [In] RT_PCB.TKeepoutRestrictionsSet argValue);
		[return: MarshalAs(UnmanagedType.I1)] bool Get_KeepoutEnabled();
		/// <summary>
		/// The expression index is a signed 32-bit value passed unchecked. The result flag is sent
		/// as a single byte.
		/// </summary>
		void ExpressionResults_Set ( Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
		/// <summary>
		/// Two separate boolean outputs come back: the one-byte return value and the one-byte out
		/// argument. The out value is meaningful only as far as the return value reports it. C#
		/// requires the callee to assign the out argument before returning.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool ExpressionResults_Get ( Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
		/// <summary>
		/// Clear reports its outcome as a one-byte boolean, unlike ExpressionResults_Set, which
		/// returns nothing.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool ExpressionResults_Clear();
		void SwapLayerPairsForCustomMaskLayers();
		void Export_ToParameters_CustomPadShape ( [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_CustomPadShape ( [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Init ( [In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		/// <summary>
		/// The modify members take flags whose names match PushState and PopState declared above.
		/// BeginModify and CheckBeginModify take a push flag, CancelModify and CheckCancelModify a
		/// pop flag, and the EndCancel pair takes both a finish flag and a pop flag.
		/// </summary>
		void BeginModify ( [In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		/// <summary>
		/// nint is the C# alias for IntPtr. The event data crosses as a raw pointer-sized value: 4
		/// bytes in a 32-bit process and 8 in a 64-bit one, with no ownership transfer.
		/// </summary>
		void EndModify ( [In] nint argEventData);
		void CancelModify ( [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void EndCancelModify ( [In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckBeginModify ( [In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		void CheckCancelModify ( [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckEndOrCancelModify ( [In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckEndModify ( [In] nint argEventData);
		/// <summary>
		/// This Replicate variant returns the primitive interface type rather than the
		/// contained-object type, and has its own slot.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation ( RT_PCB.TCopyMode argCopyMode);
		RT_PCB.TViewableObjectID GetState_ViewableObjectID();
		void SetState_Default();
		RT_PCB.TCoordPointWrapper GetState_Location();
		Int32 Getstate_x();
		Int32 Getstate_y();
		void SetState_Location ( [In] RT_PCB.TCoordPointWrapper argLocation);
		void Setstate_x ( Int32 argx);
		void Setstate_y ( Int32 argy);
		/// <summary>
		/// The hit point crosses as two signed 32-bit coordinates, and the answer is one byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_StrictHitTest ( Int32 argHitX, Int32 argHitY);
		Int32 ViolationCount();
		/// <summary>
		/// Each bounding-rectangle variant writes through four ref pointers to 32-bit integers.
		/// Callers typically pass four local variables, which must be initialized before the call.
		/// </summary>
		void GetState_BoundingRectangle_ForJumping ( ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		void GetState_BoundingRectangleForSelection ( ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		void GetState_BoundingRectangleChildren ( ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		void GetState_BoundingRectangleForPainting ( ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		void GetState_BoundingRectangleWithSolderMask ( ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		/// <summary>
		/// This variant also returns a one-byte flag, so the four ref values are meaningful only as
		/// far as that flag reports. The layer wrapper struct is passed by value.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_BoundingRectangle_OnLayer ( RT_PCB.TV7_LayerWrapper argL, ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		[return: MarshalAs(UnmanagedType.BStr)] string GetState_ObjectIDString();
		/// <summary>
		/// Import_FromUser and Import_FromUser_Execute share one signature: an object marshalled as
		/// an interface pointer in, and a change-scope enum out. PreProcess and PostProcess take
		/// nothing and return nothing.
		/// </summary>
		RT_PCB.TChangeScope Import_FromUser ( [In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
		void Import_FromUser_PreProcess();
		RT_PCB.TChangeScope Import_FromUser_Execute ( [In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
		void Import_FromUser_PostProcess();
		[return: MarshalAs(UnmanagedType.I1)] bool IsHidden();
		[return: MarshalAs(UnmanagedType.I1)] bool IsFreePrimitive();
		void RepositionInSpatialTree();
		[return: MarshalAs(UnmanagedType.I1)] bool SetState_XSizeYSize();
		void SetState_LayersUsed();
		[return: MarshalAs(UnmanagedType.I1)] bool IsRedundent();
		void On_RegisterWithPrimaryWarehouse();
		void On_CancelPrimaryWarehouseRegistration();
		void On_RegisterWithSpatialWarehouse ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		void On_CancelSpatialWarehouseRegistration ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		/// <summary>
		/// The collection is passed by reference as an interface pointer. The callee may replace
		/// the caller's reference with a different object, and the marshaller releases the old
		/// pointer and wraps the new one. A null reference may be passed in.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool FillCoordinateCollection ( [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		[return: MarshalAs(UnmanagedType.I1)] bool FillCoordinateCollectionInRect ( [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
		[return: MarshalAs(UnmanagedType.I1)] bool FillAnchorCoordinateCollection ( [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		[return: MarshalAs(UnmanagedType.I1)] bool FillAnchorCoordinateCollectionInRect ( [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
		[return: MarshalAs(UnmanagedType.I1)] bool FillCoordinateCollectionForHotspot ( [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		/// <summary>
		/// These lookups return a one-byte success flag and write their answer through ref
		/// pointers: two coordinates for the hotspot and anchor coordinate, or one index for
		/// ClosestAnchor_Index.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool ClosestHotSpot ( Int32 argLocX, Int32 argLocY, ref Int32 argHotSpotX, ref Int32 argHotSpotY);
		[return: MarshalAs(UnmanagedType.I1)] bool ClosestAnchor_Coord ( Int32 argLocX, Int32 argLocY, ref Int32 argAnchorX, ref Int32 argAnchorY);
		[return: MarshalAs(UnmanagedType.I1)] bool ClosestAnchor_Index ( Int32 argLocX, Int32 argLocY, ref Int32 argAnchorIndex);
		/// <summary>
		/// AnchorIndexToCoord takes the index form that ClosestAnchor_Index writes and writes the
		/// coordinate pair through ref pointers. Both use Int32 for the index.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool AnchorIndexToCoord ( Int32 argAnchorIndex, ref Int32 argAnchorX, ref Int32 argAnchorY);
		void HighLight();
		void ConnectivelyInValidate();
		void HideNetConnects();
		void ShowNetConnects();
		void HideNetJumpers();
		void ShowNetJumpers();
		/// <summary>
		/// Both parameter-list members report through a one-byte result. The parameter list crosses
		/// [In] as an interface pointer, so the callee reads from the same list object the caller
		/// holds.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool SetState_FromParameters ( [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)] bool PrepareForParametricPlacement ( [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// Moves and rotation centres use signed 32-bit coordinates, so offsets may be negative.
		/// Rotation angles are doubles.
		/// </summary>
		void FreeRotate ( Int32 argx, Int32 argy);
		void MoveByXY ( Int32 argx, Int32 argy);
		void FastMoveByXY ( Int32 argx, Int32 argy);
		void MoveToXY ( Int32 argx, Int32 argy);
		void SetState_RotateBy ( double argRotationAngle);
		/// <summary>
		/// The mirror axis is a plain signed 32-bit value followed by the mirror-operation enum.
		/// SwapToOtherSide and Mirror share this exact signature in separate slots.
		/// </summary>
		void SetState_SwapToOtherSide ( Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
		void SetState_Mirror ( Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
		void SetState_SwapLayerPairs();
		void SetState_RotateAroundXY ( Int32 argx, Int32 argy, double argRotationAngle);
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_DragTest ( Int32 argPntX, Int32 argPntY);
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_Identifier();
		[return: MarshalAs(UnmanagedType.BStr)] string GetState_DescriptorString();
		[return: MarshalAs(UnmanagedType.BStr)] string GetState_DetailString();
		[return: MarshalAs(UnmanagedType.BStr)] string GetState_Handle();
		[return: MarshalAs(UnmanagedType.I1)] bool MaskIsDefinedOnLayer ( [In] RT_PCB.TV7_LayerWrapper argLayer);
		void ResetIndex();
		[return: MarshalAs(UnmanagedType.BStr)] string GetState_ShortDescriptorString();
		/// <summary>
		/// The unversioned Import/Export pair is followed by Version4, Version6 and Version7 pairs,
		/// then RequiredParamterSpace, then the Version3 pair. Version3 export returns a one-byte
		/// flag, while every other export returns nothing.
		/// </summary>
		void Import_FromParameters ( [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters ( [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version4 ( [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version4 ( [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version6 ( [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version6 ( [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version7 ( [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version7 ( [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// Returns a signed 32-bit count. The name is used as spelled, and that spelling is part of
		/// the exported member name.
		/// </summary>
		Int32 RequiredParamterSpace();
		void Import_FromParameters_Version3 ( [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)] bool Export_ToParameters_Version3 ( [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// ApplyPadTransformation returns a primitive interface pointer, which may be null, and
		/// takes a one-byte flag. RevertPadTransformation takes no arguments.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation ( [MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
		void RevertPadTransformation();
		[return: MarshalAs(UnmanagedType.I1)] bool IsRoom();
		RT_PCB.TObjectId GetState_ObjectIdUseOwner();
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_LockedUseOwner();
		/// <summary>
		/// MaskExpansion returns a signed 32-bit value for the given layer, and HasMaskExpansion
		/// returns a one-byte flag for the same layer argument.
		/// </summary>
		Int32 MaskExpansion ( RT_PCB.TV7_LayerWrapper argMaskLayer);
		[return: MarshalAs(UnmanagedType.I1)] bool HasMaskExpansion ( RT_PCB.TV7_LayerWrapper argMaskLayer);
		void NormalizeComponentRotation();
		void RemoveFromGraphicalView();
		[return: MarshalAs(UnmanagedType.I1)] bool HasPasteMaskExpansion();
		[return: MarshalAs(UnmanagedType.I1)] bool HasSolderMaskExpansion();
		/// <summary>
		/// [In] covers only the container pointer. The callee can still add items to the container
		/// object it points to. The two trailing flags each cross as one byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool GetTouchingTracksArcs ( [In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In][MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
		void GetTouchedPadVia ( [In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
		void SetState_Board ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		/// <summary>
		/// The Calculated getters return signed 32-bit values apart from Topology, PasteMaskEnabled
		/// and PowerPlaneConnectStyle, which return an enum, a one-byte flag and an enum.
		/// </summary>
		Int32 GetState_Calculated_RoutingMinWidth();
		RT_PCB.TNetTopology GetState_Calculated_Topology();
		Int32 GetState_Calculated_RoutingViaWidth();
		Int32 GetState_Calculated_ReliefConductorWidth();
		Int32 GetState_Calculated_ReliefEntries();
		Int32 GetState_Calculated_ReliefAirGap();
		Int32 GetState_Calculated_PasteMaskExpansion();
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_Calculated_PasteMaskEnabled();
		Int32 GetState_Calculated_SolderMaskExpansion();
		Int32 GetState_Calculated_PowerPlaneClearance();
		Int32 GetState_Calculated_PowerPlaneReliefExpansion();
		RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
		/// <summary>
		/// These two members go in opposite directions between types: one takes a double percentage
		/// and returns an Int32 expansion, the other takes an Int32 expansion and returns a double.
		/// </summary>
		Int32 GetState_MaskExpansionFromPercentageOnLayer ( RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
		double GetState_MaskPercentageFromExpansionOnLayer ( RT_PCB.TV7_LayerWrapper argLayer, Int32 argMaskExpansion);
		/// <summary>
		/// From here through SetInPolygonUnshelving, most flags come as a one-byte getter followed
		/// by a setter taking argB. DisplayOnHiddenLayers, IsGroup and IsSmartUnion are getters
		/// without a matching setter.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Selected();
		void SetProperty_Selected ( [MarshalAs(UnmanagedType.I1)] bool argB);
		void SetSelectedBitField ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool DisplayOnHiddenLayers();
		[return: MarshalAs(UnmanagedType.I1)] bool PrimUsed();
		void SetPrimUsed ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool DRCError();
		void SetRealTimeDRCError ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool MiscFlag1();
		void SetMiscFlag1 ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool MiscFlag2();
		void SetMiscFlag2 ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool MiscFlag3();
		void SetMiscFlag3 ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool EnableDraw();
		void SetEnableDraw ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool Moveable();
		void SetMoveable ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool GetUserRouted();
		void SetUserRouted ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool TearDrop();
		void SetTearDrop ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool IsTenting();
		void SetIsTenting ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool IsTenting_Top();
		void SetIsTenting_Top ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool IsTenting_Bottom();
		void SetIsTenting_Bottom ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool IsPasteEnabled_Top();
		void SetIsPasteEnabled_Top ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool IsPasteEnabled_Bottom();
		void SetIsPasteEnabled_Bottom ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool IsTestPoint_Top();
		void SetIsTestPoint_Top ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool IsTestPoint_Bottom();
		void SetIsTestPoint_Bottom ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool IsAssyTestPoint_Top();
		void SetIsAssyTestPoint_Top ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool IsAssyTestPoint_Bottom();
		void SetIsAssyTestPoint_Bottom ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool IsGroup();
		[return: MarshalAs(UnmanagedType.I1)] bool IsKeepout();
		void SetIsKeepout ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool IsSmartUnion();
		[return: MarshalAs(UnmanagedType.I1)] bool AllowGlobalEdit();
		void SetAllowGlobalEdit ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool PolygonOutline();
		void SetPolygonOutline ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool TempLocked();
		void SetTempLocked ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool InBoard();
		void SetInBoard ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool InPolygon();
		void SetInPolygon ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool InComponent();
		void SetInComponent ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool InNet();
		void SetInNet ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool InCoordinate();
		void SetInCoordinate ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool InDimension();
		void SetInDimension ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool InPolygonUnshelving();
		void SetInPolygonUnshelving ( [MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)] bool IsElectricalPrim();
		/// <summary>
		/// The required file-format version crosses as its enum's underlying integer, and the
		/// answer is one byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool IsSaveable ( RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
		UInt32 GetHighLightColor();
		/// <summary>
		/// The logical lookups return group interface pointers, except GetLogicalDifferentialPair,
		/// which returns the primitive interface. Any of them may come back as null.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetLogicalNet();
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetLogicalComponent();
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetLogicalPolygon();
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
		Int32 GetBoardOriginX();
		Int32 GetBoardOriginY();
		[return: MarshalAs(UnmanagedType.I1)] bool DrawUsingViolationColor();
		[return: MarshalAs(UnmanagedType.I1)] bool HandleNeeded();
		void CreateHandle();
		void DestroyHandle();
		void ResetUniqueIds();
		void ResetGuids();
		/// <summary>
		/// The preview call combines one flag, a 32-bit colour, a float opacity, two signed 32-bit
		/// values and three float scale factors. Argument order is fixed by the slot signature, so
		/// swapping the float arguments compiles without error.
		/// </summary>
		void SetState_Preview ( [MarshalAs(UnmanagedType.I1)] bool argEnable, UInt32 argColor, float argOpacity, Int32 argZ, Int32 argHeight, float argSX, float argSY, float argSZ);
		void GatherConnectedNets ( [In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
		void SwapAssemblyTestPoint();
		void SwapFabricationTestPoint();
		void SwapTenting();
		[return: MarshalAs(UnmanagedType.I1)] bool IsEqualTo ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.I1)] bool HasOwnPropertiesDialog();
		[return: MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet GetForbiddenLayers();
		RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
		/// <summary>
		/// The kind-based replacements return a one-byte flag. TryReplaceLayerByLayer returns
		/// nothing and takes the board first, whereas the other two take it last.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool TryReplaceLayerByKind ( [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		[return: MarshalAs(UnmanagedType.I1)] bool TryReplaceLayerByKindMap ( [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		void TryReplaceLayerByLayer ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
		void SwitchOnManualExpansionMode ( RT_PCB.TV7_LayerWrapper argLayer);
		[return: MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
		[return: MarshalAs(UnmanagedType.I1)] bool InKeepoutRestriction ( RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
		void ApplyPadSpecificProperties ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
		[return: MarshalAs(UnmanagedType.I1)] bool IsSplitPlaneRegion();
		void SetKeepoutIfPrimOnKeepOutLayer();
		[return: MarshalAs(UnmanagedType.BStr)] string HelpObjectIDStrings();
		[return: MarshalAs(UnmanagedType.I1)] bool IsData3DDefined();
		void NewSharedUnion();
		[return: MarshalAs(UnmanagedType.I1)] bool NeedsToProcessSharedUnion();
		/// <summary>
		/// The procedure object crosses as an interface pointer. The callee may call back into it
		/// during the call, so those callbacks run inside this call.
		/// </summary>
		void ExpandPrimitive ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		void HandleBeforeClear();
		void HandleClear();
		/// <summary>
		/// x and y plus lx/ly/hx/hy and the four Sel bounds are all signed 32-bit properties with
		/// separate getter and setter slots. Nothing in these signatures enforces low values
		/// staying at or below high values.
		/// </summary>
		Int32 GetProperty_x();
		void SetProperty_x ( [In] Int32 argValue);
		Int32 GetProperty_y();
		void SetProperty_y ( [In] Int32 argValue);
		Int32 GetProperty_lx();
		void SetProperty_lx ( [In] Int32 argValue);
		Int32 GetProperty_ly();
		void SetProperty_ly ( [In] Int32 argValue);
		Int32 GetProperty_hx();
		void SetProperty_hx ( [In] Int32 argValue);
		Int32 GetProperty_hy();
		void SetProperty_hy ( [In] Int32 argValue);
		Int32 GetProperty_SelLowX();
		void SetProperty_SelLowX ( [In] Int32 argValue);
		Int32 GetProperty_SelLowY();
		void SetProperty_SelLowY ( [In] Int32 argValue);
		Int32 GetProperty_SelHighX();
		void SetProperty_SelHighX ( [In] Int32 argValue);
		Int32 GetProperty_SelHighY();
		void SetProperty_SelHighY ( [In] Int32 argValue);
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_PrimitiveLock();
		void SetProperty_PrimitiveLock ( [In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.Interface)] AdditionalPrimitive3DInformation_intf.I3DGroupDataImplementation GetProperty_GroupData3D();
		[return: MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation GetProperty_Container();
		void RegisterWithGroupWarehouse ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		void CancelGroupWarehouseRegistration ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		void CancelPrimitivePrimaryWarehouseRegistrations ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void CancelAllPrimitivePrimaryWarehouseRegistrations();
		void CancelAllPrimitiveRegistrations();
		void FreePrimitives();
		/// <summary>
		/// The element is chosen by a signed 32-bit index together with an object-id enum. The
		/// result is a primitive interface pointer that may be null.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetPrimitiveAt ( Int32 argi, RT_PCB.TObjectId argObjectId);
		Int32 GetPrimitiveCount ( RT_PCB.TObjectSet argObjSet);
		/// <summary>
		/// ProcessItems is overloaded on the callback interface type. The two versions occupy
		/// consecutive slots, and type library export renames the second with a numeric suffix.
		/// </summary>
		void ProcessItems ( [In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IItemMethod argProc, RT_PCB.TObjectSet argObjSet);
		void ProcessItems ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc, RT_PCB.TObjectSet argObjSet);
		[return: MarshalAs(UnmanagedType.I1)] bool Contains ( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.I1)] bool FastSetState_XSizeYSize();
		void SetState_Layer ( RT_PCB.TV7_LayerWrapper argLayer);
		void SetState_LayersUsedArray();
		void RemoveAutoInsertedConnectionsFromGroup ( [MarshalAs(UnmanagedType.I1)] bool argHiddenOnly);
		void SetUnionIndexForAll();
		[return: MarshalAs(UnmanagedType.I1)] bool GetLayerUsed ( RT_PCB.TV7_LayerWrapper argL);
		void SetLayerUsed ( RT_PCB.TV7_LayerWrapper argL, [MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The container kind is passed and returned as an enum value. The return type is the same
		/// enum as the argument.
		/// </summary>
		AbstractContainerDefs.ContainerKind ChangeContainerKind ( AbstractContainerDefs.ContainerKind argNewStructure);
		void ClearLayerUsed();
		/// <summary>
		/// These two overloads, one parameterless and one taking the board interface, occupy
		/// consecutive slots, and type library export gives the second a suffixed name.
		/// </summary>
		void InitAfterCreation_IViaClusterImplementation();
        void InitAfterCreation_IViaClusterImplementation( [In][MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard );
		double GetProperty_PatternAngle();
		void SetProperty_PatternAngle ( [In] double argValue);
		void Reset();
		/// <summary>
		/// The flag crosses as one byte, and the location as two signed 32-bit coordinates.
		/// </summary>
		void SetUsedFlagToPrimsAttachedToViaAt ( [In][MarshalAs(UnmanagedType.I1)] bool argFlagValue, [In] Int32 argx, [In] Int32 argy);
		void SetPrimUsed_IViaClusterImplementation ( [In][MarshalAs(UnmanagedType.I1)] bool argFalgValue);
		/// <summary>
		/// The traces object crosses as an interface pointer together with a signed 32-bit
		/// location.
		/// </summary>
		void SetFromTraces ( [In][MarshalAs(UnmanagedType.Interface)] ViaClusterObjDefs.ITraces argTraces, Int32 argx, Int32 argy);
		/// <summary>
		/// Returns a point-array interface pointer. The name is used as spelled, since it is part
		/// of the exported slot name.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] PointArray_intf.IPointArray GetUnusedViaLoactions();
		/// <summary>
		/// Takes and returns nothing. As the last member, it occupies the final slot of this
		/// interface's vtable.
		/// </summary>
		void ReplicateForDebugDrawing();
	} // interface IViaClusterImplementation
	#endregion



}

#pragma warning restore 1591
