/*
 * Declares the COM contract between native code and a managed component-clearance rule object. It
 * exposes that object as one IUnknown-based vtable that combines the rule, primitive,
 * contained-object and base members, with the clearance-specific gap and flag accessors at the
 * end. .NET COM interop does not build a vtable from inherited interface members, so every
 * inherited member is declared again here with new to give it a slot of its own. Callers reach
 * each method by its position, so the order of declaration is the binary layout and must not
 * change. Marshalling fixes the widths: the I1 bools cross as single bytes, strings as BSTRs,
 * objects as interface pointers and wrapper handles as pointer-sized nint.
 */
using System;
using System.Runtime.InteropServices;

namespace Rule_ComponentClearance_intf;

/// <summary>
/// The Guid is the interface ID that native callers pass to QueryInterface, so changing it makes
/// existing callers fail to obtain this interface. InterfaceIsIUnknown gives a plain IUnknown
/// vtable with no IDispatch, so members can only be called by slot and never by name through late
/// binding.
/// </summary>
[ComVisible(true)]
[Guid("70bb3292-bf6e-5811-96db-189a726248e9")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IComponentClearanceConstraintImplementation : Rule_Abstract_intf.IRuleImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
{
	/// <summary>
	/// IUnknown takes slots 0 to 2, so this first declaration is slot 3, the next is slot 4, and so
	/// on down the file. Inserting a member above another shifts every later slot and breaks
	/// callers built against the old order. The wrapper handle comes back as nint, which is 4 bytes
	/// in a 32-bit process and 8 bytes in a 64-bit one.
	/// </summary>
	nint GetOrCreateNativeWrapper();

	/// <summary>
	/// Paired with GetOrCreateNativeWrapper above: this stores a raw pointer-sized handle and does
	/// no type checking at the boundary, so the value must be a handle that the native side
	/// recognises.
	/// </summary>
	void SetNativeWrapper(nint argValue);

	/// <summary>
	/// The managed counterpart of the native wrapper pair. MarshalAs Interface on a parameter of
	/// type object is marshalled as a bare IUnknown pointer, so the caller must QueryInterface for
	/// anything more specific.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	object GetOrCreateManagedWrapper();

	/// <summary>
	/// Takes the same IUnknown-marshalled object shape that GetOrCreateManagedWrapper returns, so a
	/// value read from one can be handed straight back to the other.
	/// </summary>
	void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);

	/// <summary>
	/// The flag crosses as a single byte because of I1. Without that attribute the COM default for
	/// bool, a two-byte VARIANT_BOOL, would be used, and the native side would read the wrong
	/// width.
	/// </summary>
	void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

	/// <summary>
	/// Returns the contained-object view rather than the primitive view. Callers that need
	/// primitive members must query the returned pointer for that interface.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

	/// <summary>
	/// From here to the end every member is declared with new, which hides the same-signature
	/// member of a base interface. That redeclaration is what gives each member a slot in this
	/// interface's own vtable, so removing new does not remove the slot, and removing the
	/// declaration does.
	/// </summary>
	new nint GetProperty_vQuadTreeNode();

	new void SetProperty_vQuadTreeNode([In] nint argValue);

	/// <summary>
	/// Replicate and Replicate_IPrimitiveImplementation take the same TCopyMode argument and differ
	/// only in return type. C# cannot overload on return type alone, so the two need distinct names
	/// to coexist in one interface.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	new ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

	/// <summary>
	/// The target is passed as an interface pointer marked In. The callee is handed the reference
	/// and cannot rebind the caller's variable, though it can still change the object it points to.
	/// </summary>
	new void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

	new void PushSelfOnly();

	/// <summary>
	/// PushState takes a copy mode, whereas PushSelfOnly above takes none. Both sit in adjacent
	/// slots, so swapping their order would silently send calls to the wrong method.
	/// </summary>
	new void PushState(RT_PCB.TCopyMode argCopyMode);

	new void PopState();

	new void ClearLastState();

	/// <summary>
	/// The four corners come back through ref ints, each passed as a pointer to a 32-bit int. The
	/// caller's variables must therefore be initialised before the call, as C# requires for ref.
	/// Get_BoundingRectangle below returns the same kind of data as one TCoordRectWrapper value
	/// instead.
	/// </summary>
	new void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

	new RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

	/// <summary>
	/// Both InitAfterCreation overloads exist side by side and each takes its own slot in
	/// declaration order. The parameterless one comes first, so a caller binding by slot must use
	/// the first position for the no-argument form.
	/// </summary>
	new void InitAfterCreation();

	new void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

	[return: MarshalAs(UnmanagedType.Interface)]
	new Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

	new void SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

	/// <summary>
	/// The Guid is a 16-byte value type passed by value in both directions, so no interface
	/// reference or allocation is involved.
	/// </summary>
	new Guid GetGuid();

	new void SetGuid([In] Guid argGuid);

	/// <summary>
	/// The three bit-field setters have different widths: fields 1 and 3 take a 16-bit ushort and
	/// field 2 takes an 8-bit byte. The matching getters further down return the same widths. A
	/// mask above 255 cannot be passed to SetBitField2 without an explicit narrowing cast in C#.
	/// </summary>
	new void SetBitField1(ushort argMask);

	new void SetBitField2(byte argMask);

	new void SetBitField3(ushort argMask);

	/// <summary>
	/// The selection memory slot is chosen by a plain int index, and the shown signature sets no
	/// range for it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_InSelectionMemory(int argMemoryIndex);

	new void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_IsPreRoute();

	new void SetProperty_IsPreRoute([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_DanglingEnd1();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_DanglingEnd2();

	new void SetProperty_DanglingEnd1([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	new void SetProperty_DanglingEnd2([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_ForceHollowDashedDraw();

	new void SetProperty_ForceHollowDashedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_ForceHollowHatchedDraw();

	new void SetProperty_ForceHollowHatchedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_WasInBoard();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_InBackground();

	new void SetProperty_InBackground([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	new RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

	new void SetState_LayerKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

	/// <summary>
	/// The getter for field 1 is named GetBitField1, while fields 2 and 3 use the GetState_ prefix.
	/// The names are kept exactly as declared because managed callers bind to them.
	/// </summary>
	new ushort GetBitField1();

	new byte GetState_BitField2();

	new ushort GetState_BitField3();

	new int GetState_IndexForSave();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_InDRCCheck();

	new uint GetState_LocalUniqueID();

	new ushort GetState_vIndex();

	new ushort GetState_vTag();

	new void SetState_IndexForSave([In] int argValue);

	new void SetState_vIndex([In] ushort argValue);

	new void SetState_vTag([In] ushort argValue);

	new void SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// The Direct accessors for mask expansion mode and manual expansion sit in their own slots,
	/// apart from the non-Direct accessors further down. Both families use the same
	/// TMaskExpansionMode and int types, so the compiler will not catch a call to the wrong family.
	/// </summary>
	new RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

	new void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

	new int GetState_PasteMaskManualExpansionDirect();

	new void SetState_PasteMaskManualExpansionDirect([In] int argValue);

	new RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

	new void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

	new int GetState_SolderMaskManualExpansionDirect();

	new void SetState_SolderMaskManualExpansionDirect([In] int argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	new PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

	/// <summary>
	/// This group of non-Direct mask getters and setters is laid out with all six getters first and
	/// all six setters after. Vtable order follows that layout, not getter/setter pairing.
	/// </summary>
	new int GetState_PasteMaskExpansion();

	new int GetState_PasteMaskManualExpansion();

	new RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();

	new int GetState_SolderMaskExpansion();

	new int GetState_SolderMaskManualExpansion();

	new RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

	new void SetState_PasteMaskExpansion(int argValue);

	new void SetState_PasteMaskManualExpansion(int argValue);

	new void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

	new void SetState_SolderMaskExpansion(int argValue);

	new void SetState_SolderMaskManualExpansion(int argValue);

	new void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

	/// <summary>
	/// Seven Enabled getters come first, one general, one Direct and five with a v-prefixed suffix,
	/// followed by seven setters in the same order. Each crosses as an I1 byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_Enabled();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_Enabled_Direct();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_Enabled_vNet();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_Enabled_vPolygon();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_Enabled_vComponent();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_Enabled_vCoordinate();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_Enabled_vDimension();

	new void SetProperty_Enabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	new void SetProperty_Enabled_Direct([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	new void SetProperty_Enabled_vNet([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	new void SetProperty_Enabled_vPolygon([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	new void SetProperty_Enabled_vComponent([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	new void SetProperty_Enabled_vCoordinate([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	new void SetProperty_Enabled_vDimension([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool Get_DynamicDraw();

	new void Set_DynamicDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// The unique ID crosses as a BSTR. On return the marshaller converts it to a managed string
	/// and frees the native BSTR, and on input it allocates a BSTR for the call.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetProperty_UniqueID();

	new void SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool Get_DrawAsPreview();

	new void Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// The propagation delay is a double, the only floating-point field in this region; the
	/// coordinates nearby are ints.
	/// </summary>
	new double GetState_PropagationDelay();

	new void SetState_PropagationDelay([In] double argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_IsEmbeddedComponentCavity();

	[return: MarshalAs(UnmanagedType.Interface)]
	new Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

	new void SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

	/// <summary>
	/// TObjectId is returned by value. GetState_ObjectIdUseOwner further down returns the same type
	/// from a separate slot.
	/// </summary>
	new RT_PCB.TObjectId GetInstance_ObjectID();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetQueuedForRedraw();

	new void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

	new RT_PCB.TV7_LayerWrapper GetInstance_Layer();

	new void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetIsModified();

	/// <summary>
	/// The error color is a raw 32-bit unsigned value. The signature defines no channel layout for
	/// it.
	/// </summary>
	new uint GetDRCErrorColor();

	new RT_PCB.TDRCState GetDRCState();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_PasteMaskEnabled();

	new void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_PasteMaskManualEnabled();

	new void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_PasteMaskUsePercent();

	new void SetState_PasteMaskUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	new double GetState_PasteMaskPercent();

	new void SetState_PasteMaskPercent([In] double argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_PasteMaskManualUsePercent();

	new void SetState_PasteMaskManualUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	new double GetState_PasteMaskManualPercent();

	new void SetState_PasteMaskManualPercent([In] double argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetOperState_IsModifying();

	new void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);

	new byte GetOperState_SelectionMemoryFlags();

	new void SetOperState_SelectionMemoryFlags(byte argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	new Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

	new void SetOperState_BackConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	new Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

	new void SetOperState_ForwardConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

	/// <summary>
	/// The connective node, like the native wrapper, crosses as a pointer-sized nint, so its width
	/// depends on process bitness.
	/// </summary>
	new nint GetOperState_ConnectiveNode();

	new void SetOperState_ConnectiveNode(nint argValue);

	/// <summary>
	/// The preview color is a uint and the preview opacity, two members below, is a float.
	/// SetState_Preview further down takes the same two types as its second and third arguments.
	/// </summary>
	new uint GetOperState_PreviewColor();

	new void SetOperState_PreviewColor(uint argValue);

	new float GetOperState_PreviewOpacity();

	new void SetOperState_PreviewOpacity(float argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	new Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

	new void SetOperState_vPolygon([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	new Datalib0_intf.IGroupImplementation GetOperState_vComponent();

	new void SetOperState_vComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	new Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

	new void SetOperState_vCoordinate([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	new Datalib0_intf.IGroupImplementation GetOperState_vDimension();

	new void SetOperState_vDimension([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	new Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

	new void SetOperState_vLibComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

	/// <summary>
	/// The FFPGAPin handle is an nint, not an interface pointer, so no reference counting happens
	/// when it is passed.
	/// </summary>
	new nint GetOperState_FFPGAPin();

	new void SetOperState_FFPGAPin(nint argValue);

	new int GetOperState_SubPolyIndex();

	new void SetOperState_SubPolyIndex(int argValue);

	/// <summary>
	/// The deletion, touch and creation timestamps are all 32-bit unsigned values. The creation
	/// timestamp accessors sit much further down than the other two, so the three are not adjacent
	/// in the vtable.
	/// </summary>
	new uint GetOperState_DeletionTimestamp();

	new void SetOperState_DeletionTimestamp(uint argValue);

	new uint GetOperState_TouchTimestamp();

	new void SetOperState_TouchTimestamp(uint argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	new AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

	new void SetOperState_Violations([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	new RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

	new void SetOperState_vSharedUnion([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	new Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

	new void SetOperState_SharedUnionOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

	/// <summary>
	/// The three link getters, the 3D data getter, and then the three link setters are laid out in
	/// that sequence. A setter is not next to its getter, which matters to anyone counting slots.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	new Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

	[return: MarshalAs(UnmanagedType.Interface)]
	new Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

	[return: MarshalAs(UnmanagedType.Interface)]
	new Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

	[return: MarshalAs(UnmanagedType.Interface)]
	new AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

	new void SetProperty_VNext([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

	new void SetProperty_VPrev([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

	new void SetProperty_VTail([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	new Datalib0_intf.IGroupImplementation GetOperState_vNet();

	new void SetOperState_vNet([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

	new int GetOperState_UnionIndex();

	new void SetOperState_UnionIndex(int argValue);

	new uint GetOperState_CreationTimestamp();

	new void SetOperState_CreationTimestamp(uint argValue);

	new RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

	new void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool Get_KeepoutEnabled();

	/// <summary>
	/// Set stores a one-byte result for an int expression index. Get reports two bools, the
	/// method's return value and the out parameter, so its success and the stored value are read
	/// from different places.
	/// </summary>
	new void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

	/// <summary>
	/// The return is an I1 byte, unlike the void setter above.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	new bool ExpressionResults_Clear();

	new void SwapLayerPairsForCustomMaskLayers();

	new void Export_ToParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	new void Import_FromParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	new void Init([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

	/// <summary>
	/// The modify group takes one-byte flags whose names tie them to pushing and popping state.
	/// EndModify and CheckEndModify take an nint event-data pointer instead, which is not reference
	/// counted or type checked.
	/// </summary>
	new void BeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);

	new void EndModify([In] nint argEventData);

	new void CancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

	/// <summary>
	/// Takes two one-byte flags in a fixed order, finish then pop. Because both are bool, swapping
	/// the arguments still compiles.
	/// </summary>
	new void EndCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

	new void CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);

	new void CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

	new void CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

	new void CheckEndModify([In] nint argEventData);

	/// <summary>
	/// Same TCopyMode argument as Replicate but returns the primitive view. This is why it carries
	/// its own suffixed name.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	new Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

	new RT_PCB.TViewableObjectID GetState_ViewableObjectID();

	new void SetState_Default();

	new RT_PCB.TCoordPointWrapper GetState_Location();

	/// <summary>
	/// The lowercase Getstate_x and Getstate_y, and their setters, keep their spelling. A COM
	/// caller binds by slot, but managed callers bind by these exact names.
	/// </summary>
	new int Getstate_x();

	new int Getstate_y();

	new void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);

	new void Setstate_x(int argx);

	new void Setstate_y(int argy);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_StrictHitTest(int argHitX, int argHitY);

	/// <summary>
	/// The violation count is a signed int. The signature alone does not rule out negative values.
	/// </summary>
	new int ViolationCount();

	new void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

	new void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

	new void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

	new void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

	new void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

	/// <summary>
	/// Unlike the void bounding-rectangle getters around it, this one also returns a one-byte bool.
	/// The caller can therefore tell whether the four ref values were filled for the given layer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetState_ObjectIDString();

	/// <summary>
	/// Import_FromUser and Import_FromUser_Execute both take an IUnknown-marshalled object and
	/// return a TChangeScope. The PreProcess and PostProcess members sit between and after them as
	/// separate slots.
	/// </summary>
	new RT_PCB.TChangeScope Import_FromUser([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

	new void Import_FromUser_PreProcess();

	new RT_PCB.TChangeScope Import_FromUser_Execute([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

	new void Import_FromUser_PostProcess();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsHidden();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsFreePrimitive();

	new void RepositionInSpatialTree();

	/// <summary>
	/// This setter returns an I1 bool rather than void, so callers can test its outcome.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	new bool SetState_XSizeYSize();

	new void SetState_LayersUsed();

	/// <summary>
	/// The spelling IsRedundent is the declared member name and must be used as written.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsRedundent();

	new void On_RegisterWithPrimaryWarehouse();

	new void On_CancelPrimaryWarehouseRegistration();

	/// <summary>
	/// Registration and cancellation with the spatial warehouse both take the board as a primitive
	/// interface pointer. The primary-warehouse pair above takes no argument.
	/// </summary>
	new void On_RegisterWithSpatialWarehouse([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

	new void On_CancelSpatialWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

	/// <summary>
	/// The coordinate collection is passed by ref as an interface pointer, so the callee can
	/// replace the caller's object as well as fill it. The bool return is separate from that
	/// reference.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	new bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

	/// <summary>
	/// The hot spot and anchor lookups take the query point by value and return a one-byte success
	/// flag. The found coordinates or index come back through ref ints, which must be initialised
	/// before the call.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	new bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);

	/// <summary>
	/// Converts an anchor index to coordinates. The bool return reports the outcome, and the two
	/// ref ints carry the position.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	new bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);

	new void HighLight();

	new void ConnectivelyInValidate();

	new void HideNetConnects();

	new void ShowNetConnects();

	new void HideNetJumpers();

	new void ShowNetJumpers();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	/// <summary>
	/// Coordinates are 32-bit ints throughout these transforms, while the rotation angles in
	/// SetState_RotateBy and SetState_RotateAroundXY are doubles.
	/// </summary>
	new void FreeRotate(int argx, int argy);

	new void MoveByXY(int argx, int argy);

	new void FastMoveByXY(int argx, int argy);

	new void MoveToXY(int argx, int argy);

	new void SetState_RotateBy(double argRotationAngle);

	/// <summary>
	/// Both swap and mirror take an int axis followed by a TMirrorOperation. The two members share
	/// a signature, so only their slots tell them apart.
	/// </summary>
	new void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

	new void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

	new void SetState_SwapLayerPairs();

	new void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_DragTest(int argPntX, int argPntY);

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetState_Identifier();

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetState_DescriptorString();

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetState_DetailString();

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetState_Handle();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);

	new void ResetIndex();

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetState_ShortDescriptorString();

	new void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	new void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	new void Import_FromParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	new void Export_ToParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	new void Import_FromParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	new void Export_ToParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	new void Import_FromParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	new void Export_ToParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	/// <summary>
	/// The name RequiredParamterSpace is spelled as declared. It returns a plain int.
	/// </summary>
	new int RequiredParamterSpace();

	new void Import_FromParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	/// <summary>
	/// Export_ToParameters_Version3 returns an I1 bool, whereas the other versioned exports above
	/// return void. A caller can only check the result for version 3.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	new bool Export_ToParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	[return: MarshalAs(UnmanagedType.Interface)]
	new Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

	new void RevertPadTransformation();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsRoom();

	new RT_PCB.TObjectId GetState_ObjectIdUseOwner();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_LockedUseOwner();

	/// <summary>
	/// The mask expansion is an int for a given layer. The two percentage helpers further down
	/// convert in each direction: an int expansion plus a layer give a double percentage, and a
	/// double percentage plus a layer give an int expansion.
	/// </summary>
	new int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

	new void NormalizeComponentRotation();

	new void RemoveFromGraphicalView();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool HasPasteMaskExpansion();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool HasSolderMaskExpansion();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In][MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

	new void GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

	new void SetState_Board([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

	new int GetState_Calculated_RoutingMinWidth();

	new RT_PCB.TNetTopology GetState_Calculated_Topology();

	new int GetState_Calculated_RoutingViaWidth();

	new int GetState_Calculated_ReliefConductorWidth();

	new int GetState_Calculated_ReliefEntries();

	new int GetState_Calculated_ReliefAirGap();

	new int GetState_Calculated_PasteMaskExpansion();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_Calculated_PasteMaskEnabled();

	new int GetState_Calculated_SolderMaskExpansion();

	new int GetState_Calculated_PowerPlaneClearance();

	new int GetState_Calculated_PowerPlaneReliefExpansion();

	new RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();

	new int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

	new double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

	/// <summary>
	/// SetProperty_Selected and SetSelectedBitField take the same one-byte argument but occupy
	/// separate slots, so they are distinct entry points.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_Selected();

	new void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

	new void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool DisplayOnHiddenLayers();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool PrimUsed();

	new void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool DRCError();

	new void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool MiscFlag1();

	new void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool MiscFlag2();

	new void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool MiscFlag3();

	new void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool EnableDraw();

	new void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool Moveable();

	new void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetUserRouted();

	new void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool TearDrop();

	new void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsTenting();

	new void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsTenting_Top();

	new void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsTenting_Bottom();

	new void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsPasteEnabled_Top();

	new void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsPasteEnabled_Bottom();

	new void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsTestPoint_Top();

	new void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsTestPoint_Bottom();

	new void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsAssyTestPoint_Top();

	new void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsAssyTestPoint_Bottom();

	new void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsGroup();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsKeepout();

	new void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsSmartUnion();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool AllowGlobalEdit();

	new void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool PolygonOutline();

	new void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool TempLocked();

	new void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool InBoard();

	new void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool InPolygon();

	new void SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool InComponent();

	new void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool InNet();

	new void SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool InCoordinate();

	new void SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool InDimension();

	new void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool InPolygonUnshelving();

	new void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsElectricalPrim();

	/// <summary>
	/// Saveability is asked per TAdvPCBFileFormatVersion value, so one object may answer
	/// differently for different versions.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

	new uint GetHighLightColor();

	/// <summary>
	/// The logical net, component and polygon getters return the group interface, but the
	/// differential pair getter returns the primitive interface.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	new Datalib0_intf.IGroupImplementation GetLogicalNet();

	[return: MarshalAs(UnmanagedType.Interface)]
	new Datalib0_intf.IGroupImplementation GetLogicalComponent();

	[return: MarshalAs(UnmanagedType.Interface)]
	new Datalib0_intf.IGroupImplementation GetLogicalPolygon();

	[return: MarshalAs(UnmanagedType.Interface)]
	new Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();

	new int GetBoardOriginX();

	new int GetBoardOriginY();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool DrawUsingViolationColor();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool HandleNeeded();

	new void CreateHandle();

	new void DestroyHandle();

	new void ResetUniqueIds();

	new void ResetGuids();

	/// <summary>
	/// Takes eight arguments in a fixed order: a one-byte enable flag, a uint color, a float
	/// opacity, int Z and height, then three float scale factors. The three floats and the two ints
	/// have matching types among themselves, so a misordered call still compiles.
	/// </summary>
	new void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

	new void GatherConnectedNets([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

	new void SwapAssemblyTestPoint();

	new void SwapFabricationTestPoint();

	new void SwapTenting();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool HasOwnPropertiesDialog();

	[return: MarshalAs(UnmanagedType.Interface)]
	new RT_PCB.IPCB_LayerSet GetForbiddenLayers();

	new RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

	/// <summary>
	/// The two TryReplaceLayerByKind members take the layer map first and the board last, while
	/// TryReplaceLayerByLayer below takes the board first and its map second. The argument order
	/// must be checked per member.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	new bool TryReplaceLayerByKind([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool TryReplaceLayerByKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

	new void TryReplaceLayerByLayer([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

	new void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

	[return: MarshalAs(UnmanagedType.Interface)]
	new PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

	new void ApplyPadSpecificProperties([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsSplitPlaneRegion();

	new void SetKeepoutIfPrimOnKeepOutLayer();

	/// <summary>
	/// Returns a BSTR that the marshaller frees after converting it to a managed string.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	new string HelpObjectIDStrings();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsData3DDefined();

	new void NewSharedUnion();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool NeedsToProcessSharedUnion();

	new void ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

	new void HandleBeforeClear();

	new void HandleClear();

	/// <summary>
	/// Both scope expressions are read and written as BSTR strings, with both getters declared
	/// before both setters.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetProperty_Scope1Expression();

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetProperty_Scope2Expression();

	new void SetProperty_Scope1Expression([In][MarshalAs(UnmanagedType.BStr)] string argValue);

	new void SetProperty_Scope2Expression([In][MarshalAs(UnmanagedType.BStr)] string argValue);

	/// <summary>
	/// The rule-system object crosses as an interface pointer in both directions.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	new PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();

	new void SetProperty_RSRule([In][MarshalAs(UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);

	/// <summary>
	/// TmpPriority and Priority further down are both 16-bit ushorts, but they are separate slots;
	/// Priority has no setter in this interface.
	/// </summary>
	new ushort GetProperty_TmpPriority();

	new void SetProperty_TmpPriority([In] ushort argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_DRCEnabled();

	new void SetProperty_DRCEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_RestoringPushedState();

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetProperty_Comment();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_DefinedByLogicalDocument();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_IsAdvanced();

	new RT_PCB.TRuleLayerKind GetProperty_LayerKind();

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetProperty_Name();

	new int GetProperty_PassedCount();

	new void SetProperty_Comment([In][MarshalAs(UnmanagedType.BStr)] string argValue);

	new void SetProperty_DefinedByLogicalDocument([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	new void SetProperty_IsAdvanced([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	new void SetProperty_LayerKind([In] RT_PCB.TRuleLayerKind argValue);

	new void SetProperty_Name([In][MarshalAs(UnmanagedType.BStr)] string argValue);

	/// <summary>
	/// The passed count is set as an int; the matching getter sits earlier, after the name getter.
	/// </summary>
	new void SetProperty_PassedCount([In] int argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetState_Data();

	new void SetState_Data([In][MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_RuleEnabled();

	new void SetProperty_RuleEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetProperty_CustomRuleSetId();

	new void SetProperty_CustomRuleSetId([In][MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetProperty_CustomRuleSetName_ImportExport();

	new void SetProperty_CustomRuleSetName_ImportExport([In][MarshalAs(UnmanagedType.BStr)] string argValue);

	/// <summary>
	/// Takes another rule through the base rule interface, not through this clearance interface, so
	/// any rule implementation can be passed.
	/// </summary>
	new void Initialize([In][MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argSourceRule);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool ScopeKindIsValid(RT_PCB.TScopeKind argScopeKind);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool ScopeKindFrameIsValid(RT_PCB.TScopeKind argScopeKind);

	new RT_PCB.TUnit GetDisplayUnit();

	new ushort Priority();

	/// <summary>
	/// BeginChange takes the TRuleSet by plain ref. EndChange takes it as In ref, which tells the
	/// marshaller to pass the value inward only.
	/// </summary>
	new void BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);

	new void EndChange([In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetWhatsThisHelpString();

	/// <summary>
	/// Scope1Includes and Scope2Includes each test one primitive, SubscopeMatches and
	/// CheckBinaryScope test a pair, and CheckUnaryScope tests one. All return I1 bytes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	new bool Scope1Includes([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool Scope2Includes([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool SubscopeMatches([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool CheckBinaryScope([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool CheckUnaryScope([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

	new int GetState_CollisionExpansion();

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetState_DataSummaryString();

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetState_DescriptorStringEx([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetState_ScopeDescriptorString();

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetState_AttributesDescriptorString([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetState_ViolationDescriptorString([In][MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argV);

	/// <summary>
	/// This grid accessor takes an int column index and two RT_PCB.IPCB_Primitive pointers. The
	/// numbered GetGridEntryNValue members below take Datalib0_intf.IPrimitiveImplementation
	/// pointers instead.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetGridEntryValue(int argi, [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP1, [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP2);

	/// <summary>
	/// Adds a one-byte force-dialog flag to the same object argument that Import_FromUser_Execute
	/// takes, and returns a TChangeScope.
	/// </summary>
	new RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)] bool argForceDialog);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool SameAs([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

	/// <summary>
	/// The check result comes back as a container interface pointer. The signature alone does not
	/// show whether the result is empty or null when nothing is found.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	new AbstractContainer_intf.IContainerImplementation ActualCheck([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

	new void ResetCache();

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetSearchKeywords();

	new RT_PCB.TNetScope GetProperty_NetScope();

	new void SetProperty_NetScope(RT_PCB.TNetScope argValue);

	new RT_PCB.TRuleKind GetProperty_RuleKind();

	new void SetProperty_RuleKind(RT_PCB.TRuleKind argValue);

	new void FillHighlightParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool PrimitiveIsAllowedByRule([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

	new void ResetScope1Evaluator();

	new void ResetScope2Evaluator();

	/// <summary>
	/// The two Update evaluators take an int post index. The Reset evaluators above take no
	/// argument.
	/// </summary>
	new void UpdateScope1Evaluator(int argPostIndex);

	new void UpdateScope2Evaluator(int argPostIndex);

	/// <summary>
	/// Entries 1 to 4 take two primitives, while entries 0, 5, 6 and 7 take none. The eight members
	/// occupy eight consecutive slots in index order.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetGridEntry0Value();

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetGridEntry1Value([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetGridEntry2Value([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetGridEntry3Value([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetGridEntry4Value([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetGridEntry5Value();

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetGridEntry6Value();

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetGridEntry7Value();

	/// <summary>
	/// The clearance gaps are plain int coordinates, one horizontal and one vertical, with getters
	/// before setters.
	/// </summary>
	new int GetState_HorizontalGap();

	new int GetState_VerticalGap();

	new void SetState_HorizontalGap([In] int argValue);

	new void SetState_VerticalGap([In] int argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_ShowDistances();

	new void SetState_ShowDistances([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// The two clearance flags, DoNotCheckWithout3DBody and CheckComponentBoundary, each have a
	/// getter and a setter that cross as I1 bytes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_DoNotCheckWithout3DBody();

	new void SetState_DoNotCheckWithout3DBody([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_CheckComponentBoundary();

	new void SetState_CheckComponentBoundary([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// TComponentClearanceParameters crosses by value as a struct. Its managed layout must match
	/// what the native side expects, or fields will be read at the wrong offsets.
	/// </summary>
	new PrimitivesAnalysis.TComponentClearanceParameters GetState_Params();

	new void SetState_Params([In] PrimitivesAnalysis.TComponentClearanceParameters argValue);

	/// <summary>
	/// The SetParams_ setters take the gap and flag values one at a time, without the In marker the
	/// SetState_ setters above use. For these by-value arguments that makes no marshalling
	/// difference.
	/// </summary>
	new void SetParams_HorizontalGap(int argCoord);

	new void SetParams_VerticalGap(int argCoord);

	new void SetParams_ShowDistances([MarshalAs(UnmanagedType.I1)] bool argValue);

	new void SetParams_DoNotCheckWithout3DBody([MarshalAs(UnmanagedType.I1)] bool argValue);

	new void SetParams_CheckComponentBoundary([MarshalAs(UnmanagedType.I1)] bool argValue);
}
