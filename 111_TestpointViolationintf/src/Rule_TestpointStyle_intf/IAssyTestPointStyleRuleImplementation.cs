/*
 * Declares one COM interface that gives native and managed code a single flat entry point into a
 * rule object. It covers wrapper handles, saved-state and modify calls, geometry and hit tests,
 * per-object flags, parameter-list import and export, and rule scope evaluation. It ends with
 * testpoint size, grid and clearance settings and the PadOrVia checks that take a primitive. Flags
 * cross as one byte, strings as BSTR, coordinates and sizes as 32-bit integers, and handles as raw
 * pointer-sized integers. Because the interface is IUnknown-based, the order of the declarations
 * below is its binary layout. A new member placed anywhere but the end moves the slot of every
 * member after it.
 */
namespace Rule_TestpointStyle_intf
{

/// <summary>
/// ComVisible(true) exposes the interface to COM even when the assembly as a whole is marked not
/// visible. Removing it hides every slot from native callers at once.
/// </summary>
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.Guid("d740c908-e9fc-5a76-a5b3-169767d8b31a")]
public interface IAssyTestPointStyleRuleImplementation : ITestPointStyleRuleBaseImplementation, Rule_Abstract_intf.IRuleImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
{
	/// <summary>
	/// nint is pointer-sized: 4 bytes in a 32-bit process and 8 in a 64-bit one, and it passes
	/// through unmarshaled. Unlike an interface pointer, it is not reference-counted by the interop
	/// layer, so whoever uses the returned value must keep the pointed-to object alive by other
	/// means.
	/// </summary>
	nint GetOrCreateNativeWrapper();
	/// <summary>
	/// The marshaler applies no AddRef or Release to this value, so passing it transfers no
	/// reference count in either direction.
	/// </summary>
	void SetNativeWrapper(nint argValue);
	/// <summary>
	/// Marking the object return as Interface sends it as an IUnknown pointer. Without the
	/// attribute, a COM interface would marshal a plain object as a VARIANT, which native callers
	/// of this slot would read differently.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	object GetOrCreateManagedWrapper();
	/// <summary>
	/// This uses the same Interface form as the getter, so a value obtained from
	/// GetOrCreateManagedWrapper can be handed back here unchanged. [In] is already the default for
	/// by-value parameters, so its presence or absence on any by-value parameter below changes
	/// nothing in marshaling.
	/// </summary>
	void SetManagedWrapper([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
	/// <summary>
	/// The bools in this interface carry explicit I1 or U1 attributes, which send each flag as one
	/// byte, true as 1 and false as 0. By default, COM interfaces use the two-byte VARIANT_BOOL,
	/// where true is -1. Dropping an attribute would silently change the width a native caller
	/// expects.
	/// </summary>
	void DoDispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
	/// <summary>
	/// An interface-typed return without MarshalAs is already sent as a pointer of that interface's
	/// own type, so this unadorned return has the same form as the explicitly marked ones.
	/// </summary>
	ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
	nint GetProperty_vQuadTreeNode();
	void SetProperty_vQuadTreeNode(nint argValue);
	/// <summary>
	/// Replicate returns the contained-object interface. Replicate_IPrimitiveImplementation further
	/// down takes the same TCopyMode and returns the primitive interface, so callers pick the
	/// result type by slot name. Enum arguments such as TCopyMode cross as their underlying integer
	/// value.
	/// </summary>
	ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
	/// <summary>
	/// [In] applies to the pointer only. The caller's argP reference is not replaced, though the
	/// callee can still call methods on the object it names.
	/// </summary>
	void CopyTo([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
	/// <summary>
	/// PushSelfOnly, PopState and ClearLastState take no arguments, so whatever they act on must
	/// come from state held outside the call, most plainly in the implementing object. PushState
	/// takes the same TCopyMode as Replicate and CopyTo, so one mode value can serve all three.
	/// </summary>
	void PushSelfOnly();
	void PushState(RT_PCB.TCopyMode argCopyMode);
	void PopState();
	void ClearLastState();
	/// <summary>
	/// The four corners come back through ref ints marshaled as 32-bit values, so each ranges from
	/// -2147483648 to 2147483647. C# requires the caller to initialize all four before the call,
	/// and any the callee leaves untouched keep the caller's values. Get_BoundingRectangle,
	/// declared next, returns a TCoordRectWrapper instead of filling four variables.
	/// </summary>
	void GetState_BoundingRectangle([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowY, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighY);
	RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
	/// <summary>
	/// The two InitAfterCreation overloads occupy two consecutive slots. When the interface is
	/// exported to a type library, overloads are renamed with numeric suffixes, so native code
	/// reaches the second one as InitAfterCreation_2.
	/// </summary>
	void InitAfterCreation();
	void InitAfterCreation([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
	Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
	void SetInstance_OwnerBoard([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
	/// <summary>
	/// A Guid crosses by value as a 16-byte GUID structure, with no allocation or conversion.
	/// </summary>
	System.Guid GetGuid();
	void SetGuid([System.Runtime.InteropServices.In] System.Guid argGuid);
	/// <summary>
	/// The three bit fields have different widths: fields 1 and 3 are 16-bit (0 to 65535) and field
	/// 2 is 8-bit (0 to 255). A mask such as 0x1FF therefore fits SetBitField1 and SetBitField3,
	/// but SetBitField2 accepts it only through a cast that keeps 0xFF. The matching reads are
	/// GetBitField1, GetState_BitField2 and GetState_BitField3.
	/// </summary>
	void SetBitField1([System.Runtime.InteropServices.In] ushort argMask);
	void SetBitField2([System.Runtime.InteropServices.In] byte argMask);
	void SetBitField3([System.Runtime.InteropServices.In] ushort argMask);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_InSelectionMemory([System.Runtime.InteropServices.In] int argMemoryIndex);
	void SetProperty_InSelectionMemory([System.Runtime.InteropServices.In] int argMemoryIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1), System.Runtime.InteropServices.In] bool argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_IsPreRoute();
	void SetProperty_IsPreRoute([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// Both dangling-end getters are declared before either setter, and this interleaving is part
	/// of the slot layout. Regrouping as getter, setter, getter, setter would change the slots of
	/// the second getter and the first setter.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_DanglingEnd1();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_DanglingEnd2();
	void SetProperty_DanglingEnd1([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_DanglingEnd2([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_ForceHollowDashedDraw();
	void SetProperty_ForceHollowDashedDraw([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_ForceHollowHatchedDraw();
	void SetProperty_ForceHollowHatchedDraw([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// WasInBoard has only a getter here, so this interface gives no way to change it.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_WasInBoard();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_InBackground();
	void SetProperty_InBackground([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// The layer kind map crosses as an interface pointer. The callee receives a reference to the
	/// caller's map object rather than a copy of it.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
	void SetState_LayerKindMap([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
	ushort GetBitField1();
	byte GetState_BitField2();
	ushort GetState_BitField3();
	/// <summary>
	/// IndexForSave is a signed 32-bit value, while vIndex and vTag are unsigned 16-bit. A value of
	/// 70000 fits the first, but cast to ushort for SetState_vIndex it wraps to 4464 (70000 minus
	/// 65536). LocalUniqueID is an unsigned 32-bit value with a getter only.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_IndexForSave();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_InDRCCheck();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
	uint GetState_LocalUniqueID();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
	ushort GetState_vIndex();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
	ushort GetState_vTag();
	void SetState_IndexForSave([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
	void SetState_vIndex([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] ushort argValue);
	void SetState_vTag([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] ushort argValue);
	void SetState_InDRCCheck([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// The Direct mask accessors and the plain ones starting at GetState_PasteMaskExpansion are
	/// separate slots with matching types: modes as TMaskExpansionMode and amounts as 32-bit ints.
	/// These signatures do not tie one variant to the other, so callers choose a variant by name.
	/// </summary>
	RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
	void SetState_PasteMaskExpansionModeDirect([System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_PasteMaskManualExpansionDirect();
	void SetState_PasteMaskManualExpansionDirect([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
	RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
	void SetState_SolderMaskExpansionModeDirect([System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_SolderMaskManualExpansionDirect();
	void SetState_SolderMaskManualExpansionDirect([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
	/// <summary>
	/// Returns the same interface type that the second InitAfterCreation overload and Init accept.
	/// DMGeometricPrimitive further down returns a different interface type.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_PasteMaskExpansion();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_PasteMaskManualExpansion();
	RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_SolderMaskExpansion();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_SolderMaskManualExpansion();
	RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
	void SetState_PasteMaskExpansion([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
	void SetState_PasteMaskManualExpansion([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
	void SetState_PasteMaskExpansionMode([System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);
	void SetState_SolderMaskExpansion([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
	void SetState_SolderMaskManualExpansion([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
	void SetState_SolderMaskExpansionMode([System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);
	/// <summary>
	/// Seven Enabled getters (plain, Direct, and one each for vNet, vPolygon, vComponent,
	/// vCoordinate and vDimension) are followed by seven setters in the same order, so the nth
	/// getter and nth setter share a suffix. There is no vLibComponent variant here, although
	/// GetOperState_vLibComponent exists further down.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_Enabled();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_Enabled_Direct();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_Enabled_vNet();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_Enabled_vPolygon();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_Enabled_vComponent();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_Enabled_vCoordinate();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_Enabled_vDimension();
	void SetProperty_Enabled([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_Enabled_Direct([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_Enabled_vNet([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_Enabled_vPolygon([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_Enabled_vComponent([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_Enabled_vCoordinate([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_Enabled_vDimension([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// DynamicDraw and DrawAsPreview use Get_ and Set_ prefixes rather than GetProperty_. The
	/// prefix is part of each slot's name and makes no marshaling difference.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool Get_DynamicDraw();
	void Set_DynamicDraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// UniqueID crosses as a BSTR, a length-prefixed UTF-16 buffer. For example, "abc" arrives with
	/// a length prefix of 6 bytes, embedded null characters survive, and a managed null becomes a
	/// null BSTR. The same form applies to every BStr string in this interface.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetProperty_UniqueID();
	void SetProperty_UniqueID([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool Get_DrawAsPreview();
	void Set_DrawAsPreview([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// The delay is a 64-bit double. The getter relies on default double marshaling, which is the
	/// same 8-byte form the setter names explicitly as R8.
	/// </summary>
	double GetState_PropagationDelay();
	void SetState_PropagationDelay([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_IsEmbeddedComponentCavity();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
	void SetState_PadOwner([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
	/// <summary>
	/// GetInstance_ObjectID returns TObjectId as its underlying integer. GetState_ObjectIdUseOwner
	/// further down returns the same enum type from a separate slot, while GetState_ObjectIDString
	/// returns a BSTR.
	/// </summary>
	RT_PCB.TObjectId GetInstance_ObjectID();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetQueuedForRedraw();
	void SetQueuedForRedraw([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	RT_PCB.TV7_LayerWrapper GetInstance_Layer();
	void SetInstance_Layer([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetIsModified();
	/// <summary>
	/// The DRC error color is an unsigned 32-bit value. GetHighLightColor and the preview color
	/// accessors use the same U4 form, so all three share one C# type.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
	uint GetDRCErrorColor();
	RT_PCB.TDRCState GetDRCState();
	/// <summary>
	/// The paste mask settings form two parallel sets, plain and Manual. Each set has an enabled
	/// flag, a use-percent flag and a percentage stored as a 64-bit double. Each field is read or
	/// written by its own call, so changing several of them takes several calls.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_PasteMaskEnabled();
	void SetState_PasteMaskEnabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_PasteMaskManualEnabled();
	void SetState_PasteMaskManualEnabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_PasteMaskUsePercent();
	void SetState_PasteMaskUsePercent([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	double GetState_PasteMaskPercent();
	void SetState_PasteMaskPercent([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_PasteMaskManualUsePercent();
	void SetState_PasteMaskManualUsePercent([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	double GetState_PasteMaskManualPercent();
	void SetState_PasteMaskManualPercent([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double argValue);
	/// <summary>
	/// IsModifying is a one-byte flag. SelectionMemoryFlags is a single unsigned byte, so it can
	/// hold 8 independent bits, with values from 0 to 255.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetOperState_IsModifying();
	void SetOperState_IsModifying([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	byte GetOperState_SelectionMemoryFlags();
	void SetOperState_SelectionMemoryFlags([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] byte argValue);
	/// <summary>
	/// The back- and forward-connected primitives are two independent interface slots. No single
	/// call here sets both, so a caller updating both makes two calls.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
	void SetOperState_BackConnectedPrim([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
	void SetOperState_ForwardConnectedPrim([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
	/// <summary>
	/// ConnectiveNode, like vQuadTreeNode and FFPGAPin, is a raw pointer-sized value. The marshaler
	/// passes it through without reference counting or conversion.
	/// </summary>
	nint GetOperState_ConnectiveNode();
	void SetOperState_ConnectiveNode([System.Runtime.InteropServices.In] nint argValue);
	/// <summary>
	/// The preview color and opacity getters return the same U4 and R4 forms that SetState_Preview
	/// takes as its second and third arguments.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
	uint GetOperState_PreviewColor();
	void SetOperState_PreviewColor([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] uint argValue);
	float GetOperState_PreviewOpacity();
	void SetOperState_PreviewOpacity([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R4)] float argValue);
	/// <summary>
	/// Polygon, component, coordinate, dimension, library component and net are each held as a
	/// group interface. The net pair sits later, after the 3D data getter, so these six pairs are
	/// not contiguous slots.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
	void SetOperState_vPolygon([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation GetOperState_vComponent();
	void SetOperState_vComponent([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
	void SetOperState_vCoordinate([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation GetOperState_vDimension();
	void SetOperState_vDimension([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
	void SetOperState_vLibComponent([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
	nint GetOperState_FFPGAPin();
	void SetOperState_FFPGAPin([System.Runtime.InteropServices.In] nint argValue);
	/// <summary>
	/// SubPolyIndex and UnionIndex are signed 32-bit, so their type admits negative values, unlike
	/// the unsigned vIndex.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetOperState_SubPolyIndex();
	void SetOperState_SubPolyIndex([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
	/// <summary>
	/// The deletion, touch and creation timestamps are unsigned 32-bit, ranging from 0 to
	/// 4294967295. In C# unchecked arithmetic, the difference of two such values wraps: 5u minus
	/// 4294967290u gives 11. This matters to any caller that subtracts one timestamp from another.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
	uint GetOperState_DeletionTimestamp();
	void SetOperState_DeletionTimestamp([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] uint argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
	uint GetOperState_TouchTimestamp();
	void SetOperState_TouchTimestamp([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] uint argValue);
	/// <summary>
	/// The violations container and ViolationCount are separate slots: one returns the container
	/// interface, the other a 32-bit count.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
	void SetOperState_Violations([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
	/// <summary>
	/// The shared union pointer and its owner primitive are set independently. NewSharedUnion and
	/// NeedsToProcessSharedUnion further down are the other members named after the shared union.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
	void SetOperState_vSharedUnion([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
	void SetOperState_SharedUnionOwner([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
	/// <summary>
	/// VNext, VPrev and VTail each have their own getter and setter, and no call changes several at
	/// once, so a caller rewriting them updates each with its own call. GetProperty_3DData sits
	/// between the three getters and the three setters, which fixes its slot there.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
	void SetProperty_VNext([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
	void SetProperty_VPrev([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
	void SetProperty_VTail([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation GetOperState_vNet();
	void SetOperState_vNet([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetOperState_UnionIndex();
	void SetOperState_UnionIndex([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
	uint GetOperState_CreationTimestamp();
	void SetOperState_CreationTimestamp([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] uint argValue);
	/// <summary>
	/// KeepoutRestrictions uses the TKeepoutRestrictionsSet type that InKeepoutRestriction also
	/// takes, so a set read here can be passed there unchanged. Get_KeepoutEnabled is a separate
	/// getter with no setter in this interface.
	/// </summary>
	RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
	void SetProperty_KeepoutRestrictions([System.Runtime.InteropServices.In] RT_PCB.TKeepoutRestrictionsSet argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool Get_KeepoutEnabled();
	/// <summary>
	/// Each expression result is stored and read by a 32-bit index. ExpressionResults_Get yields
	/// two booleans: the one-byte return and the one-byte out argument. As an out parameter, the
	/// result cannot be read by C# callers before the call and is assigned by it, so the return and
	/// the out value are two distinct values to check.
	/// </summary>
	void ExpressionResults_Set([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argExpressionIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool ExpressionResults_Get([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argExpressionIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] out bool argExpressionResult);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool ExpressionResults_Clear();
	void SwapLayerPairsForCustomMaskLayers();
	/// <summary>
	/// The custom pad shape has its own export and import pair over an IParameterList, separate
	/// from the general and versioned pairs further down.
	/// </summary>
	void Export_ToParameters_CustomPadShape([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	void Import_FromParameters_CustomPadShape([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	/// <summary>
	/// Init takes the same IPCBDM_Primitive as the second InitAfterCreation overload, yet it is its
	/// own slot. Initialize further down takes an IRuleImplementation source instead.
	/// </summary>
	void Init([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
	/// <summary>
	/// The modify calls come in two matching families. The first is BeginModify, EndModify,
	/// CancelModify and EndCancelModify; the second is CheckBeginModify, CheckCancelModify,
	/// CheckEndOrCancelModify and CheckEndModify. Each Check member takes exactly the argument
	/// types of its counterpart. The order of In and MarshalAs within an attribute list has no
	/// effect on marshaling.
	/// </summary>
	void BeginModify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argDoPushState);
	/// <summary>
	/// argEventData is a raw pointer-sized value passed without marshaling, so whatever it points
	/// to must stay valid for as long as the callee may read it. CheckEndModify takes the same
	/// form.
	/// </summary>
	void EndModify([System.Runtime.InteropServices.In] nint argEventData);
	void CancelModify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argDoPopState);
	/// <summary>
	/// Both flags travel as separate one-byte values in finish-then-pop order, the same order
	/// CheckEndOrCancelModify uses. Since both are bool, swapping them compiles without complaint.
	/// </summary>
	void EndCancelModify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argDoFinishModify, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argDoPopState);
	void CheckBeginModify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argDoPushState);
	void CheckCancelModify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argDoPopState);
	void CheckEndOrCancelModify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argIsFinishModify, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argDoPopState);
	void CheckEndModify([System.Runtime.InteropServices.In] nint argEventData);
	Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
	RT_PCB.TViewableObjectID GetState_ViewableObjectID();
	void SetState_Default();
	/// <summary>
	/// Position is reachable either as one TCoordPointWrapper, through GetState_Location and
	/// SetState_Location, or as separate 32-bit x and y, through Getstate_x, Getstate_y, Setstate_x
	/// and Setstate_y. Those getters carry no MarshalAs, but an int in a COM interface already
	/// marshals as a 4-byte integer.
	/// </summary>
	RT_PCB.TCoordPointWrapper GetState_Location();
	int Getstate_x();
	int Getstate_y();
	void SetState_Location([System.Runtime.InteropServices.In] RT_PCB.TCoordPointWrapper argLocation);
	void Setstate_x([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argx);
	void Setstate_y([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argy);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_StrictHitTest([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argHitX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argHitY);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int ViolationCount();
	/// <summary>
	/// These rectangle variants share the four-ref-int shape of GetState_BoundingRectangle. Only
	/// GetState_BoundingRectangle_OnLayer also takes a layer and returns a bool, so its callers
	/// should start the four variables at known values and read the return before relying on them.
	/// </summary>
	void GetState_BoundingRectangle_ForJumping([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowY, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighY);
	void GetState_BoundingRectangleForSelection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowY, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighY);
	void GetState_BoundingRectangleChildren([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowY, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighY);
	void GetState_BoundingRectangleForPainting([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowY, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighY);
	void GetState_BoundingRectangleWithSolderMask([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowY, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighY);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_BoundingRectangle_OnLayer([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowY, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighY);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetState_ObjectIDString();
	/// <summary>
	/// Import_FromUser and Import_FromUser_Execute both take the graphical interface as an IUnknown
	/// pointer rather than a VARIANT, and both return TChangeScope. PreProcess and PostProcess take
	/// and return nothing. Import_FromUser_Execute_IRuleImplementation further down adds a one-byte
	/// argForceDialog after the same graphical interface argument.
	/// </summary>
	RT_PCB.TChangeScope Import_FromUser([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
	void Import_FromUser_PreProcess();
	RT_PCB.TChangeScope Import_FromUser_Execute([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] object argGraphicalInterface);
	void Import_FromUser_PostProcess();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsHidden();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsFreePrimitive();
	void RepositionInSpatialTree();
	/// <summary>
	/// SetState_XSizeYSize returns a one-byte bool, so its result can be checked.
	/// SetState_LayersUsed, next to it, returns nothing.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool SetState_XSizeYSize();
	void SetState_LayersUsed();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsRedundent();
	/// <summary>
	/// The primary registration pair takes no board, while the spatial pair takes the board
	/// primitive, so only the spatial calls pass a board to the callee.
	/// </summary>
	void On_RegisterWithPrimaryWarehouse();
	void On_CancelPrimaryWarehouseRegistration();
	void On_RegisterWithSpatialWarehouse([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
	void On_CancelSpatialWarehouseRegistration([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
	/// <summary>
	/// Each Fill member passes the coordinates interface by ref, which marshals as an in-out
	/// interface pointer. The callee may hand back a different object, so after the call the
	/// caller's variable can refer to something other than what it passed. The InRect forms add a
	/// TCoordRectWrapper.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool FillCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool FillCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argRect);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool FillAnchorCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool FillAnchorCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argRect);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool FillCoordinateCollectionForHotspot([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool ClosestHotSpot([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argLocX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argLocY, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHotSpotX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHotSpotY);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool ClosestAnchor_Coord([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argLocX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argLocY, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argAnchorX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argAnchorY);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool ClosestAnchor_Index([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argLocX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argLocY, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argAnchorIndex);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool AnchorIndexToCoord([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argAnchorIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argAnchorX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argAnchorY);
	/// <summary>
	/// HighLight, ConnectivelyInValidate and the hide/show pairs for net connects and net jumpers
	/// take no arguments, so each acts only through state reachable from the implementing object.
	/// </summary>
	void HighLight();
	void ConnectivelyInValidate();
	void HideNetConnects();
	void ShowNetConnects();
	void HideNetJumpers();
	void ShowNetJumpers();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool SetState_FromParameters([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool PrepareForParametricPlacement([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	/// <summary>
	/// FreeRotate, MoveByXY, FastMoveByXY and MoveToXY all take the same two 32-bit ints, so a call
	/// to the wrong one compiles silently; only the name separates them.
	/// </summary>
	void FreeRotate([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argx, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argy);
	void MoveByXY([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argx, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argy);
	void FastMoveByXY([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argx, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argy);
	void MoveToXY([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argx, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argy);
	/// <summary>
	/// Rotation angles are 64-bit doubles, both here and in SetState_RotateAroundXY, which takes
	/// the pivot as two ints before the angle.
	/// </summary>
	void SetState_RotateBy([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double argRotationAngle);
	/// <summary>
	/// SwapToOtherSide and Mirror take the same argument types in the same order: an axis as a
	/// 32-bit int, then a TMirrorOperation.
	/// </summary>
	void SetState_SwapToOtherSide([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argAxis, [System.Runtime.InteropServices.In] RT_PCB.TMirrorOperation argMirrorOperation);
	void SetState_Mirror([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
	void SetState_SwapLayerPairs();
	void SetState_RotateAroundXY([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argx, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argy, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double argRotationAngle);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_DragTest([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argPntX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argPntY);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetState_Identifier();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetState_DescriptorString();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetState_DetailString();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetState_Handle();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool MaskIsDefinedOnLayer([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argLayer);
	void ResetIndex();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetState_ShortDescriptorString();
	/// <summary>
	/// Parameter-list import and export come in pairs for the plain form and for versions 4, 6 and
	/// 7. Version 3 has an import that returns nothing and an export that returns a one-byte bool.
	/// RequiredParamterSpace sits between the version 7 pair and the version 3 members, which
	/// places its slot there.
	/// </summary>
	void Import_FromParameters([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	void Export_ToParameters([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	void Import_FromParameters_Version4([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	void Export_ToParameters_Version4([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	void Import_FromParameters_Version6([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	void Export_ToParameters_Version6([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	void Import_FromParameters_Version7([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	void Export_ToParameters_Version7([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int RequiredParamterSpace();
	void Import_FromParameters_Version3([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool Export_ToParameters_Version3([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);
	void RevertPadTransformation();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsRoom();
	RT_PCB.TObjectId GetState_ObjectIdUseOwner();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_LockedUseOwner();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int MaskExpansion([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argMaskLayer);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool HasMaskExpansion([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argMaskLayer);
	void NormalizeComponentRotation();
	void RemoveFromGraphicalView();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool HasPasteMaskExpansion();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool HasSolderMaskExpansion();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetTouchingTracksArcs([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argIsLastState, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argTreatViasAsTracks);
	void GetTouchedPadVia([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, [System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argLayer);
	void SetState_Board([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_Calculated_RoutingMinWidth();
	RT_PCB.TNetTopology GetState_Calculated_Topology();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_Calculated_RoutingViaWidth();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_Calculated_ReliefConductorWidth();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_Calculated_ReliefEntries();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_Calculated_ReliefAirGap();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_Calculated_PasteMaskExpansion();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_Calculated_PasteMaskEnabled();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_Calculated_SolderMaskExpansion();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_Calculated_PowerPlaneClearance();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_Calculated_PowerPlaneReliefExpansion();
	RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
	/// <summary>
	/// These two convert in opposite directions for one layer. Because the expansion is a whole
	/// 32-bit int, a percentage taken to an expansion and back passes through a whole number, so
	/// detail finer than one expansion unit cannot survive the round trip.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double argMaskPercentage);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
	double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argMaskExpansion);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_Selected();
	void SetProperty_Selected([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	void SetSelectedBitField([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool DisplayOnHiddenLayers();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool PrimUsed();
	void SetPrimUsed([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	/// <summary>
	/// The setter declared right after DRCError is SetRealTimeDRCError, so the pairing here is by
	/// position rather than by matching name.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool DRCError();
	void SetRealTimeDRCError([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool MiscFlag1();
	void SetMiscFlag1([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool MiscFlag2();
	void SetMiscFlag2([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool MiscFlag3();
	void SetMiscFlag3([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool EnableDraw();
	void SetEnableDraw([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool Moveable();
	void SetMoveable([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetUserRouted();
	void SetUserRouted([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool TearDrop();
	void SetTearDrop([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	/// <summary>
	/// Tenting, paste and test point flags have separate top and bottom pairs, and IsTenting has a
	/// pair of its own besides IsTenting_Top and IsTenting_Bottom. Nothing in this interface sets a
	/// top and a bottom flag in one call.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsTenting();
	void SetIsTenting([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsTenting_Top();
	void SetIsTenting_Top([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsTenting_Bottom();
	void SetIsTenting_Bottom([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsPasteEnabled_Top();
	void SetIsPasteEnabled_Top([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsPasteEnabled_Bottom();
	void SetIsPasteEnabled_Bottom([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	/// <summary>
	/// IsTestPoint_ and IsAssyTestPoint_ are distinct pairs. The parameterless
	/// SwapAssemblyTestPoint, SwapFabricationTestPoint and SwapTenting further down are the other
	/// members that carry those words.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsTestPoint_Top();
	void SetIsTestPoint_Top([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsTestPoint_Bottom();
	void SetIsTestPoint_Bottom([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsAssyTestPoint_Top();
	void SetIsAssyTestPoint_Top([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsAssyTestPoint_Bottom();
	void SetIsAssyTestPoint_Bottom([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsGroup();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsKeepout();
	void SetIsKeepout([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsSmartUnion();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool AllowGlobalEdit();
	void SetAllowGlobalEdit([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool PolygonOutline();
	void SetPolygonOutline([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool TempLocked();
	void SetTempLocked([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	/// <summary>
	/// The In membership flags (board, polygon, component, net, coordinate, dimension and polygon
	/// unshelving) each have their own setter. They are separate slots from the group pointers
	/// returned by the GetOperState_v members, and this interface relates the two only by name.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool InBoard();
	void SetInBoard([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool InPolygon();
	void SetInPolygon([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool InComponent();
	void SetInComponent([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool InNet();
	void SetInNet([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool InCoordinate();
	void SetInCoordinate([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool InDimension();
	void SetInDimension([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool InPolygonUnshelving();
	void SetInPolygonUnshelving([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsElectricalPrim();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsSaveable([System.Runtime.InteropServices.In] RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
	uint GetHighLightColor();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation GetLogicalNet();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation GetLogicalComponent();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IGroupImplementation GetLogicalPolygon();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
	/// <summary>
	/// The board origin comes as two separate 32-bit ints with default int marshaling.
	/// </summary>
	int GetBoardOriginX();
	int GetBoardOriginY();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool DrawUsingViolationColor();
	/// <summary>
	/// CreateHandle and DestroyHandle take and return nothing, so the handle they manage lives in
	/// the object. HandleNeeded is the one-byte query beside them.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool HandleNeeded();
	void CreateHandle();
	void DestroyHandle();
	void ResetUniqueIds();
	void ResetGuids();
	/// <summary>
	/// SetState_Preview takes eight positional values: a one-byte enable flag, a U4 color, an R4
	/// opacity, two 32-bit ints for Z and height, and three R4 floats for SX, SY and SZ. The three
	/// floats share a type, as do the two ints, so a swapped pair compiles without error.
	/// </summary>
	void SetState_Preview([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argEnable, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] uint argColor, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R4)] float argOpacity, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argZ, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argHeight, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R4)] float argSX, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R4)] float argSY, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R4)] float argSZ);
	/// <summary>
	/// GatherConnectedNets receives the net list [In] and returns nothing, so nets it gathers can
	/// only come back through that container object.
	/// </summary>
	void GatherConnectedNets([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] AbstractContainer_intf.IContainerImplementation argNetList);
	void SwapAssemblyTestPoint();
	void SwapFabricationTestPoint();
	void SwapTenting();
	/// <summary>
	/// IsEqualTo and SameAs further down both take one primitive interface and return one byte, yet
	/// they are separate slots with separate names.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsEqualTo([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool HasOwnPropertiesDialog();
	/// <summary>
	/// The forbidden layers come back as an IPCB_LayerSet interface, the same type that the
	/// PadOrVia checks take as argLayerSet.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	RT_PCB.IPCB_LayerSet GetForbiddenLayers();
	RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool TryReplaceLayerByKind([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argBoard);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool TryReplaceLayerByKindMap([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_PCB.IMechanicalLayerKindMap argLayerMap, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argBoard);
	void TryReplaceLayerByLayer([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argBoard, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_PCB.ILayersMap argLayerMap);
	void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool InKeepoutRestriction([System.Runtime.InteropServices.In] RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
	void ApplyPadSpecificProperties([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argPad);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsSplitPlaneRegion();
	void SetKeepoutIfPrimOnKeepOutLayer();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string HelpObjectIDStrings();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsData3DDefined();
	void NewSharedUnion();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool NeedsToProcessSharedUnion();
	void ExpandPrimitive([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IProcPrimitive argProc);
	void HandleBeforeClear();
	void HandleClear();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetProperty_Scope1Expression();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetProperty_Scope2Expression();
	void SetProperty_Scope1Expression([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
	void SetProperty_Scope2Expression([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();
	void SetProperty_RSRule([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
	ushort GetProperty_TmpPriority();
	void SetProperty_TmpPriority([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] ushort argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_DRCEnabled();
	void SetProperty_DRCEnabled([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_RestoringPushedState();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetProperty_Comment();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_DefinedByLogicalDocument();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_IsAdvanced();
	RT_PCB.TRuleLayerKind GetProperty_LayerKind();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetProperty_Name();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetProperty_PassedCount();
	void SetProperty_Comment([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
	void SetProperty_DefinedByLogicalDocument([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_IsAdvanced([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_LayerKind([System.Runtime.InteropServices.In] RT_PCB.TRuleLayerKind argValue);
	void SetProperty_Name([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
	void SetProperty_PassedCount([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetState_Data();
	void SetState_Data([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_RuleEnabled();
	void SetProperty_RuleEnabled([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetProperty_CustomRuleSetId();
	void SetProperty_CustomRuleSetId([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetProperty_CustomRuleSetName_ImportExport();
	void SetProperty_CustomRuleSetName_ImportExport([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
	/// <summary>
	/// Initialize takes its source rule through IRuleImplementation, which this interface also
	/// extends. Any object implementing this interface can therefore itself be passed as the
	/// source.
	/// </summary>
	void Initialize([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Rule_Abstract_intf.IRuleImplementation argSourceRule);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool ScopeKindIsValid([System.Runtime.InteropServices.In] RT_PCB.TScopeKind argScopeKind);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool ScopeKindFrameIsValid([System.Runtime.InteropServices.In] RT_PCB.TScopeKind argScopeKind);
	RT_PCB.TUnit GetDisplayUnit();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
	ushort Priority();
	/// <summary>
	/// BeginChange takes the TRuleSet by ref, so the callee can write into the caller's variable.
	/// EndChange takes it as [In] ref, so the same variable can be passed back to the matching
	/// call.
	/// </summary>
	void BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
	void EndChange([System.Runtime.InteropServices.In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetWhatsThisHelpString();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool Scope1Includes([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool Scope2Includes([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool SubscopeMatches([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argP2);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool CheckBinaryScope([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argP2);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool CheckUnaryScope([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_CollisionExpansion();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetState_DataSummaryString();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetState_DescriptorStringEx([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argP2);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetState_ScopeDescriptorString();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetState_AttributesDescriptorString([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argP2);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetState_ViolationDescriptorString([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] GenericViolation_intf.IViolationImplementation argV);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetGridEntryValue([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argi, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_PCB.IPCB_Primitive argP1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_PCB.IPCB_Primitive argP2);
	RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] object argGraphicalInterface, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argForceDialog);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool SameAs([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
	/// <summary>
	/// ActualCheck takes two primitives and returns a container interface rather than a bool, so
	/// its result is a collection the caller reads through that interface.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	AbstractContainer_intf.IContainerImplementation ActualCheck([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argP2);
	void ResetCache();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetSearchKeywords();
	/// <summary>
	/// NetScope and RuleKind are enum properties with one getter and one setter each, crossing as
	/// their underlying integers.
	/// </summary>
	RT_PCB.TNetScope GetProperty_NetScope();
	void SetProperty_NetScope([System.Runtime.InteropServices.In] RT_PCB.TNetScope argValue);
	RT_PCB.TRuleKind GetProperty_RuleKind();
	void SetProperty_RuleKind([System.Runtime.InteropServices.In] RT_PCB.TRuleKind argValue);
	/// <summary>
	/// The parameter list arrives [In], so the callee cannot replace it, and anything the call
	/// fills can only reach the caller through that list object.
	/// </summary>
	void FillHighlightParameters([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_ParameterList.IParameterList argParameters, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argP2);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool PrimitiveIsAllowedByRule([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
	/// <summary>
	/// The scope evaluators are reset with no argument and updated with a 32-bit argPostIndex, with
	/// one pair for each scope.
	/// </summary>
	void ResetScope1Evaluator();
	void ResetScope2Evaluator();
	void UpdateScope1Evaluator([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argPostIndex);
	void UpdateScope2Evaluator([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argPostIndex);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetGridEntry0Value();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetGridEntry1Value([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argP2);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetGridEntry2Value([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argP2);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetGridEntry3Value([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argP2);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetGridEntry4Value([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argP2);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetGridEntry5Value();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetGridEntry6Value();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetGridEntry7Value();
	/// <summary>
	/// The testpoint settings are declared as seventeen getters followed by seventeen setters in
	/// the same order, from AllowedSideSet through UseGrid, so the getter at position n pairs with
	/// the setter at position n.
	/// </summary>
	RT_PCB.TTestpointAllowedSideSet GetState_AllowedSideSet();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_MaxHoleSize();
	/// <summary>
	/// The sizes, hole sizes, grid, tolerance, spacing and clearances are all 32-bit ints.
	/// AllowedSideSet is a TTestpointAllowedSideSet, TpGridOrigin is a TCoordPointWrapper, and the
	/// two flags are one-byte bools.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_MaxSize();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_MinHoleSize();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_MinSize();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_PreferedHoleSize();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_PreferedSize();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_TestpointGrid();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_TestpointUnderComponent();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_TpBoardEdgeClearance();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_TpCompBodyClearance();
	RT_PCB.TCoordPointWrapper GetState_TpGridOrigin();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_TpGridTol();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_TpMinSpacing();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_TpPadHoleCenterClearance();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
	int GetState_TpViaHoleCenterClearance();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_UseGrid();
	void SetState_AllowedSideSet([System.Runtime.InteropServices.In] RT_PCB.TTestpointAllowedSideSet argValue);
	/// <summary>
	/// Minimum, preferred and maximum values are set one per call, and nothing in these signatures
	/// ties them together, so an update passes through each intermediate combination. Moving a size
	/// range from 10 to 20 up to 30 to 40 by setting MinSize first leaves Min at 30, above Max at
	/// 20, until SetState_MaxSize runs; setting MaxSize first never crosses.
	/// </summary>
	void SetState_MaxHoleSize([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
	void SetState_MaxSize([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
	void SetState_MinHoleSize([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
	void SetState_MinSize([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
	void SetState_PreferedHoleSize([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
	void SetState_PreferedSize([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
	void SetState_TestpointGrid([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
	void SetState_TestpointUnderComponent([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetState_TpBoardEdgeClearance([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
	void SetState_TpCompBodyClearance([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
	void SetState_TpGridOrigin([System.Runtime.InteropServices.In] RT_PCB.TCoordPointWrapper argValue);
	void SetState_TpGridTol([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
	void SetState_TpMinSpacing([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
	void SetState_TpPadHoleCenterClearance([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
	void SetState_TpViaHoleCenterClearance([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
	void SetState_UseGrid([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool PadOrViaSatisfiesSizes([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argPrim, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_PCB.IPCB_LayerSet argLayerSet);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool PadOrViaSatisfiesShapeSize([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argPrim, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_PCB.IPCB_LayerSet argLayerSet);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool PadOrViaSatisfiesHoleSize([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argPrim);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool PadOrViaSatisfiesStyleAndSide([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argPrim, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_PCB.IPCB_LayerSet argLayerSet);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool LayersSatisfySides([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_PCB.IPCB_LayerSet argLayerSet);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool PadOrViaAccommodatesSides([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argPrim, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_PCB.IPCB_LayerSet argLayerSet);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool PadOrViaSatisfiesGrid([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argPrim);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool PadOrViaSatisfiesUnderComponent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argPrim, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_PCB.IPCB_LayerSet argLayerSet, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.Out] out Datalib0_intf.IPrimitiveImplementation argViolPrim);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool PadOrViaSatisfiesMinSpacing([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argPrim, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_PCB.IPCB_LayerSet argLayerSet, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] ListContainer_intf.IListContainerImplementation argViolators);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool PadOrViaSatisfiesCompBodyClearance([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argPrim, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_PCB.IPCB_LayerSet argLayerSet, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] ListContainer_intf.IListContainerImplementation argViolators);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool PadOrViaSatisfiesBoardEdgeClearance([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argPrim);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool PadOrViaSatisfiesHoleClearance([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argPrim, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_PCB.IPCB_LayerSet argLayerSet, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] ListContainer_intf.IListContainerImplementation argViolators, RT_PCB.TObjectId argTestObjectId);
	/// <summary>
	/// The legacy side mask arrives as a plain signed 32-bit int, unlike the
	/// TTestpointAllowedSideSet used by the AllowedSideSet accessors, and the method returns
	/// nothing.
	/// </summary>
	void ConvertLegacySideIntoRuleScope([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argLegacyAllowedSideMask);
}

}
