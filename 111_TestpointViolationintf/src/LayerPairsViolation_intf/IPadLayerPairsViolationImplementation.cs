/*
 * Declares the COM contract through which native and managed code reach one object's full set of
 * primitive, pad, violation and custom-drawn-violation operations, as vtable calls marshaled
 * across the interop boundary. The interface inherits ILayerPairsViolationImplementation and
 * ICenteredCustomDrawnViolationImplementation, and it also lists every member itself, because .NET
 * COM interop gives a native caller only the slots declared in the interface body. Values cross in
 * a few fixed shapes: booleans as single bytes, strings as BSTRs, objects as interface pointers,
 * raw native handles as IntPtr, and rectangles either as wrapper values or as four ref int slots
 * the callee writes back. No call order is enforced here; any order between members such as
 * BeginModify and EndModify is left to the implementing object.
 */
namespace LayerPairsViolation_intf;

using BaseCustomDrawViolation_intf;

using BaseImplementation_intf;

using ContainedObject_intf;

using GenericViolation_intf;

using Datalib0_intf;

using AbstractViolation_intf;

using ComInterfaceType = global::System.Runtime.InteropServices.ComInterfaceType;

/// <summary>
/// ComVisible exposes the interface to COM, and InterfaceIsIUnknown makes it a plain IUnknown
/// vtable with no IDispatch, so native callers bind early by slot. The three IUnknown slots come
/// first, then each member below in the order it is written, so moving, inserting or deleting a
/// member shifts every later slot and breaks native code built against the old layout. The Guid
/// attribute fixes the IID that QueryInterface answers to, so changing it breaks existing callers
/// too.
/// </summary>
[global::System.Runtime.InteropServices.ComVisible(true)]
[global::System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[global::System.Runtime.InteropServices.Guid("f2e3fccf-5f37-5e67-906e-9fb016ce8714")]
public interface IPadLayerPairsViolationImplementation : ILayerPairsViolationImplementation, ICenteredCustomDrawnViolationImplementation
{
	/// <summary>
	/// No PreserveSig is applied anywhere in this interface, so at the native level every method
	/// returns an HRESULT, and a managed return value, such as this IntPtr, travels as a trailing
	/// out parameter. A failing HRESULT reaches a managed caller as an exception, and an exception
	/// thrown by a managed implementation reaches a native caller as a failing HRESULT.
	/// </summary>
	global::System.IntPtr GetOrCreateNativeWrapper();

	/// <summary>
	/// IntPtr crosses unmarshaled as a raw pointer-sized value, so the runtime neither counts
	/// references to nor frees whatever it points at; this setter and the getter above simply
	/// exchange that value.
	/// </summary>
	void SetNativeWrapper(global::System.IntPtr argValue);

	/// <summary>
	/// MarshalAs Interface on a return of type object yields a plain IUnknown pointer, so the
	/// managed caller gets an object or a runtime callable wrapper with no specific interface cast,
	/// and must cast it itself.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	object GetOrCreateManagedWrapper();

	/// <summary>
	/// The managed object passed here goes to native code as an IUnknown pointer; for a managed
	/// object the runtime supplies a COM callable wrapper, so native code holds a reference-counted
	/// pointer, not the managed reference itself.
	/// </summary>
	void SetManagedWrapper([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);

	/// <summary>
	/// MarshalAs I1 sends the bool as one byte, zero for false and nonzero for true. Without it, a
	/// bool on a COM interface method defaults to a two-byte VARIANT_BOOL, so removing the
	/// attribute would make native and managed code disagree about the argument's size.
	/// </summary>
	void DoDispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);

	/// <summary>
	/// The returned IContainedObjectImplementation arrives as an interface pointer; a null pointer
	/// from native code becomes a null reference, so callers cannot assume a last state exists.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

	/// <summary>
	/// This getter and the setter below exchange a raw IntPtr with no marshaling, so any structure
	/// it refers to stays owned and interpreted entirely on the native side.
	/// </summary>
	global::System.IntPtr GetProperty_vQuadTreeNode();

	/// <summary>
	/// InAttribute on a by-value IntPtr only restates the default direction; the value is copied
	/// into the call and nothing comes back.
	/// </summary>
	void SetProperty_vQuadTreeNode([global::System.Runtime.InteropServices.InAttribute()] global::System.IntPtr argValue);

	/// <summary>
	/// TCopyMode is passed by value as its underlying integer; the copy comes back through the
	/// hidden retval slot as an IContainedObjectImplementation pointer.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	ContainedObject_intf.IContainedObjectImplementation Replicate(global::RT_PCB.TCopyMode argCopyMode);

	/// <summary>
	/// The other object goes in as an interface pointer with the same TCopyMode that Replicate and
	/// PushState take; nothing is returned apart from the HRESULT.
	/// </summary>
	void CopyTo([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, global::RT_PCB.TCopyMode argCopyMode);

	/// <summary>
	/// PushSelfOnly takes no copy mode, whereas PushState below takes one; the two are separate
	/// slots even though both push state.
	/// </summary>
	void PushSelfOnly();

	/// <summary>
	/// PushState takes the same TCopyMode parameter as Replicate and CopyTo.
	/// </summary>
	void PushState(global::RT_PCB.TCopyMode argCopyMode);

	/// <summary>
	/// PopState and ClearLastState below take no arguments, so they cannot be told which copy mode
	/// any earlier push used.
	/// </summary>
	void PopState();

	void ClearLastState();

	/// <summary>
	/// Each ref int marshals as a pointer to a 32-bit integer that the callee may overwrite. C#
	/// demands the four variables be definitely assigned before the call, and their order is LowX,
	/// LowY, HighX, HighY, so swapping two arguments at a call site compiles but silently
	/// transposes the corners.
	/// </summary>
	void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

	/// <summary>
	/// Unlike the four-slot form above, this returns the whole rectangle as one TCoordRectWrapper
	/// value through the retval slot.
	/// </summary>
	global::RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

	/// <summary>
	/// COM has no overloading, so this parameterless InitAfterCreation and the one-argument
	/// overload after it occupy two separate vtable slots in this order; swapping the declarations
	/// would send native calls to the wrong implementation.
	/// </summary>
	void InitAfterCreation();

	/// <summary>
	/// The IPCBDM_Primitive argument crosses as an in-only interface pointer, and the same type is
	/// taken by Init and returned by GetProperty_DMPrimitive.
	/// </summary>
	void InitAfterCreation([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

	void SetInstance_OwnerBoard([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

	/// <summary>
	/// System.Guid is a blittable 16-byte struct whose layout matches the native GUID, so it is
	/// passed and returned by value without conversion.
	/// </summary>
	global::System.Guid GetGuid();

	void SetGuid([global::System.Runtime.InteropServices.InAttribute()] global::System.Guid argGuid);

	/// <summary>
	/// The three bit-field setters take masks 16, 8 and 16 bits wide respectively, and the getters
	/// GetBitField1, GetState_BitField2 and GetState_BitField3 further down return the same widths.
	/// The native signatures must use the same integer sizes, since a mismatch would shift the
	/// arguments that follow on the stack.
	/// </summary>
	void SetBitField1(global::System.UInt16 argMask);

	/// <summary>
	/// A byte mask can carry at most eight flag bits, half the width of the other two fields.
	/// </summary>
	void SetBitField2(byte argMask);

	/// <summary>
	/// Same 16-bit width as SetBitField1; the matching read is GetState_BitField3.
	/// </summary>
	void SetBitField3(global::System.UInt16 argMask);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_InSelectionMemory(int argMemoryIndex);

	/// <summary>
	/// Index first, then value as a one-byte bool; both are in-only by value.
	/// </summary>
	void SetProperty_InSelectionMemory(int argMemoryIndex, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_IsPreRoute();

	void SetProperty_IsPreRoute([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// The two dangling-end getters are declared before their two setters, so slot order here is
	/// get1, get2, set1, set2 rather than alternating pairs.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_DanglingEnd1();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_DanglingEnd2();

	void SetProperty_DanglingEnd1([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	void SetProperty_DanglingEnd2([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// Dashed and hatched hollow-draw flags are independent getter and setter pairs; nothing in the
	/// signatures ties one to the other.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_ForceHollowDashedDraw();

	void SetProperty_ForceHollowDashedDraw([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_ForceHollowHatchedDraw();

	void SetProperty_ForceHollowHatchedDraw([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// WasInBoard has a getter only, so no setter slot exists for it in this vtable.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_WasInBoard();

	/// <summary>
	/// InBackground has both a getter and a setter, unlike WasInBoard just above.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_InBackground();

	void SetProperty_InBackground([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// The layer kind map crosses as an IMechanicalLayerKindMap interface pointer, the same type
	/// TryReplaceLayerByKind and TryReplaceLayerByKindMap take further down.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

	void SetState_LayerKindMap([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

	/// <summary>
	/// Returns the same 16-bit width that SetBitField1 accepts.
	/// </summary>
	global::System.UInt16 GetBitField1();

	byte GetState_BitField2();

	global::System.UInt16 GetState_BitField3();

	/// <summary>
	/// IndexForSave is a signed 32-bit int, while the local unique ID below is unsigned 32-bit and
	/// vIndex and vTag are unsigned 16-bit, so values above 65535 cannot pass through
	/// SetState_vIndex or SetState_vTag.
	/// </summary>
	int GetState_IndexForSave();

	/// <summary>
	/// One-byte bool read of the in-DRC-check flag; the setter follows several declarations later,
	/// at SetState_InDRCCheck.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_InDRCCheck();

	uint GetState_LocalUniqueID();

	global::System.UInt16 GetState_vIndex();

	global::System.UInt16 GetState_vTag();

	/// <summary>
	/// The three index and tag setters follow their getters as a group; each takes an in-only value
	/// of the same width its getter returns.
	/// </summary>
	void SetState_IndexForSave([global::System.Runtime.InteropServices.InAttribute()] int argValue);

	void SetState_vIndex([global::System.Runtime.InteropServices.InAttribute()] global::System.UInt16 argValue);

	void SetState_vTag([global::System.Runtime.InteropServices.InAttribute()] global::System.UInt16 argValue);

	void SetState_InDRCCheck([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// The Direct mask members come in mode and manual-value pairs for paste and solder: a
	/// TMaskExpansionMode enum passed as its underlying integer, and a signed int manual expansion.
	/// </summary>
	global::RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

	void SetState_PasteMaskExpansionModeDirect([global::System.Runtime.InteropServices.InAttribute()] global::RT_PCB.TMaskExpansionMode argValue);

	/// <summary>
	/// Signed int, so a negative manual expansion value can cross this boundary unchanged.
	/// </summary>
	int GetState_PasteMaskManualExpansionDirect();

	void SetState_PasteMaskManualExpansionDirect([global::System.Runtime.InteropServices.InAttribute()] int argValue);

	/// <summary>
	/// Solder-side counterpart of the Direct paste-mode pair above, with the same enum type.
	/// </summary>
	global::RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

	void SetState_SolderMaskExpansionModeDirect([global::System.Runtime.InteropServices.InAttribute()] global::RT_PCB.TMaskExpansionMode argValue);

	/// <summary>
	/// Solder-side counterpart of the Direct paste manual-expansion pair, also a signed int.
	/// </summary>
	int GetState_SolderMaskManualExpansionDirect();

	void SetState_SolderMaskManualExpansionDirect([global::System.Runtime.InteropServices.InAttribute()] int argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

	/// <summary>
	/// The non-Direct mask members add plain expansion getters and setters beside manual expansion
	/// and mode; all six getters are declared before all six setters, so their slots are grouped by
	/// direction.
	/// </summary>
	int GetState_PasteMaskExpansion();

	int GetState_PasteMaskManualExpansion();

	global::RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();

	int GetState_SolderMaskExpansion();

	int GetState_SolderMaskManualExpansion();

	global::RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

	/// <summary>
	/// These setters omit InAttribute while the Direct ones above carry it; for by-value ints and
	/// enums the direction is in either way, so the marshaling is identical.
	/// </summary>
	void SetState_PasteMaskExpansion(int argValue);

	void SetState_PasteMaskManualExpansion(int argValue);

	void SetState_PasteMaskExpansionMode(global::RT_PCB.TMaskExpansionMode argValue);

	void SetState_SolderMaskExpansion(int argValue);

	void SetState_SolderMaskManualExpansion(int argValue);

	void SetState_SolderMaskExpansionMode(global::RT_PCB.TMaskExpansionMode argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_Enabled();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_Enabled_Direct();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_Enabled_vNet();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_Enabled_vPolygon();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_Enabled_vComponent();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_Enabled_vCoordinate();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_Enabled_vDimension();

	/// <summary>
	/// The setters repeat the getters' order: general, Direct, vNet, vPolygon, vComponent,
	/// vCoordinate, vDimension.
	/// </summary>
	void SetProperty_Enabled([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	void SetProperty_Enabled_Direct([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	void SetProperty_Enabled_vNet([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	void SetProperty_Enabled_vPolygon([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	void SetProperty_Enabled_vComponent([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	void SetProperty_Enabled_vCoordinate([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	void SetProperty_Enabled_vDimension([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool Get_DynamicDraw();

	void Set_DynamicDraw([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetProperty_UniqueID();

	/// <summary>
	/// The BSTR built for this in-only argument belongs to the caller's marshaler and is freed
	/// after the call returns, so an implementation must copy the text if it keeps it.
	/// </summary>
	void SetProperty_UniqueID([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool Get_DrawAsPreview();

	void Set_DrawAsPreview([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// Propagation delay crosses as an 8-byte double in both directions; no unit is fixed by the
	/// signature.
	/// </summary>
	double GetState_PropagationDelay();

	void SetState_PropagationDelay([global::System.Runtime.InteropServices.InAttribute()] double argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_IsEmbeddedComponentCavity();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

	void SetState_PadOwner([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

	/// <summary>
	/// TObjectId comes back by value through the retval slot.
	/// </summary>
	global::RT_PCB.TObjectId GetInstance_ObjectID();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetQueuedForRedraw();

	void SetQueuedForRedraw([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// The layer is exchanged as a TV7_LayerWrapper value; the same type identifies layers in
	/// MaskIsDefinedOnLayer, MaskExpansion and the on-layer bounding rectangle.
	/// </summary>
	global::RT_PCB.TV7_LayerWrapper GetInstance_Layer();

	void SetInstance_Layer(global::RT_PCB.TV7_LayerWrapper argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetIsModified();

	/// <summary>
	/// DRC error colour is an unsigned 32-bit value; this interface fixes no channel layout for it.
	/// </summary>
	uint GetDRCErrorColor();

	global::RT_PCB.TDRCState GetDRCState();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_PasteMaskEnabled();

	void SetState_PasteMaskEnabled([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_PasteMaskManualEnabled();

	void SetState_PasteMaskManualEnabled([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_PasteMaskUsePercent();

	void SetState_PasteMaskUsePercent([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// Percentages cross as doubles, while expansions elsewhere in this interface are ints, so a
	/// percentage and an expansion cannot be swapped at a call site without a type error.
	/// </summary>
	double GetState_PasteMaskPercent();

	void SetState_PasteMaskPercent([global::System.Runtime.InteropServices.InAttribute()] double argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_PasteMaskManualUsePercent();

	void SetState_PasteMaskManualUsePercent([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	double GetState_PasteMaskManualPercent();

	void SetState_PasteMaskManualPercent([global::System.Runtime.InteropServices.InAttribute()] double argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetOperState_IsModifying();

	void SetOperState_IsModifying([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// Selection-memory flags fit in one byte, so at most eight memory slots can be represented
	/// here, although GetProperty_InSelectionMemory takes an unbounded int index.
	/// </summary>
	byte GetOperState_SelectionMemoryFlags();

	void SetOperState_SelectionMemoryFlags(byte argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

	void SetOperState_BackConnectedPrim([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

	void SetOperState_ForwardConnectedPrim([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

	/// <summary>
	/// The connective node is another raw IntPtr, so its lifetime is not managed by the interop
	/// layer.
	/// </summary>
	global::System.IntPtr GetOperState_ConnectiveNode();

	void SetOperState_ConnectiveNode(global::System.IntPtr argValue);

	/// <summary>
	/// Preview colour is an unsigned 32-bit value and opacity a 4-byte float; SetState_Preview
	/// further down takes the same two types among its eight arguments.
	/// </summary>
	uint GetOperState_PreviewColor();

	void SetOperState_PreviewColor(uint argValue);

	float GetOperState_PreviewOpacity();

	void SetOperState_PreviewOpacity(float argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

	void SetOperState_vPolygon([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation GetOperState_vComponent();

	void SetOperState_vComponent([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

	void SetOperState_vCoordinate([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation GetOperState_vDimension();

	void SetOperState_vDimension([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

	void SetOperState_vLibComponent([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

	/// <summary>
	/// FFPGAPin is another raw IntPtr pair, opaque to managed code.
	/// </summary>
	global::System.IntPtr GetOperState_FFPGAPin();

	void SetOperState_FFPGAPin(global::System.IntPtr argValue);

	/// <summary>
	/// Sub-polygon index is a signed int; the violation-side GetSubPolyIndex1 and GetSubPolyIndex2
	/// further down are separate slots of the same type.
	/// </summary>
	int GetOperState_SubPolyIndex();

	void SetOperState_SubPolyIndex(int argValue);

	/// <summary>
	/// Deletion and touch timestamps are unsigned 32-bit values; the creation timestamp pair comes
	/// later, after UnionIndex.
	/// </summary>
	uint GetOperState_DeletionTimestamp();

	void SetOperState_DeletionTimestamp(uint argValue);

	uint GetOperState_TouchTimestamp();

	void SetOperState_TouchTimestamp(uint argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

	void SetOperState_Violations([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

	void SetOperState_vSharedUnion([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

	void SetOperState_SharedUnionOwner([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

	/// <summary>
	/// The 3D data is returned as an I3DDataImplementation interface pointer from another
	/// namespace; IsData3DDefined further down is its one-byte bool companion.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

	void SetProperty_VNext([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

	void SetProperty_VPrev([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

	void SetProperty_VTail([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation GetOperState_vNet();

	void SetOperState_vNet([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

	/// <summary>
	/// UnionIndex is a signed int, so negative values cross unchanged.
	/// </summary>
	int GetOperState_UnionIndex();

	void SetOperState_UnionIndex(int argValue);

	/// <summary>
	/// Creation timestamp uses the same unsigned 32-bit type as the deletion and touch timestamps.
	/// </summary>
	uint GetOperState_CreationTimestamp();

	void SetOperState_CreationTimestamp(uint argValue);

	/// <summary>
	/// The keepout restrictions set crosses by value; InKeepoutRestriction further down takes the
	/// same set type.
	/// </summary>
	global::RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

	void SetProperty_KeepoutRestrictions([global::System.Runtime.InteropServices.InAttribute()] global::RT_PCB.TKeepoutRestrictionsSet argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool Get_KeepoutEnabled();

	/// <summary>
	/// The expression index is a plain int with no range fixed by the signature, and the result is
	/// a one-byte bool.
	/// </summary>
	void ExpressionResults_Set(int argExpressionIndex, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool ExpressionResults_Get(int argExpressionIndex, [global::System.Runtime.InteropServices.OutAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool argExpressionResult);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool ExpressionResults_Clear();

	/// <summary>
	/// This is a separate slot from SetState_SwapLayerPairs further down; both take no arguments.
	/// </summary>
	void SwapLayerPairsForCustomMaskLayers();

	/// <summary>
	/// The custom pad shape export and import pair exchange data through an IParameterList
	/// interface pointer that the caller passes in; the list object itself is not replaced.
	/// </summary>
	void Export_ToParameters_CustomPadShape([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	void Import_FromParameters_CustomPadShape([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	/// <summary>
	/// Init takes the same IPCBDM_Primitive argument as the second InitAfterCreation overload but
	/// occupies its own slot.
	/// </summary>
	void Init([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

	/// <summary>
	/// The Begin, End and Cancel modify family takes a push flag on begin, an IntPtr of event data
	/// on end, and a pop flag on cancel; the Check-prefixed members below repeat the same parameter
	/// shapes in separate slots.
	/// </summary>
	void BeginModify([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);

	/// <summary>
	/// The event data is a raw IntPtr, so its layout and ownership are known only to native code.
	/// </summary>
	void EndModify([global::System.Runtime.InteropServices.InAttribute()] global::System.IntPtr argEventData);

	void CancelModify([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

	/// <summary>
	/// Both arguments are one-byte bools, finish first, pop second; exchanging them at a call site
	/// compiles without error but swaps their meaning.
	/// </summary>
	void EndCancelModify([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

	void CheckBeginModify([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);

	void CheckCancelModify([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

	/// <summary>
	/// CheckEndOrCancelModify keeps the same bool order as EndCancelModify: finish flag first, pop
	/// flag second.
	/// </summary>
	void CheckEndOrCancelModify([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

	void CheckEndModify([global::System.Runtime.InteropServices.InAttribute()] global::System.IntPtr argEventData);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(global::RT_PCB.TCopyMode argCopyMode);

	/// <summary>
	/// Viewable object ID comes back by value through the retval slot.
	/// </summary>
	global::RT_PCB.TViewableObjectID GetState_ViewableObjectID();

	void SetState_Default();

	/// <summary>
	/// Location is reachable as a TCoordPointWrapper and as separate x and y ints; the lowercase
	/// Getstate_ and Setstate_ names are kept as written, since the names only affect managed code.
	/// </summary>
	global::RT_PCB.TCoordPointWrapper GetState_Location();

	int Getstate_x();

	int Getstate_y();

	void SetState_Location([global::System.Runtime.InteropServices.InAttribute()] global::RT_PCB.TCoordPointWrapper argLocation);

	void Setstate_x(int argx);

	void Setstate_y(int argy);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_StrictHitTest(int argHitX, int argHitY);

	/// <summary>
	/// ViolationCount returns a signed int.
	/// </summary>
	int ViolationCount();

	/// <summary>
	/// The jumping, selection, children, painting and solder-mask bounding rectangles all reuse the
	/// four ref int layout of GetState_BoundingRectangle, each in its own slot, so the same
	/// corner-order caution applies.
	/// </summary>
	void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

	void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

	void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

	void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

	void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_BoundingRectangle_OnLayer(global::RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetState_ObjectIDString();

	/// <summary>
	/// Import_FromUser takes the graphical interface as an IUnknown-marshaled object and returns a
	/// TChangeScope. The PreProcess, Execute and PostProcess members below split the same
	/// operation, with Execute taking the same argument and returning the same type.
	/// </summary>
	global::RT_PCB.TChangeScope Import_FromUser([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);

	void Import_FromUser_PreProcess();

	global::RT_PCB.TChangeScope Import_FromUser_Execute([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);

	void Import_FromUser_PostProcess();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsHidden();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsFreePrimitive();

	/// <summary>
	/// RepositionInSpatialTree takes no arguments, so whatever position it uses comes from the
	/// object's own state.
	/// </summary>
	void RepositionInSpatialTree();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool SetState_XSizeYSize();

	void SetState_LayersUsed();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsRedundent();

	/// <summary>
	/// Primary-warehouse registration and cancellation take no arguments, while the spatial pair
	/// below each take the board as an IPrimitiveImplementation.
	/// </summary>
	void On_RegisterWithPrimaryWarehouse();

	void On_CancelPrimaryWarehouseRegistration();

	/// <summary>
	/// The board is an in-only interface pointer; the matching cancel call takes the same type.
	/// </summary>
	void On_RegisterWithSpatialWarehouse([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

	void On_CancelSpatialWarehouseRegistration([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool FillCoordinateCollection([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool FillCoordinateCollectionInRect([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [global::System.Runtime.InteropServices.InAttribute()] global::RT_PCB.TCoordRectWrapper argRect);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool FillAnchorCoordinateCollection([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool FillAnchorCoordinateCollectionInRect([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [global::System.Runtime.InteropServices.InAttribute()] global::RT_PCB.TCoordRectWrapper argRect);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool FillCoordinateCollectionForHotspot([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);

	/// <summary>
	/// HighLight and ConnectivelyInValidate take no arguments and return nothing but the hidden
	/// HRESULT.
	/// </summary>
	void HighLight();

	void ConnectivelyInValidate();

	/// <summary>
	/// The net connect and jumper hide and show members come in argument-free pairs, each in its
	/// own slot.
	/// </summary>
	void HideNetConnects();

	void ShowNetConnects();

	void HideNetJumpers();

	void ShowNetJumpers();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool SetState_FromParameters([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool PrepareForParametricPlacement([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	/// <summary>
	/// FreeRotate, MoveByXY, FastMoveByXY and MoveToXY all take two signed ints, x then y, so a
	/// swapped call compiles silently.
	/// </summary>
	void FreeRotate(int argx, int argy);

	void MoveByXY(int argx, int argy);

	void FastMoveByXY(int argx, int argy);

	void MoveToXY(int argx, int argy);

	/// <summary>
	/// The rotation angle is a double; no unit is fixed by the signature.
	/// </summary>
	void SetState_RotateBy(double argRotationAngle);

	/// <summary>
	/// Swap-to-other-side and mirror share the same shape, an int axis followed by a
	/// TMirrorOperation enum passed as its underlying integer.
	/// </summary>
	void SetState_SwapToOtherSide(int argAxis, global::RT_PCB.TMirrorOperation argMirrorOperation);

	void SetState_Mirror(int argAxis, global::RT_PCB.TMirrorOperation argMirrorOperation);

	void SetState_SwapLayerPairs();

	/// <summary>
	/// Centre x and y come first and the angle last, unlike SetState_RotateBy, which takes only the
	/// angle.
	/// </summary>
	void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_DragTest(int argPntX, int argPntY);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetState_Identifier();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetState_DescriptorString();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetState_DetailString();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetState_Handle();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool MaskIsDefinedOnLayer([global::System.Runtime.InteropServices.InAttribute()] global::RT_PCB.TV7_LayerWrapper argLayer);

	/// <summary>
	/// ResetIndex takes no arguments.
	/// </summary>
	void ResetIndex();

	/// <summary>
	/// A separate BSTR slot from GetState_DescriptorString.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetState_ShortDescriptorString();

	/// <summary>
	/// The unversioned Import and Export pair and the Version4, Version6 and Version7 pairs all
	/// take an IParameterList and return nothing beyond the HRESULT.
	/// </summary>
	void Import_FromParameters([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	void Export_ToParameters([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	void Import_FromParameters_Version4([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	void Export_ToParameters_Version4([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	void Import_FromParameters_Version6([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	void Export_ToParameters_Version6([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	void Import_FromParameters_Version7([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	void Export_ToParameters_Version7([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	/// <summary>
	/// RequiredParamterSpace is spelled as declared and returns a signed int; it sits between the
	/// Version7 pair and the Version3 pair, which fixes its slot.
	/// </summary>
	int RequiredParamterSpace();

	void Import_FromParameters_Version3([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	/// <summary>
	/// Unlike the other export versions, Export_ToParameters_Version3 returns a one-byte bool, so
	/// callers of this slot get a result in addition to the HRESULT.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool Export_ToParameters_Version3([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);

	void RevertPadTransformation();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsRoom();

	/// <summary>
	/// Object ID and locked state under the UseOwner suffix are distinct slots from
	/// GetInstance_ObjectID and other locked queries.
	/// </summary>
	global::RT_PCB.TObjectId GetState_ObjectIdUseOwner();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_LockedUseOwner();

	/// <summary>
	/// MaskExpansion returns a signed int for the given layer; HasMaskExpansion below takes the
	/// same layer type and returns a one-byte bool.
	/// </summary>
	int MaskExpansion(global::RT_PCB.TV7_LayerWrapper argMaskLayer);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool HasMaskExpansion(global::RT_PCB.TV7_LayerWrapper argMaskLayer);

	/// <summary>
	/// NormalizeComponentRotation and RemoveFromGraphicalView take no arguments.
	/// </summary>
	void NormalizeComponentRotation();

	void RemoveFromGraphicalView();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool HasPasteMaskExpansion();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool HasSolderMaskExpansion();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetTouchingTracksArcs([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);

	/// <summary>
	/// Takes the container to check and a layer by value, and returns nothing beyond the HRESULT.
	/// </summary>
	void GetTouchedPadVia([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, global::RT_PCB.TV7_LayerWrapper argLayer);

	/// <summary>
	/// The board is passed as an in-only IPrimitiveImplementation pointer.
	/// </summary>
	void SetState_Board([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

	/// <summary>
	/// The Calculated getters are read-only: most return signed ints, and the others return
	/// TNetTopology, TPlaneConnectStyle or a one-byte bool.
	/// </summary>
	int GetState_Calculated_RoutingMinWidth();

	global::RT_PCB.TNetTopology GetState_Calculated_Topology();

	int GetState_Calculated_RoutingViaWidth();

	int GetState_Calculated_ReliefConductorWidth();

	int GetState_Calculated_ReliefEntries();

	int GetState_Calculated_ReliefAirGap();

	int GetState_Calculated_PasteMaskExpansion();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_Calculated_PasteMaskEnabled();

	int GetState_Calculated_SolderMaskExpansion();

	int GetState_Calculated_PowerPlaneClearance();

	int GetState_Calculated_PowerPlaneReliefExpansion();

	global::RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();

	/// <summary>
	/// Converts between a double percentage and an int expansion on a given layer;
	/// GetState_MaskPercentageFromExpansionOnLayer below takes the same layer type with the
	/// opposite argument and result types.
	/// </summary>
	int GetState_MaskExpansionFromPercentageOnLayer(global::RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

	double GetState_MaskPercentageFromExpansionOnLayer(global::RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_Selected();

	void SetProperty_Selected([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	void SetSelectedBitField([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool DisplayOnHiddenLayers();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool PrimUsed();

	void SetPrimUsed([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool DRCError();

	void SetRealTimeDRCError([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool MiscFlag1();

	void SetMiscFlag1([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool MiscFlag2();

	void SetMiscFlag2([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool MiscFlag3();

	void SetMiscFlag3([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool EnableDraw();

	void SetEnableDraw([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool Moveable();

	void SetMoveable([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetUserRouted();

	void SetUserRouted([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool TearDrop();

	void SetTearDrop([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsTenting();

	void SetIsTenting([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsTenting_Top();

	void SetIsTenting_Top([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsTenting_Bottom();

	void SetIsTenting_Bottom([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsPasteEnabled_Top();

	void SetIsPasteEnabled_Top([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsPasteEnabled_Bottom();

	void SetIsPasteEnabled_Bottom([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsTestPoint_Top();

	void SetIsTestPoint_Top([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsTestPoint_Bottom();

	void SetIsTestPoint_Bottom([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsAssyTestPoint_Top();

	void SetIsAssyTestPoint_Top([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsAssyTestPoint_Bottom();

	void SetIsAssyTestPoint_Bottom([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsGroup();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsKeepout();

	void SetIsKeepout([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsSmartUnion();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool AllowGlobalEdit();

	void SetAllowGlobalEdit([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool PolygonOutline();

	void SetPolygonOutline([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool TempLocked();

	void SetTempLocked([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool InBoard();

	void SetInBoard([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool InPolygon();

	void SetInPolygon([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool InComponent();

	void SetInComponent([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool InNet();

	void SetInNet([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool InCoordinate();

	void SetInCoordinate([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool InDimension();

	void SetInDimension([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool InPolygonUnshelving();

	void SetInPolygonUnshelving([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsElectricalPrim();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsSaveable(global::RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

	/// <summary>
	/// Highlight colour is another unsigned 32-bit value.
	/// </summary>
	uint GetHighLightColor();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation GetLogicalNet();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation GetLogicalComponent();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation GetLogicalPolygon();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();

	/// <summary>
	/// Board origin comes back as two separate signed int calls, not a point wrapper.
	/// </summary>
	int GetBoardOriginX();

	int GetBoardOriginY();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool DrawUsingViolationColor();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool HandleNeeded();

	void CreateHandle();

	void DestroyHandle();

	/// <summary>
	/// ResetUniqueIds and ResetGuids are argument-free and separate from the UniqueID and Guid
	/// setters.
	/// </summary>
	void ResetUniqueIds();

	void ResetGuids();

	/// <summary>
	/// Eight arguments in a fixed order: enable flag, uint colour, float opacity, int z, int
	/// height, then three float scales. Several adjacent arguments share a type, so a misordered
	/// call compiles without error.
	/// </summary>
	void SetState_Preview([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

	/// <summary>
	/// The net list container is passed in to be filled; nothing is returned beyond the HRESULT.
	/// </summary>
	void GatherConnectedNets([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

	/// <summary>
	/// The assembly test point, fabrication test point and tenting swaps take no arguments.
	/// </summary>
	void SwapAssemblyTestPoint();

	void SwapFabricationTestPoint();

	void SwapTenting();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsEqualTo([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool HasOwnPropertiesDialog();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	RT_PCB.IPCB_LayerSet GetForbiddenLayers();

	global::RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool TryReplaceLayerByKind([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, global::RT_PCB.TMechanicalLayerKind argKind, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool TryReplaceLayerByKindMap([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

	void TryReplaceLayerByLayer([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

	/// <summary>
	/// Takes a layer by value; nothing is returned beyond the HRESULT.
	/// </summary>
	void SwitchOnManualExpansionMode(global::RT_PCB.TV7_LayerWrapper argLayer);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool InKeepoutRestriction(global::RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

	void ApplyPadSpecificProperties([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsSplitPlaneRegion();

	void SetKeepoutIfPrimOnKeepOutLayer();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
	string HelpObjectIDStrings();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsData3DDefined();

	void NewSharedUnion();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool NeedsToProcessSharedUnion();

	void ExpandPrimitive([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

	void HandleBeforeClear();

	void HandleClear();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetRule();

	void SetRule([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);

	global::RT_PCB.TRuleKind GetRuleKind();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetProperty_Name();

	void SetProperty_Name([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

	/// <summary>
	/// DoCrossProbe takes no arguments.
	/// </summary>
	void DoCrossProbe();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsCustomDrawViolation();

	/// <summary>
	/// The suffix separates this two-argument highlight, a highlight manager pointer and a one-byte
	/// masking bool, from the argument-free HighLight and DoHighlight slots.
	/// </summary>
	void Highlight_IAbstractViolationImplementation([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argMasking);

	void MakeViolationLayerCurrent();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsForAnyRuleKindInSet([global::System.Runtime.InteropServices.In] ref global::RT_PCB.TRuleSet argRuleKindSet);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsForRuleKind(global::RT_PCB.TRuleKind argRuleKind);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);

	/// <summary>
	/// The clear, unlink and link members each take one primitive as an in-only interface pointer.
	/// </summary>
	void ClearAndRemoveLinkFromRelatedPrimitive([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

	void UnlinkPrimitive([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

	void LinkToPrimitive([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

	/// <summary>
	/// Takes the parameter list as an in-only interface pointer.
	/// </summary>
	void FillHighlightParameters([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	/// <summary>
	/// A third initialisation slot, besides the two InitAfterCreation overloads, taking the rule
	/// and two primitives in that order; all three are the same interface type, so swapping them
	/// compiles silently.
	/// </summary>
	void InitAfterCreation_IViolationImplementation([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetPrimitive1();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetPrimitive2();

	void SetPrimitive1([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);

	void SetPrimitive2([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);

	/// <summary>
	/// The custom rectangle getter returns a TCoordRectWrapper value; its setter uses the short In
	/// attribute, which is the same InAttribute type.
	/// </summary>
	global::RT_PCB.TCoordRectWrapper GetCustomRect();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();

	void SetCustomRect([global::System.Runtime.InteropServices.In] global::RT_PCB.TCoordRectWrapper argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetIsWaiveable();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetIsWaived();

	/// <summary>
	/// Violation colour is an unsigned 32-bit value, separate from the DRC error and highlight
	/// colours.
	/// </summary>
	uint GetViolationColor();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();

	void SetWaivedInfo([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo);

	/// <summary>
	/// Description setter and getter use BSTR marshaling, with the setter declared first.
	/// </summary>
	void SetState_Description([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetState_Description();

	/// <summary>
	/// Sub-polygon indexes 1 and 2 are signed ints, with both getters declared before both setters.
	/// </summary>
	int GetSubPolyIndex1();

	int GetSubPolyIndex2();

	void SetSubPolyIndex1(int argValue);

	void SetSubPolyIndex2(int argValue);

	/// <summary>
	/// A fourth initialisation slot, taking no arguments.
	/// </summary>
	void Init_IViolationImplementation();

	void UpdateDisplayForAssociatedPrimitives();

	/// <summary>
	/// Takes the two primitives explicitly, whereas UpdateDisplayForAssociatedPrimitives above
	/// takes none.
	/// </summary>
	void UpdateDisplayForAssociatedPrimitivesWithParams([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsViolationUnary();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetState_SpecificDetailsString();

	/// <summary>
	/// DoHighlight takes no arguments, unlike Highlight_IAbstractViolationImplementation.
	/// </summary>
	void DoHighlight();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetPrimitiveDescription([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetPrimitiveKindDescription([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

	/// <summary>
	/// The primitive to remove is an in-only interface pointer.
	/// </summary>
	void RemovePrimitiveFromViolation([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsValid();

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsTheSameViolation([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);

	/// <summary>
	/// ReplacePrimitive1 and ReplacePrimitive2 take one primitive each, and are distinct from
	/// SetPrimitive1 and SetPrimitive2.
	/// </summary>
	void ReplacePrimitive1([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

	void ReplacePrimitive2([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

	/// <summary>
	/// Adds one primitive per call; the container of involved primitives is read through
	/// GetInvolvedPrims.
	/// </summary>
	void AddInvolvedPrimitive([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsDirectlyConnectedPrimitive([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

	/// <summary>
	/// This bounding rect pair is separate from Get_BoundingRectangle and the ref int bounding
	/// queries; the setter takes an in-only TCoordRectWrapper.
	/// </summary>
	global::RT_PCB.TCoordRectWrapper GetBoundingRect();

	void SetBoundingRect([global::System.Runtime.InteropServices.InAttribute()] global::RT_PCB.TCoordRectWrapper argValue);

	/// <summary>
	/// Circle radius is a signed int exchanged by value.
	/// </summary>
	int GetProperty_CircleRadius();

	/// <summary>
	/// GetProperty_Location returns a TCoordPointWrapper from a slot distinct from
	/// GetState_Location.
	/// </summary>
	global::RT_PCB.TCoordPointWrapper GetProperty_Location();

	/// <summary>
	/// The radius and location setters are declared after both getters.
	/// </summary>
	void SetProperty_CircleRadius([global::System.Runtime.InteropServices.InAttribute()] int argValue);

	void SetProperty_Location([global::System.Runtime.InteropServices.InAttribute()] global::RT_PCB.TCoordPointWrapper argValue);

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
	DynCoordRectArray_intf.IDynCoordRectArray GetProperty_DrawingSymbolRects();
}
