/*
 * Declares one COM-visible interface that native and managed code use to exchange a violation
 * object across the interop boundary, and it contains no logic of its own. Its members are listed
 * flat, in one fixed order. For an IUnknown-based interface, COM interop builds the vtable only
 * from the members declared on that interface, so inheriting from the six base interfaces adds no
 * slots for native callers. The marshalling attributes fix each value's shape on the wire: bool as
 * one byte, strings as BSTR, objects as interface pointers, and pointer-sized values as nint.
 * Paired calls such as Get/Set, PushState/PopState and Begin/End/CancelModify act on state held by
 * whatever object implements the interface.
 */
using System;

namespace RoutingNeckDownViolation_intf;

#pragma warning disable CS0108 // Suppress "Member hides inherited member; missing new keyword" warnings
#pragma warning disable CS8981 // Suppress "The type name only contains lower-cased ascii characters" warnings

/// <summary>
/// ComVisible exposes the interface to COM. InterfaceIsIUnknown makes its vtable start with the
/// three IUnknown slots and carry no IDispatch, so late-bound callers cannot reach it by name. The
/// Guid is the interface ID that QueryInterface matches, so changing it makes this a different
/// interface to every native caller.
/// </summary>
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.Guid("bb346fb8-9bdf-5e38-996b-bfadf911468b")]
public interface IRoutingNeckDownViolationImplementation : BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation, GenericViolation_intf.IViolationImplementation, AbstractViolation_intf.IAbstractViolationImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
{
	/// <summary>
	/// The native wrapper travels as a raw pointer-sized integer, 4 bytes in a 32-bit process and 8
	/// in a 64-bit one. The managed side only stores and passes the number and never dereferences
	/// it.
	/// </summary>
	nint GetOrCreateNativeWrapper();
	void SetNativeWrapper(nint argValue);
	/// <summary>
	/// With UnmanagedType.Interface on System.Object, the value crosses as a plain IUnknown
	/// pointer. A native null pointer arrives as null, and a non-null one arrives as a
	/// runtime-callable wrapper.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object GetOrCreateManagedWrapper();
	void SetManagedWrapper([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
	/// <summary>
	/// The bool is marshalled as a single byte because of I1. Without that attribute, COM
	/// interfaces default bool to a two-byte VARIANT_BOOL, and the native side would read the wrong
	/// width.
	/// </summary>
	void DoDispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
	/// <summary>
	/// The previous state is handed back as a contained-object interface pointer, and a null
	/// pointer arrives as null.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
	/// <summary>
	/// vQuadTreeNode is read and written as a pointer-sized integer and is never marshalled as an
	/// object. Whatever address it holds is only meaningful to native code.
	/// </summary>
	nint GetProperty_vQuadTreeNode();
	void SetProperty_vQuadTreeNode([System.Runtime.InteropServices.In] nint argValue);
	/// <summary>
	/// Replicate and Replicate_IPrimitiveImplementation take the same single TCopyMode argument and
	/// differ only in return type. C# cannot overload on return type alone, so the second one needs
	/// a different name.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
	/// <summary>
	/// The target object argP is passed in as an interface pointer, together with the same
	/// TCopyMode enum used by Replicate and PushState.
	/// </summary>
	void CopyTo([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
	/// <summary>
	/// PushSelfOnly, PushState, PopState and ClearLastState occupy four consecutive slots.
	/// PushState takes the same TCopyMode as Replicate, and PopState takes no argument at all.
	/// </summary>
	void PushSelfOnly();
	void PushState(RT_PCB.TCopyMode argCopyMode);
	void PopState();
	void ClearLastState();
	/// <summary>
	/// Each corner coordinate crosses as a pointer to a 32-bit int, so the callee writes its
	/// results straight into the caller's variables. C# requires each variable to be assigned
	/// before the call, for example int lx = 0, ly = 0, hx = 0, hy = 0.
	/// </summary>
	void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	/// <summary>
	/// Returns the same rectangle as a single wrapper value instead of through four ref ints.
	/// </summary>
	RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
	/// <summary>
	/// The two InitAfterCreation overloads are separate vtable slots, with the parameterless one
	/// first. Swapping their order would make native callers pass or omit the data-model primitive
	/// in the wrong slot.
	/// </summary>
	void InitAfterCreation();
	void InitAfterCreation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
	/// <summary>
	/// The owning board is exchanged as a primitive interface pointer in both directions.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
	void SetInstance_OwnerBoard([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
	/// <summary>
	/// System.Guid crosses by value as a 16-byte GUID structure. This value is unrelated to the
	/// interface ID in the Guid attribute above.
	/// </summary>
	Guid GetGuid();
	void SetGuid([System.Runtime.InteropServices.In] Guid argGuid);
	/// <summary>
	/// The three bit-field setters take widths of 16, 8 and 16 bits. These match the ushort, byte
	/// and ushort returned by GetBitField1, GetState_BitField2 and GetState_BitField3 further down.
	/// </summary>
	void SetBitField1(ushort argMask);
	void SetBitField2(byte argMask);
	void SetBitField3(ushort argMask);
	/// <summary>
	/// argMemoryIndex is a plain 32-bit int that crosses unchecked, and both the getter and the
	/// setter take it first.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_InSelectionMemory(int argMemoryIndex);
	void SetProperty_InSelectionMemory(int argMemoryIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// As with every bool in this interface, I1 on the return value means the native side returns
	/// one byte. Zero reads as false and any non-zero byte reads as true.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_IsPreRoute();
	void SetProperty_IsPreRoute([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// Both DanglingEnd getters come before both setters. Regrouping them into get/set pairs would
	/// reorder the slots.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_DanglingEnd1();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_DanglingEnd2();
	void SetProperty_DanglingEnd1([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_DanglingEnd2([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_ForceHollowDashedDraw();
	void SetProperty_ForceHollowDashedDraw([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_ForceHollowHatchedDraw();
	void SetProperty_ForceHollowHatchedDraw([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// WasInBoard has a getter only, while InBackground next to it has both a getter and a setter.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_WasInBoard();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_InBackground();
	void SetProperty_InBackground([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// The layer-kind map crosses as an interface pointer in both directions.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
	void SetState_LayerKindMap([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
	/// <summary>
	/// The getters for the three bit fields use different name prefixes, but their return widths
	/// match the setters declared earlier: 16, 8 and 16 bits.
	/// </summary>
	ushort GetBitField1();
	byte GetState_BitField2();
	ushort GetState_BitField3();
	/// <summary>
	/// IndexForSave is a signed 32-bit int, while vIndex and vTag are ushort, which holds 0 to
	/// 65535. A caller narrowing an int must cast it, and an unchecked cast of 70000 yields 4464,
	/// which is 70000 − 65536.
	/// </summary>
	int GetState_IndexForSave();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetState_InDRCCheck();
	/// <summary>
	/// LocalUniqueID is an unsigned 32-bit number. It is distinct from the string exchanged by
	/// GetProperty_UniqueID and SetProperty_UniqueID.
	/// </summary>
	uint GetState_LocalUniqueID();
	ushort GetState_vIndex();
	ushort GetState_vTag();
	/// <summary>
	/// The setters for IndexForSave, vIndex and vTag follow all of the getters instead of sitting
	/// beside them, and InDRCCheck's setter comes after theirs.
	/// </summary>
	void SetState_IndexForSave([System.Runtime.InteropServices.In] int argValue);
	void SetState_vIndex([System.Runtime.InteropServices.In] ushort argValue);
	void SetState_vTag([System.Runtime.InteropServices.In] ushort argValue);
	void SetState_InDRCCheck([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// The four Direct accessor pairs for paste and solder masks sit apart from the non-Direct
	/// accessors further down, which use the same types. Each kind has its own slots.
	/// </summary>
	RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
	void SetState_PasteMaskExpansionModeDirect([System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);
	int GetState_PasteMaskManualExpansionDirect();
	void SetState_PasteMaskManualExpansionDirect([System.Runtime.InteropServices.In] int argValue);
	RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
	void SetState_SolderMaskExpansionModeDirect([System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);
	int GetState_SolderMaskManualExpansionDirect();
	void SetState_SolderMaskManualExpansionDirect([System.Runtime.InteropServices.In] int argValue);
	/// <summary>
	/// The data-model primitive is returned as an interface pointer, using the same type that
	/// InitAfterCreation and Init accept.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
	/// <summary>
	/// Six getters come first, then six setters, in the same paste-then-solder sequence. The
	/// setters omit [In], which is already the default direction for by-value arguments, so the two
	/// groups marshal identically.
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
	/// Seven Enabled getters come first, then seven setters in the same sequence, Direct followed
	/// by vNet, vPolygon, vComponent, vCoordinate and vDimension. Keeping that mirrored order keeps
	/// each setter in its expected slot.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_Enabled();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_Enabled_Direct();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_Enabled_vNet();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_Enabled_vPolygon();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_Enabled_vComponent();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_Enabled_vCoordinate();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_Enabled_vDimension();
	void SetProperty_Enabled([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_Enabled_Direct([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_Enabled_vNet([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_Enabled_vPolygon([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_Enabled_vComponent([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_Enabled_vCoordinate([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_Enabled_vDimension([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// DynamicDraw and DrawAsPreview both use the Get_ and Set_ prefixes, and their bools cross as
	/// one byte.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool Get_DynamicDraw();
	void Set_DynamicDraw([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// The ID crosses as a BSTR, a length-prefixed string. For a returned BSTR the marshaller
	/// copies it into a managed string and frees the native copy. For an argument it allocates a
	/// temporary BSTR for the duration of the call.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string GetProperty_UniqueID();
	void SetProperty_UniqueID([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool Get_DrawAsPreview();
	void Set_DrawAsPreview([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// The propagation delay is a 64-bit double passed by value.
	/// </summary>
	double GetState_PropagationDelay();
	void SetState_PropagationDelay([System.Runtime.InteropServices.In] double argValue);
	/// <summary>
	/// IsEmbeddedComponentCavity has a getter only here.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetState_IsEmbeddedComponentCavity();
	/// <summary>
	/// The pad owner is exchanged as a primitive interface pointer, and native null maps to managed
	/// null.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
	void SetState_PadOwner([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
	/// <summary>
	/// The object ID is returned as an RT_PCB.TObjectId value.
	/// </summary>
	RT_PCB.TObjectId GetInstance_ObjectID();
	/// <summary>
	/// The redraw-queue flag has a getter and a setter, and both cross as one byte.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetQueuedForRedraw();
	void SetQueuedForRedraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// The layer is exchanged as an RT_PCB.TV7_LayerWrapper value, the same type that the per-layer
	/// mask and bounding queries take.
	/// </summary>
	RT_PCB.TV7_LayerWrapper GetInstance_Layer();
	void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetIsModified();
	/// <summary>
	/// The DRC error color is a raw unsigned 32-bit value, and the DRC state is an RT_PCB.TDRCState
	/// value.
	/// </summary>
	uint GetDRCErrorColor();
	RT_PCB.TDRCState GetDRCState();
	/// <summary>
	/// The paste-mask accessors come in getter/setter pairs: enabled, manual enabled, use-percent,
	/// percent, manual use-percent and manual percent. The two percents are doubles.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetState_PasteMaskEnabled();
	void SetState_PasteMaskEnabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetState_PasteMaskManualEnabled();
	void SetState_PasteMaskManualEnabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetState_PasteMaskUsePercent();
	void SetState_PasteMaskUsePercent([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// The percent is a double, so fractional values pass through unchanged. Compare the int-valued
	/// expansion accessors above.
	/// </summary>
	double GetState_PasteMaskPercent();
	void SetState_PasteMaskPercent([System.Runtime.InteropServices.In] double argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetState_PasteMaskManualUsePercent();
	void SetState_PasteMaskManualUsePercent([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	double GetState_PasteMaskManualPercent();
	void SetState_PasteMaskManualPercent([System.Runtime.InteropServices.In] double argValue);
	/// <summary>
	/// The OperState accessors below also follow a strict getter-then-setter order for each value.
	/// Moving one pair moves every slot after it.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetOperState_IsModifying();
	void SetOperState_IsModifying([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// The selection-memory flags fit in one byte, which is eight bits.
	/// </summary>
	byte GetOperState_SelectionMemoryFlags();
	void SetOperState_SelectionMemoryFlags(byte argValue);
	/// <summary>
	/// The back- and forward-connected primitives are separate interface-pointer properties with
	/// their own getters and setters.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
	void SetOperState_BackConnectedPrim([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
	void SetOperState_ForwardConnectedPrim([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
	/// <summary>
	/// ConnectiveNode is a pointer-sized integer that is stored and returned as a number.
	/// </summary>
	nint GetOperState_ConnectiveNode();
	void SetOperState_ConnectiveNode(nint argValue);
	/// <summary>
	/// The preview color is a uint and the preview opacity a float. These are the same types
	/// SetState_Preview takes for argColor and argOpacity.
	/// </summary>
	uint GetOperState_PreviewColor();
	void SetOperState_PreviewColor(uint argValue);
	float GetOperState_PreviewOpacity();
	void SetOperState_PreviewOpacity(float argValue);
	/// <summary>
	/// vPolygon, vComponent, vCoordinate, vDimension and vLibComponent are all group interface
	/// pointers. vNet uses the same type but sits later, after the VNext, VPrev and VTail
	/// accessors.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
	void SetOperState_vPolygon([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vComponent();
	void SetOperState_vComponent([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
	void SetOperState_vCoordinate([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vDimension();
	void SetOperState_vDimension([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
	void SetOperState_vLibComponent([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
	/// <summary>
	/// FFPGAPin is exchanged as a raw pointer-sized integer.
	/// </summary>
	nint GetOperState_FFPGAPin();
	void SetOperState_FFPGAPin(nint argValue);
	/// <summary>
	/// This single sub-polygon index is separate from GetSubPolyIndex1 and GetSubPolyIndex2
	/// declared further down.
	/// </summary>
	int GetOperState_SubPolyIndex();
	void SetOperState_SubPolyIndex(int argValue);
	/// <summary>
	/// The deletion, touch and creation timestamps are unsigned 32-bit values, ranging from 0 to
	/// 4294967295. Reading one into an int without care turns anything above 2147483647 negative.
	/// </summary>
	uint GetOperState_DeletionTimestamp();
	void SetOperState_DeletionTimestamp(uint argValue);
	uint GetOperState_TouchTimestamp();
	void SetOperState_TouchTimestamp(uint argValue);
	/// <summary>
	/// The violations container crosses as a container interface pointer.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
	void SetOperState_Violations([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
	/// <summary>
	/// The shared union and its owner are separate interface-pointer properties, and both can be
	/// null.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
	void SetOperState_vSharedUnion([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
	void SetOperState_SharedUnionOwner([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
	/// <summary>
	/// The three V-link getters and the 3DData getter come first, followed by the three V-link
	/// setters. 3DData has no setter.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
	void SetProperty_VNext([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
	void SetProperty_VPrev([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
	void SetProperty_VTail([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
	/// <summary>
	/// vNet's accessors sit here, apart from the other v-group accessors earlier, and moving them
	/// would change the slot order.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vNet();
	void SetOperState_vNet([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
	/// <summary>
	/// UnionIndex is a signed 32-bit int, and CreationTimestamp is unsigned like the other
	/// timestamps.
	/// </summary>
	int GetOperState_UnionIndex();
	void SetOperState_UnionIndex(int argValue);
	uint GetOperState_CreationTimestamp();
	void SetOperState_CreationTimestamp(uint argValue);
	/// <summary>
	/// The keepout restrictions travel as an RT_PCB.TKeepoutRestrictionsSet, the same type
	/// InKeepoutRestriction accepts further down.
	/// </summary>
	RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
	void SetProperty_KeepoutRestrictions([System.Runtime.InteropServices.In] RT_PCB.TKeepoutRestrictionsSet argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool Get_KeepoutEnabled();
	/// <summary>
	/// Expression results are addressed by a 32-bit index. Set writes one byte-sized bool.
	/// </summary>
	void ExpressionResults_Set(int argExpressionIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);
	/// <summary>
	/// Two separate booleans come back from this call: the return value, and argExpressionResult,
	/// which is written through a pointer to a single byte.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool ExpressionResults_Get(int argExpressionIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool argExpressionResult);
	/// <summary>
	/// Clear returns its own one-byte bool.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool ExpressionResults_Clear();
	void SwapLayerPairsForCustomMaskLayers();
	/// <summary>
	/// The custom pad shape exports to and imports from the same parameter-list interface type used
	/// by the versioned Import and Export methods.
	/// </summary>
	void Export_ToParameters_CustomPadShape([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	void Import_FromParameters_CustomPadShape([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	/// <summary>
	/// Init takes only the data-model primitive. It is a different slot from
	/// Init_IViolationImplementation, which takes no arguments.
	/// </summary>
	void Init([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
	/// <summary>
	/// BeginModify, EndModify, CancelModify and EndCancelModify are four consecutive slots. Their
	/// flag arguments are one-byte bools named after push, pop and finish.
	/// </summary>
	void BeginModify([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
	/// <summary>
	/// The event data is a pointer-sized integer handed through unchanged.
	/// </summary>
	void EndModify([System.Runtime.InteropServices.In] nint argEventData);
	void CancelModify([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
	void EndCancelModify([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
	/// <summary>
	/// The four Check variants repeat the modify calls with the same argument types.
	/// CheckEndOrCancelModify takes the same two flags as EndCancelModify, with the first renamed
	/// argIsFinishModify.
	/// </summary>
	void CheckBeginModify([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
	void CheckCancelModify([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
	void CheckEndOrCancelModify([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
	void CheckEndModify([System.Runtime.InteropServices.In] nint argEventData);
	/// <summary>
	/// Same argument as Replicate, but the result is typed as a primitive interface, which is why
	/// the name carries a suffix.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
	/// <summary>
	/// SetState_Default takes no arguments.
	/// </summary>
	RT_PCB.TViewableObjectID GetState_ViewableObjectID();
	void SetState_Default();
	/// <summary>
	/// Location can be read and written as a point wrapper or as separate x and y ints. Getstate_x,
	/// Getstate_y, Setstate_x and Setstate_y use a lower-case "state" in their names.
	/// </summary>
	RT_PCB.TCoordPointWrapper GetState_Location();
	int Getstate_x();
	int Getstate_y();
	void SetState_Location([System.Runtime.InteropServices.In] RT_PCB.TCoordPointWrapper argLocation);
	void Setstate_x(int argx);
	void Setstate_y(int argy);
	/// <summary>
	/// The hit-test point is two 32-bit ints passed by value, and the result is a one-byte bool.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetState_StrictHitTest(int argHitX, int argHitY);
	/// <summary>
	/// ViolationCount returns a signed 32-bit count.
	/// </summary>
	int ViolationCount();
	/// <summary>
	/// All four rectangle variants use the same four ref-int layout as GetState_BoundingRectangle,
	/// so each output variable must be initialised before the call.
	/// </summary>
	void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	/// <summary>
	/// The layer-specific rectangle adds a layer argument in front and returns a bool in addition
	/// to the four ref coordinates.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	/// <summary>
	/// The object ID string is returned as a BSTR and converted to a managed string.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string GetState_ObjectIDString();
	/// <summary>
	/// Import_FromUser and Import_FromUser_Execute share one signature: an IUnknown pointer in and
	/// a TChangeScope out. PreProcess and PostProcess, on either side of Execute, take no
	/// arguments.
	/// </summary>
	RT_PCB.TChangeScope Import_FromUser([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
	void Import_FromUser_PreProcess();
	RT_PCB.TChangeScope Import_FromUser_Execute([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
	void Import_FromUser_PostProcess();
	/// <summary>
	/// IsHidden and IsFreePrimitive return one-byte bools.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsHidden();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsFreePrimitive();
	/// <summary>
	/// RepositionInSpatialTree takes no arguments.
	/// </summary>
	void RepositionInSpatialTree();
	/// <summary>
	/// SetState_XSizeYSize returns a one-byte bool, while SetState_LayersUsed right after it
	/// returns nothing.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool SetState_XSizeYSize();
	void SetState_LayersUsed();
	/// <summary>
	/// IsRedundent returns a one-byte bool.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsRedundent();
	/// <summary>
	/// The primary-warehouse register and cancel calls take no board, while the spatial-warehouse
	/// register and cancel calls take the board as a primitive interface pointer.
	/// </summary>
	void On_RegisterWithPrimaryWarehouse();
	void On_CancelPrimaryWarehouseRegistration();
	void On_RegisterWithSpatialWarehouse([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
	void On_CancelSpatialWarehouseRegistration([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
	/// <summary>
	/// The coordinate collection is passed by reference, so the callee can replace the interface
	/// pointer itself. After the call the caller must use the variable's current value, not a copy
	/// taken earlier.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool FillCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
	/// <summary>
	/// The InRect forms add a rectangle wrapper after the same ref collection argument.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool FillCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argRect);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool FillAnchorCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool FillAnchorCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argRect);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool FillCoordinateCollectionForHotspot([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
	/// <summary>
	/// The query point goes in as two ints, and the result comes back through ref ints. Only
	/// ClosestAnchor_Index returns a single ref index instead of an x and y pair.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
	/// <summary>
	/// HighLight, Highlight_IAbstractViolationImplementation and DoHighlight are three distinct
	/// slots, and only the second takes arguments.
	/// </summary>
	void HighLight();
	/// <summary>
	/// The connectivity and net-display calls take no arguments and return nothing.
	/// </summary>
	void ConnectivelyInValidate();
	void HideNetConnects();
	void ShowNetConnects();
	void HideNetJumpers();
	void ShowNetJumpers();
	/// <summary>
	/// Both methods read from the same parameter-list interface type and return a one-byte bool.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool SetState_FromParameters([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool PrepareForParametricPlacement([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	/// <summary>
	/// FreeRotate, MoveByXY, FastMoveByXY and MoveToXY all take two signed 32-bit ints.
	/// </summary>
	void FreeRotate(int argx, int argy);
	void MoveByXY(int argx, int argy);
	void FastMoveByXY(int argx, int argy);
	void MoveToXY(int argx, int argy);
	/// <summary>
	/// Rotation angles are doubles. RotateAroundXY takes the pivot as two ints, followed by the
	/// angle.
	/// </summary>
	void SetState_RotateBy(double argRotationAngle);
	/// <summary>
	/// SwapToOtherSide and Mirror share one signature: an int axis followed by a TMirrorOperation.
	/// </summary>
	void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
	void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
	void SetState_SwapLayerPairs();
	void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
	/// <summary>
	/// The drag test takes a point as two ints.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetState_DragTest(int argPntX, int argPntY);
	/// <summary>
	/// The identifier, descriptor, detail and handle strings each come back as BSTR.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string GetState_Identifier();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string GetState_DescriptorString();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string GetState_DetailString();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string GetState_Handle();
	/// <summary>
	/// MaskIsDefinedOnLayer takes the layer wrapper and returns a one-byte bool.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool MaskIsDefinedOnLayer([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argLayer);
	/// <summary>
	/// ResetIndex takes no arguments, and GetState_ShortDescriptorString returns a BSTR.
	/// </summary>
	void ResetIndex();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string GetState_ShortDescriptorString();
	/// <summary>
	/// The Import and Export methods come in pairs. The unsuffixed pair comes first, then Version4,
	/// Version6 and Version7, then RequiredParamterSpace, then Version3. This is slot order, not
	/// numeric order, so it must not be sorted.
	/// </summary>
	void Import_FromParameters([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	void Export_ToParameters([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	void Import_FromParameters_Version4([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	void Export_ToParameters_Version4([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	void Import_FromParameters_Version6([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	void Export_ToParameters_Version6([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	void Import_FromParameters_Version7([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	void Export_ToParameters_Version7([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	/// <summary>
	/// RequiredParamterSpace returns a signed 32-bit int.
	/// </summary>
	int RequiredParamterSpace();
	void Import_FromParameters_Version3([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	/// <summary>
	/// Unlike the other Export methods, Export_ToParameters_Version3 returns a one-byte bool.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool Export_ToParameters_Version3([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	/// <summary>
	/// The one-byte flag argAplyExtendData goes in, and a primitive interface pointer comes back.
	/// RevertPadTransformation takes no arguments.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);
	void RevertPadTransformation();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsRoom();
	/// <summary>
	/// The object ID and the locked flag are read with the UseOwner suffix.
	/// </summary>
	RT_PCB.TObjectId GetState_ObjectIdUseOwner();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetState_LockedUseOwner();
	/// <summary>
	/// MaskExpansion and HasMaskExpansion both take the mask layer as a layer wrapper.
	/// </summary>
	int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
	void NormalizeComponentRotation();
	void RemoveFromGraphicalView();
	/// <summary>
	/// The paste and solder checks take no layer argument.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool HasPasteMaskExpansion();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool HasSolderMaskExpansion();
	/// <summary>
	/// The caller supplies the container the callee fills, followed by two one-byte flags.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetTouchingTracksArcs([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);
	/// <summary>
	/// GetTouchedPadVia takes a container followed by a layer wrapper.
	/// </summary>
	void GetTouchedPadVia([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
	/// <summary>
	/// The board is passed in as a primitive interface pointer.
	/// </summary>
	void SetState_Board([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
	/// <summary>
	/// The Calculated getters are read-only here and none has a setter. Most return ints, while
	/// Topology, PasteMaskEnabled and PowerPlaneConnectStyle return an enum or a bool.
	/// </summary>
	int GetState_Calculated_RoutingMinWidth();
	RT_PCB.TNetTopology GetState_Calculated_Topology();
	int GetState_Calculated_RoutingViaWidth();
	int GetState_Calculated_ReliefConductorWidth();
	int GetState_Calculated_ReliefEntries();
	int GetState_Calculated_ReliefAirGap();
	int GetState_Calculated_PasteMaskExpansion();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetState_Calculated_PasteMaskEnabled();
	int GetState_Calculated_SolderMaskExpansion();
	int GetState_Calculated_PowerPlaneClearance();
	int GetState_Calculated_PowerPlaneReliefExpansion();
	RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
	/// <summary>
	/// One method maps a double percentage to an int expansion on a layer, and the other maps an
	/// int expansion to a double percentage. Any fractional part is lost on the int side, so a
	/// percentage taken through both calls need not come back unchanged.
	/// </summary>
	int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
	double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
	/// <summary>
	/// Selected has a getter and a setter, followed by a separate SetSelectedBitField slot with the
	/// same argument.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_Selected();
	void SetProperty_Selected([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	void SetSelectedBitField([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	/// <summary>
	/// DisplayOnHiddenLayers is a getter only.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool DisplayOnHiddenLayers();
	/// <summary>
	/// From PrimUsed to InPolygonUnshelving, each flag is a getter immediately followed by its
	/// one-byte setter.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool PrimUsed();
	void SetPrimUsed([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool DRCError();
	void SetRealTimeDRCError([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool MiscFlag1();
	void SetMiscFlag1([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool MiscFlag2();
	void SetMiscFlag2([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool MiscFlag3();
	void SetMiscFlag3([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool EnableDraw();
	void SetEnableDraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool Moveable();
	void SetMoveable([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetUserRouted();
	void SetUserRouted([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	/// <summary>
	/// TearDrop's getter comes before its setter.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool TearDrop();
	void SetTearDrop([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	/// <summary>
	/// The tenting flags exist as a combined flag and as separate top and bottom flags, each with
	/// its own getter and setter.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsTenting();
	void SetIsTenting([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsTenting_Top();
	void SetIsTenting_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsTenting_Bottom();
	void SetIsTenting_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	/// <summary>
	/// Paste enable has only top and bottom flags, with no combined flag.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsPasteEnabled_Top();
	void SetIsPasteEnabled_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsPasteEnabled_Bottom();
	void SetIsPasteEnabled_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	/// <summary>
	/// The test-point and assembly test-point flags each have top and bottom getter/setter pairs.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsTestPoint_Top();
	void SetIsTestPoint_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsTestPoint_Bottom();
	void SetIsTestPoint_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsAssyTestPoint_Top();
	void SetIsAssyTestPoint_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsAssyTestPoint_Bottom();
	void SetIsAssyTestPoint_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	/// <summary>
	/// IsGroup and IsSmartUnion are getters only, while IsKeepout and AllowGlobalEdit have setters.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsGroup();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsKeepout();
	void SetIsKeepout([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsSmartUnion();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool AllowGlobalEdit();
	void SetAllowGlobalEdit([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool PolygonOutline();
	void SetPolygonOutline([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool TempLocked();
	void SetTempLocked([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	/// <summary>
	/// InBoard is a getter/setter pair, separate from GetProperty_WasInBoard earlier.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool InBoard();
	void SetInBoard([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool InPolygon();
	void SetInPolygon([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool InComponent();
	void SetInComponent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool InNet();
	void SetInNet([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool InCoordinate();
	void SetInCoordinate([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool InDimension();
	void SetInDimension([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool InPolygonUnshelving();
	void SetInPolygonUnshelving([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	/// <summary>
	/// IsElectricalPrim is a getter only.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsElectricalPrim();
	/// <summary>
	/// The required file-format version is passed in as an enum.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
	/// <summary>
	/// The highlight color is a raw unsigned 32-bit value.
	/// </summary>
	uint GetHighLightColor();
	/// <summary>
	/// Net, component and polygon come back as group interfaces, while the differential pair comes
	/// back as a primitive interface.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetLogicalNet();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetLogicalComponent();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetLogicalPolygon();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
	/// <summary>
	/// The board origin is read as two separate ints.
	/// </summary>
	int GetBoardOriginX();
	int GetBoardOriginY();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool DrawUsingViolationColor();
	/// <summary>
	/// HandleNeeded, CreateHandle and DestroyHandle are separate from GetState_Handle, which
	/// returns a string.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool HandleNeeded();
	void CreateHandle();
	void DestroyHandle();
	/// <summary>
	/// ResetUniqueIds and ResetGuids take no arguments.
	/// </summary>
	void ResetUniqueIds();
	void ResetGuids();
	/// <summary>
	/// The preview call takes eight arguments: a one-byte enable flag, a uint color, a float
	/// opacity, int z and height, and three float scale factors. The color and opacity types match
	/// the OperState preview accessors.
	/// </summary>
	void SetState_Preview([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
	/// <summary>
	/// The caller passes in the container that collects the nets.
	/// </summary>
	void GatherConnectedNets([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
	/// <summary>
	/// The three Swap calls take no arguments.
	/// </summary>
	void SwapAssemblyTestPoint();
	void SwapFabricationTestPoint();
	void SwapTenting();
	/// <summary>
	/// The comparison target is passed as a primitive interface pointer.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsEqualTo([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
	/// <summary>
	/// HasOwnPropertiesDialog is a getter only.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool HasOwnPropertiesDialog();
	/// <summary>
	/// The forbidden layers come back as a layer-set interface.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet GetForbiddenLayers();
	/// <summary>
	/// DefaultLayerForPlacement returns a layer wrapper.
	/// </summary>
	RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
	/// <summary>
	/// TryReplaceLayerByKind and TryReplaceLayerByKindMap return bools, while
	/// TryReplaceLayerByLayer returns nothing and takes the board before the map.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool TryReplaceLayerByKind([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool TryReplaceLayerByKindMap([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
	void TryReplaceLayerByLayer([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
	/// <summary>
	/// SwitchOnManualExpansionMode takes the layer wrapper.
	/// </summary>
	void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
	/// <summary>
	/// The geometric data-model primitive is returned as an interface pointer.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
	/// <summary>
	/// The argument uses the same set type as the KeepoutRestrictions property.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
	/// <summary>
	/// The pad is passed in as a primitive interface pointer.
	/// </summary>
	void ApplyPadSpecificProperties([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsSplitPlaneRegion();
	/// <summary>
	/// SetKeepoutIfPrimOnKeepOutLayer takes no arguments.
	/// </summary>
	void SetKeepoutIfPrimOnKeepOutLayer();
	/// <summary>
	/// HelpObjectIDStrings returns a BSTR.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string HelpObjectIDStrings();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsData3DDefined();
	/// <summary>
	/// NewSharedUnion takes no arguments, while NeedsToProcessSharedUnion returns a one-byte bool.
	/// </summary>
	void NewSharedUnion();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool NeedsToProcessSharedUnion();
	/// <summary>
	/// The procedure object crosses as an interface pointer.
	/// </summary>
	void ExpandPrimitive([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
	/// <summary>
	/// HandleBeforeClear comes before HandleClear in the slot order.
	/// </summary>
	void HandleBeforeClear();
	void HandleClear();
	/// <summary>
	/// The rule is stored as a primitive interface pointer. Its kind is read separately through
	/// GetRuleKind and tested by IsForRuleKind.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetRule();
	void SetRule([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);
	RT_PCB.TRuleKind GetRuleKind();
	/// <summary>
	/// The name crosses as a BSTR in both directions.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string GetProperty_Name();
	void SetProperty_Name([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
	/// <summary>
	/// DoCrossProbe takes no arguments.
	/// </summary>
	void DoCrossProbe();
	/// <summary>
	/// IsCustomDrawViolation returns a one-byte bool.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsCustomDrawViolation();
	/// <summary>
	/// The highlight manager crosses as an interface pointer, and argMasking as one byte.
	/// </summary>
	void Highlight_IAbstractViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argMasking);
	/// <summary>
	/// MakeViolationLayerCurrent takes no arguments.
	/// </summary>
	void MakeViolationLayerCurrent();
	/// <summary>
	/// The rule set is passed by reference, so only a pointer crosses. [In] stops the marshaller
	/// from copying changes back to the caller whenever it has to copy the argument.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsForAnyRuleKindInSet([System.Runtime.InteropServices.In] ref RT_PCB.TRuleSet argRuleKindSet);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);
	/// <summary>
	/// The related primitive goes in and a primitive comes back.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
	/// <summary>
	/// ClearAndRemoveLinkFromRelatedPrimitive, UnlinkPrimitive and LinkToPrimitive each take one
	/// primitive interface pointer.
	/// </summary>
	void ClearAndRemoveLinkFromRelatedPrimitive([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
	void UnlinkPrimitive([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
	void LinkToPrimitive([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
	/// <summary>
	/// The caller supplies the parameter list that the callee fills.
	/// </summary>
	void FillHighlightParameters([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	/// <summary>
	/// Takes the rule followed by two primitives, in that order.
	/// InitAfterCreation_IRoutingNeckDownViolationImplementation begins with the same three
	/// arguments.
	/// </summary>
	void InitAfterCreation_IViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
	/// <summary>
	/// Primitive1 and Primitive2 can be read here or through GetState_Primitive1 and
	/// GetState_Primitive2, and set here or through ReplacePrimitive1 and ReplacePrimitive2. Each
	/// is its own slot.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
	void SetPrimitive1([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
	void SetPrimitive2([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
	/// <summary>
	/// The custom rectangle's getter and setter are split by GetInvolvedPrims, declared between
	/// them.
	/// </summary>
	RT_PCB.TCoordRectWrapper GetCustomRect();
	/// <summary>
	/// The involved primitives come back as a container, and AddInvolvedPrimitive takes one
	/// primitive at a time.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
	void SetCustomRect([System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argValue);
	/// <summary>
	/// The waivable and waived flags are getters only, while the waiver info has both a getter and
	/// a setter.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetIsWaiveable();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetIsWaived();
	/// <summary>
	/// GetViolationColor returns a raw unsigned 32-bit value.
	/// </summary>
	uint GetViolationColor();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
	void SetWaivedInfo([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo);
	/// <summary>
	/// The description setter comes before its getter here, and both use BSTR.
	/// </summary>
	void SetState_Description([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string GetState_Description();
	/// <summary>
	/// The two sub-polygon indices are signed 32-bit ints, with both getters declared before both
	/// setters.
	/// </summary>
	int GetSubPolyIndex1();
	int GetSubPolyIndex2();
	void SetSubPolyIndex1(int argValue);
	void SetSubPolyIndex2(int argValue);
	/// <summary>
	/// Init_IViolationImplementation takes no arguments.
	/// </summary>
	void Init_IViolationImplementation();
	/// <summary>
	/// The parameterless form and the form taking two primitives are separate slots.
	/// </summary>
	void UpdateDisplayForAssociatedPrimitives();
	void UpdateDisplayForAssociatedPrimitivesWithParams([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
	/// <summary>
	/// IsViolationUnary returns a one-byte bool.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsViolationUnary();
	/// <summary>
	/// GetState_SpecificDetailsString returns a BSTR.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string GetState_SpecificDetailsString();
	/// <summary>
	/// DoHighlight takes no arguments.
	/// </summary>
	void DoHighlight();
	/// <summary>
	/// Both description methods take a primitive and return a BSTR.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string GetPrimitiveDescription([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string GetPrimitiveKindDescription([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
	/// <summary>
	/// The primitive to remove is passed as an interface pointer.
	/// </summary>
	void RemovePrimitiveFromViolation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
	/// <summary>
	/// IsValid takes no arguments, while IsTheSameViolation compares against a violation interface
	/// pointer.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsValid();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsTheSameViolation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);
	/// <summary>
	/// Each replace call takes one primitive interface pointer.
	/// </summary>
	void ReplacePrimitive1([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
	void ReplacePrimitive2([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
	/// <summary>
	/// AddInvolvedPrimitive takes one primitive interface pointer.
	/// </summary>
	void AddInvolvedPrimitive([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
	/// <summary>
	/// IsDirectlyConnectedPrimitive takes a primitive and returns a one-byte bool.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsDirectlyConnectedPrimitive([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
	/// <summary>
	/// The bounding rectangle is exchanged as a rectangle wrapper and is separate from the custom
	/// rectangle accessors.
	/// </summary>
	RT_PCB.TCoordRectWrapper GetBoundingRect();
	void SetBoundingRect([System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argValue);
	/// <summary>
	/// Extends the three-argument rule, P1 and P2 initialiser with an int neck-down length and a
	/// geometric polygon. These two extra values have the same types as the NeckDownLength and
	/// BoundPolygon accessors that follow.
	/// </summary>
	void InitAfterCreation_IRoutingNeckDownViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2, int argNeckDownLength, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_GeometricPolygon argBoundPolygon);
	/// <summary>
	/// The bound polygon is exchanged as an interface pointer through GeProperty_BoundPolygon and
	/// SeProperty_BoundPolygon, names used as they stand.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_GeometricPolygon GeProperty_BoundPolygon();
	void SeProperty_BoundPolygon([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_GeometricPolygon argValue);
	/// <summary>
	/// The neck-down length is a signed 32-bit int, read and written through
	/// GeProperty_NeckDownLength and SeProperty_NeckDownLength.
	/// </summary>
	int GeProperty_NeckDownLength();
	void SeProperty_NeckDownLength([System.Runtime.InteropServices.In] int argValue);
}
