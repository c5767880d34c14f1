/*
 * Declares the COM contract for an angular dimension object as a single IUnknown-based interface.
 * The members form one flat list of calls: wrapper and identity bookkeeping, edit state, geometry
 * queries, parameter import and export, and group containment, followed by general dimension
 * settings. The list ends with radius, sector, two arcs, four arrow tracks and two extension
 * tracks. Callers on either side of the COM boundary reach each member through an interface
 * pointer whose slot order is the declaration order, so the file is a binary layout as well as a
 * list of methods. Values cross in a few fixed shapes: booleans as single bytes, strings as BSTRs,
 * object references as interface pointers and raw addresses as nint. Rectangles and points come
 * either as wrapper values or through ref ints, and the related lifecycle calls (modify, warehouse
 * registration, state push and pop) are separate members whose ordering the interface cannot
 * enforce.
 */
namespace Dimenobj_intf;

/// <summary>
/// ComVisible(true) exposes the interface to COM, and InterfaceIsIUnknown gives it a vtable that
/// starts with the three IUnknown slots and has no IDispatch part, so callers must bind by slot
/// rather than by name. The Guid fixes the IID that QueryInterface answers to. Changing the Guid,
/// or adding, removing or reordering any member below, changes the binary contract that native
/// callers rely on. COM interop does not place inherited members in this vtable, so the listed base
/// interfaces matter to managed code only, which is why many members are redeclared below.
/// </summary>
[global::System.Runtime.InteropServices.ComVisible(true)]
[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[global::System.Runtime.InteropServices.Guid("023EB8E7-346F-5DCC-8A2C-858BC4A8E922")]
public interface IAngularDimensionImplementation : IDimensionImplementation, global::Datalib0_intf.IGroupImplementation, global::Datalib0_intf.IPrimitiveImplementation, global::ContainedObject_intf.IContainedObjectImplementation, global::BaseImplementation_intf.IBaseImplementation
{
	/// <summary>
	/// Members marked new repeat a signature already declared on a base interface. The keyword only
	/// suppresses the hiding warning, and the redeclaration gives the member its own slot in this
	/// interface's vtable so a caller holding this IID can reach it. The nint result is a
	/// pointer-sized value passed without marshaling, 32 or 64 bits wide depending on the process,
	/// and the signature says nothing about who owns what it addresses.
	/// </summary>
	new nint GetOrCreateNativeWrapper();
	/// <summary>
	/// The setter takes the same nint unchanged. [In] is already the default for a by-value integer
	/// and only documents direction, and zero is passed through like any other value.
	/// </summary>
	new void SetNativeWrapper([global::System.Runtime.InteropServices.In] nint argValue);
	/// <summary>
	/// UnmanagedType.Interface makes the runtime return an interface pointer. A null pointer
	/// becomes null, a pointer to a managed object's COM callable wrapper comes back as that
	/// managed object, and anything else is wrapped in a runtime callable wrapper whose reference
	/// count the runtime manages.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          new object GetOrCreateManagedWrapper();
	/// <summary>
	/// The argument travels the same way in reverse: a managed object is exposed through a COM
	/// callable wrapper and null goes across as a null interface pointer.
	/// </summary>
	new void SetManagedWrapper([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
	/// <summary>
	/// MarshalAs(I1) sends the flag as a single byte, zero for false and nonzero for true, instead
	/// of the wider default boolean form. The same attribute is repeated on the bools throughout
	/// this interface, so the native side must use one-byte booleans for all of them.
	/// </summary>
	new void DoDispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
	/// <summary>
	/// The result is typed IContainedObjectImplementation, the same interface type that Replicate
	/// returns and CopyTo takes as its target, so all three work with one contract.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          new global::ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
	/// <summary>
	/// vQuadTreeNode is carried as a raw nint in both directions, so the managed side sees only an
	/// address-sized number and cannot check or free what it refers to.
	/// </summary>
	new nint GetProperty_vQuadTreeNode();
	new void SetProperty_vQuadTreeNode([global::System.Runtime.InteropServices.In] nint argValue);
	/// <summary>
	/// Replicate and CopyTo both take a TCopyMode by value. Replicate hands back a new interface
	/// reference, while CopyTo writes into the argP object the caller supplies and returns nothing,
	/// so with CopyTo the caller chooses and keeps the destination.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          new global::ContainedObject_intf.IContainedObjectImplementation Replicate([global::System.Runtime.InteropServices.In] global::RT_PCB.TCopyMode argCopyMode);
	/// <summary>
	/// argP is marked [In], so the caller's reference itself cannot be replaced by the call,
	/// although the object behind the pointer can be changed through it.
	/// </summary>
	new void CopyTo([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::ContainedObject_intf.IContainedObjectImplementation argP, [global::System.Runtime.InteropServices.In] global::RT_PCB.TCopyMode argCopyMode);
	/// <summary>
	/// PushSelfOnly takes no copy mode, unlike PushState just below. These declarations impose no
	/// pairing between pushes and PopState or ClearLastState; any such order has to be kept by the
	/// callers.
	/// </summary>
	new void PushSelfOnly();
	new void PushState([global::System.Runtime.InteropServices.In] global::RT_PCB.TCopyMode argCopyMode);
	new void PopState();
	new void ClearLastState();
	/// <summary>
	/// The four ref ints are passed in and written back through the caller's variables. C# requires
	/// each one to be definitely assigned before the call, for example to 0, and the signature does
	/// not promise which of them an implementation overwrites.
	/// </summary>
	new void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	/// <summary>
	/// Returns the rectangle as one TCoordRectWrapper value rather than through four ref ints, so a
	/// single call yields all four coordinates together.
	/// </summary>
	new global::RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
	/// <summary>
	/// COM has no overloading, so the parameterless InitAfterCreation and the overload below that
	/// takes an IPCBDM_Primitive occupy two consecutive slots. A native caller picks one by slot
	/// position, not by argument list, so swapping these two lines would silently swap the calls
	/// native code reaches.
	/// </summary>
	new void InitAfterCreation();
	new void InitAfterCreation([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          new global::Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
	new void SetInstance_OwnerBoard([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
	/// <summary>
	/// System.Guid crosses the boundary by value as the standard 16-byte GUID structure. GetGuid
	/// starts a long run of members that are not marked new.
	/// </summary>
	global::System.Guid GetGuid();
	void SetGuid([global::System.Runtime.InteropServices.In] global::System.Guid argGuid);
	/// <summary>
	/// The three bit-field setters take masks of different widths, 16, 8 and 16 bits, matching the
	/// ushort, byte and ushort returned by GetBitField1, GetState_BitField2 and GetState_BitField3
	/// further down. Passing a wider value needs an explicit narrowing cast in C#, which drops the
	/// high bits: (ushort)0x10001 becomes 1.
	/// </summary>
	void SetBitField1([global::System.Runtime.InteropServices.In] ushort argMask);
	void SetBitField2([global::System.Runtime.InteropServices.In] byte argMask);
	void SetBitField3([global::System.Runtime.InteropServices.In] ushort argMask);
	/// <summary>
	/// The selection-memory flag is addressed by an int index, and SetProperty_InSelectionMemory
	/// takes the same index plus the new value. The valid index range is not expressed in these
	/// signatures. GetOperState_SelectionMemoryFlags further down exposes a single byte under a
	/// related name.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetProperty_InSelectionMemory([global::System.Runtime.InteropServices.In] int argMemoryIndex);
	void SetProperty_InSelectionMemory([global::System.Runtime.InteropServices.In] int argMemoryIndex, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetProperty_IsPreRoute();
	void SetProperty_IsPreRoute([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// DanglingEnd1 and DanglingEnd2 are declared as two getters followed by two setters rather
	/// than as interleaved pairs. Because slots follow declaration order, regrouping them into
	/// pairs would move the slots native callers use.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetProperty_DanglingEnd1();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetProperty_DanglingEnd2();
	void SetProperty_DanglingEnd1([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_DanglingEnd2([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetProperty_ForceHollowDashedDraw();
	void SetProperty_ForceHollowDashedDraw([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetProperty_ForceHollowHatchedDraw();
	void SetProperty_ForceHollowHatchedDraw([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// WasInBoard has a getter only in this interface, while InBackground just below has both
	/// directions.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetProperty_WasInBoard();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetProperty_InBackground();
	void SetProperty_InBackground([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
	void SetState_LayerKindMap([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argValue);
	/// <summary>
	/// GetBitField1 lacks the GetState_ prefix its two siblings carry. The names differ, but the
	/// widths line up with the three setters above.
	/// </summary>
	ushort GetBitField1();
	byte GetState_BitField2();
	ushort GetState_BitField3();
	/// <summary>
	/// IndexForSave is a signed int, while vIndex and vTag are ushort and hold 0 to 65535. A C#
	/// cast of a larger value wraps: (ushort)65536 is 0.
	/// </summary>
	int GetState_IndexForSave();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetState_InDRCCheck();
	/// <summary>
	/// LocalUniqueID is a 32-bit unsigned value, separate from the BSTR UniqueID and the Guid
	/// accessors, and no setter for it is declared here.
	/// </summary>
	uint GetState_LocalUniqueID();
	ushort GetState_vIndex();
	ushort GetState_vTag();
	void SetState_IndexForSave([global::System.Runtime.InteropServices.In] int argValue);
	void SetState_vIndex([global::System.Runtime.InteropServices.In] ushort argValue);
	void SetState_vTag([global::System.Runtime.InteropServices.In] ushort argValue);
	void SetState_InDRCCheck([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// The Direct variants of paste and solder mask mode and manual expansion repeat the types of
	/// the plainer accessors further down, TMaskExpansionMode and int, under separate names and
	/// slots. The signatures alone do not show how a Direct read differs from the plain one.
	/// </summary>
	global::RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
	void SetState_PasteMaskExpansionModeDirect([global::System.Runtime.InteropServices.In] global::RT_PCB.TMaskExpansionMode argValue);
	int GetState_PasteMaskManualExpansionDirect();
	void SetState_PasteMaskManualExpansionDirect([global::System.Runtime.InteropServices.In] int argValue);
	global::RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
	void SetState_SolderMaskExpansionModeDirect([global::System.Runtime.InteropServices.In] global::RT_PCB.TMaskExpansionMode argValue);
	int GetState_SolderMaskManualExpansionDirect();
	void SetState_SolderMaskManualExpansionDirect([global::System.Runtime.InteropServices.In] int argValue);
	/// <summary>
	/// Returns the same IPCBDM_Primitive interface type that Init and the second InitAfterCreation
	/// overload accept.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
	/// <summary>
	/// Paste mask and solder mask each expose expansion, manual expansion and mode, and all six
	/// setters are listed after all six getters. Keep that grouping, because moving a setter next
	/// to its getter shifts every later slot.
	/// </summary>
	int GetState_PasteMaskExpansion();
	int GetState_PasteMaskManualExpansion();
	global::RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
	int GetState_SolderMaskExpansion();
	int GetState_SolderMaskManualExpansion();
	global::RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
	void SetState_PasteMaskExpansion([global::System.Runtime.InteropServices.In] int argValue);
	void SetState_PasteMaskManualExpansion([global::System.Runtime.InteropServices.In] int argValue);
	void SetState_PasteMaskExpansionMode([global::System.Runtime.InteropServices.In] global::RT_PCB.TMaskExpansionMode argValue);
	void SetState_SolderMaskExpansion([global::System.Runtime.InteropServices.In] int argValue);
	void SetState_SolderMaskManualExpansion([global::System.Runtime.InteropServices.In] int argValue);
	void SetState_SolderMaskExpansionMode([global::System.Runtime.InteropServices.In] global::RT_PCB.TMaskExpansionMode argValue);
	/// <summary>
	/// Enabled comes in seven variants: the plain one, _Direct, and five with the suffixes vNet,
	/// vPolygon, vComponent, vCoordinate and vDimension. All seven getters are declared first, and
	/// the seven setters follow in the same order.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetProperty_Enabled();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetProperty_Enabled_Direct();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetProperty_Enabled_vNet();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetProperty_Enabled_vPolygon();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetProperty_Enabled_vComponent();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetProperty_Enabled_vCoordinate();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetProperty_Enabled_vDimension();
	void SetProperty_Enabled([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_Enabled_Direct([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_Enabled_vNet([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_Enabled_vPolygon([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_Enabled_vComponent([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_Enabled_vCoordinate([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_Enabled_vDimension([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// Get_ and Set_ here, as with DrawAsPreview below, use a bare prefix instead of GetProperty_
	/// or GetState_. Renaming a member does not change the vtable layout, so native callers are
	/// unaffected, but reordering members does change it.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool Get_DynamicDraw();
	void Set_DynamicDraw([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// BStr marshaling turns the string into a length-prefixed COM string. For a return value the
	/// runtime copies it into a managed string and frees the BSTR. For the setter argument the
	/// runtime allocates a BSTR for the call and frees it afterwards, so neither side keeps the
	/// other's buffer, and a null string travels as a null BSTR.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
          string GetProperty_UniqueID();
	void SetProperty_UniqueID([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool Get_DrawAsPreview();
	void Set_DrawAsPreview([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// PropagationDelay is a double carried by value in both directions.
	/// </summary>
	double GetState_PropagationDelay();
	void SetState_PropagationDelay([global::System.Runtime.InteropServices.In] double argValue);
	/// <summary>
	/// IsEmbeddedComponentCavity is read-only in this interface.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetState_IsEmbeddedComponentCavity();
	/// <summary>
	/// The pad owner is also typed as IPrimitiveImplementation, so the interface does not restrict
	/// which primitive kind may be set as owner.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
	void SetState_PadOwner([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
	/// <summary>
	/// TObjectId comes back by value, and GetState_ObjectIdUseOwner further down returns the same
	/// type under a different name.
	/// </summary>
	global::RT_PCB.TObjectId GetInstance_ObjectID();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetQueuedForRedraw();
	/// <summary>
	/// SetQueuedForRedraw omits [In] on its argument, as a few setters below also do. For a
	/// by-value bool that changes nothing, because by-value parameters only travel inward.
	/// </summary>
	void SetQueuedForRedraw([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// The layer is passed as a TV7_LayerWrapper value, the layer type used by the per-layer
	/// queries such as GetState_BoundingRectangle_OnLayer, MaskExpansion and GetLayerUsed.
	/// </summary>
	global::RT_PCB.TV7_LayerWrapper GetInstance_Layer();
	void SetInstance_Layer([global::System.Runtime.InteropServices.In] global::RT_PCB.TV7_LayerWrapper argValue);
	/// <summary>
	/// GetIsModified is read-only here, while GetOperState_IsModifying and its setter further down
	/// are separate accessors in their own slots.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetIsModified();
	/// <summary>
	/// GetDRCErrorColor returns a uint, the same type as GetHighLightColor and the preview colour
	/// accessors, so colours pass as 32-bit unsigned numbers.
	/// </summary>
	uint GetDRCErrorColor();
	global::RT_PCB.TDRCState GetDRCState();
	/// <summary>
	/// The paste mask enable and percent options come in flag-and-double form, once for the plain
	/// set and once for the Manual set. Percentages are doubles, unlike the int expansions above.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetState_PasteMaskEnabled();
	void SetState_PasteMaskEnabled([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetState_PasteMaskManualEnabled();
	void SetState_PasteMaskManualEnabled([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetState_PasteMaskUsePercent();
	void SetState_PasteMaskUsePercent([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	double GetState_PasteMaskPercent();
	void SetState_PasteMaskPercent([global::System.Runtime.InteropServices.In] double argValue);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetState_PasteMaskManualUsePercent();
	void SetState_PasteMaskManualUsePercent([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	double GetState_PasteMaskManualPercent();
	void SetState_PasteMaskManualPercent([global::System.Runtime.InteropServices.In] double argValue);
	/// <summary>
	/// The OperState accessors from here to GetOperState_CreationTimestamp share only a prefix.
	/// Their types range from one-byte flags and a single byte to interface references, raw nints,
	/// uints and a float.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetOperState_IsModifying();
	void SetOperState_IsModifying([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	byte GetOperState_SelectionMemoryFlags();
	void SetOperState_SelectionMemoryFlags([global::System.Runtime.InteropServices.In] byte argValue);
	/// <summary>
	/// The back and forward connected primitives are plain IPrimitiveImplementation references;
	/// setting one to null sends a null interface pointer.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
	void SetOperState_BackConnectedPrim([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
	void SetOperState_ForwardConnectedPrim([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
	/// <summary>
	/// ConnectiveNode, and FFPGAPin further down, are raw nint addresses like vQuadTreeNode, so the
	/// managed side can store and pass them but cannot inspect them.
	/// </summary>
	nint GetOperState_ConnectiveNode();
	void SetOperState_ConnectiveNode(nint argValue);
	/// <summary>
	/// PreviewColor is a uint and PreviewOpacity a single-precision float. SetState_Preview near
	/// the end takes a colour and an opacity of these same two types.
	/// </summary>
	uint GetOperState_PreviewColor();
	void SetOperState_PreviewColor([global::System.Runtime.InteropServices.In] uint argValue);
	float GetOperState_PreviewOpacity();
	void SetOperState_PreviewOpacity([global::System.Runtime.InteropServices.In] float argValue);
	/// <summary>
	/// vPolygon, vComponent, vCoordinate, vDimension, vLibComponent and vNet are all typed
	/// IGroupImplementation, so the compiler accepts a group of any kind in any of these setters.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
	void SetOperState_vPolygon([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Datalib0_intf.IGroupImplementation GetOperState_vComponent();
	void SetOperState_vComponent([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
	void SetOperState_vCoordinate([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Datalib0_intf.IGroupImplementation GetOperState_vDimension();
	void SetOperState_vDimension([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
	void SetOperState_vLibComponent([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
	nint GetOperState_FFPGAPin();
	void SetOperState_FFPGAPin(nint argValue);
	/// <summary>
	/// SubPolyIndex is a signed int, so its type allows negative values.
	/// </summary>
	int GetOperState_SubPolyIndex();
	void SetOperState_SubPolyIndex([global::System.Runtime.InteropServices.In] int argValue);
	/// <summary>
	/// The deletion, touch and creation timestamps are 32-bit unsigned integers. C# arithmetic on
	/// them wraps in an unchecked context, for example uint.MaxValue + 1 gives 0, which matters to
	/// any caller that increments or subtracts them.
	/// </summary>
	uint GetOperState_DeletionTimestamp();
	void SetOperState_DeletionTimestamp([global::System.Runtime.InteropServices.In] uint argValue);
	uint GetOperState_TouchTimestamp();
	void SetOperState_TouchTimestamp([global::System.Runtime.InteropServices.In] uint argValue);
	/// <summary>
	/// Violations are exposed as an IContainerImplementation, the container type also used by
	/// GetTouchingTracksArcs, GetTouchedPadVia and GatherConnectedNets, while ViolationCount below
	/// returns just an int.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
	void SetOperState_Violations([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argValue);
	/// <summary>
	/// The shared union and its owner are set through separate slots typed IPCB_SharedUnion and
	/// IPrimitiveImplementation, and the interface does not couple the two setters.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
	void SetOperState_vSharedUnion([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IPCB_SharedUnion argValue);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
	void SetOperState_SharedUnionOwner([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
	/// <summary>
	/// The VNext, VPrev and VTail getters are followed by GetProperty_3DData before their three
	/// setters. That 3D getter is part of the slot order and has to stay where it is.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
	void SetProperty_VNext([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
	void SetProperty_VPrev([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
	void SetProperty_VTail([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Datalib0_intf.IGroupImplementation GetOperState_vNet();
	void SetOperState_vNet([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
	/// <summary>
	/// UnionIndex is a signed int. SetUnionIndexForAll later in the interface has a related name
	/// but takes no argument.
	/// </summary>
	int GetOperState_UnionIndex();
	void SetOperState_UnionIndex([global::System.Runtime.InteropServices.In] int argValue);
	uint GetOperState_CreationTimestamp();
	void SetOperState_CreationTimestamp([global::System.Runtime.InteropServices.In] uint argValue);
	/// <summary>
	/// The keepout restrictions set is passed by value as TKeepoutRestrictionsSet.
	/// InKeepoutRestriction near the end takes the same type and answers with a one-byte bool.
	/// </summary>
	global::RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
	void SetProperty_KeepoutRestrictions([global::System.Runtime.InteropServices.In] global::RT_PCB.TKeepoutRestrictionsSet argValue);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool Get_KeepoutEnabled();
	/// <summary>
	/// Expression results are addressed by an int index. Set stores a bool for that index, Get
	/// returns a bool and also writes a second bool through its out parameter, and Clear returns a
	/// bool. The signatures do not show which of Get's two bools reports presence and which carries
	/// the stored result.
	/// </summary>
	void ExpressionResults_Set([global::System.Runtime.InteropServices.In] int argExpressionIndex, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);
	/// <summary>
	/// The out parameter is marked I1 and [Out], so the marshaler copies exactly one byte back
	/// after the call. A managed implementation must assign it before returning, and the caller's
	/// variable counts as assigned only after the call.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool ExpressionResults_Get([global::System.Runtime.InteropServices.In] int argExpressionIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1), global::System.Runtime.InteropServices.Out] out bool argExpressionResult);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool ExpressionResults_Clear();
	/// <summary>
	/// SwapLayerPairsForCustomMaskLayers takes nothing and returns nothing, so its effect can only
	/// be seen through later reads.
	/// </summary>
	void SwapLayerPairsForCustomMaskLayers();
	/// <summary>
	/// The custom pad shape export and import both take an IParameterList, the same interface type
	/// carried by the Import_FromParameters and Export_ToParameters variants below.
	/// </summary>
	void Export_ToParameters_CustomPadShape([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
	void Import_FromParameters_CustomPadShape([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
	/// <summary>
	/// Init and the modify calls that follow are redeclared with new, like the wrapper members at
	/// the top. Init takes the same IPCBDM_Primitive type as the second InitAfterCreation overload.
	/// </summary>
	new void Init([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
	/// <summary>
	/// BeginModify takes a flag named for pushing state and CancelModify takes one named for
	/// popping it, echoing PushState and PopState above by name. EndModify takes its event data as
	/// an unmarshaled nint, so zero is passed through like any other value.
	/// </summary>
	new void BeginModify([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
	new void EndModify([global::System.Runtime.InteropServices.In] nint argEventData);
	new void CancelModify([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
	/// <summary>
	/// EndCancelModify and CheckEndOrCancelModify each take two one-byte flags, the first named for
	/// finishing and the second for popping state. Both are bool, so the compiler cannot catch the
	/// two arguments being swapped.
	/// </summary>
	new void EndCancelModify([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
	/// <summary>
	/// The Check variants mirror BeginModify, CancelModify and EndModify with identical parameter
	/// lists, each in its own slot, so a native caller tells them apart only by position.
	/// </summary>
	new void CheckBeginModify([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
	new void CheckCancelModify([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
	new void CheckEndOrCancelModify([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
	new void CheckEndModify([global::System.Runtime.InteropServices.In] nint argEventData);
	/// <summary>
	/// C# cannot overload on return type alone, so this primitive-typed copy has its own name. It
	/// takes the same TCopyMode as Replicate above, which returns IContainedObjectImplementation
	/// instead.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          new global::Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation([global::System.Runtime.InteropServices.In] global::RT_PCB.TCopyMode argCopyMode);
	/// <summary>
	/// TViewableObjectID is returned by value, and SetState_Default on the next line takes no
	/// arguments.
	/// </summary>
	global::RT_PCB.TViewableObjectID GetState_ViewableObjectID();
	void SetState_Default();
	/// <summary>
	/// Location is available as a TCoordPointWrapper and as separate x and y ints. Getstate_x and
	/// the other lowercase-s names keep their spelling: renaming a member does not move its slot,
	/// but any C# class implementing the interface would have to be renamed with it.
	/// </summary>
	global::RT_PCB.TCoordPointWrapper GetState_Location();
	int Getstate_x();
	int Getstate_y();
	void SetState_Location([global::System.Runtime.InteropServices.In] global::RT_PCB.TCoordPointWrapper argLocation);
	void Setstate_x([global::System.Runtime.InteropServices.In] int argx);
	void Setstate_y([global::System.Runtime.InteropServices.In] int argy);
	/// <summary>
	/// StrictHitTest, and DragTest further down, take a point as two ints and answer with a
	/// one-byte bool.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetState_StrictHitTest([global::System.Runtime.InteropServices.In] int argHitX, [global::System.Runtime.InteropServices.In] int argHitY);
	/// <summary>
	/// ViolationCount returns a signed int count, separate from GetOperState_Violations, which
	/// returns the container itself.
	/// </summary>
	int ViolationCount();
	/// <summary>
	/// Four more bounding rectangle queries use the same four ref int pattern as
	/// GetState_BoundingRectangle, each under its own purpose name. All of them need the caller's
	/// four variables assigned before the call.
	/// </summary>
	void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	/// <summary>
	/// The per-layer form puts a TV7_LayerWrapper in front of the four ref ints and returns a
	/// one-byte bool. The signature does not say whether the outputs are written when it returns
	/// false, so a caller that uses them after a false result relies on behaviour not stated here.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetState_BoundingRectangle_OnLayer([global::System.Runtime.InteropServices.In] global::RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	/// <summary>
	/// The ObjectIDString BSTR is copied into a managed string and freed by the runtime, so the
	/// caller holds no native memory afterwards.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
          string GetState_ObjectIDString();
	/// <summary>
	/// Import_FromUser and Import_FromUser_Execute both take the graphical interface as a plain
	/// object marshaled as an interface pointer, and both return a TChangeScope. The PreProcess and
	/// PostProcess steps named around Execute take and return nothing, so they report no result of
	/// their own.
	/// </summary>
	global::RT_PCB.TChangeScope Import_FromUser([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
	void Import_FromUser_PreProcess();
	global::RT_PCB.TChangeScope Import_FromUser_Execute([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
	void Import_FromUser_PostProcess();
	/// <summary>
	/// IsHidden, IsFreePrimitive, IsRedundent and IsRoom are argument-free one-byte predicates.
	/// IsRedundent keeps its spelling as it stands.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool IsHidden();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool IsFreePrimitive();
	/// <summary>
	/// RepositionInSpatialTree takes no board argument, unlike the spatial warehouse calls below.
	/// </summary>
	void RepositionInSpatialTree();
	/// <summary>
	/// SetState_XSizeYSize returns a one-byte bool, and FastSetState_XSizeYSize further down has
	/// the same shape in a separate slot.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool SetState_XSizeYSize();
	void SetState_LayersUsed();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool IsRedundent();
	/// <summary>
	/// The primary warehouse pair takes no arguments. The spatial warehouse pair takes the board as
	/// an IPrimitiveImplementation, so both registering and cancelling with the spatial store need
	/// the board reference.
	/// </summary>
	void On_RegisterWithPrimaryWarehouse();
	void On_CancelPrimaryWarehouseRegistration();
	void On_RegisterWithSpatialWarehouse([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
	void On_CancelSpatialWarehouseRegistration([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
	/// <summary>
	/// The coordinate collection is passed as ref to an interface. The marshaler sends the caller's
	/// pointer in and copies back whatever pointer the callee leaves, which may be a different
	/// object or null, so the call can replace the caller's variable independently of the bool it
	/// returns.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool FillCoordinateCollection([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);
	/// <summary>
	/// The InRect variants add a TCoordRectWrapper bound to the same ref collection pattern, and
	/// the Anchor and Hotspot variants below use that pattern too.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool FillCoordinateCollectionInRect([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates, [global::System.Runtime.InteropServices.In] global::RT_PCB.TCoordRectWrapper argRect);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool FillAnchorCoordinateCollection([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool FillAnchorCoordinateCollectionInRect([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates, [global::System.Runtime.InteropServices.In] global::RT_PCB.TCoordRectWrapper argRect);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool FillCoordinateCollectionForHotspot([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);
	/// <summary>
	/// ClosestHotSpot, ClosestAnchor_Coord and AnchorIndexToCoord write a coordinate pair through
	/// ref ints, while ClosestAnchor_Index writes an int index instead. Each returns a one-byte
	/// bool, and the caller must assign the ref variables before the call.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool ClosestHotSpot([global::System.Runtime.InteropServices.In] int argLocX, [global::System.Runtime.InteropServices.In] int argLocY, ref int argHotSpotX, ref int argHotSpotY);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool ClosestAnchor_Coord([global::System.Runtime.InteropServices.In] int argLocX, [global::System.Runtime.InteropServices.In] int argLocY, ref int argAnchorX, ref int argAnchorY);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool ClosestAnchor_Index([global::System.Runtime.InteropServices.In] int argLocX, [global::System.Runtime.InteropServices.In] int argLocY, ref int argAnchorIndex);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool AnchorIndexToCoord([global::System.Runtime.InteropServices.In] int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
	/// <summary>
	/// HighLight and the net connect and jumper calls take no arguments and return nothing. Show
	/// and hide are separate slots rather than one call with a flag.
	/// </summary>
	void HighLight();
	void ConnectivelyInValidate();
	void HideNetConnects();
	void ShowNetConnects();
	void HideNetJumpers();
	void ShowNetJumpers();
	/// <summary>
	/// SetState_FromParameters and PrepareForParametricPlacement take an IParameterList and return
	/// a one-byte bool, unlike Import_FromParameters, which returns nothing.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool SetState_FromParameters([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool PrepareForParametricPlacement([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
	/// <summary>
	/// FreeRotate, MoveByXY, FastMoveByXY and MoveToXY all take two ints. Only the names separate a
	/// move by an offset from a move to a point, so the compiler will not flag a call to the wrong
	/// one.
	/// </summary>
	void FreeRotate([global::System.Runtime.InteropServices.In] int argx, [global::System.Runtime.InteropServices.In] int argy);
	void MoveByXY([global::System.Runtime.InteropServices.In] int argx, [global::System.Runtime.InteropServices.In] int argy);
	void FastMoveByXY([global::System.Runtime.InteropServices.In] int argx, [global::System.Runtime.InteropServices.In] int argy);
	void MoveToXY([global::System.Runtime.InteropServices.In] int argx, [global::System.Runtime.InteropServices.In] int argy);
	/// <summary>
	/// Rotation angles are doubles here and in SetState_RotateAroundXY, while the coordinates they
	/// are paired with are ints.
	/// </summary>
	void SetState_RotateBy([global::System.Runtime.InteropServices.In] double argRotationAngle);
	/// <summary>
	/// SetState_SwapToOtherSide and SetState_Mirror take an int axis and a TMirrorOperation without
	/// [In]. Both are still passed by value, and the int axis accepts any value the caller
	/// supplies.
	/// </summary>
	void SetState_SwapToOtherSide([global::System.Runtime.InteropServices.In] int argAxis, global::RT_PCB.TMirrorOperation argMirrorOperation);
	void SetState_Mirror([global::System.Runtime.InteropServices.In] int argAxis, global::RT_PCB.TMirrorOperation argMirrorOperation);
	/// <summary>
	/// SetState_SwapLayerPairs takes no arguments, like SwapLayerPairsForCustomMaskLayers above.
	/// </summary>
	void SetState_SwapLayerPairs();
	void SetState_RotateAroundXY([global::System.Runtime.InteropServices.In] int argx, [global::System.Runtime.InteropServices.In] int argy, [global::System.Runtime.InteropServices.In] double argRotationAngle);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetState_DragTest([global::System.Runtime.InteropServices.In] int argPntX, [global::System.Runtime.InteropServices.In] int argPntY);
	/// <summary>
	/// Identifier, DescriptorString, DetailString, Handle and ShortDescriptorString each return a
	/// BSTR. The returned managed string is a copy, so holding it keeps no native memory alive.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
          string GetState_Identifier();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
          string GetState_DescriptorString();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
          string GetState_DetailString();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
          string GetState_Handle();
	/// <summary>
	/// MaskIsDefinedOnLayer answers a per-layer question with a one-byte bool, as HasMaskExpansion
	/// does further down.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool MaskIsDefinedOnLayer([global::System.Runtime.InteropServices.In] global::RT_PCB.TV7_LayerWrapper argLayer);
	/// <summary>
	/// ResetIndex takes nothing. It sits between two string getters, and that position fixes its
	/// slot.
	/// </summary>
	void ResetIndex();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
          string GetState_ShortDescriptorString();
	/// <summary>
	/// Parameter import and export come as an unversioned pair and as versioned pairs for 4, 6 and
	/// 7, all taking an IParameterList and returning nothing. Version 3 comes after
	/// RequiredParamterSpace, and its export differs by returning a one-byte bool.
	/// </summary>
	void Import_FromParameters([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
	void Export_ToParameters([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
	void Import_FromParameters_Version4([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
	void Export_ToParameters_Version4([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
	void Import_FromParameters_Version6([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
	void Export_ToParameters_Version6([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
	void Import_FromParameters_Version7([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
	void Export_ToParameters_Version7([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
	/// <summary>
	/// RequiredParamterSpace returns a signed int and keeps its spelling as it stands. It takes no
	/// list, so its answer cannot depend on a particular IParameterList instance.
	/// </summary>
	int RequiredParamterSpace();
	void Import_FromParameters_Version3([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool Export_ToParameters_Version3([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
	/// <summary>
	/// ApplyPadTransformation takes a one-byte flag spelled argAplyExtendData and returns a
	/// primitive reference. RevertPadTransformation takes and returns nothing.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);
	void RevertPadTransformation();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool IsRoom();
	/// <summary>
	/// The UseOwner getters return a TObjectId and a one-byte lock flag, the same shapes as
	/// GetInstance_ObjectID and a plain predicate, in their own slots.
	/// </summary>
	global::RT_PCB.TObjectId GetState_ObjectIdUseOwner();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetState_LockedUseOwner();
	/// <summary>
	/// MaskExpansion returns an int for a given mask layer, and HasMaskExpansion asks the yes-or-no
	/// question for the same argument. HasPasteMaskExpansion and HasSolderMaskExpansion below take
	/// no layer at all.
	/// </summary>
	int MaskExpansion([global::System.Runtime.InteropServices.In] global::RT_PCB.TV7_LayerWrapper argMaskLayer);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool HasMaskExpansion([global::System.Runtime.InteropServices.In] global::RT_PCB.TV7_LayerWrapper argMaskLayer);
	void NormalizeComponentRotation();
	void RemoveFromGraphicalView();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool HasPasteMaskExpansion();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool HasSolderMaskExpansion();
	/// <summary>
	/// GetTouchingTracksArcs receives a caller-supplied container as an [In] interface pointer,
	/// plus two one-byte flags named for last state and for treating vias as tracks. The callee can
	/// change the container through the pointer but cannot replace the caller's reference.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetTouchingTracksArcs([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argTouchingPrims, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);
	/// <summary>
	/// GetTouchedPadVia takes a container and a layer and returns nothing, so any result can only
	/// come back through the container object.
	/// </summary>
	void GetTouchedPadVia([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, [global::System.Runtime.InteropServices.In] global::RT_PCB.TV7_LayerWrapper argLayer);
	/// <summary>
	/// SetState_Board takes the board as an IPrimitiveImplementation, the same type as
	/// SetInstance_OwnerBoard.
	/// </summary>
	void SetState_Board([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
	/// <summary>
	/// The Calculated getters return ints, a TNetTopology, a one-byte bool for paste mask enabled
	/// and a TPlaneConnectStyle, and none of them has a setter in this interface.
	/// </summary>
	int GetState_Calculated_RoutingMinWidth();
	global::RT_PCB.TNetTopology GetState_Calculated_Topology();
	int GetState_Calculated_RoutingViaWidth();
	int GetState_Calculated_ReliefConductorWidth();
	int GetState_Calculated_ReliefEntries();
	int GetState_Calculated_ReliefAirGap();
	int GetState_Calculated_PasteMaskExpansion();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetState_Calculated_PasteMaskEnabled();
	int GetState_Calculated_SolderMaskExpansion();
	int GetState_Calculated_PowerPlaneClearance();
	int GetState_Calculated_PowerPlaneReliefExpansion();
	global::RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
	/// <summary>
	/// The two percentage conversions take a layer and run in opposite directions: int expansion
	/// from a double percentage, and double percentage from an int expansion. An int cannot hold a
	/// fractional result, so a round trip through both need not return the starting percentage.
	/// </summary>
	int GetState_MaskExpansionFromPercentageOnLayer([global::System.Runtime.InteropServices.In] global::RT_PCB.TV7_LayerWrapper argLayer, [global::System.Runtime.InteropServices.In] double argMaskPercentage);
	double GetState_MaskPercentageFromExpansionOnLayer([global::System.Runtime.InteropServices.In] global::RT_PCB.TV7_LayerWrapper argLayer, [global::System.Runtime.InteropServices.In] int argMaskExpansion);
	/// <summary>
	/// Selected has two setters with the same one-byte argument, SetProperty_Selected and
	/// SetSelectedBitField. They occupy different slots, and only their names tell them apart.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetProperty_Selected();
	void SetProperty_Selected([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	void SetSelectedBitField([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	/// <summary>
	/// DisplayOnHiddenLayers is a getter with no setter here. PrimUsed and most flags that follow
	/// pair a getter without a prefix with a Set-prefixed setter taking argB.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool DisplayOnHiddenLayers();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool PrimUsed();
	void SetPrimUsed([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	/// <summary>
	/// DRCError is read through DRCError but written through SetRealTimeDRCError, so the setter's
	/// name does not mirror its getter.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool DRCError();
	void SetRealTimeDRCError([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	/// <summary>
	/// The three misc flags are independent one-byte flags, each pair in its own two slots.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool MiscFlag1();
	void SetMiscFlag1([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool MiscFlag2();
	void SetMiscFlag2([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool MiscFlag3();
	void SetMiscFlag3([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	/// <summary>
	/// EnableDraw, Moveable, GetUserRouted and TearDrop follow the same getter-then-setter pattern,
	/// and GetUserRouted is the only one with a Get prefix.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool EnableDraw();
	void SetEnableDraw([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool Moveable();
	void SetMoveable([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetUserRouted();
	void SetUserRouted([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool TearDrop();
	void SetTearDrop([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	/// <summary>
	/// Tenting has a general flag plus Top and Bottom flags, and paste enable, test point and
	/// assembly test point each have Top and Bottom flags. SwapTenting, SwapFabricationTestPoint
	/// and SwapAssemblyTestPoint near the end take no arguments.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool IsTenting();
	void SetIsTenting([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool IsTenting_Top();
	void SetIsTenting_Top([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool IsTenting_Bottom();
	void SetIsTenting_Bottom([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool IsPasteEnabled_Top();
	void SetIsPasteEnabled_Top([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool IsPasteEnabled_Bottom();
	void SetIsPasteEnabled_Bottom([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool IsTestPoint_Top();
	void SetIsTestPoint_Top([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool IsTestPoint_Bottom();
	void SetIsTestPoint_Bottom([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool IsAssyTestPoint_Top();
	void SetIsAssyTestPoint_Top([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool IsAssyTestPoint_Bottom();
	void SetIsAssyTestPoint_Bottom([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	/// <summary>
	/// IsGroup and IsSmartUnion have no setter here, while IsKeepout has one.
	/// SetKeepoutIfPrimOnKeepOutLayer near the end is a separate, argument-free call.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool IsGroup();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool IsKeepout();
	void SetIsKeepout([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool IsSmartUnion();
	/// <summary>
	/// AllowGlobalEdit, PolygonOutline and TempLocked are independent flag pairs. TempLocked is
	/// separate from GetProperty_PrimitiveLock and GetState_LockedUseOwner, which have slots of
	/// their own.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool AllowGlobalEdit();
	void SetAllowGlobalEdit([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool PolygonOutline();
	void SetPolygonOutline([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool TempLocked();
	void SetTempLocked([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	/// <summary>
	/// The In-prefixed flags from InBoard to InPolygonUnshelving are each a getter followed by its
	/// setter. Their names echo the GetOperState_v group references above, but they are declared as
	/// separate flag accessors.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool InBoard();
	void SetInBoard([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool InPolygon();
	void SetInPolygon([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool InComponent();
	void SetInComponent([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool InNet();
	void SetInNet([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool InCoordinate();
	void SetInCoordinate([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool InDimension();
	void SetInDimension([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool InPolygonUnshelving();
	void SetInPolygonUnshelving([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	/// <summary>
	/// IsElectricalPrim takes nothing. IsSaveable takes the required file format version as a
	/// TAdvPCBFileFormatVersion value, so its answer can vary with the version passed.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool IsElectricalPrim();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool IsSaveable([global::System.Runtime.InteropServices.In] global::RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
	/// <summary>
	/// GetHighLightColor returns a uint like the other colour accessors.
	/// </summary>
	uint GetHighLightColor();
	/// <summary>
	/// The logical net, component and polygon come back as IGroupImplementation, but the logical
	/// differential pair is typed IPrimitiveImplementation, so callers cannot treat all four as one
	/// type.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Datalib0_intf.IGroupImplementation GetLogicalNet();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Datalib0_intf.IGroupImplementation GetLogicalComponent();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Datalib0_intf.IGroupImplementation GetLogicalPolygon();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
	/// <summary>
	/// The board origin is returned as two separate ints rather than as a TCoordPointWrapper.
	/// </summary>
	int GetBoardOriginX();
	int GetBoardOriginY();
	/// <summary>
	/// HandleNeeded, CreateHandle and DestroyHandle form a trio named for a handle, and
	/// GetState_Handle above returns a BSTR. None of them returns an nint, so no raw handle value
	/// crosses the boundary through these calls.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool DrawUsingViolationColor();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool HandleNeeded();
	void CreateHandle();
	void DestroyHandle();
	/// <summary>
	/// ResetUniqueIds and ResetGuids take nothing and sit next to the handle calls.
	/// </summary>
	void ResetUniqueIds();
	void ResetGuids();
	/// <summary>
	/// SetState_Preview takes, in order, a one-byte enable flag, a uint colour, a float opacity,
	/// two ints named Z and Height, and three floats named SX, SY and SZ. The three floats share
	/// one type, so swapping them compiles without warning.
	/// </summary>
	void SetState_Preview([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable, [global::System.Runtime.InteropServices.In] uint argColor, [global::System.Runtime.InteropServices.In] float argOpacity, [global::System.Runtime.InteropServices.In] int argZ, [global::System.Runtime.InteropServices.In] int argHeight, [global::System.Runtime.InteropServices.In] float argSX, [global::System.Runtime.InteropServices.In] float argSY, [global::System.Runtime.InteropServices.In] float argSZ);
	/// <summary>
	/// GatherConnectedNets receives an [In] container. The callee may change that container object
	/// but cannot replace the caller's reference to it.
	/// </summary>
	void GatherConnectedNets([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argNetList);
	void SwapAssemblyTestPoint();
	void SwapFabricationTestPoint();
	void SwapTenting();
	/// <summary>
	/// IsEqualTo compares against another IPrimitiveImplementation and answers with a one-byte
	/// bool, and a null argument arrives as a null interface pointer.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool IsEqualTo([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
	/// <summary>
	/// HasOwnPropertiesDialog takes no arguments and returns a one-byte bool.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool HasOwnPropertiesDialog();
	/// <summary>
	/// GetForbiddenLayers returns an IPCB_LayerSet interface, while DefaultLayerForPlacement
	/// returns a single TV7_LayerWrapper by value.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::RT_PCB.IPCB_LayerSet GetForbiddenLayers();
	global::RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
	/// <summary>
	/// The three layer replacement calls differ in shape. ByKind takes a map, one
	/// TMechanicalLayerKind and the board, ByKindMap drops the kind, and both return a one-byte
	/// bool. TryReplaceLayerByLayer takes the board first and an ILayersMap second, the reverse
	/// argument order, and returns nothing.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool TryReplaceLayerByKind([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argLayerMap, [global::System.Runtime.InteropServices.In] global::RT_PCB.TMechanicalLayerKind argKind, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool TryReplaceLayerByKindMap([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argLayerMap, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
	void TryReplaceLayerByLayer([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.ILayersMap argLayerMap);
	/// <summary>
	/// SwitchOnManualExpansionMode acts on one layer passed by value and returns nothing.
	/// </summary>
	void SwitchOnManualExpansionMode([global::System.Runtime.InteropServices.In] global::RT_PCB.TV7_LayerWrapper argLayer);
	/// <summary>
	/// DMGeometricPrimitive returns IPCBDM_GeometricPrimitive, a different interface type from the
	/// IPCBDM_Primitive returned by GetProperty_DMPrimitive.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool InKeepoutRestriction([global::System.Runtime.InteropServices.In] global::RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
	/// <summary>
	/// ApplyPadSpecificProperties takes its argument as an IPrimitiveImplementation, so the type
	/// system does not limit it to pads.
	/// </summary>
	void ApplyPadSpecificProperties([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPad);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool IsSplitPlaneRegion();
	void SetKeepoutIfPrimOnKeepOutLayer();
	/// <summary>
	/// HelpObjectIDStrings returns one BSTR, not a list, even though its name is plural.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
          string HelpObjectIDStrings();
	/// <summary>
	/// IsData3DDefined is a one-byte predicate, declared apart from GetProperty_3DData above.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool IsData3DDefined();
	/// <summary>
	/// NewSharedUnion takes and returns nothing, and NeedsToProcessSharedUnion is a plain
	/// predicate; both relate to the shared union accessors above only by name.
	/// </summary>
	void NewSharedUnion();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool NeedsToProcessSharedUnion();
	/// <summary>
	/// ExpandPrimitive takes an IProcPrimitive object, the same interface type as one of the
	/// ProcessItems overloads further down.
	/// </summary>
	void ExpandPrimitive([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IProcPrimitive argProc);
	/// <summary>
	/// HandleBeforeClear and HandleClear are declared in that order, and both take and return
	/// nothing.
	/// </summary>
	void HandleBeforeClear();
	void HandleClear();
	/// <summary>
	/// x, y, lx, ly, hx and hy each follow as an int getter and then its setter, and SelLowX
	/// through SelHighY repeat that pattern. By name these overlap with Getstate_x, Getstate_y and
	/// the selection bounding rectangle query, but they have their own slots.
	/// </summary>
	int GetProperty_x();
	void SetProperty_x([global::System.Runtime.InteropServices.In] int argValue);
	int GetProperty_y();
	void SetProperty_y([global::System.Runtime.InteropServices.In] int argValue);
	int GetProperty_lx();
	void SetProperty_lx([global::System.Runtime.InteropServices.In] int argValue);
	int GetProperty_ly();
	void SetProperty_ly([global::System.Runtime.InteropServices.In] int argValue);
	int GetProperty_hx();
	void SetProperty_hx([global::System.Runtime.InteropServices.In] int argValue);
	int GetProperty_hy();
	void SetProperty_hy([global::System.Runtime.InteropServices.In] int argValue);
	int GetProperty_SelLowX();
	void SetProperty_SelLowX([global::System.Runtime.InteropServices.In] int argValue);
	int GetProperty_SelLowY();
	void SetProperty_SelLowY([global::System.Runtime.InteropServices.In] int argValue);
	int GetProperty_SelHighX();
	void SetProperty_SelHighX([global::System.Runtime.InteropServices.In] int argValue);
	int GetProperty_SelHighY();
	void SetProperty_SelHighY([global::System.Runtime.InteropServices.In] int argValue);
	/// <summary>
	/// PrimitiveLock is a one-byte flag pair.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetProperty_PrimitiveLock();
	void SetProperty_PrimitiveLock([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// GetProperty_GroupData3D returns I3DGroupDataImplementation, a different type from the
	/// I3DDataImplementation returned by GetProperty_3DData.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::AdditionalPrimitive3DInformation_intf.I3DGroupDataImplementation GetProperty_GroupData3D();
	/// <summary>
	/// GetProperty_Container is redeclared with new because a base interface declares it too, and
	/// like the other redeclared members it gets its own slot here.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          new global::AbstractContainer_intf.IContainerImplementation GetProperty_Container();
	/// <summary>
	/// The group warehouse registration and cancel calls each take the primitive concerned.
	/// CancelAllPrimitivePrimaryWarehouseRegistrations, CancelAllPrimitiveRegistrations and
	/// FreePrimitives take nothing, so they act without any per-primitive argument.
	/// </summary>
	void RegisterWithGroupWarehouse([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP);
	void CancelGroupWarehouseRegistration([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP);
	void CancelPrimitivePrimaryWarehouseRegistrations([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
	void CancelAllPrimitivePrimaryWarehouseRegistrations();
	void CancelAllPrimitiveRegistrations();
	void FreePrimitives();
	/// <summary>
	/// GetPrimitiveAt takes an int position and a TObjectId, while GetPrimitiveCount takes a
	/// TObjectSet. The signatures do not tie the position to a particular count.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Datalib0_intf.IPrimitiveImplementation GetPrimitiveAt([global::System.Runtime.InteropServices.In] int argi, [global::System.Runtime.InteropServices.In] global::RT_PCB.TObjectId argObjectId);
	int GetPrimitiveCount([global::System.Runtime.InteropServices.In] global::RT_PCB.TObjectSet argObjSet);
	/// <summary>
	/// ProcessItems has two overloads, one taking an IItemMethod and one an IProcPrimitive, both
	/// with a TObjectSet filter. As with InitAfterCreation, they are two separate slots in this
	/// order.
	/// </summary>
	void ProcessItems([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IItemMethod argProc, [global::System.Runtime.InteropServices.In] global::RT_PCB.TObjectSet argObjSet);
	void ProcessItems([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IProcPrimitive argProc, [global::System.Runtime.InteropServices.In] global::RT_PCB.TObjectSet argObjSet);
	/// <summary>
	/// Contains tests one primitive reference and returns a one-byte bool.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool Contains([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool FastSetState_XSizeYSize();
	/// <summary>
	/// SetState_Layer takes a single layer value. The per-layer used flags are read and written
	/// through GetLayerUsed, SetLayerUsed and ClearLayerUsed just below.
	/// </summary>
	void SetState_Layer([global::System.Runtime.InteropServices.In] global::RT_PCB.TV7_LayerWrapper argLayer);
	void SetState_LayersUsedArray();
	/// <summary>
	/// RemoveAutoInsertedConnectionsFromGroup takes a one-byte flag whose name limits the removal
	/// to hidden connections.
	/// </summary>
	void RemoveAutoInsertedConnectionsFromGroup([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argHiddenOnly);
	void SetUnionIndexForAll();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetLayerUsed([global::System.Runtime.InteropServices.In] global::RT_PCB.TV7_LayerWrapper argL);
	void SetLayerUsed([global::System.Runtime.InteropServices.In] global::RT_PCB.TV7_LayerWrapper argL, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// AbstractContainerDefs is written without global::, unlike the other types here, so it
	/// resolves by normal lookup from the Dimenobj_intf namespace outward. ChangeContainerKind
	/// returns a ContainerKind of the same type it takes.
	/// </summary>
	AbstractContainerDefs.ContainerKind ChangeContainerKind([global::System.Runtime.InteropServices.In] AbstractContainerDefs.ContainerKind argNewStructure);
	void ClearLayerUsed();
	/// <summary>
	/// The general dimension settings start here, from DimensionKind to FontName, almost all as a
	/// getter immediately followed by a setter of the same type.
	/// </summary>
	global::RT_PCB.TDimensionKind GetProperty_DimensionKind();
	void SetProperty_DimensionKind([global::System.Runtime.InteropServices.In] global::RT_PCB.TDimensionKind argValue);
	/// <summary>
	/// x1 and y1 sit alongside the x and y properties above, and TextX and TextY give a separate
	/// text position as ints.
	/// </summary>
	int GetProperty_x1();
	void SetProperty_x1([global::System.Runtime.InteropServices.In] int argValue);
	int GetProperty_y1();
	void SetProperty_y1([global::System.Runtime.InteropServices.In] int argValue);
	int GetProperty_TextX();
	void SetProperty_TextX([global::System.Runtime.InteropServices.In] int argValue);
	int GetProperty_TextY();
	void SetProperty_TextY([global::System.Runtime.InteropServices.In] int argValue);
	/// <summary>
	/// The Last-prefixed values mirror x, y, x1, y1, the layer and the text position. Lasty, Lastx1
	/// and Lasty1 keep their mixed case as they stand, and LastLayer is a TV7_LayerWrapper while
	/// the rest are ints.
	/// </summary>
	int GetProperty_LastX();
	void SetProperty_LastX([global::System.Runtime.InteropServices.In] int argValue);
	int GetProperty_Lasty();
	void SetProperty_Lasty([global::System.Runtime.InteropServices.In] int argValue);
	int GetProperty_Lastx1();
	void SetProperty_Lastx1([global::System.Runtime.InteropServices.In] int argValue);
	int GetProperty_Lasty1();
	void SetProperty_Lasty1([global::System.Runtime.InteropServices.In] int argValue);
	global::RT_PCB.TV7_LayerWrapper GetProperty_LastLayer();
	void SetProperty_LastLayer([global::System.Runtime.InteropServices.In] global::RT_PCB.TV7_LayerWrapper argValue);
	int GetProperty_LastTextX();
	void SetProperty_LastTextX([global::System.Runtime.InteropServices.In] int argValue);
	int GetProperty_LastTextY();
	void SetProperty_LastTextY([global::System.Runtime.InteropServices.In] int argValue);
	/// <summary>
	/// Size, LineWidth, TextHeight and TextWidth are ints, while TextFont is a 16-bit short, so it
	/// cannot hold values above 32767: (short)32768 in C# gives -32768.
	/// </summary>
	int GetProperty_Size();
	void SetProperty_Size([global::System.Runtime.InteropServices.In] int argValue);
	int GetProperty_LineWidth();
	void SetProperty_LineWidth([global::System.Runtime.InteropServices.In] int argValue);
	int GetProperty_TextHeight();
	void SetProperty_TextHeight([global::System.Runtime.InteropServices.In] int argValue);
	int GetProperty_TextWidth();
	void SetProperty_TextWidth([global::System.Runtime.InteropServices.In] int argValue);
	short GetProperty_TextFont();
	void SetProperty_TextFont([global::System.Runtime.InteropServices.In] short argValue);
	/// <summary>
	/// Style is a TUnitStyle, while TextDimensionUnit below is a separate TDimensionUnit, so the
	/// two unit-related settings have different types.
	/// </summary>
	global::RT_PCB.TUnitStyle GetProperty_Style();
	void SetProperty_Style([global::System.Runtime.InteropServices.In] global::RT_PCB.TUnitStyle argValue);
	/// <summary>
	/// References are addressed by an int index and passed as DimenObjDefs.TReference values.
	/// References_Count has its own setter, so the count can be written separately from
	/// References_Add and References_Delete.
	/// </summary>
	global::DimenObjDefs.TReference GetProperty_References([global::System.Runtime.InteropServices.In] int argIndex);
	void SetProperty_References([global::System.Runtime.InteropServices.In] int argIndex, [global::System.Runtime.InteropServices.In] global::DimenObjDefs.TReference argValue);
	int GetProperty_References_Count();
	void SetProperty_References_Count([global::System.Runtime.InteropServices.In] int argValue);
	/// <summary>
	/// TextLineWidth, TextGap and TextPrecision are ints, and TextPosition is a
	/// TDimensionTextPosition.
	/// </summary>
	int GetProperty_TextLineWidth();
	void SetProperty_TextLineWidth([global::System.Runtime.InteropServices.In] int argValue);
	global::RT_PCB.TDimensionTextPosition GetProperty_TextPosition();
	void SetProperty_TextPosition([global::System.Runtime.InteropServices.In] global::RT_PCB.TDimensionTextPosition argValue);
	int GetProperty_TextGap();
	void SetProperty_TextGap([global::System.Runtime.InteropServices.In] int argValue);
	/// <summary>
	/// TextFormat, TextPrefix and TextSuffix are BSTR strings in both directions, and passing null
	/// sends a null BSTR rather than an empty one.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
          string GetProperty_TextFormat();
	void SetProperty_TextFormat([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
	global::RT_PCB.TDimensionUnit GetProperty_TextDimensionUnit();
	void SetProperty_TextDimensionUnit([global::System.Runtime.InteropServices.In] global::RT_PCB.TDimensionUnit argValue);
	int GetProperty_TextPrecision();
	void SetProperty_TextPrecision([global::System.Runtime.InteropServices.In] int argValue);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
          string GetProperty_TextPrefix();
	void SetProperty_TextPrefix([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
          string GetProperty_TextSuffix();
	void SetProperty_TextSuffix([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
	/// <summary>
	/// TextValue is a double while TextPrecision is an int, and each is set through its own slot.
	/// </summary>
	double GetProperty_TextValue();
	void SetProperty_TextValue([global::System.Runtime.InteropServices.In] double argValue);
	/// <summary>
	/// The arrow settings are three ints, for size, line width and length, plus a
	/// TDimensionArrowPosition.
	/// </summary>
	int GetProperty_ArrowSize();
	void SetProperty_ArrowSize([global::System.Runtime.InteropServices.In] int argValue);
	int GetProperty_ArrowLineWidth();
	void SetProperty_ArrowLineWidth([global::System.Runtime.InteropServices.In] int argValue);
	int GetProperty_ArrowLength();
	void SetProperty_ArrowLength([global::System.Runtime.InteropServices.In] int argValue);
	global::RT_PCB.TDimensionArrowPosition GetProperty_ArrowPosition();
	void SetProperty_ArrowPosition([global::System.Runtime.InteropServices.In] global::RT_PCB.TDimensionArrowPosition argValue);
	/// <summary>
	/// The extension offset, line width and pick gap are ints.
	/// </summary>
	int GetProperty_ExtensionOffset();
	void SetProperty_ExtensionOffset([global::System.Runtime.InteropServices.In] int argValue);
	int GetProperty_ExtensionLineWidth();
	void SetProperty_ExtensionLineWidth([global::System.Runtime.InteropServices.In] int argValue);
	int GetProperty_ExtensionPickGap();
	void SetProperty_ExtensionPickGap([global::System.Runtime.InteropServices.In] int argValue);
	/// <summary>
	/// IPositionerImplementation is named without a namespace, so it resolves from Dimenobj_intf or
	/// an enclosing scope. The positioner is passed as an interface pointer in both directions.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          IPositionerImplementation GetProperty_Positioner();
	void SetProperty_Positioner([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IPositionerImplementation argValue);
	/// <summary>
	/// Undo, UseTTFonts, Bold, Italic and RebuildTTFPoly are one-byte flag pairs, and FontName
	/// below is a BSTR.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetProperty_Undo();
	void SetProperty_Undo([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetProperty_UseTTFonts();
	void SetProperty_UseTTFonts([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetProperty_Bold();
	void SetProperty_Bold([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetProperty_Italic();
	void SetProperty_Italic([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool GetProperty_RebuildTTFPoly();
	void SetProperty_RebuildTTFPoly([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
          string GetProperty_FontName();
	void SetProperty_FontName([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
	/// <summary>
	/// RepositionDimensionPrimitives takes nothing. The text move pair that follows separates a
	/// move by an offset from a move to a point, both as two ints.
	/// </summary>
	void RepositionDimensionPrimitives();
	void MoveTextByXY([global::System.Runtime.InteropServices.In] int argx, [global::System.Runtime.InteropServices.In] int argy);
	void MoveTextToXY([global::System.Runtime.InteropServices.In] int argx, [global::System.Runtime.InteropServices.In] int argy);
	/// <summary>
	/// Move, rotate and mirror each come in Associated and Disassociated forms with the same
	/// parameters as MoveByXY, SetState_RotateAroundXY and SetState_Mirror above. Because each pair
	/// shares a signature, calling the wrong form compiles, and native callers tell them apart only
	/// by slot.
	/// </summary>
	void MoveByXY_Associated([global::System.Runtime.InteropServices.In] int argx, [global::System.Runtime.InteropServices.In] int argy);
	void MoveByXY_Disassociated([global::System.Runtime.InteropServices.In] int argx, [global::System.Runtime.InteropServices.In] int argy);
	void SetState_RotateAroundXY_Associated([global::System.Runtime.InteropServices.In] int argx, [global::System.Runtime.InteropServices.In] int argy, [global::System.Runtime.InteropServices.In] double argRotationAngle);
	void SetState_RotateAroundXY_Disassociated([global::System.Runtime.InteropServices.In] int argx, [global::System.Runtime.InteropServices.In] int argy, [global::System.Runtime.InteropServices.In] double argRotationAngle);
	/// <summary>
	/// The mirror forms name their axis argxis and, like SetState_Mirror, take the TMirrorOperation
	/// without [In], still by value.
	/// </summary>
	void SetState_Mirror_Associated([global::System.Runtime.InteropServices.In] int argxis, global::RT_PCB.TMirrorOperation argMirrorOperation);
	void SetState_Mirror_Disassociated([global::System.Runtime.InteropServices.In] int argxis, global::RT_PCB.TMirrorOperation argMirrorOperation);
	/// <summary>
	/// State_Changed returns a one-byte bool, State_Update and State_ForceChange take nothing, and
	/// Disassociated after them is a plain predicate.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool State_Changed();
	void State_Update();
	void State_ForceChange();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool Disassociated();
	/// <summary>
	/// Reference list edits come as add, delete by index, delete last and clear. Only Add takes a
	/// TReference, and only Delete takes an index.
	/// </summary>
	void References_Add([global::System.Runtime.InteropServices.In] global::DimenObjDefs.TReference argR);
	void References_Delete([global::System.Runtime.InteropServices.In] int argIndex);
	void References_DeleteLast();
	/// <summary>
	/// References_IndexOf searches by primitive from a start index and returns an int, and the
	/// signature does not show what value means not found.
	/// </summary>
	int References_IndexOf([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP, [global::System.Runtime.InteropServices.In] int argStartIndex);
	void References_Clear();
	/// <summary>
	/// References_ObjectKinds returns a TObjectSet and References_UnionTypess a
	/// TSmartUnionObjectTypeSet. References_Validate and References_PrepareForSave take no
	/// arguments and act on the list as a whole.
	/// </summary>
	global::RT_PCB.TObjectSet References_ObjectKinds();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool References_Validate();
	void References_PrepareForSave();
	/// <summary>
	/// ReferenceValid and Referance_ValidSmartUnion each check one primitive and return a one-byte
	/// bool. Referance keeps its spelling as it stands.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool ReferenceValid([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP);
	/// <summary>
	/// ReferenceIndexToCoord and ReferenceToCoord write a point through two ref ints, one from an
	/// index and one from a TReference value. Neither returns a success flag, so the call itself
	/// does not tell the caller whether the ints were changed.
	/// </summary>
	void ReferenceIndexToCoord([global::System.Runtime.InteropServices.In] int argIndex, ref int argx, ref int argy);
	void ReferenceToCoord([global::System.Runtime.InteropServices.In] global::DimenObjDefs.TReference argR, ref int argx, ref int argy);
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool Referance_ValidSmartUnion([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP);
	global::RT_PCB.TSmartUnionObjectTypeSet References_UnionTypess();
	/// <summary>
	/// Referance_Union_ValidateAfterLoad and Update take nothing and return nothing.
	/// </summary>
	void Referance_Union_ValidateAfterLoad();
	void Update();
	/// <summary>
	/// Text returns an ITextImplementation interface pointer with no matching setter.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Textobj_intf.ITextImplementation Text();
	/// <summary>
	/// TransformReferance takes the TReference by ref together with the primitive argP, so the
	/// callee can change the caller's reference value in place.
	/// </summary>
	void TransformReferance(ref global::DimenObjDefs.TReference argR, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP);
	/// <summary>
	/// ResetPrefixIfNeeded returns a one-byte bool, and SwapX and SwapY take nothing.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
     bool ResetPrefixIfNeeded();
	void SwapX();
	void SwapY();
	/// <summary>
	/// References_Set writes the entry at an index from a TCoordPointWrapper, an int named argnchor
	/// and a primitive rather than from a TReference. It and SetProperty_References both write by
	/// index, through different parameter lists.
	/// </summary>
	void References_Set([global::System.Runtime.InteropServices.In] int argIndex, [global::System.Runtime.InteropServices.In] global::RT_PCB.TCoordPointWrapper argCoordPoint, [global::System.Runtime.InteropServices.In] int argnchor, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
	/// <summary>
	/// ChangeLocation takes a TCoordPointWrapper like SetState_Location above, but has its own
	/// slot.
	/// </summary>
	void ChangeLocation([global::System.Runtime.InteropServices.In] global::RT_PCB.TCoordPointWrapper argCoordPoint);
	/// <summary>
	/// Radius and Sector are ints with setters, and the signatures state no unit or valid range for
	/// either.
	/// </summary>
	int GetProperty_Radius();
	void SetProperty_Radius([global::System.Runtime.InteropServices.In] int argValue);
	int GetProperty_Sector();
	void SetProperty_Sector([global::System.Runtime.InteropServices.In] int argValue);
	/// <summary>
	/// Arc1 and Arc2 return IArcImplementation pointers, and the six track getters return
	/// ITrackImplementation. None of them has a setter, so the interface exposes these parts only
	/// for reading.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Arcobj_intf.IArcImplementation Arc1();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Arcobj_intf.IArcImplementation Arc2();
	/// <summary>
	/// The arrow tracks are named two per arrow, Arrow1_Track1 and Arrow1_Track2, then the same
	/// pair for Arrow2. A null pointer from the native side arrives as null.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Trackobj_intf.ITrackImplementation Arrow1_Track1();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Trackobj_intf.ITrackImplementation Arrow1_Track2();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Trackobj_intf.ITrackImplementation Arrow2_Track1();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Trackobj_intf.ITrackImplementation Arrow2_Track2();
	/// <summary>
	/// Extension1_Track and Extension2_Track close the interface. New members belong after them,
	/// since inserting anywhere earlier shifts the slots of every member that follows.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Trackobj_intf.ITrackImplementation Extension1_Track();
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
          global::Trackobj_intf.ITrackImplementation Extension2_Track();
}
