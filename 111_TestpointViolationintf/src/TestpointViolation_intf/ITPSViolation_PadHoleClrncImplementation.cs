/*
 * Declares a binary COM contract for a violation object that ties together a rule, two primitives,
 * a helper primitive and a custom-drawn shape with a location, radius, text and arrow lines.
 * Native callers reach every member by its position in an IUnknown-based vtable, not by name. The
 * members run in one flat sequence: wrapper and lifetime hooks, state snapshots and copying, flags
 * and mask settings, geometry and hit testing, parameter-list import and export, then the
 * violation-specific members at the end. The marshaling attributes on each signature fix how
 * booleans, strings, interface pointers and handles cross the boundary, so the managed and native
 * declarations must match them exactly. The interface only declares members; it enforces no order
 * of calls.
 */
namespace TestpointViolation_intf;

/// <summary>
/// ComVisible(true) exposes the interface to COM whatever the assembly default is.
/// InterfaceIsIUnknown gives it a plain vtable with only the three IUnknown slots before the
/// declared members, and the Guid is the identity callers query for. The runtime lays out only the
/// members declared on this interface, not those inherited from the nine base interfaces, so every
/// slot a native caller uses is declared again here. Inserting, deleting or moving any member
/// shifts every later slot and breaks binaries built against the old layout unless the Guid changes
/// as well.
/// </summary>
[global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
[global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[global::System.Runtime.InteropServices.GuidAttribute("6b629557-c10a-5411-9ea3-4c495cac187e")]
public interface ITPSViolation_PadHoleClrncImplementation : ITestpointDualObjViolationImplementation, ITestpointViolation_BaseImplementation, global::BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation, global::BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation, global::GenericViolation_intf.IViolationImplementation, global::AbstractViolation_intf.IAbstractViolationImplementation, global::Datalib0_intf.IPrimitiveImplementation, global::ContainedObject_intf.IContainedObjectImplementation, global::BaseImplementation_intf.IBaseImplementation
{
/// <summary>
/// Returns a pointer-sized value: 4 bytes in a 32-bit process and 8 in a 64-bit one. The native
/// implementation of this slot must use a pointer-width type, or the upper half of the value is
/// lost on 64-bit.
/// </summary>
public  nint GetOrCreateNativeWrapper();

/// <summary>
/// Takes the same pointer-sized kind of value that the getter above returns. It has no [In]
/// attribute, but a blittable nint passed by value marshals the same either way, so nothing comes
/// back to the caller.
/// </summary>
public  void SetNativeWrapper(nint argValue);

/// <summary>
/// Without MarshalAs(Interface), a returned object would marshal as a VARIANT. Here it crosses as a
/// COM interface pointer, so the native side must hand back an interface pointer and never a
/// VARIANT.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  object GetOrCreateManagedWrapper();

/// <summary>
/// Mirrors the getter: the object goes out as an interface pointer, and [In] marks it as input
/// only, so the marshaler copies nothing back after the call.
/// </summary>
public  void SetManagedWrapper([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);

/// <summary>
/// UnmanagedType.I1 makes the flag a single byte. Default bool marshaling is the four-byte Win32
/// BOOL, and a native side that reads four bytes where one was written would see whatever lies in
/// the other three. The same I1 rule repeats on every bool in this interface, for arguments and
/// returns alike, and must match the native declaration each time.
/// </summary>
public  void DoDispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);

/// <summary>
/// Returns the same interface type that Replicate produces and CopyTo consumes, so a stored state
/// and a copy are interchangeable at the type level. As with any interface return, the reference
/// may be null, and the signature does not rule that out.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

/// <summary>
/// A pointer-sized value with no managed type attached. Managed code has nothing to interpret it
/// with, so outside the implementation it can only be stored or passed back through the setter
/// below.
/// </summary>
public  nint GetProperty_vQuadTreeNode();

public  void SetProperty_vQuadTreeNode([global::System.Runtime.InteropServices.In] nint argValue);

/// <summary>
/// Returns an object built according to the copy mode. Compare CopyTo, which writes into a target
/// the caller supplies, and Replicate_IPrimitiveImplementation further down, which takes the same
/// argument but returns the primitive interface.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::ContainedObject_intf.IContainedObjectImplementation Replicate(global::RT_PCB.TCopyMode argCopyMode);

/// <summary>
/// The target is passed [In] as an interface pointer, so the call cannot replace the caller's
/// reference. With a void return, any copied data must land inside the object argP refers to, or in
/// the implementation itself.
/// </summary>
public  void CopyTo([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::ContainedObject_intf.IContainedObjectImplementation argP, global::RT_PCB.TCopyMode argCopyMode);

public  void PushSelfOnly();

/// <summary>
/// PushState takes a copy mode, but PopState and PushSelfOnly take none. If restoring depends on
/// the mode used when pushing, the implementation has to record that mode itself at push time.
/// </summary>
public  void PushState(global::RT_PCB.TCopyMode argCopyMode);

public  void PopState();

public  void ClearLastState();

/// <summary>
/// Writes the rectangle through four ref ints. Because they are ref and not out, C# callers must
/// initialise all four before the call, and any coordinate the implementation leaves unwritten
/// keeps the caller's earlier value. Every GetState_BoundingRectangle variant further down uses the
/// same four-ref pattern.
/// </summary>
public  void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

/// <summary>
/// Returns a rectangle as one value instead of four ref ints. The interface does not tie this
/// result to GetState_BoundingRectangle, so code that swaps one call for the other should check
/// that the two agree in the implementation.
/// </summary>
public  global::RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

/// <summary>
/// These two InitAfterCreation overloads share a name but occupy separate vtable slots, in the
/// order written. Swapping the two lines still compiles in C#, because overload resolution goes by
/// parameters, but it changes which native function each call reaches.
/// </summary>
public  void InitAfterCreation();

public  void InitAfterCreation([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

/// <summary>
/// The owner board is typed as the general primitive interface, not a dedicated board type, so the
/// compiler cannot stop any other kind of primitive from being passed to the setter below.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

public  void SetInstance_OwnerBoard([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

/// <summary>
/// System.Guid is a 16-byte blittable struct returned by value. This is per-object data, separate
/// from the fixed interface identifier in the attribute above.
/// </summary>
public  global::System.Guid GetGuid();

public  void SetGuid([global::System.Runtime.InteropServices.In] global::System.Guid argGuid);

/// <summary>
/// The three bit-field setters take different widths: 16, 8 and 16 bits. A wider value needs an
/// explicit cast in C#, which quietly drops the high bits; for example, an int holding 511 cast to
/// byte arrives as 255.
/// </summary>
public  void SetBitField1(ushort argMask);

public  void SetBitField2(byte argMask);

public  void SetBitField3(ushort argMask);

/// <summary>
/// The memory index is a plain signed int with no range in the signature. Negative or out-of-range
/// values pass through the marshaler untouched, and only the implementation can reject them.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetProperty_InSelectionMemory(int argMemoryIndex);

public  void SetProperty_InSelectionMemory(int argMemoryIndex, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetProperty_IsPreRoute();

public  void SetProperty_IsPreRoute([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

/// <summary>
/// Both end-flag getters come before both setters, unlike most pairs in this interface, which
/// alternate get and set. Any native vtable must follow this exact interleaving.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetProperty_DanglingEnd1();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetProperty_DanglingEnd2();

public  void SetProperty_DanglingEnd1([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

public  void SetProperty_DanglingEnd2([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetProperty_ForceHollowDashedDraw();

public  void SetProperty_ForceHollowDashedDraw([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetProperty_ForceHollowHatchedDraw();

public  void SetProperty_ForceHollowHatchedDraw([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

/// <summary>
/// Read-only at this interface, since no setter slot follows. By contrast, InBackground just below
/// has both a getter and a setter.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetProperty_WasInBoard();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetProperty_InBackground();

public  void SetProperty_InBackground([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

public  void SetState_LayerKindMap([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argValue);

/// <summary>
/// The getter names are not uniform. GetBitField1 lacks the GetState_ prefix that the other two
/// carry, so a search for GetState_BitField finds only two of the three. The widths match the
/// setters: 16, 8 and 16 bits.
/// </summary>
public  ushort GetBitField1();

public  byte GetState_BitField2();

public  ushort GetState_BitField3();

/// <summary>
/// IndexForSave is a signed 32-bit int, while vIndex and vTag below are unsigned 16-bit values with
/// a range of 0 to 65535. Moving an int into one of them needs a cast that wraps; for example,
/// 70000 becomes 70000 minus 65536, which is 4464.
/// </summary>
public  int GetState_IndexForSave();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetState_InDRCCheck();

/// <summary>
/// A 32-bit unsigned identifier. It is a different slot, and a different type, from the string
/// returned by GetProperty_UniqueID further down.
/// </summary>
public  uint GetState_LocalUniqueID();

public  ushort GetState_vIndex();

public  ushort GetState_vTag();

public  void SetState_IndexForSave([global::System.Runtime.InteropServices.In] int argValue);

public  void SetState_vIndex([global::System.Runtime.InteropServices.In] ushort argValue);

public  void SetState_vTag([global::System.Runtime.InteropServices.In] ushort argValue);

public  void SetState_InDRCCheck([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

/// <summary>
/// Each paste and solder mask setting appears twice: once here with a Direct suffix, and once
/// without it from GetState_PasteMaskExpansion onward. They are distinct slots, and the interface
/// does not say how their values relate, so a write through one pair is not guaranteed to show
/// through the other.
/// </summary>
public  global::RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

public  void SetState_PasteMaskExpansionModeDirect([global::System.Runtime.InteropServices.In] global::RT_PCB.TMaskExpansionMode argValue);

public  int GetState_PasteMaskManualExpansionDirect();

public  void SetState_PasteMaskManualExpansionDirect([global::System.Runtime.InteropServices.In] int argValue);

public  global::RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

public  void SetState_SolderMaskExpansionModeDirect([global::System.Runtime.InteropServices.In] global::RT_PCB.TMaskExpansionMode argValue);

public  int GetState_SolderMaskManualExpansionDirect();

public  void SetState_SolderMaskManualExpansionDirect([global::System.Runtime.InteropServices.In] int argValue);

/// <summary>
/// Returns the same data-model interface type that InitAfterCreation and Init accept, so a
/// primitive read here can be handed to those members without conversion.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

/// <summary>
/// This non-Direct group pairs each expansion value with a mode value, and they are read and
/// written through separate calls. A caller that changes both makes two writes, and between them
/// the object holds one new value and one old one.
/// </summary>
public  int GetState_PasteMaskExpansion();

public  int GetState_PasteMaskManualExpansion();

public  global::RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();

public  int GetState_SolderMaskExpansion();

public  int GetState_SolderMaskManualExpansion();

public  global::RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

public  void SetState_PasteMaskExpansion(int argValue);

public  void SetState_PasteMaskManualExpansion(int argValue);

public  void SetState_PasteMaskExpansionMode(global::RT_PCB.TMaskExpansionMode argValue);

public  void SetState_SolderMaskExpansion(int argValue);

public  void SetState_SolderMaskManualExpansion(int argValue);

public  void SetState_SolderMaskExpansionMode(global::RT_PCB.TMaskExpansionMode argValue);

/// <summary>
/// The plain Enabled flag has six suffixed variants. All seven getters come first, then all seven
/// setters in the same order, so a native table must keep both runs in step.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetProperty_Enabled();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetProperty_Enabled_Direct();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetProperty_Enabled_vNet();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetProperty_Enabled_vPolygon();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetProperty_Enabled_vComponent();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetProperty_Enabled_vCoordinate();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetProperty_Enabled_vDimension();

public  void SetProperty_Enabled([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

public  void SetProperty_Enabled_Direct([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

public  void SetProperty_Enabled_vNet([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

public  void SetProperty_Enabled_vPolygon([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

public  void SetProperty_Enabled_vComponent([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

public  void SetProperty_Enabled_vCoordinate([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

public  void SetProperty_Enabled_vDimension([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool Get_DynamicDraw();

public  void Set_DynamicDraw([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

/// <summary>
/// UniqueID travels as a BSTR. For an argument, the marshaler builds the BSTR; for a return, it
/// converts the native BSTR into a managed string and frees it. Managed callers therefore never
/// free it by hand, and a null string marshals as a null BSTR.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
public  string GetProperty_UniqueID();

public  void SetProperty_UniqueID([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool Get_DrawAsPreview();

public  void Set_DrawAsPreview([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

/// <summary>
/// A double crosses as an 8-byte IEEE value with no conversion. Precision and units are whatever
/// the implementation stores.
/// </summary>
public  double GetState_PropagationDelay();

public  void SetState_PropagationDelay([global::System.Runtime.InteropServices.In] double argValue);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetState_IsEmbeddedComponentCavity();

/// <summary>
/// The pad owner is again typed as the general primitive interface, so the compiler does not check
/// that it is a pad.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

public  void SetState_PadOwner([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

/// <summary>
/// TObjectId is returned by value. GetState_ObjectIdUseOwner further down returns the same type
/// from a separate slot.
/// </summary>
public  global::RT_PCB.TObjectId GetInstance_ObjectID();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetQueuedForRedraw();

public  void SetQueuedForRedraw([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

/// <summary>
/// The layer is passed and returned by value as TV7_LayerWrapper, the same type that every layer
/// argument further down uses.
/// </summary>
public  global::RT_PCB.TV7_LayerWrapper GetInstance_Layer();

public  void SetInstance_Layer(global::RT_PCB.TV7_LayerWrapper argValue);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetIsModified();

/// <summary>
/// A 32-bit unsigned colour. The interface fixes only its width, so the channel layout is whatever
/// the implementation and its callers agree on.
/// </summary>
public  uint GetDRCErrorColor();

public  global::RT_PCB.TDRCState GetDRCState();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetState_PasteMaskEnabled();

public  void SetState_PasteMaskEnabled([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetState_PasteMaskManualEnabled();

public  void SetState_PasteMaskManualEnabled([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

/// <summary>
/// Each paste-mask percentage has a matching UsePercent flag, and the flag and the double are set
/// through separate calls. Until both writes are done, the object holds a new flag with an old
/// percentage, or the other way round.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetState_PasteMaskUsePercent();

public  void SetState_PasteMaskUsePercent([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

public  double GetState_PasteMaskPercent();

public  void SetState_PasteMaskPercent([global::System.Runtime.InteropServices.In] double argValue);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetState_PasteMaskManualUsePercent();

public  void SetState_PasteMaskManualUsePercent([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

public  double GetState_PasteMaskManualPercent();

public  void SetState_PasteMaskManualPercent([global::System.Runtime.InteropServices.In] double argValue);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetOperState_IsModifying();

public  void SetOperState_IsModifying([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

/// <summary>
/// A single byte, so at most eight independent bits can be held. It is a different slot from
/// GetProperty_InSelectionMemory, which takes an int index.
/// </summary>
public  byte GetOperState_SelectionMemoryFlags();

public  void SetOperState_SelectionMemoryFlags(byte argValue);

/// <summary>
/// The back and forward connected primitives are separate get/set pairs typed as the general
/// primitive interface; nothing in the signatures stops a primitive being stored in both.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

public  void SetOperState_BackConnectedPrim([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

public  void SetOperState_ForwardConnectedPrim([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

/// <summary>
/// Another pointer-sized value with no managed type, handled like vQuadTreeNode: managed code can
/// store it and pass it back, but cannot interpret it.
/// </summary>
public  nint GetOperState_ConnectiveNode();

public  void SetOperState_ConnectiveNode(nint argValue);

public  uint GetOperState_PreviewColor();

public  void SetOperState_PreviewColor(uint argValue);

/// <summary>
/// Opacity is a 4-byte single-precision float. SetState_Preview further down also takes a colour
/// and an opacity among its eight arguments, and through a separate slot.
/// </summary>
public  float GetOperState_PreviewOpacity();

public  void SetOperState_PreviewOpacity(float argValue);

/// <summary>
/// The five group references (vPolygon, vComponent, vCoordinate, vDimension and vLibComponent) each
/// alternate getter then setter, unlike the Enabled run above, where all getters come before all
/// setters.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

public  void SetOperState_vPolygon([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IGroupImplementation GetOperState_vComponent();

public  void SetOperState_vComponent([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

public  void SetOperState_vCoordinate([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IGroupImplementation GetOperState_vDimension();

public  void SetOperState_vDimension([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

public  void SetOperState_vLibComponent([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);

/// <summary>
/// A pointer-sized value with no managed type, in the same style as ConnectiveNode and
/// vQuadTreeNode.
/// </summary>
public  nint GetOperState_FFPGAPin();

public  void SetOperState_FFPGAPin(nint argValue);

/// <summary>
/// A signed int index. The violation members further down hold two more of these, through
/// GetSubPolyIndex1 and GetSubPolyIndex2.
/// </summary>
public  int GetOperState_SubPolyIndex();

public  void SetOperState_SubPolyIndex(int argValue);

/// <summary>
/// The timestamps are 32-bit unsigned values, ranging from 0 to 4294967295. Incrementing past the
/// top wraps to 0 in unchecked C#, so comparing two timestamps only by size can mislead once values
/// wrap.
/// </summary>
public  uint GetOperState_DeletionTimestamp();

public  void SetOperState_DeletionTimestamp(uint argValue);

public  uint GetOperState_TouchTimestamp();

public  void SetOperState_TouchTimestamp(uint argValue);

/// <summary>
/// The violations container crosses as an interface pointer. The setter replaces the whole
/// reference; it does not merge entries into the container already held.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

public  void SetOperState_Violations([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argValue);

/// <summary>
/// The shared union object and its owner are separate pairs. NewSharedUnion and
/// NeedsToProcessSharedUnion further down act on the same area through their own slots.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

public  void SetOperState_vSharedUnion([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IPCB_SharedUnion argValue);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

public  void SetOperState_SharedUnionOwner([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

/// <summary>
/// VNext, VPrev and VTail have their getters together here, then 3DData's getter, then the three
/// setters. 3DData is read-only, and its slot sits between the list getters and their setters, so
/// the layout is not one block of pairs.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

public  void SetProperty_VNext([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

public  void SetProperty_VPrev([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

public  void SetProperty_VTail([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IGroupImplementation GetOperState_vNet();

public  void SetOperState_vNet([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);

/// <summary>
/// A signed int index. It is distinct from SubPolyIndex, even though both are plain ints that are
/// easy to confuse at a call site.
/// </summary>
public  int GetOperState_UnionIndex();

public  void SetOperState_UnionIndex(int argValue);

public  uint GetOperState_CreationTimestamp();

public  void SetOperState_CreationTimestamp(uint argValue);

/// <summary>
/// The restrictions set is passed by value in both directions. Get_KeepoutEnabled just below is
/// read-only, and InKeepoutRestriction further down tests a set against the object.
/// </summary>
public  global::RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

public  void SetProperty_KeepoutRestrictions([global::System.Runtime.InteropServices.In] global::RT_PCB.TKeepoutRestrictionsSet argValue);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool Get_KeepoutEnabled();

/// <summary>
/// Results are addressed by an int index with no range in the signature. Set returns nothing, so
/// the caller cannot tell from the call whether a write took effect.
/// </summary>
public  void ExpressionResults_Set(int argExpressionIndex, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);

/// <summary>
/// Two separate booleans come back: the method's own return value and the stored result written
/// through the out parameter, each one byte wide. Callers should not treat one as a copy of the
/// other.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool ExpressionResults_Get(int argExpressionIndex, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool argExpressionResult);

/// <summary>
/// Clear takes no index, so it acts on every stored result at once, and it reports a bool of its
/// own.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool ExpressionResults_Clear();

/// <summary>
/// This is a separate slot from SetState_SwapLayerPairs further down. The two are distinct entry
/// points, and one is not a way of calling the other.
/// </summary>
public  void SwapLayerPairsForCustomMaskLayers();

/// <summary>
/// The custom pad shape has its own export and import pair using the same parameter-list interface
/// as the general Import_FromParameters and Export_ToParameters.
/// </summary>
public  void Export_ToParameters_CustomPadShape([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);

public  void Import_FromParameters_CustomPadShape([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);

/// <summary>
/// Init takes the same data-model argument as the second InitAfterCreation overload, but it is a
/// separate slot and the interface does not say how the two relate.
/// </summary>
public  void Init([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

/// <summary>
/// BeginModify takes a push flag and CancelModify a pop flag, while EndCancelModify takes a finish
/// flag followed by a pop flag. Each bool is one byte in its own position, so reversing two
/// arguments in a native caller swaps their meaning with no type error.
/// </summary>
public  void BeginModify([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);

/// <summary>
/// The event data is an untyped pointer-sized value, so neither the compiler nor the marshaler can
/// check what it refers to. CheckEndModify below takes the same kind of value.
/// </summary>
public  void EndModify([global::System.Runtime.InteropServices.In] nint argEventData);

public  void CancelModify([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

public  void EndCancelModify([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

/// <summary>
/// The four Check-prefixed members repeat the parameter lists of BeginModify, CancelModify,
/// EndCancelModify and EndModify, in a different order from them. Each is its own vtable slot.
/// </summary>
public  void CheckBeginModify([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);

public  void CheckCancelModify([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

public  void CheckEndOrCancelModify([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

public  void CheckEndModify([global::System.Runtime.InteropServices.In] nint argEventData);

/// <summary>
/// C# cannot overload a method on return type alone. This variant, which takes the same copy mode
/// as Replicate but returns the primitive interface, therefore needs its own name and slot.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(global::RT_PCB.TCopyMode argCopyMode);

public  global::RT_PCB.TViewableObjectID GetState_ViewableObjectID();

public  void SetState_Default();

/// <summary>
/// The location can be read whole or one coordinate at a time. Note the lowercase "state" in
/// Getstate_x, Getstate_y, Setstate_x and Setstate_y: C# names are case-sensitive, so a call
/// spelled GetState_x will not compile.
/// </summary>
public  global::RT_PCB.TCoordPointWrapper GetState_Location();

public  int Getstate_x();

public  int Getstate_y();

public  void SetState_Location([global::System.Runtime.InteropServices.In] global::RT_PCB.TCoordPointWrapper argLocation);

public  void Setstate_x(int argx);

public  void Setstate_y(int argy);

/// <summary>
/// Hit testing takes two ints and returns a single byte. The point is passed by value, so the call
/// cannot change the caller's coordinates.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetState_StrictHitTest(int argHitX, int argHitY);

public  int ViolationCount();

/// <summary>
/// Four more rectangle queries follow the same four-ref-int pattern as GetState_BoundingRectangle,
/// each with its own slot. The interface does not say how their results differ.
/// </summary>
public  void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

public  void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

public  void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

public  void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

public  void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

/// <summary>
/// The layer query adds a bool return to the four ref ints. The signature gives no signal other
/// than that bool about whether the coordinates were written, and unwritten refs keep the caller's
/// values.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetState_BoundingRectangle_OnLayer(global::RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
public  string GetState_ObjectIDString();

/// <summary>
/// The single Import_FromUser call and the three-step set below it take the same argument type, and
/// Execute returns the same TChangeScope. PreProcess and PostProcess take no arguments and return
/// nothing, so any data Execute needs from PreProcess must be kept on the object between calls.
/// </summary>
public  global::RT_PCB.TChangeScope Import_FromUser([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);

public  void Import_FromUser_PreProcess();

public  global::RT_PCB.TChangeScope Import_FromUser_Execute([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);

public  void Import_FromUser_PostProcess();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsHidden();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsFreePrimitive();

public  void RepositionInSpatialTree();

/// <summary>
/// Unlike the other SetState_ members, this one takes no arguments and returns a bool, so it
/// reports a result to the caller.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool SetState_XSizeYSize();

public  void SetState_LayersUsed();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsRedundent();

/// <summary>
/// Registering with the primary warehouse, and cancelling it, take no arguments. The spatial
/// registration and its cancel take the board as a general primitive interface.
/// </summary>
public  void On_RegisterWithPrimaryWarehouse();

public  void On_CancelPrimaryWarehouseRegistration();

public  void On_RegisterWithSpatialWarehouse([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);

public  void On_CancelSpatialWarehouseRegistration([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);

/// <summary>
/// The collection is passed by reference as an interface pointer, so the implementation may put a
/// different collection into the caller's variable. Callers should read their variable after the
/// call, not keep an earlier copy.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool FillCoordinateCollection([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);

/// <summary>
/// The rectangle arrives by value and marked [In], while the collection stays ref. Only the
/// collection can come back changed.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool FillCoordinateCollectionInRect([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates, [global::System.Runtime.InteropServices.In] global::RT_PCB.TCoordRectWrapper argRect);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool FillAnchorCoordinateCollection([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool FillAnchorCoordinateCollectionInRect([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates, [global::System.Runtime.InteropServices.In] global::RT_PCB.TCoordRectWrapper argRect);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool FillCoordinateCollectionForHotspot([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);

/// <summary>
/// ClosestHotSpot and the two ClosestAnchor members report success as a bool and write results
/// through refs, which keep their old values when not written. ClosestAnchor_Index returns one int
/// index where the others return an X and a Y.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);

/// <summary>
/// Converts an int anchor index into a point through two refs. The index is an unbounded signed int
/// at the boundary, so checking its range is left to the implementation.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);

/// <summary>
/// HighLight, Highlight_IAbstractViolationImplementation and DoHighlight further down differ in
/// case and in arguments. They are three separate slots, and the names are easy to confuse at a
/// call site.
/// </summary>
public  void HighLight();

public  void ConnectivelyInValidate();

public  void HideNetConnects();

public  void ShowNetConnects();

public  void HideNetJumpers();

public  void ShowNetJumpers();

/// <summary>
/// Both parameter-list members return a bool, unlike the Import_FromParameters family, which
/// returns nothing, so only these two can report failure to the caller.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool SetState_FromParameters([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool PrepareForParametricPlacement([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);

/// <summary>
/// Coordinates are ints and angles are doubles. SetState_RotateAroundXY takes a pivot together with
/// an angle, while SetState_RotateBy takes only an angle, so for that call any pivot comes from the
/// implementation.
/// </summary>
public  void FreeRotate(int argx, int argy);

public  void MoveByXY(int argx, int argy);

public  void FastMoveByXY(int argx, int argy);

public  void MoveToXY(int argx, int argy);

public  void SetState_RotateBy(double argRotationAngle);

/// <summary>
/// Swapping sides and mirroring share a signature: an int axis followed by a TMirrorOperation.
/// Passing arguments meant for one to the other compiles without complaint.
/// </summary>
public  void SetState_SwapToOtherSide(int argAxis, global::RT_PCB.TMirrorOperation argMirrorOperation);

public  void SetState_Mirror(int argAxis, global::RT_PCB.TMirrorOperation argMirrorOperation);

public  void SetState_SwapLayerPairs();

public  void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetState_DragTest(int argPntX, int argPntY);

/// <summary>
/// The four descriptive strings come back as BSTRs that the marshaler converts to managed strings
/// and then frees, so managed callers hold ordinary strings with no native memory to release.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
public  string GetState_Identifier();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
public  string GetState_DescriptorString();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
public  string GetState_DetailString();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
public  string GetState_Handle();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool MaskIsDefinedOnLayer([global::System.Runtime.InteropServices.In] global::RT_PCB.TV7_LayerWrapper argLayer);

public  void ResetIndex();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
public  string GetState_ShortDescriptorString();

public  void Import_FromParameters([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);

public  void Export_ToParameters([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);

/// <summary>
/// Version 4, 6 and 7 each have an import and export pair, but Version 3's pair sits after
/// RequiredParamterSpace. Version order is therefore not slot order, and a native table must follow
/// the lines as written.
/// </summary>
public  void Import_FromParameters_Version4([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);

public  void Export_ToParameters_Version4([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);

public  void Import_FromParameters_Version6([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);

public  void Export_ToParameters_Version6([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);

public  void Import_FromParameters_Version7([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);

public  void Export_ToParameters_Version7([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);

/// <summary>
/// An int size with no unit in the signature. It sits between the Version 7 and Version 3 pairs in
/// slot order.
/// </summary>
public  int RequiredParamterSpace();

public  void Import_FromParameters_Version3([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);

/// <summary>
/// This is the only export here that returns a bool. Version 4, 6 and 7 and the unversioned export
/// return nothing, as do all the imports, so only Version 3 export can report failure back to the
/// caller.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool Export_ToParameters_Version3([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);

/// <summary>
/// ApplyPadTransformation returns a primitive. RevertPadTransformation, next, takes no arguments
/// and returns nothing, so anything it needs from the earlier call must be kept on the object.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);

public  void RevertPadTransformation();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsRoom();

public  global::RT_PCB.TObjectId GetState_ObjectIdUseOwner();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetState_LockedUseOwner();

/// <summary>
/// Given a mask layer, MaskExpansion returns an int and HasMaskExpansion a bool.
/// HasPasteMaskExpansion and HasSolderMaskExpansion further down take no layer at all.
/// </summary>
public  int MaskExpansion(global::RT_PCB.TV7_LayerWrapper argMaskLayer);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool HasMaskExpansion(global::RT_PCB.TV7_LayerWrapper argMaskLayer);

public  void NormalizeComponentRotation();

public  void RemoveFromGraphicalView();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool HasPasteMaskExpansion();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool HasSolderMaskExpansion();

/// <summary>
/// The container is passed [In] as an interface pointer, so the call cannot replace it. Any
/// touching tracks or arcs must be added to the container object itself, which the caller then
/// reads through its own reference; the two flags are separate one-byte arguments.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetTouchingTracksArcs([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argTouchingPrims, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);

/// <summary>
/// Follows the same pattern as GetTouchingTracksArcs, filling the caller's container, but it adds a
/// layer argument and returns nothing.
/// </summary>
public  void GetTouchedPadVia([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, global::RT_PCB.TV7_LayerWrapper argLayer);

public  void SetState_Board([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);

/// <summary>
/// The Calculated_ getters return ints, except Topology and PowerPlaneConnectStyle, which return
/// enum-like types, and PasteMaskEnabled, which returns a one-byte bool. All of them are read-only.
/// </summary>
public  int GetState_Calculated_RoutingMinWidth();

public  global::RT_PCB.TNetTopology GetState_Calculated_Topology();

public  int GetState_Calculated_RoutingViaWidth();

public  int GetState_Calculated_ReliefConductorWidth();

public  int GetState_Calculated_ReliefEntries();

public  int GetState_Calculated_ReliefAirGap();

public  int GetState_Calculated_PasteMaskExpansion();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetState_Calculated_PasteMaskEnabled();

public  int GetState_Calculated_SolderMaskExpansion();

public  int GetState_Calculated_PowerPlaneClearance();

public  int GetState_Calculated_PowerPlaneReliefExpansion();

public  global::RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();

/// <summary>
/// These two conversions run in opposite directions: a percentage to an int expansion, and an int
/// expansion back to a percentage. The int cannot hold a fraction, so a round trip from percent to
/// expansion and back need not give the starting double.
/// </summary>
public  int GetState_MaskExpansionFromPercentageOnLayer(global::RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

public  double GetState_MaskPercentageFromExpansionOnLayer(global::RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

/// <summary>
/// Selection has one getter and two setters: SetProperty_Selected and SetSelectedBitField. The
/// interface does not say whether they differ in effect.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetProperty_Selected();

public  void SetProperty_Selected([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

public  void SetSelectedBitField([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool DisplayOnHiddenLayers();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool PrimUsed();

public  void SetPrimUsed([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool DRCError();

public  void SetRealTimeDRCError([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool MiscFlag1();

public  void SetMiscFlag1([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool MiscFlag2();

public  void SetMiscFlag2([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool MiscFlag3();

public  void SetMiscFlag3([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool EnableDraw();

public  void SetEnableDraw([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool Moveable();

public  void SetMoveable([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetUserRouted();

public  void SetUserRouted([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool TearDrop();

public  void SetTearDrop([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

/// <summary>
/// Tenting has three flags: one plain, one Top and one Bottom, each with its own getter and setter.
/// SwapTenting further down acts on them through a separate slot.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsTenting();

public  void SetIsTenting([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsTenting_Top();

public  void SetIsTenting_Top([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsTenting_Bottom();

public  void SetIsTenting_Bottom([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsPasteEnabled_Top();

public  void SetIsPasteEnabled_Top([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsPasteEnabled_Bottom();

public  void SetIsPasteEnabled_Bottom([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

/// <summary>
/// Fabrication and assembly test points each have Top and Bottom flags, four get/set pairs in all.
/// SwapFabricationTestPoint and SwapAssemblyTestPoint further down are their separate swap slots.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsTestPoint_Top();

public  void SetIsTestPoint_Top([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsTestPoint_Bottom();

public  void SetIsTestPoint_Bottom([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsAssyTestPoint_Top();

public  void SetIsAssyTestPoint_Top([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsAssyTestPoint_Bottom();

public  void SetIsAssyTestPoint_Bottom([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

/// <summary>
/// IsGroup, IsSmartUnion and IsElectricalPrim are read-only here, with no setter slot, unlike the
/// neighbouring flags.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsGroup();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsKeepout();

public  void SetIsKeepout([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsSmartUnion();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool AllowGlobalEdit();

public  void SetAllowGlobalEdit([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool PolygonOutline();

public  void SetPolygonOutline([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool TempLocked();

public  void SetTempLocked([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool InBoard();

public  void SetInBoard([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool InPolygon();

public  void SetInPolygon([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool InComponent();

public  void SetInComponent([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool InNet();

public  void SetInNet([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool InCoordinate();

public  void SetInCoordinate([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool InDimension();

public  void SetInDimension([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool InPolygonUnshelving();

public  void SetInPolygonUnshelving([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsElectricalPrim();

/// <summary>
/// Whether the object can be saved depends on the requested file format version, which is passed by
/// value.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsSaveable(global::RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

public  uint GetHighLightColor();

/// <summary>
/// Three of these logical lookups return the group interface, but the differential pair returns the
/// general primitive interface instead.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IGroupImplementation GetLogicalNet();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IGroupImplementation GetLogicalComponent();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IGroupImplementation GetLogicalPolygon();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();

public  int GetBoardOriginX();

public  int GetBoardOriginY();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool DrawUsingViolationColor();

/// <summary>
/// HandleNeeded, CreateHandle and DestroyHandle take no arguments and return only a bool or
/// nothing. They are separate from GetState_Handle above, which returns a string.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool HandleNeeded();

public  void CreateHandle();

public  void DestroyHandle();

public  void ResetUniqueIds();

public  void ResetGuids();

/// <summary>
/// Eight arguments in a fixed order: a one-byte enable flag, a uint colour, a float opacity, two
/// ints for Z and height, and three float scale factors. The scale factors are all floats, so the
/// compiler will not catch them passed in the wrong order.
/// </summary>
public  void SetState_Preview([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

/// <summary>
/// Like GetTouchingTracksArcs, this fills the caller's container object through an [In] interface
/// pointer and returns nothing.
/// </summary>
public  void GatherConnectedNets([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argNetList);

public  void SwapAssemblyTestPoint();

public  void SwapFabricationTestPoint();

public  void SwapTenting();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsEqualTo([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool HasOwnPropertiesDialog();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::RT_PCB.IPCB_LayerSet GetForbiddenLayers();

public  global::RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

/// <summary>
/// The argument order differs across this group. TryReplaceLayerByKind and TryReplaceLayerByKindMap
/// take the map first and the board last, while TryReplaceLayerByLayer takes the board first and
/// the map second. It also uses ILayersMap rather than IMechanicalLayerKindMap and returns nothing
/// instead of a bool.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool TryReplaceLayerByKind([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argLayerMap, global::RT_PCB.TMechanicalLayerKind argKind, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool TryReplaceLayerByKindMap([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argLayerMap, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);

public  void TryReplaceLayerByLayer([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.ILayersMap argLayerMap);

/// <summary>
/// Takes only a layer and returns nothing. Any mask expansion values it touches must be read back
/// through the getters above.
/// </summary>
public  void SwitchOnManualExpansionMode(global::RT_PCB.TV7_LayerWrapper argLayer);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool InKeepoutRestriction(global::RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

public  void ApplyPadSpecificProperties([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPad);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsSplitPlaneRegion();

public  void SetKeepoutIfPrimOnKeepOutLayer();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
public  string HelpObjectIDStrings();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsData3DDefined();

public  void NewSharedUnion();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool NeedsToProcessSharedUnion();

/// <summary>
/// The processing object crosses as an [In] interface pointer. The implementation calls into it,
/// and the reference itself cannot be replaced.
/// </summary>
public  void ExpandPrimitive([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IProcPrimitive argProc);

public  void HandleBeforeClear();

public  void HandleClear();

/// <summary>
/// The rule is stored as a general primitive. GetRuleKind returns its kind as a separate value, and
/// the interface does not guarantee the two stay in step if SetRule is called later.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IPrimitiveImplementation GetRule();

public  void SetRule([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argRule);

public  global::RT_PCB.TRuleKind GetRuleKind();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
public  string GetProperty_Name();

public  void SetProperty_Name([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

public  void DoCrossProbe();

/// <summary>
/// The Highlight variant with a suffix takes a highlight manager and a one-byte masking flag, which
/// sets it apart from HighLight and DoHighlight, both of which take no arguments.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsCustomDrawViolation();

public  void Highlight_IAbstractViolationImplementation([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argMasking);

public  void MakeViolationLayerCurrent();

/// <summary>
/// The rule set is passed by reference with [In], as a pointer to the caller's value rather than a
/// copy, and marked input only. IsForRuleKind below checks a single kind instead of a set.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsForAnyRuleKindInSet([global::System.Runtime.InteropServices.In] ref global::RT_PCB.TRuleSet argRuleKindSet);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsForRuleKind(global::RT_PCB.TRuleKind argRuleKind);

/// <summary>
/// LinkToPrimitive, UnlinkPrimitive and ClearAndRemoveLinkFromRelatedPrimitive each take one
/// primitive. GetOriginalPrimitive maps a related primitive to another one and may return a
/// different reference from the one passed in.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);

public  void ClearAndRemoveLinkFromRelatedPrimitive([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);

public  void UnlinkPrimitive([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);

public  void LinkToPrimitive([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);

public  void FillHighlightParameters([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);

/// <summary>
/// Takes the rule and two primitives. InitAfterCreation_ITestpointViolation_BaseImplementation near
/// the end takes the same three plus a layer and a helper primitive, and the two are separate
/// slots.
/// </summary>
public  void InitAfterCreation_IViolationImplementation([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argRule, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);

/// <summary>
/// The two primitives can be reached in three ways: these get/set pairs, GetState_Primitive1 and
/// GetState_Primitive2, and ReplacePrimitive1 and ReplacePrimitive2. Each is its own slot, and the
/// interface does not say whether they share storage.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IPrimitiveImplementation GetPrimitive1();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IPrimitiveImplementation GetPrimitive2();

public  void SetPrimitive1([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrim);

public  void SetPrimitive2([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrim);

/// <summary>
/// GetInvolvedPrims sits between the custom rectangle's getter and setter, so this pair is not
/// adjacent in the vtable.
/// </summary>
public  global::RT_PCB.TCoordRectWrapper GetCustomRect();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();

public  void SetCustomRect([global::System.Runtime.InteropServices.In] global::RT_PCB.TCoordRectWrapper argValue);

/// <summary>
/// Waivability and waived state are read-only bools. The waiver details themselves are read and
/// written through the WaivedInfo interface pair below.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetIsWaiveable();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool GetIsWaived();

public  uint GetViolationColor();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();

public  void SetWaivedInfo([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IPCB_WaivedViolationInfo argInfo);

/// <summary>
/// Here the setter comes before the getter, the reverse of most pairs in this interface; a native
/// table must keep that order.
/// </summary>
public  void SetState_Description([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
public  string GetState_Description();

/// <summary>
/// Both sub-poly getters come before both setters. These are two int indices, separate from
/// GetOperState_SubPolyIndex above.
/// </summary>
public  int GetSubPolyIndex1();

public  int GetSubPolyIndex2();

public  void SetSubPolyIndex1(int argValue);

public  void SetSubPolyIndex2(int argValue);

public  void Init_IViolationImplementation();

public  void UpdateDisplayForAssociatedPrimitives();

/// <summary>
/// Takes the two primitives to update explicitly, while the no-argument form above it decides which
/// primitives to use for itself.
/// </summary>
public  void UpdateDisplayForAssociatedPrimitivesWithParams([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive1, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive2);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsViolationUnary();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
public  string GetState_SpecificDetailsString();

public  void DoHighlight();

/// <summary>
/// Both description getters take a primitive and return a BSTR. Passing a primitive that is not
/// part of this violation is not ruled out by the signature.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
public  string GetPrimitiveDescription([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
public  string GetPrimitiveKindDescription([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);

public  void RemovePrimitiveFromViolation([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsValid();

/// <summary>
/// Compares against another violation through the generic violation interface, so any
/// implementation of that interface can be passed, not only this type.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsTheSameViolation([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::GenericViolation_intf.IViolationImplementation argViolation);

public  void ReplacePrimitive1([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);

public  void ReplacePrimitive2([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);

/// <summary>
/// AddInvolvedPrimitive grows the set read through GetInvolvedPrims, while
/// RemovePrimitiveFromViolation above takes one out. Neither reports success.
/// </summary>
public  void AddInvolvedPrimitive([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
public  bool IsDirectlyConnectedPrimitive([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);

/// <summary>
/// This get/set pair holds a rectangle value. It is separate from the many bounding-rectangle
/// queries above, which compute their results through four refs.
/// </summary>
public  global::RT_PCB.TCoordRectWrapper GetBoundingRect();

public  void SetBoundingRect([global::System.Runtime.InteropServices.In] global::RT_PCB.TCoordRectWrapper argValue);

/// <summary>
/// The circle is described by an int radius and a point location, each with its own getter and
/// setter; here the two getters come before the two setters.
/// </summary>
public  int GetProperty_CircleRadius();

public  global::RT_PCB.TCoordPointWrapper GetProperty_Location();

public  void SetProperty_CircleRadius([global::System.Runtime.InteropServices.In] int argValue);

public  void SetProperty_Location([global::System.Runtime.InteropServices.In] global::RT_PCB.TCoordPointWrapper argValue);

/// <summary>
/// Takes five arguments in a fixed order: the rule, two primitives, the violation layer and a
/// helper primitive. Four of them share the same interface type, so the compiler will not catch
/// swapped primitive arguments.
/// </summary>
public  void InitAfterCreation_ITestpointViolation_BaseImplementation([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argRule, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrim1, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrim2, global::RT_PCB.TV7_LayerWrapper argViolLayer, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argHelperPrim);

/// <summary>
/// The helper primitive's setter comes four members later, after the text height, text location and
/// violation text getters, so this pair is not adjacent in the vtable.
/// </summary>
[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::Datalib0_intf.IPrimitiveImplementation GetProperty_HelperPrim();

public  int GetProperty_TextHeight();

public  global::RT_PCB.TCoordPointWrapper GetProperty_TextLocation();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
public  string GetProperty_ViolationText();

public  void SetProperty_HelperPrim([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

/// <summary>
/// Each arrow line is returned by value as a TCoordLine. Each matching VLine, by contrast, comes
/// back as a point-array interface, so it arrives as a reference that may be null.
/// </summary>
public  global::RT_PCB.TCoordLine GetProperty_1StArrowLine();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::PointArray_intf.IPointArray GetProperty_1StVLine();

public  global::RT_PCB.TCoordLine GetProperty_2NdArrowLine();

[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
public  global::PointArray_intf.IPointArray GetProperty_2NdVLine();

/// <summary>
/// The text angle is a double returned by value, alongside the int text height and point text
/// location above. All three are read-only here.
/// </summary>
public  double GetProperty_TextAngle();
}
