/*
 * Declares the COM contract for one object kind: wrapper links, copying and a state stack,
 * geometry and bounding rectangles, flag and mask state, parameter import and export, and, near
 * the end, calls that take rules, highlight managers and related primitives. It is exposed as an
 * IUnknown-based vtable under a fixed IID, and the runtime puts only the members declared here
 * into that vtable, in declaration order. Adding, removing, reordering or retyping any member
 * therefore changes the slot layout that compiled callers depend on. Booleans cross as one byte,
 * strings as BSTR, object references as COM interface pointers, and nint values as plain
 * pointer-sized integers.
 */
namespace AbstractViolation_intf;

/// <summary>
/// Интерфейс для абстрактных нарушений (AbstractViolation).
/// </summary>
[global::System.Runtime.InteropServices.Guid("b0dc6d4a-80c0-51e3-93ec-4e42930d7d65")]
[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[global::System.Runtime.InteropServices.ComVisible(true)]
public interface IAbstractViolationImplementation : Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
{
    /// <summary>
    /// Returns a pointer-sized integer. The marshaler passes nint through as a bare number, so no
    /// reference count, ownership or lifetime travels with it. Its width follows the process
    /// bitness: 8 bytes in a 64-bit process and 4 in a 32-bit one.
    /// </summary>
    nint GetOrCreateNativeWrapper();

    /// <summary>
    /// Takes the same opaque pointer-sized value that GetOrCreateNativeWrapper returns. Nothing in
    /// this signature keeps whatever it points to alive, so the caller has to manage that lifetime
    /// separately.
    /// </summary>
    void SetNativeWrapper(nint argValue);

    /// <summary>
    /// UnmanagedType.Interface returns a COM interface pointer rather than a VARIANT. Under COM
    /// rules, a native caller receives it already AddRef'd and must Release it when done.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();

    /// <summary>
    /// The object crosses as an input-only interface pointer, the same shape
    /// GetOrCreateManagedWrapper returns, and a null object crosses as a null pointer. The setter
    /// has no result, so nothing here reports a rejected value.
    /// </summary>
    void SetManagedWrapper([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);

    /// <summary>
    /// UnmanagedType.I1 makes the flag a single byte. Without it, a bool on a COM interface
    /// defaults to a two-byte VARIANT_BOOL, and a native side expecting one byte would read the
    /// wrong width. The other bool parameters and results in this interface carry the same
    /// attribute for the same reason.
    /// </summary>
    void DoDispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);

    /// <summary>
    /// The result is typed as the base contained-object interface, not this one. A native caller
    /// that needs this interface's members on the result must query for this IID first.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

    /// <summary>
    /// The getter and its setter share the nint type, so a stored value round-trips at full pointer
    /// width. The interface gives it no meaning beyond that integer.
    /// </summary>
    nint GetProperty_vQuadTreeNode();

    void SetProperty_vQuadTreeNode([global::System.Runtime.InteropServices.In] nint argValue);

    /// <summary>
    /// Returns the contained-object interface. Replicate_IPrimitiveImplementation further down
    /// takes the same copy mode but returns the primitive interface. The two need different names
    /// because C# cannot overload on return type alone.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

    /// <summary>
    /// The destination comes in as an existing object instead of being returned, so the caller
    /// creates it beforehand. It is marshaled input-only, and the void result gives no way to
    /// report a failed copy.
    /// </summary>
    void CopyTo([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

    void PushSelfOnly();

    /// <summary>
    /// PushState takes the same TCopyMode as Replicate and CopyTo. PushSelfOnly, PopState and
    /// ClearLastState take no mode, so whatever mode applies to a pushed state can only be chosen
    /// when it is pushed.
    /// </summary>
    void PushState(RT_PCB.TCopyMode argCopyMode);

    void PopState();

    void ClearLastState();

    /// <summary>
    /// Writes the rectangle through four ref ints in low X, low Y, high X, high Y order. C#
    /// requires each variable to be assigned before the call, and whatever the implementer writes
    /// replaces those values. Get_BoundingRectangle returns the same data as one struct.
    /// </summary>
    void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    /// <summary>
    /// The struct is returned by value, so the caller holds its own copy, and later changes to the
    /// object do not alter it.
    /// </summary>
    RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

    /// <summary>
    /// Two overloads share this name. When exported, the type library gives the later one a
    /// decorated name such as InitAfterCreation_2, while vtable slots still follow declaration
    /// order. Native callers therefore tell the overloads apart by slot or decorated name, not by
    /// argument types.
    /// </summary>
    void InitAfterCreation();

    /// <summary>
    /// Takes the same data-model primitive type that Init accepts and that GetProperty_DMPrimitive
    /// returns.
    /// </summary>
    void InitAfterCreation([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

    /// <summary>
    /// The getter and setter use the same primitive interface type, so a value read here can be
    /// passed straight back to SetInstance_OwnerBoard.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

    void SetInstance_OwnerBoard([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// System.Guid crosses as the 16-byte GUID structure by value, so the caller gets a copy.
    /// SetGuid copies the caller's value in the same way.
    /// </summary>
    global::System.Guid GetGuid();

    void SetGuid([global::System.Runtime.InteropServices.In] global::System.Guid argGuid);

    /// <summary>
    /// The three bit-field setters take masks of 16, 8 and 16 bits. These widths match the returns
    /// of GetBitField1, GetState_BitField2 and GetState_BitField3, so a value read from a getter
    /// fits its setter without truncation.
    /// </summary>
    void SetBitField1(ushort argMask);

    void SetBitField2(byte argMask);

    void SetBitField3(ushort argMask);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_InSelectionMemory(int argMemoryIndex);

    void SetProperty_InSelectionMemory(int argMemoryIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_IsPreRoute();

    void SetProperty_IsPreRoute([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The two end flags have separate getters and separate setters rather than an indexed pair, so
    /// each end occupies two vtable slots of its own.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_DanglingEnd1();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_DanglingEnd2();

    void SetProperty_DanglingEnd1([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    void SetProperty_DanglingEnd2([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_ForceHollowDashedDraw();

    void SetProperty_ForceHollowDashedDraw([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_ForceHollowHatchedDraw();

    void SetProperty_ForceHollowHatchedDraw([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// GetProperty_WasInBoard has no setter declared here, unlike the InBackground flag that
    /// follows it.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_WasInBoard();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_InBackground();

    void SetProperty_InBackground([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The layer-kind map crosses as an input interface pointer in both directions. A null map
    /// crosses as a null pointer, and the signature does not reject it.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

    void SetState_LayerKindMap([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

    /// <summary>
    /// The naming is inconsistent: GetBitField1 lacks the GetState_ prefix that its 8-bit and
    /// 16-bit siblings carry. Callers must use the names exactly as declared.
    /// </summary>
    ushort GetBitField1();

    byte GetState_BitField2();

    ushort GetState_BitField3();

    /// <summary>
    /// IndexForSave is a signed 32-bit int. vIndex and vTag are 16-bit unsigned, so a caller
    /// narrowing an int wraps silently in an unchecked context; for example, 70000 becomes 70000 −
    /// 65536 = 4464.
    /// </summary>
    int GetState_IndexForSave();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_InDRCCheck();

    /// <summary>
    /// The 32-bit unsigned local ID is a separate value from the BSTR returned by
    /// GetProperty_UniqueID. No conversion between the two is declared here.
    /// </summary>
    uint GetState_LocalUniqueID();

    ushort GetState_vIndex();

    ushort GetState_vTag();

    void SetState_IndexForSave([global::System.Runtime.InteropServices.In] int argValue);

    void SetState_vIndex([global::System.Runtime.InteropServices.In] ushort argValue);

    void SetState_vTag([global::System.Runtime.InteropServices.In] ushort argValue);

    void SetState_InDRCCheck([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Each Direct mask accessor marks its value [In]. The plain SetState_PasteMaskExpansion family
    /// further down omits it, but for by-value ints and enums that attribute has no marshaling
    /// effect. The Direct and plain members still occupy separate slots and may behave differently
    /// in the implementer.
    /// </summary>
    RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

    void SetState_PasteMaskExpansionModeDirect([global::System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);

    int GetState_PasteMaskManualExpansionDirect();

    void SetState_PasteMaskManualExpansionDirect([global::System.Runtime.InteropServices.In] int argValue);

    RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

    void SetState_SolderMaskExpansionModeDirect([global::System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);

    int GetState_SolderMaskManualExpansionDirect();

    void SetState_SolderMaskManualExpansionDirect([global::System.Runtime.InteropServices.In] int argValue);

    /// <summary>
    /// Returns the same data-model primitive type that Init and the second InitAfterCreation
    /// overload accept, as an AddRef'd interface pointer.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

    /// <summary>
    /// Paste and solder mask state each come as an int expansion, an int manual expansion and a
    /// TMaskExpansionMode. Their setters follow in the same order with the same types.
    /// </summary>
    int GetState_PasteMaskExpansion();

    int GetState_PasteMaskManualExpansion();

    RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();

    int GetState_SolderMaskExpansion();

    int GetState_SolderMaskManualExpansion();

    RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

    /// <summary>
    /// These setters omit [In], unlike the Direct variants above. For by-value values this makes no
    /// marshaling difference.
    /// </summary>
    void SetState_PasteMaskExpansion(int argValue);

    void SetState_PasteMaskManualExpansion(int argValue);

    void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

    void SetState_SolderMaskExpansion(int argValue);

    void SetState_SolderMaskManualExpansion(int argValue);

    void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

    /// <summary>
    /// Seven one-byte getters: the plain one, a Direct one, and one each for net, polygon,
    /// component, coordinate and dimension. The seven setters below match them name for name.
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

    /// <summary>
    /// The setters follow the same seven-way split as the getters, so changing one variant does not
    /// go through the slot of another.
    /// </summary>
    void SetProperty_Enabled([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    void SetProperty_Enabled_Direct([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    void SetProperty_Enabled_vNet([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    void SetProperty_Enabled_vPolygon([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    void SetProperty_Enabled_vComponent([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    void SetProperty_Enabled_vCoordinate([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    void SetProperty_Enabled_vDimension([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Get_DynamicDraw and Get_DrawAsPreview use a bare Get_/Set_ prefix with no State or Property
    /// part. They are called by these exact names.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool Get_DynamicDraw();

    void Set_DynamicDraw([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The string is returned as a BSTR. A native caller owns it and frees it with SysFreeString,
    /// and a null managed string crosses as a null BSTR.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetProperty_UniqueID();

    /// <summary>
    /// The BSTR is input-only. The marshaler converts it to a managed string for the call, and the
    /// caller keeps ownership of its own BSTR.
    /// </summary>
    void SetProperty_UniqueID([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool Get_DrawAsPreview();

    void Set_DrawAsPreview([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The delay is a double in both directions, so no rounding to an int happens at this boundary.
    /// </summary>
    double GetState_PropagationDelay();

    void SetState_PropagationDelay([global::System.Runtime.InteropServices.In] double argValue);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_IsEmbeddedComponentCavity();

    /// <summary>
    /// Takes and returns the primitive interface. A null owner crosses as a null pointer in both
    /// directions.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

    void SetState_PadOwner([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// Returns the TObjectId enum by value. GetState_ObjectIdUseOwner further down returns the same
    /// type through a separate slot.
    /// </summary>
    RT_PCB.TObjectId GetInstance_ObjectID();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetQueuedForRedraw();

    /// <summary>
    /// Like several other setters, this one takes its flag without [In]. For a by-value bool that
    /// changes nothing, and I1 still fixes it to one byte.
    /// </summary>
    void SetQueuedForRedraw([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The layer wrapper struct is passed and returned by value, so the caller's copy is not
    /// altered by the object afterwards.
    /// </summary>
    RT_PCB.TV7_LayerWrapper GetInstance_Layer();

    void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetIsModified();

    /// <summary>
    /// Colors here and in GetOperState_PreviewColor and GetHighLightColor are plain 32-bit unsigned
    /// values. The interface defines no channel layout for them.
    /// </summary>
    uint GetDRCErrorColor();

    RT_PCB.TDRCState GetDRCState();

    /// <summary>
    /// The paste-mask state pairs one-byte enable and use-percent flags with double percentages.
    /// Each has its own getter and setter, with plain and Manual variants.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_PasteMaskEnabled();

    void SetState_PasteMaskEnabled([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_PasteMaskManualEnabled();

    void SetState_PasteMaskManualEnabled([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_PasteMaskUsePercent();

    void SetState_PasteMaskUsePercent([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    double GetState_PasteMaskPercent();

    void SetState_PasteMaskPercent([global::System.Runtime.InteropServices.In] double argValue);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_PasteMaskManualUsePercent();

    void SetState_PasteMaskManualUsePercent([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    double GetState_PasteMaskManualPercent();

    void SetState_PasteMaskManualPercent([global::System.Runtime.InteropServices.In] double argValue);

    /// <summary>
    /// The OperState accessors below mix one-byte flags, a byte of selection flags, interface
    /// pointers, pointer-sized integers, 32-bit colors and timestamps, and float opacity. Each
    /// getter is followed by a setter of the same type.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetOperState_IsModifying();

    void SetOperState_IsModifying([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    byte GetOperState_SelectionMemoryFlags();

    void SetOperState_SelectionMemoryFlags(byte argValue);

    /// <summary>
    /// Both linked-primitive setters take input-only interface pointers. Passing null clears the
    /// stored reference as far as marshaling is concerned.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

    void SetOperState_BackConnectedPrim([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

    void SetOperState_ForwardConnectedPrim([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// The connective node and FFPGA pin are nint, so they carry no reference count. The object
    /// they name must be kept alive outside these calls.
    /// </summary>
    nint GetOperState_ConnectiveNode();

    void SetOperState_ConnectiveNode(nint argValue);

    uint GetOperState_PreviewColor();

    void SetOperState_PreviewColor(uint argValue);

    /// <summary>
    /// Opacity is a 32-bit float here, the same type as the argOpacity parameter of
    /// SetState_Preview.
    /// </summary>
    float GetOperState_PreviewOpacity();

    void SetOperState_PreviewOpacity(float argValue);

    /// <summary>
    /// The group getters and setters cover polygon, component, coordinate, dimension and library
    /// component, each typed as the group interface. GetOperState_vNet sits further down, so its
    /// slot is not adjacent to these.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

    void SetOperState_vPolygon([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vComponent();

    void SetOperState_vComponent([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

    void SetOperState_vCoordinate([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vDimension();

    void SetOperState_vDimension([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

    void SetOperState_vLibComponent([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    nint GetOperState_FFPGAPin();

    void SetOperState_FFPGAPin(nint argValue);

    /// <summary>
    /// The sub-polygon index and union index are signed ints, so the type itself allows negative
    /// values.
    /// </summary>
    int GetOperState_SubPolyIndex();

    void SetOperState_SubPolyIndex(int argValue);

    /// <summary>
    /// Timestamps are 32-bit unsigned. In C# unchecked arithmetic they wrap from 4294967295 back to
    /// 0, so a caller computing differences has to allow for that wrap.
    /// </summary>
    uint GetOperState_DeletionTimestamp();

    void SetOperState_DeletionTimestamp(uint argValue);

    uint GetOperState_TouchTimestamp();

    void SetOperState_TouchTimestamp(uint argValue);

    /// <summary>
    /// The violations collection is typed as the abstract container interface and crosses as an
    /// AddRef'd pointer on return and input-only on set.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

    void SetOperState_Violations([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

    /// <summary>
    /// The shared union and its owner are stored through separate accessors. NewSharedUnion and
    /// NeedsToProcessSharedUnion further down take no arguments.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

    void SetOperState_vSharedUnion([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

    void SetOperState_SharedUnionOwner([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// The three link getters come first, then GetProperty_3DData, then the three link setters.
    /// 3DData has no setter here, and its slot lies between the two groups.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

    /// <summary>
    /// Each link setter takes the primitive interface input-only. Setting one link does not, by
    /// signature, touch the other two.
    /// </summary>
    void SetProperty_VNext([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    void SetProperty_VPrev([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    void SetProperty_VTail([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vNet();

    void SetOperState_vNet([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    int GetOperState_UnionIndex();

    void SetOperState_UnionIndex(int argValue);

    uint GetOperState_CreationTimestamp();

    void SetOperState_CreationTimestamp(uint argValue);

    /// <summary>
    /// The restrictions set is passed by value. InKeepoutRestriction further down takes the same
    /// type as its argument, and Get_KeepoutEnabled reports a separate one-byte flag.
    /// </summary>
    RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

    void SetProperty_KeepoutRestrictions([global::System.Runtime.InteropServices.In] RT_PCB.TKeepoutRestrictionsSet argValue);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool Get_KeepoutEnabled();

    /// <summary>
    /// The expression index is a plain int with no bound in the signature. Set stores a one-byte
    /// result at that index.
    /// </summary>
    void ExpressionResults_Set(int argExpressionIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);

    /// <summary>
    /// Two separate one-byte booleans come back: the method's return value and the out result. A
    /// caller should read argExpressionResult in light of the return value rather than treating the
    /// two as one.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool ExpressionResults_Get(int argExpressionIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool argExpressionResult);

    /// <summary>
    /// Clear takes no index and still returns a one-byte boolean, unlike Set, which returns
    /// nothing.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool ExpressionResults_Clear();

    void SwapLayerPairsForCustomMaskLayers();

    /// <summary>
    /// The custom pad shape import and export use the same parameter-list interface, passed
    /// input-only, so output is written into the caller's list and not into a returned one.
    /// </summary>
    void Export_ToParameters_CustomPadShape([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Import_FromParameters_CustomPadShape([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// Init takes the same data-model primitive type as the second InitAfterCreation overload, but
    /// it occupies a different slot.
    /// </summary>
    void Init([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

    /// <summary>
    /// BeginModify and CheckBeginModify take a one-byte push flag, and CancelModify and
    /// CheckCancelModify take a one-byte pop flag, mirroring PushState and PopState above.
    /// </summary>
    void BeginModify([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);

    /// <summary>
    /// EndModify takes a pointer-sized event payload, not flags. The marshaler passes it as a bare
    /// integer and neither copies nor dereferences what it points to.
    /// </summary>
    void EndModify([global::System.Runtime.InteropServices.In] nint argEventData);

    void CancelModify([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

    /// <summary>
    /// EndCancelModify and CheckEndOrCancelModify each take two one-byte flags in the same order:
    /// finish first, then pop. Swapping the arguments still compiles, so argument order is the only
    /// guard.
    /// </summary>
    void EndCancelModify([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

    void CheckBeginModify([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);

    void CheckCancelModify([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

    void CheckEndOrCancelModify([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

    void CheckEndModify([global::System.Runtime.InteropServices.In] nint argEventData);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

    RT_PCB.TViewableObjectID GetState_ViewableObjectID();

    void SetState_Default();

    /// <summary>
    /// The location can be read or written as one point wrapper, or one axis at a time through the
    /// int getters and setters that follow, whose names use a lowercase "state".
    /// </summary>
    RT_PCB.TCoordPointWrapper GetState_Location();

    int Getstate_x();

    int Getstate_y();

    void SetState_Location([global::System.Runtime.InteropServices.In] RT_PCB.TCoordPointWrapper argLocation);

    void Setstate_x(int argx);

    void Setstate_y(int argy);

    /// <summary>
    /// The hit point arrives as two ints, and the answer is a one-byte boolean.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_StrictHitTest(int argHitX, int argHitY);

    /// <summary>
    /// The count is a signed int, so the signature alone does not exclude negative values.
    /// </summary>
    int ViolationCount();

    /// <summary>
    /// Each of these rectangle variants writes the same four ref ints in low X, low Y, high X, high
    /// Y order, so callers can share one set of variables among them.
    /// </summary>
    void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    /// <summary>
    /// Unlike the other rectangle variants, this one takes a layer and returns a one-byte boolean
    /// alongside the four ref ints.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetState_ObjectIDString();

    /// <summary>
    /// Import_FromUser_Execute has the same parameter and return type as Import_FromUser.
    /// Import_FromUser_PreProcess and Import_FromUser_PostProcess take nothing and return nothing.
    /// The graphical interface crosses as a bare COM interface pointer typed only as object.
    /// </summary>
    RT_PCB.TChangeScope Import_FromUser([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);

    void Import_FromUser_PreProcess();

    RT_PCB.TChangeScope Import_FromUser_Execute([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);

    void Import_FromUser_PostProcess();

    /// <summary>
    /// These queries take no arguments and return one-byte booleans. IsRedundent is spelled that
    /// way in the contract and must be called as written.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsHidden();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsFreePrimitive();

    void RepositionInSpatialTree();

    /// <summary>
    /// SetState_XSizeYSize returns a one-byte boolean despite its setter-style name, while
    /// SetState_LayersUsed returns nothing.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool SetState_XSizeYSize();

    void SetState_LayersUsed();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsRedundent();

    /// <summary>
    /// The primary registration pair takes no arguments. The spatial pair takes the board
    /// input-only on both register and cancel, so a caller must supply a board again when
    /// cancelling.
    /// </summary>
    void On_RegisterWithPrimaryWarehouse();

    void On_CancelPrimaryWarehouseRegistration();

    void On_RegisterWithSpatialWarehouse([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    void On_CancelSpatialWarehouseRegistration([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    /// <summary>
    /// The collection is passed by ref as an interface pointer, so the implementer may replace it
    /// with a different instance. The caller's variable can come back referring to another object,
    /// and the one-byte result is separate from that.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool FillCoordinateCollection([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

    /// <summary>
    /// The in-rectangle variants add a rectangle wrapper by value. The collection is still passed
    /// by ref and may be replaced.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool FillCoordinateCollectionInRect([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [global::System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argRect);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool FillAnchorCoordinateCollection([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool FillAnchorCoordinateCollectionInRect([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [global::System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argRect);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool FillCoordinateCollectionForHotspot([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

    /// <summary>
    /// The nearest point comes back through two ref ints, and a separate one-byte result
    /// accompanies it. ClosestAnchor_Index returns an index through one ref int instead.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);

    /// <summary>
    /// Converts an anchor index into coordinates through two ref ints. Together with
    /// ClosestAnchor_Index, a caller can go from a location to an index and then to coordinates.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);

    void HighLight();

    /// <summary>
    /// These visual and connectivity calls take no arguments and return nothing, so any failure
    /// cannot be seen through this interface.
    /// </summary>
    void ConnectivelyInValidate();

    /// <summary>
    /// Net connects and net jumpers each have separate hide and show slots, not a single call with
    /// a flag.
    /// </summary>
    void HideNetConnects();

    void ShowNetConnects();

    void HideNetJumpers();

    void ShowNetJumpers();

    /// <summary>
    /// Both parameter-driven calls take the list input-only and return a one-byte boolean, unlike
    /// Import_FromParameters, which returns nothing.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool SetState_FromParameters([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool PrepareForParametricPlacement([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// Offsets and coordinates are ints, and rotation angles are doubles. MoveByXY and FastMoveByXY
    /// have identical signatures, so the compiler will not catch one being called in place of the
    /// other.
    /// </summary>
    void FreeRotate(int argx, int argy);

    void MoveByXY(int argx, int argy);

    void FastMoveByXY(int argx, int argy);

    void MoveToXY(int argx, int argy);

    void SetState_RotateBy(double argRotationAngle);

    /// <summary>
    /// SetState_SwapToOtherSide and SetState_Mirror share a signature: an int axis and a
    /// TMirrorOperation. Here too, only the name separates them.
    /// </summary>
    void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

    void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

    void SetState_SwapLayerPairs();

    /// <summary>
    /// Takes the rotation center as two ints and the angle as a double, in that order.
    /// </summary>
    void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_DragTest(int argPntX, int argPntY);

    /// <summary>
    /// These descriptive strings are each returned as a BSTR that the native caller frees.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetState_Identifier();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetState_DescriptorString();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetState_DetailString();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetState_Handle();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool MaskIsDefinedOnLayer([global::System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argLayer);

    /// <summary>
    /// ResetIndex takes nothing. The index setters above take explicit values.
    /// </summary>
    void ResetIndex();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetState_ShortDescriptorString();

    /// <summary>
    /// The unversioned pair and the versions 4, 6 and 7 pairs all return nothing and write into or
    /// read from the caller's list.
    /// </summary>
    void Import_FromParameters([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Export_ToParameters([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Import_FromParameters_Version4([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Export_ToParameters_Version4([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Import_FromParameters_Version6([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Export_ToParameters_Version6([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Import_FromParameters_Version7([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Export_ToParameters_Version7([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// The space requirement is a signed int with no unit stated in the signature. The name is
    /// spelled as declared.
    /// </summary>
    int RequiredParamterSpace();

    /// <summary>
    /// The version 3 pair differs from the other versions: its export returns a one-byte boolean
    /// that callers can check, while its import returns nothing.
    /// </summary>
    void Import_FromParameters_Version3([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool Export_ToParameters_Version3([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// Returns a primitive interface. RevertPadTransformation takes no argument, so it cannot be
    /// told which result to revert.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);

    void RevertPadTransformation();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsRoom();

    /// <summary>
    /// Both owner-based queries take no arguments: one returns the object ID enum, and the other
    /// returns a one-byte lock flag.
    /// </summary>
    RT_PCB.TObjectId GetState_ObjectIdUseOwner();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_LockedUseOwner();

    /// <summary>
    /// Both calls take the mask layer by value. MaskExpansion returns a signed int, and
    /// HasMaskExpansion returns a one-byte boolean for the same layer.
    /// </summary>
    int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

    void NormalizeComponentRotation();

    void RemoveFromGraphicalView();

    /// <summary>
    /// These two parameterless checks cover paste and solder mask. The per-layer check above covers
    /// any mask layer.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool HasPasteMaskExpansion();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool HasSolderMaskExpansion();

    /// <summary>
    /// Fills the caller-supplied container instead of returning one. The two one-byte flags come in
    /// a fixed order: last state first, then vias-as-tracks.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetTouchingTracksArcs([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);

    /// <summary>
    /// Fills the container for a given layer and returns nothing.
    /// </summary>
    void GetTouchedPadVia([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

    void SetState_Board([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    /// <summary>
    /// The Calculated getters return signed ints for widths, entries, gaps, expansions and
    /// clearances, enums for topology and connect style, and a one-byte flag for paste mask enable.
    /// </summary>
    int GetState_Calculated_RoutingMinWidth();

    RT_PCB.TNetTopology GetState_Calculated_Topology();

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

    RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();

    /// <summary>
    /// The two conversions go in opposite directions. Expansion is returned as an int, so a round
    /// trip from percentage to expansion and back can return a percentage different from the
    /// starting one.
    /// </summary>
    int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

    double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_Selected();

    /// <summary>
    /// SetProperty_Selected and SetSelectedBitField take the same one-byte flag through different
    /// slots.
    /// </summary>
    void SetProperty_Selected([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    void SetSelectedBitField([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    /// <summary>
    /// Each flag from here on is a one-byte getter, usually followed by a Set* counterpart with the
    /// parameter name argB.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool DisplayOnHiddenLayers();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool PrimUsed();

    void SetPrimUsed([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool DRCError();

    void SetRealTimeDRCError([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool MiscFlag1();

    void SetMiscFlag1([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool MiscFlag2();

    void SetMiscFlag2([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool MiscFlag3();

    void SetMiscFlag3([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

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
    /// Tenting, paste enable, test point and assembly test point each have top and bottom flags
    /// with their own setters. The plain IsTenting has a setter of its own as well.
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
    /// IsGroup, IsSmartUnion and IsElectricalPrim have no setter here, unlike IsKeepout and the
    /// other flags around them.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsGroup();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsKeepout();

    void SetIsKeepout([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsSmartUnion();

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
    /// The In* flags cover board, polygon, component, net, coordinate, dimension and polygon
    /// unshelving, each with a one-byte setter.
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

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsElectricalPrim();

    /// <summary>
    /// Takes the required file format version as an enum by value and returns a one-byte answer.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

    uint GetHighLightColor();

    /// <summary>
    /// The logical net, component and polygon are returned as group interfaces, but the
    /// differential pair is returned as a primitive interface.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetLogicalNet();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetLogicalComponent();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetLogicalPolygon();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();

    /// <summary>
    /// The board origin comes back as two separate ints instead of a point wrapper.
    /// </summary>
    int GetBoardOriginX();

    int GetBoardOriginY();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool DrawUsingViolationColor();

    /// <summary>
    /// HandleNeeded returns a one-byte boolean. CreateHandle and DestroyHandle take nothing and
    /// return nothing, unlike the string-returning GetState_Handle above.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool HandleNeeded();

    void CreateHandle();

    void DestroyHandle();

    /// <summary>
    /// Both resets take no arguments. Unique IDs and GUIDs are reset through separate slots.
    /// </summary>
    void ResetUniqueIds();

    void ResetGuids();

    /// <summary>
    /// Parameters arrive in a fixed order: a one-byte enable flag, a 32-bit color, a float opacity,
    /// int Z and height, and three float scales. The color and opacity types match the preview
    /// OperState accessors.
    /// </summary>
    void SetState_Preview([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

    /// <summary>
    /// The list of nets is filled into the caller's container, passed input-only.
    /// </summary>
    void GatherConnectedNets([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

    /// <summary>
    /// These swaps take no arguments and return nothing.
    /// </summary>
    void SwapAssemblyTestPoint();

    void SwapFabricationTestPoint();

    void SwapTenting();

    /// <summary>
    /// Compares against a primitive interface passed input-only and returns a one-byte boolean.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsEqualTo([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool HasOwnPropertiesDialog();

    /// <summary>
    /// The forbidden layers come back as a layer-set interface pointer, and the default placement
    /// layer comes back as a layer wrapper by value.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_LayerSet GetForbiddenLayers();

    RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

    /// <summary>
    /// Both by-kind variants take the map and the board and return a one-byte boolean.
    /// TryReplaceLayerByLayer returns nothing and takes the board before the map, the opposite
    /// order, so arguments cannot be copied between these calls unchanged.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool TryReplaceLayerByKind([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool TryReplaceLayerByKindMap([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    void TryReplaceLayerByLayer([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

    /// <summary>
    /// Takes a layer by value. Nothing is returned to show whether the mode changed.
    /// </summary>
    void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

    /// <summary>
    /// Returns the geometric data-model interface, a different type from the one
    /// GetProperty_DMPrimitive returns.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

    /// <summary>
    /// Takes the pad as a primitive interface input-only and returns nothing.
    /// </summary>
    void ApplyPadSpecificProperties([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsSplitPlaneRegion();

    void SetKeepoutIfPrimOnKeepOutLayer();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    string HelpObjectIDStrings();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsData3DDefined();

    /// <summary>
    /// These shared-union and clear hooks take no arguments. ExpandPrimitive alone takes a
    /// procedure interface.
    /// </summary>
    void NewSharedUnion();

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool NeedsToProcessSharedUnion();

    void ExpandPrimitive([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

    void HandleBeforeClear();

    void HandleClear();

    /// <summary>
    /// The rule is typed as the general primitive interface, while GetRuleKind returns a TRuleKind
    /// enum. Both come from separate slots, so the interface itself does not tie them together.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetRule();

    void SetRule([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);

    RT_PCB.TRuleKind GetRuleKind();

    /// <summary>
    /// The name travels as a BSTR in both directions, with the same ownership as the other strings
    /// here.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetProperty_Name();

    void SetProperty_Name([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

    void DoCrossProbe();

    /// <summary>
    /// Highlight_IAbstractViolationImplementation has its own name and slot, separate from the
    /// parameterless HighLight above. It takes a group highlight manager input-only and a one-byte
    /// masking flag.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsCustomDrawViolation();

    void Highlight_IAbstractViolationImplementation([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argMasking);

    void MakeViolationLayerCurrent();

    /// <summary>
    /// The rule set is passed by reference and marked [In], so it is not copied by value into the
    /// call and no marshaled copy is written back.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsForAnyRuleKindInSet([global::System.Runtime.InteropServices.In] ref RT_PCB.TRuleSet argRuleKindSet);

    /// <summary>
    /// Checks a single TRuleKind by value. For a set of kinds, use IsForAnyRuleKindInSet.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);

    /// <summary>
    /// Takes one related primitive and returns a primitive interface. A null argument crosses as a
    /// null pointer.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);

    /// <summary>
    /// The three link calls each take one primitive interface input-only and return nothing, so a
    /// failed link or unlink cannot be seen through this interface.
    /// </summary>
    void ClearAndRemoveLinkFromRelatedPrimitive([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    void UnlinkPrimitive([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    void LinkToPrimitive([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    /// <summary>
    /// Writes highlight parameters into the caller's list, passed input-only, like the
    /// Export_ToParameters family.
    /// </summary>
    void FillHighlightParameters([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
}
