/*
 * Declares the COM contract through which native code and managed code reach one starved-thermal
 * violation object. It exposes wrapper links, state snapshots, primitive flags, mask settings,
 * geometry queries, parameter import and export, and violation bookkeeping as one flat,
 * IUnknown-based vtable. Each method's place in the declaration order fixes its vtable slot, so
 * native callers bind by position and not by name. Members that also appear in the listed base
 * interfaces are declared again here, because the runtime builds this interface's vtable only from
 * the members written in it. The marshalling attributes fix the binary shape of every slot, so
 * they are as much part of the contract as the types.
 */
namespace StarvedThermalViolation_intf;

using System;

using PCBDataModel.Interfaces.Primitive;

using RT_PCB;

using RT_ParameterList;

using System.Runtime.InteropServices;

/// <summary>
/// The GUID is this interface's IID, and a native QueryInterface for that IID is matched against
/// this declaration, so changing it makes existing native callers fail to obtain the interface.
/// ComVisible(true) exposes the interface to COM even when the assembly default hides types.
/// InterfaceIsIUnknown makes it early-bound only: the vtable holds the three IUnknown slots and
/// then the members below in order, with no IDispatch slots. Inserting, removing or moving any
/// member shifts every later slot and breaks callers built against the old layout.
/// </summary>
[global::System.Runtime.InteropServices.GuidAttribute("850c6fa9-bfc6-564f-b4ab-a51fbd59b170")]
[global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
[global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IStarvedThermalViolationImplementation : global::BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation, global::GenericViolation_intf.IViolationImplementation, global::AbstractViolation_intf.IAbstractViolationImplementation, global::Datalib0_intf.IPrimitiveImplementation, global::ContainedObject_intf.IContainedObjectImplementation, global::BaseImplementation_intf.IBaseImplementation
{
    /// <summary>
    /// The handle crosses as a pointer-sized integer, 4 bytes in a 32-bit process and 8 bytes in a
    /// 64-bit one. The marshaller neither dereferences nor frees it, so its meaning and lifetime
    /// are settled entirely by the two sides of the call.
    /// </summary>
    nint GetOrCreateNativeWrapper();

    /// <summary>
    /// Takes the same pointer-sized shape that GetOrCreateNativeWrapper returns, so a value read
    /// from one can be handed back to the other unchanged on the same process bitness.
    /// </summary>
    void SetNativeWrapper(nint argValue);

    /// <summary>
    /// Because the declared return type is object, UnmanagedType.Interface makes the value cross as
    /// a plain IUnknown pointer. The managed caller receives whatever runtime wrapper stands for
    /// that COM object and must cast it, which queries for a specific interface, before calling
    /// typed members.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();

    /// <summary>
    /// The wrapper arrives as an IUnknown pointer, like the value GetOrCreateManagedWrapper
    /// returns. The In attribute covers only the pointer itself: the callee cannot hand back a
    /// different object, but it can still call into the one it receives.
    /// </summary>
    void SetManagedWrapper([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);

    /// <summary>
    /// UnmanagedType.I1 sends the flag as one byte, zero for false and any other value for true.
    /// Without the attribute, COM interop would send a two-byte VARIANT_BOOL, which changes the
    /// argument's width and no longer matches the native slot. Every bool in this interface carries
    /// the same attribute for the same reason.
    /// </summary>
    void DoDispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);

    /// <summary>
    /// The result is typed as the base contained-object interface, so a caller that needs members
    /// of a more derived interface must cast it, and that cast performs a COM QueryInterface that
    /// can fail.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

    /// <summary>
    /// Another raw pointer-sized value; GetProperty_vQuadTreeNode and SetProperty_vQuadTreeNode
    /// form a pair of the same width, and the marshaller passes it through untouched.
    /// </summary>
    nint GetProperty_vQuadTreeNode();

    /// <summary>
    /// InAttribute on a value-type argument matches the default direction, so it leaves the binary
    /// signature unchanged.
    /// </summary>
    void SetProperty_vQuadTreeNode([global::System.Runtime.InteropServices.InAttribute()] nint argValue);

    /// <summary>
    /// TCopyMode carries no marshalling attribute and crosses in its default layout.
    /// Replicate_IPrimitiveImplementation further down takes the same argument but returns
    /// IPrimitiveImplementation; C# cannot overload on return type alone, so that second slot needs
    /// its distinct name.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::ContainedObject_intf.IContainedObjectImplementation Replicate(TCopyMode argCopyMode);

    /// <summary>
    /// The target is passed as an interface pointer marked In, which fixes only the reference: the
    /// callee cannot swap in another object, but it is free to change the state of the object it
    /// was given.
    /// </summary>
    void CopyTo([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::ContainedObject_intf.IContainedObjectImplementation argP, TCopyMode argCopyMode);

    /// <summary>
    /// PushSelfOnly, PushState, PopState and ClearLastState take at most a copy mode and return
    /// nothing, so any effect they have can only be observed afterwards through other members such
    /// as GetProperty_LastState.
    /// </summary>
    void PushSelfOnly();

    void PushState(TCopyMode argCopyMode);

    void PopState();

    void ClearLastState();

    /// <summary>
    /// Each coordinate is passed by reference and marshalled as a pointer to a 32-bit int, so it
    /// travels in both directions. The caller's starting values reach the callee, and any
    /// coordinate the callee does not write comes back unchanged, which is why callers should start
    /// from known values. Get_BoundingRectangle, declared next, gives the same kind of query as a
    /// single returned wrapper value.
    /// </summary>
    void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    TCoordRectWrapper Get_BoundingRectangle();

    /// <summary>
    /// Both InitAfterCreation overloads occupy separate vtable slots. COM binds by slot and not by
    /// name, so the shared name causes no conflict there, and managed callers pick an overload by
    /// their argument list.
    /// </summary>
    void InitAfterCreation();

    void InitAfterCreation([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

    /// <summary>
    /// The owner board is exchanged as an IPrimitiveImplementation interface pointer, the same type
    /// the setter takes, so a value read here can be passed back to SetInstance_OwnerBoard
    /// directly.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

    void SetInstance_OwnerBoard([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// System.Guid is a blittable 16-byte structure, so it crosses by value with no conversion in
    /// either direction.
    /// </summary>
    global::System.Guid GetGuid();

    void SetGuid([global::System.Runtime.InteropServices.InAttribute()] global::System.Guid argGuid);

    /// <summary>
    /// The three bit-field setters take different widths: 16 bits for the first and third, 8 bits
    /// for the second. The matching getters further down return the same widths. A wider C# value
    /// must be narrowed with an explicit cast, which drops the high bits; for example
    /// (ushort)0x10001 becomes 0x0001, and (byte)0x1FF becomes 0xFF.
    /// </summary>
    void SetBitField1(ushort argMask);

    void SetBitField2(byte argMask);

    void SetBitField3(ushort argMask);

    /// <summary>
    /// The memory index is a signed 32-bit int. The result is a one-byte boolean, and
    /// SetProperty_InSelectionMemory takes the same index with a value of the same width.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_InSelectionMemory(int argMemoryIndex);

    void SetProperty_InSelectionMemory(int argMemoryIndex, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Most boolean properties from here on come as getter and setter pairs that both use one-byte
    /// marshalling. GetProperty_WasInBoard has a getter only, so this interface offers no way to
    /// set it.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_IsPreRoute();

    void SetProperty_IsPreRoute([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_DanglingEnd1();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_DanglingEnd2();

    void SetProperty_DanglingEnd1([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    void SetProperty_DanglingEnd2([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_ForceHollowDashedDraw();

    void SetProperty_ForceHollowDashedDraw([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_ForceHollowHatchedDraw();

    void SetProperty_ForceHollowHatchedDraw([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Read-only in this interface: no setter slot exists for it, unlike its neighbours.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_WasInBoard();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_InBackground();

    void SetProperty_InBackground([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The layer kind map crosses as an interface pointer in both directions, so the object
    /// returned here and the object passed to the setter stay live COM objects and are not copied.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    IMechanicalLayerKindMap GetState_LayerKindMap();

    void SetState_LayerKindMap([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);

    /// <summary>
    /// The getters return the same widths the bit-field setters accept: 16, 8 and 16 bits. A value
    /// read here therefore fits the matching setter without a cast.
    /// </summary>
    ushort GetBitField1();

    byte GetState_BitField2();

    ushort GetState_BitField3();

    /// <summary>
    /// IndexForSave is a signed 32-bit int, while vIndex and vTag are unsigned 16-bit values that
    /// range from 0 to 65535. GetState_LocalUniqueID is an unsigned 32-bit value and has no setter
    /// in this interface.
    /// </summary>
    int GetState_IndexForSave();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_InDRCCheck();

    uint GetState_LocalUniqueID();

    ushort GetState_vIndex();

    ushort GetState_vTag();

    void SetState_IndexForSave([global::System.Runtime.InteropServices.InAttribute()] int argValue);

    void SetState_vIndex([global::System.Runtime.InteropServices.InAttribute()] ushort argValue);

    void SetState_vTag([global::System.Runtime.InteropServices.InAttribute()] ushort argValue);

    void SetState_InDRCCheck([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The Direct mask accessors and the unsuffixed ones declared after them are separate slots
    /// with matching types. A caller that changes one family cannot assume the other reads back the
    /// new value without checking the implementation, and both families must stay in their places.
    /// </summary>
    TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

    void SetState_PasteMaskExpansionModeDirect([global::System.Runtime.InteropServices.InAttribute()] TMaskExpansionMode argValue);

    int GetState_PasteMaskManualExpansionDirect();

    void SetState_PasteMaskManualExpansionDirect([global::System.Runtime.InteropServices.InAttribute()] int argValue);

    TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

    void SetState_SolderMaskExpansionModeDirect([global::System.Runtime.InteropServices.InAttribute()] TMaskExpansionMode argValue);

    int GetState_SolderMaskManualExpansionDirect();

    void SetState_SolderMaskManualExpansionDirect([global::System.Runtime.InteropServices.InAttribute()] int argValue);

    /// <summary>
    /// The data-model primitive is returned as an interface pointer of the same type that
    /// InitAfterCreation and Init accept.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

    /// <summary>
    /// These unsuffixed setters omit InAttribute, which changes nothing for value-type arguments
    /// because input is already their default direction.
    /// </summary>
    int GetState_PasteMaskExpansion();

    int GetState_PasteMaskManualExpansion();

    TMaskExpansionMode GetState_PasteMaskExpansionMode();

    int GetState_SolderMaskExpansion();

    int GetState_SolderMaskManualExpansion();

    TMaskExpansionMode GetState_SolderMaskExpansionMode();

    void SetState_PasteMaskExpansion(int argValue);

    void SetState_PasteMaskManualExpansion(int argValue);

    void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);

    void SetState_SolderMaskExpansion(int argValue);

    void SetState_SolderMaskManualExpansion(int argValue);

    void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);

    /// <summary>
    /// There are seven Enabled getters, one plain, one Direct and five with v-prefixed suffixes,
    /// followed by seven setters with the same suffixes in the same order. Because position fixes
    /// the slot, a new variant must not be inserted between existing ones.
    /// </summary>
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

    void SetProperty_Enabled([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    void SetProperty_Enabled_Direct([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    void SetProperty_Enabled_vNet([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    void SetProperty_Enabled_vPolygon([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    void SetProperty_Enabled_vComponent([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    void SetProperty_Enabled_vCoordinate([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    void SetProperty_Enabled_vDimension([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// DynamicDraw and DrawAsPreview use the Get_ and Set_ prefix and otherwise follow the same
    /// one-byte boolean pattern as the properties above.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool Get_DynamicDraw();

    void Set_DynamicDraw([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Strings cross as BSTRs. For a return, the callee allocates the BSTR, and the runtime copies
    /// it into a managed string and then frees it. For an argument, the runtime allocates a
    /// temporary BSTR and frees it after the call. A null managed string maps to a null BSTR.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetProperty_UniqueID();

    void SetProperty_UniqueID([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool Get_DrawAsPreview();

    void Set_DrawAsPreview([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// PropagationDelay is a 64-bit double and passes by value unchanged.
    /// </summary>
    double GetState_PropagationDelay();

    void SetState_PropagationDelay([global::System.Runtime.InteropServices.InAttribute()] double argValue);

    /// <summary>
    /// Read-only in this interface: no SetState slot for the cavity flag appears anywhere in it.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_IsEmbeddedComponentCavity();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

    void SetState_PadOwner([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// TObjectId carries no marshalling attribute, so it crosses in its default layout for that
    /// type.
    /// </summary>
    TObjectId GetInstance_ObjectID();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetQueuedForRedraw();

    void SetQueuedForRedraw([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The layer wrapper is passed and returned by value with default marshalling. The same type
    /// also serves as the layer argument of the mask, bounding-rectangle and touched-pad queries
    /// further down.
    /// </summary>
    TV7_LayerWrapper GetInstance_Layer();

    void SetInstance_Layer(TV7_LayerWrapper argValue);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetIsModified();

    /// <summary>
    /// Both colour slots in this stretch, GetDRCErrorColor and later GetHighLightColor and
    /// GetViolationColor, return an unsigned 32-bit value. The interface itself does not fix how
    /// that value splits into channels.
    /// </summary>
    uint GetDRCErrorColor();

    TDRCState GetDRCState();

    /// <summary>
    /// The paste-mask enable, use-percent and percent members form get and set pairs. The
    /// percentages are doubles, while the expansion values above are ints.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_PasteMaskEnabled();

    void SetState_PasteMaskEnabled([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_PasteMaskManualEnabled();

    void SetState_PasteMaskManualEnabled([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_PasteMaskUsePercent();

    void SetState_PasteMaskUsePercent([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    double GetState_PasteMaskPercent();

    void SetState_PasteMaskPercent([global::System.Runtime.InteropServices.InAttribute()] double argValue);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_PasteMaskManualUsePercent();

    void SetState_PasteMaskManualUsePercent([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    double GetState_PasteMaskManualPercent();

    void SetState_PasteMaskManualPercent([global::System.Runtime.InteropServices.InAttribute()] double argValue);

    /// <summary>
    /// The OperState members follow the same get and set pairing. Their setters mostly omit
    /// InAttribute, which does not change the signature for value types or for interface pointers.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetOperState_IsModifying();

    void SetOperState_IsModifying([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The selection memory flags fit in one byte, 0 to 255. A wider value has to be cast down, and
    /// that cast drops the high bits.
    /// </summary>
    byte GetOperState_SelectionMemoryFlags();

    void SetOperState_SelectionMemoryFlags(byte argValue);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

    void SetOperState_BackConnectedPrim([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

    void SetOperState_ForwardConnectedPrim([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// The connective node crosses as a pointer-sized integer that the marshaller never interprets,
    /// exactly like the wrapper handles near the top.
    /// </summary>
    nint GetOperState_ConnectiveNode();

    void SetOperState_ConnectiveNode(nint argValue);

    /// <summary>
    /// The preview colour is an unsigned 32-bit value, and the opacity declared next is a 32-bit
    /// float.
    /// </summary>
    uint GetOperState_PreviewColor();

    void SetOperState_PreviewColor(uint argValue);

    float GetOperState_PreviewOpacity();

    void SetOperState_PreviewOpacity(float argValue);

    /// <summary>
    /// The v-prefixed OperState groups for polygon, component, coordinate, dimension and library
    /// component each exchange an IGroupImplementation pointer. The vNet pair uses the same type
    /// but sits later, so its slots follow the linked-list members.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

    void SetOperState_vPolygon([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IGroupImplementation GetOperState_vComponent();

    void SetOperState_vComponent([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

    void SetOperState_vCoordinate([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IGroupImplementation GetOperState_vDimension();

    void SetOperState_vDimension([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

    void SetOperState_vLibComponent([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);

    /// <summary>
    /// FFPGAPin is another pointer-sized value that passes through untouched.
    /// </summary>
    nint GetOperState_FFPGAPin();

    void SetOperState_FFPGAPin(nint argValue);

    int GetOperState_SubPolyIndex();

    void SetOperState_SubPolyIndex(int argValue);

    /// <summary>
    /// The timestamps are unsigned 32-bit values ranging from 0 to 4294967295. In unchecked C#
    /// arithmetic, adding 1 to 4294967295 wraps to 0.
    /// </summary>
    uint GetOperState_DeletionTimestamp();

    void SetOperState_DeletionTimestamp(uint argValue);

    uint GetOperState_TouchTimestamp();

    void SetOperState_TouchTimestamp(uint argValue);

    /// <summary>
    /// The short In and MarshalAs names on the setter below are the same attribute classes as the
    /// fully qualified names used elsewhere, so the slot has the same binary shape as its
    /// neighbours.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

    void SetOperState_Violations([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argValue);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    IPCB_SharedUnion GetOperState_vSharedUnion();

    void SetOperState_vSharedUnion([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IPCB_SharedUnion argValue);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

    void SetOperState_SharedUnionOwner([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// The three linked-list getters are declared together, then the 3D data getter, then the three
    /// setters. The 3D data getter has no setter here and sits between the two groups, and moving
    /// it would shift the setters' slots.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

    void SetProperty_VNext([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

    void SetProperty_VPrev([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

    void SetProperty_VTail([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IGroupImplementation GetOperState_vNet();

    void SetOperState_vNet([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);

    /// <summary>
    /// UnionIndex and SubPolyIndex are signed ints, so negative values are representable across the
    /// boundary.
    /// </summary>
    int GetOperState_UnionIndex();

    void SetOperState_UnionIndex(int argValue);

    uint GetOperState_CreationTimestamp();

    void SetOperState_CreationTimestamp(uint argValue);

    /// <summary>
    /// The keepout restriction set crosses by value with default marshalling. Get_KeepoutEnabled
    /// has no setter in this interface.
    /// </summary>
    TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

    void SetProperty_KeepoutRestrictions([global::System.Runtime.InteropServices.InAttribute()] TKeepoutRestrictionsSet argValue);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool Get_KeepoutEnabled();

    /// <summary>
    /// The expression index is a signed int, and each result is sent as one byte.
    /// </summary>
    void ExpressionResults_Set(int argExpressionIndex, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);

    /// <summary>
    /// Two booleans come back: the return value and the out argument, each one byte wide. The Out
    /// attribute means nothing is sent in, and C# callers always get a value in the out variable.
    /// The interface does not tie the two together, so callers should read both.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool ExpressionResults_Get(int argExpressionIndex, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)][global::System.Runtime.InteropServices.OutAttribute()] out bool argExpressionResult);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool ExpressionResults_Clear();

    /// <summary>
    /// SwapLayerPairsForCustomMaskLayers takes no arguments and returns nothing; the custom pad
    /// shape export and import that follow share one parameter list type.
    /// </summary>
    void SwapLayerPairsForCustomMaskLayers();

    /// <summary>
    /// The parameter list crosses as an interface pointer marked In: the reference cannot be
    /// replaced, but the list object can be filled or read through it, which is how an export can
    /// deliver data without a return value.
    /// </summary>
    void Export_ToParameters_CustomPadShape([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IParameterList argParameters);

    void Import_FromParameters_CustomPadShape([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IParameterList argParameters);

    void Init([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

    /// <summary>
    /// This group passes its flags as one-byte booleans. EndCancelModify and CheckEndOrCancelModify
    /// each take two of them in a fixed order, and swapping the two arguments would compile but
    /// silently change the meaning.
    /// </summary>
    void BeginModify([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);

    /// <summary>
    /// The event data is a raw address that the marshaller neither reads nor frees. Whatever it
    /// points to must stay valid for the whole call, and passing IntPtr.Zero sends a null pointer.
    /// </summary>
    void EndModify([global::System.Runtime.InteropServices.InAttribute()] global::System.IntPtr argEventData);

    void CancelModify([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

    void EndCancelModify([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

    void CheckBeginModify([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);

    void CheckCancelModify([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

    void CheckEndOrCancelModify([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

    void CheckEndModify([global::System.Runtime.InteropServices.InAttribute()] global::System.IntPtr argEventData);

    /// <summary>
    /// Same argument as Replicate but typed for the primitive interface. The suffix is required
    /// because C# cannot overload methods that differ only in return type.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);

    TViewableObjectID GetState_ViewableObjectID();

    void SetState_Default();

    /// <summary>
    /// The location can be read as one wrapper value or as two separate ints. Getstate_x,
    /// Getstate_y and their setters keep that lowercase spelling, and changing it would break
    /// managed callers that use the names.
    /// </summary>
    TCoordPointWrapper GetState_Location();

    int Getstate_x();

    int Getstate_y();

    void SetState_Location([global::System.Runtime.InteropServices.InAttribute()] TCoordPointWrapper argLocation);

    void Setstate_x(int argx);

    void Setstate_y(int argy);

    /// <summary>
    /// The hit point is passed as two 32-bit ints by value, and the answer is one byte.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_StrictHitTest(int argHitX, int argHitY);

    int ViolationCount();

    /// <summary>
    /// These four rectangle queries share the in-out shape of GetState_BoundingRectangle: four ints
    /// by reference, in the order low X, low Y, high X, high Y.
    /// </summary>
    void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    /// <summary>
    /// A one-byte result comes back together with the four coordinates. Because the coordinates are
    /// passed by reference, any that the callee does not write keep the caller's starting values.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetState_ObjectIDString();

    /// <summary>
    /// The graphical interface argument is typed object and crosses as an IUnknown pointer.
    /// Import_FromUser_Execute takes the same kind of argument, while the PreProcess and
    /// PostProcess slots take none.
    /// </summary>
    TChangeScope Import_FromUser([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);

    void Import_FromUser_PreProcess();

    TChangeScope Import_FromUser_Execute([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);

    void Import_FromUser_PostProcess();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsHidden();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsFreePrimitive();

    /// <summary>
    /// RepositionInSpatialTree, SetState_LayersUsed and the registration hooks below return
    /// nothing, so their effect can only be seen through other members.
    /// </summary>
    void RepositionInSpatialTree();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool SetState_XSizeYSize();

    void SetState_LayersUsed();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsRedundent();

    void On_RegisterWithPrimaryWarehouse();

    void On_CancelPrimaryWarehouseRegistration();

    /// <summary>
    /// The spatial registration hooks take the board as an IPrimitiveImplementation pointer, the
    /// same type that SetState_Board and SetInstance_OwnerBoard accept.
    /// </summary>
    void On_RegisterWithSpatialWarehouse([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);

    void On_CancelSpatialWarehouseRegistration([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);

    /// <summary>
    /// The coordinate collection is passed by reference as an interface pointer, so the callee
    /// receives the caller's current collection and may return a different one. After the call, the
    /// caller's variable holds whatever the callee left there. The InRect variants also take a
    /// rectangle by value.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool FillCoordinateCollection([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool FillCoordinateCollectionInRect([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates, [global::System.Runtime.InteropServices.InAttribute()] TCoordRectWrapper argRect);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool FillAnchorCoordinateCollection([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool FillAnchorCoordinateCollectionInRect([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates, [global::System.Runtime.InteropServices.InAttribute()] TCoordRectWrapper argRect);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool FillCoordinateCollectionForHotspot([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);

    /// <summary>
    /// The location goes in by value and the found point comes back through two ref ints. If the
    /// callee leaves them alone, they keep the caller's starting values.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

    /// <summary>
    /// The anchor index comes back through a single ref int. AnchorIndexToCoord takes an index by
    /// value and returns the coordinates by reference, so the two slots can be used one after the
    /// other.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);

    /// <summary>
    /// HighLight here and Highlight_IAbstractViolationImplementation further down differ in letter
    /// case and in arguments. C# is case-sensitive, so they are two distinct members and two
    /// distinct slots.
    /// </summary>
    void HighLight();

    void ConnectivelyInValidate();

    void HideNetConnects();

    void ShowNetConnects();

    void HideNetJumpers();

    void ShowNetJumpers();

    /// <summary>
    /// Both parameter-driven members take the list by interface pointer and report the outcome as a
    /// one-byte boolean.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool SetState_FromParameters([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IParameterList argParameters);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool PrepareForParametricPlacement([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IParameterList argParameters);

    /// <summary>
    /// Moves and rotations take 32-bit int coordinates, while the angle-based members take a double
    /// angle.
    /// </summary>
    void FreeRotate(int argx, int argy);

    void MoveByXY(int argx, int argy);

    void FastMoveByXY(int argx, int argy);

    void MoveToXY(int argx, int argy);

    void SetState_RotateBy(double argRotationAngle);

    /// <summary>
    /// TMirrorOperation is named through the global RT_PCB prefix. That is the same namespace
    /// brought in by the using directive, so both spellings refer to one type.
    /// </summary>
    void SetState_SwapToOtherSide(int argAxis, global::RT_PCB.TMirrorOperation argMirrorOperation);

    void SetState_Mirror(int argAxis, global::RT_PCB.TMirrorOperation argMirrorOperation);

    void SetState_SwapLayerPairs();

    void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_DragTest(int argPntX, int argPntY);

    /// <summary>
    /// Each string getter in this group returns a BSTR that the runtime frees after copying it into
    /// a managed string, so callers never release anything themselves.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetState_Identifier();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetState_DescriptorString();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetState_DetailString();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetState_Handle();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool MaskIsDefinedOnLayer([global::System.Runtime.InteropServices.InAttribute()] TV7_LayerWrapper argLayer);

    void ResetIndex();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetState_ShortDescriptorString();

    /// <summary>
    /// The versioned import and export slots run in the order 4, 6, 7, then RequiredParamterSpace,
    /// then 3. That order fixes their slots, so it must be kept even though the version numbers are
    /// not ascending.
    /// </summary>
    void Import_FromParameters([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IParameterList argParameters);

    void Export_ToParameters([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IParameterList argParameters);

    void Import_FromParameters_Version4([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IParameterList argParameters);

    void Export_ToParameters_Version4([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IParameterList argParameters);

    void Import_FromParameters_Version6([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IParameterList argParameters);

    void Export_ToParameters_Version6([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IParameterList argParameters);

    void Import_FromParameters_Version7([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IParameterList argParameters);

    void Export_ToParameters_Version7([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IParameterList argParameters);

    int RequiredParamterSpace();

    void Import_FromParameters_Version3([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IParameterList argParameters);

    /// <summary>
    /// Unlike the other export slots, the version 3 export returns a one-byte boolean, while its
    /// import counterpart returns nothing.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool Export_ToParameters_Version3([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IParameterList argParameters);

    /// <summary>
    /// The single flag is a one-byte boolean and is spelled argAplyExtendData. The result is a
    /// primitive interface pointer, and RevertPadTransformation, declared next, takes no arguments.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);

    void RevertPadTransformation();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsRoom();

    TObjectId GetState_ObjectIdUseOwner();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_LockedUseOwner();

    /// <summary>
    /// The mask layer is passed by value. MaskExpansion returns a signed int amount, and
    /// HasMaskExpansion answers a one-byte boolean for the same layer argument.
    /// </summary>
    int MaskExpansion(TV7_LayerWrapper argMaskLayer);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool HasMaskExpansion(TV7_LayerWrapper argMaskLayer);

    void NormalizeComponentRotation();

    void RemoveFromGraphicalView();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool HasPasteMaskExpansion();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool HasSolderMaskExpansion();

    /// <summary>
    /// The container is filled through the interface pointer it is passed as, and the two trailing
    /// flags are one-byte booleans in a fixed order: the last-state flag first, then the via flag.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetTouchingTracksArcs([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);

    void GetTouchedPadVia([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);

    void SetState_Board([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);

    /// <summary>
    /// The Calculated members are getters only in this interface. Most return ints, one returns a
    /// one-byte boolean, and the topology and plane connect style use their own enum-like types.
    /// </summary>
    int GetState_Calculated_RoutingMinWidth();

    TNetTopology GetState_Calculated_Topology();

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

    TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();

    /// <summary>
    /// These two slots convert in opposite directions for a given layer: a double percentage goes
    /// in and an int expansion comes out, and the reverse for the second. Because one side is an
    /// integer, any fractional result has to be rounded or cut off, so a round trip need not give
    /// back the starting percentage.
    /// </summary>
    int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);

    double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);

    /// <summary>
    /// From here the flag accessors mostly come as a bare getter and a Set-prefixed setter taking
    /// argB, each a one-byte boolean. IsGroup, IsSmartUnion, IsElectricalPrim and
    /// DisplayOnHiddenLayers are getters with no setter.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_Selected();

    void SetProperty_Selected([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    /// <summary>
    /// SetSelectedBitField is a separate slot from SetProperty_Selected, even though both take the
    /// same one-byte flag.
    /// </summary>
    void SetSelectedBitField([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool DisplayOnHiddenLayers();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool PrimUsed();

    void SetPrimUsed([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    /// <summary>
    /// DRCError reads the flag, but its setter is named SetRealTimeDRCError, so the two names do
    /// not pair as the neighbouring accessors do.
    /// </summary>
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

    /// <summary>
    /// The tenting, paste, test point and assembly test point flags each have plain, Top or Bottom
    /// getter and setter pairs. The Swap members further down act on these same groups without
    /// taking arguments.
    /// </summary>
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

    /// <summary>
    /// The file format version crosses by value with default marshalling, and the answer is one
    /// byte.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);

    uint GetHighLightColor();

    /// <summary>
    /// The logical net, component and polygon are returned as group interface pointers, while the
    /// logical differential pair is returned as a primitive interface pointer.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IGroupImplementation GetLogicalNet();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IGroupImplementation GetLogicalComponent();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IGroupImplementation GetLogicalPolygon();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();

    /// <summary>
    /// The board origin comes back as two separate signed 32-bit ints, not as one point value.
    /// </summary>
    int GetBoardOriginX();

    int GetBoardOriginY();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool DrawUsingViolationColor();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool HandleNeeded();

    void CreateHandle();

    void DestroyHandle();

    void ResetUniqueIds();

    void ResetGuids();

    /// <summary>
    /// The eight preview arguments are read by position on the native side: enable flag, colour,
    /// opacity, Z, height, then three float scales. Swapping argSX and argSY compiles fine but
    /// silently exchanges them.
    /// </summary>
    void SetState_Preview([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

    /// <summary>
    /// The marshalling attributes for the net list are split across two source lines, but they
    /// still apply to the single container argument.
    /// </summary>
    void GatherConnectedNets([global::System.Runtime.InteropServices.InAttribute()] [MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::AbstractContainer_intf.IContainerImplementation argNetList);

    void SwapAssemblyTestPoint();

    void SwapFabricationTestPoint();

    void SwapTenting();

    /// <summary>
    /// The comparison target is passed as an In interface pointer, and the result is one byte.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsEqualTo([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool HasOwnPropertiesDialog();

    /// <summary>
    /// The forbidden layers come back as an IPCB_LayerSet interface pointer rather than by value.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    IPCB_LayerSet GetForbiddenLayers();

    TV7_LayerWrapper DefaultLayerForPlacement();

    /// <summary>
    /// Both TryReplaceLayerByKind slots report through a one-byte result, while
    /// TryReplaceLayerByLayer takes a different map type and reports nothing. The board is the last
    /// argument in the first two slots but the first argument in the third.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool TryReplaceLayerByKind([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool TryReplaceLayerByKindMap([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);

    void TryReplaceLayerByLayer([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ILayersMap argLayerMap);

    void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);

    /// <summary>
    /// The geometric primitive type is written with its full namespace because only the Primitive
    /// sub-namespace is imported by the using directives.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

    void ApplyPadSpecificProperties([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPad);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsSplitPlaneRegion();

    void SetKeepoutIfPrimOnKeepOutLayer();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    string HelpObjectIDStrings();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsData3DDefined();

    /// <summary>
    /// NewSharedUnion takes and returns nothing; NeedsToProcessSharedUnion, declared next, answers
    /// one byte.
    /// </summary>
    void NewSharedUnion();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool NeedsToProcessSharedUnion();

    void ExpandPrimitive([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IProcPrimitive argProc);

    void HandleBeforeClear();

    void HandleClear();

    /// <summary>
    /// The rule is exchanged as a primitive interface pointer, and GetRuleKind reports it as a
    /// TRuleKind value.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IPrimitiveImplementation GetRule();

    void SetRule([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argRule);

    TRuleKind GetRuleKind();

    /// <summary>
    /// The name crosses as a BSTR in both directions, with the same allocation rules as the other
    /// string slots.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetProperty_Name();

    void SetProperty_Name([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

    void DoCrossProbe();

    /// <summary>
    /// The violation members begin here and are declared again for the same reason as the primitive
    /// ones: this interface's vtable holds only what is written in it.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsCustomDrawViolation();

    /// <summary>
    /// The highlight manager comes in as an interface pointer, and the masking flag as one byte.
    /// </summary>
    void Highlight_IAbstractViolationImplementation([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argMasking);

    void MakeViolationLayerCurrent();

    /// <summary>
    /// The rule set is passed by reference so the callee receives its address; InAttribute marks it
    /// as input to the call.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsForAnyRuleKindInSet([global::System.Runtime.InteropServices.InAttribute()] ref global::RT_PCB.TRuleSet argRuleKindSet);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsForRuleKind(global::RT_PCB.TRuleKind argRuleKind);

    /// <summary>
    /// The related primitive goes in and a primitive interface pointer comes out. The link members
    /// that follow each take one primitive and return nothing.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);

    void ClearAndRemoveLinkFromRelatedPrimitive([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);

    void UnlinkPrimitive([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);

    void LinkToPrimitive([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);

    void FillHighlightParameters([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IParameterList argParameters);

    /// <summary>
    /// The violation-level initializer takes a rule and two primitives in that order. The
    /// starved-thermal initializer at the end takes a rule, one primitive and a layer instead.
    /// </summary>
    void InitAfterCreation_IViolationImplementation([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argRule, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);

    /// <summary>
    /// Primitive 1 and 2 have getters and setters here, while GetState_Primitive1 and
    /// GetState_Primitive2 further down are separate slots with the same return type.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IPrimitiveImplementation GetPrimitive1();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IPrimitiveImplementation GetPrimitive2();

    void SetPrimitive1([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrim);

    void SetPrimitive2([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrim);

    /// <summary>
    /// GetInvolvedPrims sits between the custom rectangle's getter and setter, so those two are not
    /// adjacent in the vtable.
    /// </summary>
    TCoordRectWrapper GetCustomRect();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();

    void SetCustomRect([global::System.Runtime.InteropServices.InAttribute()] TCoordRectWrapper argValue);

    /// <summary>
    /// The waivable and waived flags are getters only in this interface, while the waived info
    /// object has both a getter and a setter.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetIsWaiveable();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetIsWaived();

    uint GetViolationColor();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    IPCB_WaivedViolationInfo GetWaivedInfo();

    void SetWaivedInfo([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IPCB_WaivedViolationInfo argInfo);

    /// <summary>
    /// The description setter comes before its getter, unlike most pairs here, and this order is
    /// part of the slot layout.
    /// </summary>
    void SetState_Description([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetState_Description();

    /// <summary>
    /// The two sub-polygon indices are signed ints with their own getters and setters, separate
    /// from the single OperState SubPolyIndex pair.
    /// </summary>
    int GetSubPolyIndex1();

    int GetSubPolyIndex2();

    void SetSubPolyIndex1(int argValue);

    void SetSubPolyIndex2(int argValue);

    void Init_IViolationImplementation();

    void UpdateDisplayForAssociatedPrimitives();

    /// <summary>
    /// Both primitives are passed as In interface pointers in a fixed order, first and then second.
    /// </summary>
    void UpdateDisplayForAssociatedPrimitivesWithParams([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive1, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive2);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsViolationUnary();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetState_SpecificDetailsString();

    void DoHighlight();

    /// <summary>
    /// Both description slots take one primitive and return a BSTR that the runtime frees after
    /// copying.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetPrimitiveDescription([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetPrimitiveKindDescription([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);

    void RemovePrimitiveFromViolation([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsValid();

    /// <summary>
    /// The other violation is typed as the generic violation interface, so any object implementing
    /// that interface can be compared, not only starved-thermal ones.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsTheSameViolation([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::GenericViolation_intf.IViolationImplementation argViolation);

    /// <summary>
    /// The replace and add members each take one primitive as an In interface pointer and report
    /// nothing back.
    /// </summary>
    void ReplacePrimitive1([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);

    void ReplacePrimitive2([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);

    void AddInvolvedPrimitive([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsDirectlyConnectedPrimitive([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);

    /// <summary>
    /// The bounding rectangle pair is distinct from the custom rectangle pair above, even though
    /// both exchange the same wrapper type by value.
    /// </summary>
    TCoordRectWrapper GetBoundingRect();

    void SetBoundingRect([global::System.Runtime.InteropServices.InAttribute()] TCoordRectWrapper argValue);

    /// <summary>
    /// This is the last slot and the only initializer that takes a layer: rule first, then one
    /// primitive, then the starved layer by value. Being last, new members can be appended after it
    /// without moving any existing slot.
    /// </summary>
    void InitAfterCreation_IStarvedThermalViolationImplementation([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argRule, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, TV7_LayerWrapper argStarvedLayer);
}
