#pragma warning disable CS1591

namespace Dimenobj_intf;


/// <summary>
/// ComVisible exposes the interface to COM. InterfaceIsIUnknown gives it a plain IUnknown vtable
/// with no IDispatch slots, so callers bind each method by its position, not by its name. The Guid
/// is the interface ID that QueryInterface matches, so changing it stops existing native callers
/// from finding the interface. Inserting, removing or reordering any declaration below shifts every
/// later slot. Calls from the other side would then land on the wrong method with mismatched
/// arguments.
/// </summary>
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.Guid("e38d0d0d-3eda-5f9e-80ee-738eec5270cf")]
public interface IDatumDimensionImplementation : IDimensionImplementation, Datalib0_intf.IGroupImplementation,
                                                   Datalib0_intf.IPrimitiveImplementation,
                                                   ContainedObject_intf.IContainedObjectImplementation,
                                                   BaseImplementation_intf.IBaseImplementation
{
    /// <summary>
    /// The handle comes back as SysInt, which is pointer-sized: 8 bytes in a 64-bit process and 4
    /// in a 32-bit one. Storing it in an int would cut off the upper half on 64-bit.
    /// SetNativeWrapper on the next slot takes a value of the same width.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SysInt)]
    new nint GetOrCreateNativeWrapper();
    /// <summary>
    /// In makes the argument one-way, so nothing is copied back to the caller. The nint keeps its
    /// full pointer width in both directions.
    /// </summary>
    new void SetNativeWrapper([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SysInt)] nint argValue);
    /// <summary>
    /// The return type object with UnmanagedType.Interface is marshaled as an IUnknown pointer. The
    /// runtime reference-counts the COM object behind the managed reference the caller receives.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new object GetOrCreateManagedWrapper();
    /// <summary>
    /// The managed object is handed over as an IUnknown interface pointer. The callee gets a
    /// reference to the same object, not a serialized copy of it.
    /// </summary>
    new void SetManagedWrapper([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
    /// <summary>
    /// I1 sends the flag as a single byte, where zero is false and any other value is true. Without
    /// it, COM interop would marshal bool as a two-byte VARIANT_BOOL, where true is -1. A native
    /// implementation reading one byte would then see the wrong value.
    /// </summary>
    new void DoDispose([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
    /// <summary>
    /// Returns an interface pointer typed as IContainedObjectImplementation. PushSelfOnly,
    /// PushState, PopState and ClearLastState are declared further down in the same interface.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
    /// <summary>
    /// The getter returns a pointer-sized value marshaled as SysInt, so it must be kept as nint
    /// rather than converted to int.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SysInt)]
    new nint GetProperty_vQuadTreeNode();
    /// <summary>
    /// Declared without new, unlike the getter before it. It pairs with that getter, and its
    /// argument crosses as a pointer-sized SysInt.
    /// </summary>
    void SetProperty_vQuadTreeNode([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SysInt)] nint argValue);
    /// <summary>
    /// TCopyMode is passed by value with In and no MarshalAs, so the enum keeps its default integer
    /// layout. The copy comes back as an interface pointer typed as IContainedObjectImplementation.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new ContainedObject_intf.IContainedObjectImplementation Replicate([System.Runtime.InteropServices.In] RT_PCB.TCopyMode argCopyMode);
    /// <summary>
    /// Declared without new. The target object is passed in as an interface pointer, and the same
    /// TCopyMode as Replicate selects the copy mode. Nothing is returned, so any result has to be
    /// written into the target itself.
    /// </summary>
    void CopyTo([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, [System.Runtime.InteropServices.In] RT_PCB.TCopyMode argCopyMode);
    /// <summary>
    /// PushSelfOnly takes no arguments, while PushState on the next slot takes a TCopyMode. The two
    /// are therefore separate vtable entries that native code must not confuse.
    /// </summary>
    new void PushSelfOnly();
    /// <summary>
    /// The copy mode travels by value with In, so the callee cannot change the caller's variable.
    /// </summary>
    new void PushState([System.Runtime.InteropServices.In] RT_PCB.TCopyMode argCopyMode);
    /// <summary>
    /// Takes and returns nothing. Any result is only visible through other members, such as
    /// GetProperty_LastState at the top of the interface.
    /// </summary>
    new void PopState();
    /// <summary>
    /// Declared right after PopState. Like it, this is a no-argument slot whose effect shows only
    /// through other members.
    /// </summary>
    new void ClearLastState();
    /// <summary>
    /// The four ints have no MarshalAs, so they use the default four-byte integer, and ref passes
    /// each by pointer. The callee writes the rectangle corners into the caller's variables. C#
    /// makes the caller assign all four before the call, for example int lowX = 0, lowY = 0, highX
    /// = 0, highY = 0.
    /// </summary>
    new void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    /// <summary>
    /// Returns a TCoordRectWrapper by value instead of filling four ref ints like
    /// GetState_BoundingRectangle on the slot before.
    /// </summary>
    new RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
    /// <summary>
    /// This parameterless overload and the one on the next line become two consecutive vtable
    /// slots. COM has no overloading, so native code tells them apart only by position.
    /// </summary>
    new void InitAfterCreation();
    /// <summary>
    /// Declared without new. The overload takes an IPCBDM_Primitive interface pointer, the same
    /// argument type as Init further down.
    /// </summary>
    void InitAfterCreation([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
    /// <summary>
    /// The owner board comes back as an IPrimitiveImplementation interface pointer.
    /// SetInstance_OwnerBoard on the next slot takes the same type.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
    /// <summary>
    /// The board is passed in as an interface pointer. Passing null sends a null interface pointer.
    /// </summary>
    new void SetInstance_OwnerBoard([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// System.Guid is a 16-byte value type, returned by value with no MarshalAs. SetGuid on the
    /// next slot takes the same structure.
    /// </summary>
    new System.Guid GetGuid();
    /// <summary>
    /// The Guid is copied in, and In keeps it one-way.
    /// </summary>
    new void SetGuid([System.Runtime.InteropServices.In] System.Guid argGuid);
    /// <summary>
    /// The mask is a 16-bit ushort. SetBitField2 takes an 8-bit byte and SetBitField3 another
    /// ushort. The matching readers are GetBitField1, GetState_BitField2 and GetState_BitField3,
    /// further down, with the same widths.
    /// </summary>
    new void SetBitField1([System.Runtime.InteropServices.In] ushort argMask);
    /// <summary>
    /// A byte holds only the values 0 to 255. A wider mask has to be cut down by the caller before
    /// it fits this slot.
    /// </summary>
    new void SetBitField2([System.Runtime.InteropServices.In] byte argMask);
    /// <summary>
    /// Same 16-bit width as SetBitField1, so masks up to 0xFFFF fit.
    /// </summary>
    new void SetBitField3([System.Runtime.InteropServices.In] ushort argMask);
    /// <summary>
    /// The selection memory is indexed by a four-byte int, and the answer comes back as a one-byte
    /// boolean through I1.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetProperty_InSelectionMemory([System.Runtime.InteropServices.In] int argMemoryIndex);
    /// <summary>
    /// Takes the same int index as the getter above, plus the flag as a one-byte boolean.
    /// </summary>
    new void SetProperty_InSelectionMemory([System.Runtime.InteropServices.In] int argMemoryIndex, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// IsPreRoute getter and setter, both using one-byte I1 booleans.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetProperty_IsPreRoute();
    new void SetProperty_IsPreRoute([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Both DanglingEnd getters come first and both setters follow. The native vtable uses this
    /// exact order, not getter-setter pairs.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetProperty_DanglingEnd1();
    /// <summary>
    /// Second of the two getters. Its setter is two slots later.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetProperty_DanglingEnd2();
    /// <summary>
    /// The setters for ends 1 and 2 sit side by side. Each takes a one-byte boolean.
    /// </summary>
    new void SetProperty_DanglingEnd1([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    new void SetProperty_DanglingEnd2([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Dashed and hatched hollow-draw flags each have a one-byte I1 getter and setter, declared in
    /// alternating order.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetProperty_ForceHollowDashedDraw();
    new void SetProperty_ForceHollowDashedDraw([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Hatched counterpart of the dashed flag above. It has the same marshaling.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetProperty_ForceHollowHatchedDraw();
    new void SetProperty_ForceHollowHatchedDraw([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Only a getter is declared for WasInBoard in this interface, so callers through this
    /// interface cannot set it.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetProperty_WasInBoard();
    /// <summary>
    /// InBackground has a getter and a setter, both one-byte booleans.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetProperty_InBackground();
    new void SetProperty_InBackground([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The layer kind map crosses as an IMechanicalLayerKindMap interface pointer, so the caller
    /// and the callee share the same map object.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
    /// <summary>
    /// Takes the map as an interface pointer. Later changes to that object would be seen through
    /// the same reference.
    /// </summary>
    new void SetState_LayerKindMap([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
    /// <summary>
    /// Reader for SetBitField1. It returns a 16-bit ushort, matching the setter's mask width.
    /// </summary>
    new ushort GetBitField1();
    /// <summary>
    /// Returns a byte, matching SetBitField2, and is named with the GetState_ prefix unlike
    /// GetBitField1.
    /// </summary>
    new byte GetState_BitField2();
    new ushort GetState_BitField3();
    /// <summary>
    /// IndexForSave is a four-byte int, and SetState_IndexForSave takes the same type a few slots
    /// down.
    /// </summary>
    new int GetState_IndexForSave();
    /// <summary>
    /// The DRC-check flag is read as a one-byte boolean. Its setter is SetState_InDRCCheck.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetState_InDRCCheck();
    /// <summary>
    /// LocalUniqueID is an unsigned 32-bit value with a getter only here. Values range from 0 to
    /// 4294967295.
    /// </summary>
    new uint GetState_LocalUniqueID();
    /// <summary>
    /// vIndex and vTag are 16-bit ushorts, and their setters take the same width. A C# caller
    /// holding an int has to cast it. Under an unchecked cast, 70000 wraps to 70000 - 65536 = 4464.
    /// </summary>
    new ushort GetState_vIndex();
    new ushort GetState_vTag();
    /// <summary>
    /// The setters follow the getters in a different order: IndexForSave, vIndex, vTag, then
    /// InDRCCheck.
    /// </summary>
    new void SetState_IndexForSave([System.Runtime.InteropServices.In] int argValue);
    new void SetState_vIndex([System.Runtime.InteropServices.In] ushort argValue);
    new void SetState_vTag([System.Runtime.InteropServices.In] ushort argValue);
    new void SetState_InDRCCheck([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The Direct mask members come in four get-set pairs: paste mode, paste manual expansion,
    /// solder mode and solder manual expansion. The enum modes pass by value, and the expansions as
    /// four-byte ints.
    /// </summary>
    new RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
    new void SetState_PasteMaskExpansionModeDirect([System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);
    new int GetState_PasteMaskManualExpansionDirect();
    new void SetState_PasteMaskManualExpansionDirect([System.Runtime.InteropServices.In] int argValue);
    /// <summary>
    /// Solder counterpart of the paste pair above. It uses the same TMaskExpansionMode enum.
    /// </summary>
    new RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
    new void SetState_SolderMaskExpansionModeDirect([System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);
    /// <summary>
    /// The manual solder expansion is a plain int with no MarshalAs, so it uses the default
    /// four-byte layout.
    /// </summary>
    new int GetState_SolderMaskManualExpansionDirect();
    new void SetState_SolderMaskManualExpansionDirect([System.Runtime.InteropServices.In] int argValue);
    /// <summary>
    /// Returns the data-model primitive as an IPCBDM_Primitive interface pointer, the same type
    /// that Init and the second InitAfterCreation take.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
    /// <summary>
    /// The non-Direct mask members are separate slots from the Direct ones above. All six getters
    /// are declared first and then all six setters, in matching order.
    /// </summary>
    new int GetState_PasteMaskExpansion();
    new int GetState_PasteMaskManualExpansion();
    new RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
    new int GetState_SolderMaskExpansion();
    new int GetState_SolderMaskManualExpansion();
    new RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
    /// <summary>
    /// The six setters repeat the order of the six getters: paste expansion, paste manual, paste
    /// mode, solder expansion, solder manual, solder mode.
    /// </summary>
    new void SetState_PasteMaskExpansion([System.Runtime.InteropServices.In] int argValue);
    new void SetState_PasteMaskManualExpansion([System.Runtime.InteropServices.In] int argValue);
    new void SetState_PasteMaskExpansionMode([System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);
    new void SetState_SolderMaskExpansion([System.Runtime.InteropServices.In] int argValue);
    new void SetState_SolderMaskManualExpansion([System.Runtime.InteropServices.In] int argValue);
    new void SetState_SolderMaskExpansionMode([System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);
    /// <summary>
    /// Seven enabled-flag getters follow: the plain one, _Direct, and the vNet, vPolygon,
    /// vComponent, vCoordinate and vDimension variants. Each returns a one-byte boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetProperty_Enabled();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetProperty_Enabled_Direct();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetProperty_Enabled_vNet();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetProperty_Enabled_vPolygon();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetProperty_Enabled_vComponent();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetProperty_Enabled_vCoordinate();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetProperty_Enabled_vDimension();
    /// <summary>
    /// The seven setters follow in the same order as the seven getters above, each taking a
    /// one-byte boolean.
    /// </summary>
    new void SetProperty_Enabled([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    new void SetProperty_Enabled_Direct([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    new void SetProperty_Enabled_vNet([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    new void SetProperty_Enabled_vPolygon([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    new void SetProperty_Enabled_vComponent([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    new void SetProperty_Enabled_vCoordinate([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    new void SetProperty_Enabled_vDimension([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// DynamicDraw uses the Get_/Set_ prefix rather than GetProperty_. The value is still a
    /// one-byte boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool Get_DynamicDraw();
    new void Set_DynamicDraw([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The string comes back as a BSTR, a length-prefixed UTF-16 string that the marshaler turns
    /// into a .NET string and frees.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    new string GetProperty_UniqueID();
    /// <summary>
    /// The marshaler allocates a BSTR copy of the string for the call. A null string is passed as a
    /// null BSTR.
    /// </summary>
    new void SetProperty_UniqueID([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// DrawAsPreview uses the Get_/Set_ form with one-byte booleans.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool Get_DrawAsPreview();
    new void Set_DrawAsPreview([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The propagation delay is an eight-byte double in both directions, with no MarshalAs needed.
    /// </summary>
    new double GetState_PropagationDelay();
    new void SetState_PropagationDelay([System.Runtime.InteropServices.In] double argValue);
    /// <summary>
    /// Only a getter is declared for IsEmbeddedComponentCavity.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetState_IsEmbeddedComponentCavity();
    /// <summary>
    /// The pad owner is exchanged as an IPrimitiveImplementation interface pointer in both
    /// directions.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
    new void SetState_PadOwner([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// TObjectId is returned by value with no MarshalAs, so it keeps the default layout of its
    /// type.
    /// </summary>
    new RT_PCB.TObjectId GetInstance_ObjectID();
    /// <summary>
    /// The redraw-queue flag has a one-byte getter and setter.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetQueuedForRedraw();
    new void SetQueuedForRedraw([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The layer crosses as a TV7_LayerWrapper value in both the getter and the setter.
    /// </summary>
    new RT_PCB.TV7_LayerWrapper GetInstance_Layer();
    new void SetInstance_Layer([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argValue);
    /// <summary>
    /// GetIsModified has no setter in this interface.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetIsModified();
    /// <summary>
    /// U4 fixes the color as an unsigned 32-bit value, the same width as uint.
    /// DrawUsingViolationColor and GetHighLightColor are declared further down.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
    new uint GetDRCErrorColor();
    /// <summary>
    /// Returns a TDRCState value, separate from the boolean DRCError and the color getter before
    /// it.
    /// </summary>
    new RT_PCB.TDRCState GetDRCState();
    /// <summary>
    /// The paste-mask members that follow come in get-set pairs: Enabled, ManualEnabled,
    /// UsePercent, Percent, ManualUsePercent and ManualPercent. The flags are one-byte booleans and
    /// the percentages are doubles.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetState_PasteMaskEnabled();
    new void SetState_PasteMaskEnabled([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetState_PasteMaskManualEnabled();
    new void SetState_PasteMaskManualEnabled([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetState_PasteMaskUsePercent();
    new void SetState_PasteMaskUsePercent([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The percentage is a double, while the expansion getters and setters use ints.
    /// GetState_MaskExpansionFromPercentageOnLayer, further down, takes a double and returns an
    /// int.
    /// </summary>
    new double GetState_PasteMaskPercent();
    new void SetState_PasteMaskPercent([System.Runtime.InteropServices.In] double argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetState_PasteMaskManualUsePercent();
    new void SetState_PasteMaskManualUsePercent([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    new double GetState_PasteMaskManualPercent();
    new void SetState_PasteMaskManualPercent([System.Runtime.InteropServices.In] double argValue);
    /// <summary>
    /// The OperState_ members follow, again as getter-setter pairs. IsModifying is a one-byte
    /// boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetOperState_IsModifying();
    new void SetOperState_IsModifying([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The selection-memory flags fit in one byte, so eight bits at most. This getter and setter
    /// move the whole byte at once, while the In/Set SelectionMemory pair near the top takes an int
    /// index.
    /// </summary>
    new byte GetOperState_SelectionMemoryFlags();
    new void SetOperState_SelectionMemoryFlags([System.Runtime.InteropServices.In] byte argValue);
    /// <summary>
    /// Back- and forward-connected primitives are exchanged as IPrimitiveImplementation interface
    /// pointers.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
    new void SetOperState_BackConnectedPrim([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
    new void SetOperState_ForwardConnectedPrim([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// The connective node is a pointer-sized SysInt, like the native wrapper and quad tree node
    /// handles.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SysInt)]
    new nint GetOperState_ConnectiveNode();
    new void SetOperState_ConnectiveNode([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SysInt)] nint argValue);
    /// <summary>
    /// The preview color is an unsigned 32-bit U4 and the opacity that follows is a four-byte
    /// float. SetState_Preview further down takes both in the same types.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
    new uint GetOperState_PreviewColor();
    new void SetOperState_PreviewColor([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] uint argValue);
    /// <summary>
    /// Opacity uses a single-precision float, not a double.
    /// </summary>
    new float GetOperState_PreviewOpacity();
    new void SetOperState_PreviewOpacity([System.Runtime.InteropServices.In] float argValue);
    /// <summary>
    /// The owning groups vPolygon, vComponent, vCoordinate, vDimension and vLibComponent are all
    /// exchanged as IGroupImplementation interface pointers. vNet follows later, after the V-list
    /// members.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
    new void SetOperState_vPolygon([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vComponent();
    new void SetOperState_vComponent([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
    new void SetOperState_vCoordinate([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vDimension();
    new void SetOperState_vDimension([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
    new void SetOperState_vLibComponent([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    /// <summary>
    /// The FPGA pin is a pointer-sized SysInt, so it must keep its nint width.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SysInt)]
    new nint GetOperState_FFPGAPin();
    new void SetOperState_FFPGAPin([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SysInt)] nint argValue);
    /// <summary>
    /// SubPolyIndex is a plain four-byte int.
    /// </summary>
    new int GetOperState_SubPolyIndex();
    new void SetOperState_SubPolyIndex([System.Runtime.InteropServices.In] int argValue);
    /// <summary>
    /// The deletion, touch and creation timestamps are unsigned 32-bit U4 values. The largest is
    /// 4294967295, and adding 1 to it in unchecked C# arithmetic gives 0.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
    new uint GetOperState_DeletionTimestamp();
    new void SetOperState_DeletionTimestamp([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] uint argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
    new uint GetOperState_TouchTimestamp();
    new void SetOperState_TouchTimestamp([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] uint argValue);
    /// <summary>
    /// The violations container crosses as an IContainerImplementation interface pointer, so the
    /// caller and the callee work on the same container object.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
    new void SetOperState_Violations([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
    /// <summary>
    /// The shared union is exchanged as an IPCB_SharedUnion interface pointer, and its owner on the
    /// next pair as IPrimitiveImplementation.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
    new void SetOperState_vSharedUnion([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
    new void SetOperState_SharedUnionOwner([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// VNext, VPrev and VTail are read first, then 3DData, then the three V setters. The 3DData
    /// getter sits between them in the vtable and has no setter here.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
    /// <summary>
    /// Returns an I3DDataImplementation interface pointer. IsData3DDefined, further down, is a
    /// separate boolean slot.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
    /// <summary>
    /// The three setters take IPrimitiveImplementation pointers, in the order Next, Prev, Tail.
    /// </summary>
    new void SetProperty_VNext([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    new void SetProperty_VPrev([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    new void SetProperty_VTail([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// vNet comes after the V-list members, apart from the other owning-group accessors, but uses
    /// the same IGroupImplementation type.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vNet();
    new void SetOperState_vNet([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    /// <summary>
    /// UnionIndex is a four-byte int. SetUnionIndexForAll, in the group section further down, is a
    /// separate no-argument slot.
    /// </summary>
    new int GetOperState_UnionIndex();
    new void SetOperState_UnionIndex([System.Runtime.InteropServices.In] int argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
    new uint GetOperState_CreationTimestamp();
    new void SetOperState_CreationTimestamp([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] uint argValue);
    /// <summary>
    /// The keepout restrictions travel as a TKeepoutRestrictionsSet value. Get_KeepoutEnabled, on
    /// the next slot, has no setter.
    /// </summary>
    new RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
    new void SetProperty_KeepoutRestrictions([System.Runtime.InteropServices.In] RT_PCB.TKeepoutRestrictionsSet argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool Get_KeepoutEnabled();
    /// <summary>
    /// Stores a boolean result under an int expression index.
    /// </summary>
    new void ExpressionResults_Set([System.Runtime.InteropServices.In] int argExpressionIndex, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);
    /// <summary>
    /// Two booleans come back. One is the one-byte return value. The other is the out parameter,
    /// marked Out only, so the caller's prior value is never sent to the callee.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool ExpressionResults_Get([System.Runtime.InteropServices.In] int argExpressionIndex, [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool argExpressionResult);
    /// <summary>
    /// Clear returns a one-byte boolean instead of void, unlike Set.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool ExpressionResults_Clear();
    new void SwapLayerPairsForCustomMaskLayers();
    /// <summary>
    /// The export and import of the custom pad shape both take an IParameterList interface pointer
    /// with In. The callee fills or reads the same list object rather than returning a new one.
    /// </summary>
    new void Export_ToParameters_CustomPadShape([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void Import_FromParameters_CustomPadShape([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// Init takes the same IPCBDM_Primitive argument as the second InitAfterCreation overload, but
    /// it is a different slot.
    /// </summary>
    new void Init([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
    /// <summary>
    /// BeginModify, EndModify, CancelModify and EndCancelModify are declared without new. Each
    /// takes a one-byte flag except EndModify, which takes a pointer-sized event-data value.
    /// </summary>
    void BeginModify([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
    /// <summary>
    /// The event data is a SysInt, so any pointer passed here keeps its full width on 64-bit.
    /// </summary>
    void EndModify([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SysInt)] nint argEventData);
    void CancelModify([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
    /// <summary>
    /// Takes two one-byte flags, one for finish and one for pop-state, in that order.
    /// </summary>
    void EndCancelModify([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
    /// <summary>
    /// The Check variants carry new and mirror the four modify slots above. CheckEndOrCancelModify
    /// takes its two flags in the same order as EndCancelModify.
    /// </summary>
    new void CheckBeginModify([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
    new void CheckCancelModify([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
    new void CheckEndOrCancelModify([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
    /// <summary>
    /// Like EndModify, the event data is a pointer-sized SysInt.
    /// </summary>
    new void CheckEndModify([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SysInt)] nint argEventData);
    /// <summary>
    /// Takes the same TCopyMode as Replicate but returns the copy as IPrimitiveImplementation, not
    /// IContainedObjectImplementation.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation([System.Runtime.InteropServices.In] RT_PCB.TCopyMode argCopyMode);
    /// <summary>
    /// TViewableObjectID is returned by value.
    /// </summary>
    new RT_PCB.TViewableObjectID GetState_ViewableObjectID();
    /// <summary>
    /// SetState_Default takes no arguments.
    /// </summary>
    new void SetState_Default();
    /// <summary>
    /// The location is read either as one TCoordPointWrapper or as separate I4 x and y. Those
    /// coordinates use the Getstate_ spelling, which is a different slot from GetProperty_x in the
    /// group section.
    /// </summary>
    new RT_PCB.TCoordPointWrapper GetState_Location();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int Getstate_x();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int Getstate_y();
    /// <summary>
    /// The location can be set whole through this wrapper, or one axis at a time with Setstate_x
    /// and Setstate_y.
    /// </summary>
    new void SetState_Location([System.Runtime.InteropServices.In] RT_PCB.TCoordPointWrapper argLocation);
    new void Setstate_x([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argx);
    new void Setstate_y([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argy);
    /// <summary>
    /// Hit-test coordinates are four-byte I4 ints, and the result is a one-byte boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetState_StrictHitTest([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argHitX, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argHitY);
    /// <summary>
    /// Returns the count as a four-byte int.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int ViolationCount();
    /// <summary>
    /// These five variants, for jumping, selection, children, painting and solder mask, share the
    /// ref int layout of GetState_BoundingRectangle. The callee writes the low and high corners
    /// into the caller's variables.
    /// </summary>
    new void GetState_BoundingRectangle_ForJumping([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowY, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighY);
    new void GetState_BoundingRectangleForSelection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowY, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighY);
    new void GetState_BoundingRectangleChildren([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowY, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighY);
    new void GetState_BoundingRectangleForPainting([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowY, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighY);
    new void GetState_BoundingRectangleWithSolderMask([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowY, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighY);
    /// <summary>
    /// Unlike the other rectangle getters, this one takes a layer and returns a one-byte boolean in
    /// addition to writing the four corners.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetState_BoundingRectangle_OnLayer([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argLowY, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHighY);
    /// <summary>
    /// The ID string comes back as a marshaled BSTR.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    new string GetState_ObjectIDString();
    /// <summary>
    /// Import_FromUser and Import_FromUser_Execute have the same signature. Each takes an object
    /// marshaled as an interface pointer and returns TChangeScope. PreProcess and PostProcess take
    /// nothing.
    /// </summary>
    new RT_PCB.TChangeScope Import_FromUser([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
    new void Import_FromUser_PreProcess();
    new RT_PCB.TChangeScope Import_FromUser_Execute([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
    new void Import_FromUser_PostProcess();
    /// <summary>
    /// IsHidden and IsFreePrimitive are read-only one-byte booleans.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool IsHidden();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool IsFreePrimitive();
    /// <summary>
    /// RepositionInSpatialTree takes no arguments.
    /// </summary>
    new void RepositionInSpatialTree();
    /// <summary>
    /// SetState_XSizeYSize returns a one-byte boolean even though it is named as a setter.
    /// FastSetState_XSizeYSize, in the group section, has the same shape.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool SetState_XSizeYSize();
    new void SetState_LayersUsed();
    /// <summary>
    /// IsRedundent returns a one-byte boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool IsRedundent();
    /// <summary>
    /// Registration with the primary warehouse takes no arguments. The spatial warehouse pair takes
    /// the board as an IPrimitiveImplementation pointer.
    /// </summary>
    new void On_RegisterWithPrimaryWarehouse();
    new void On_CancelPrimaryWarehouseRegistration();
    new void On_RegisterWithSpatialWarehouse([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    new void On_CancelSpatialWarehouseRegistration([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    /// <summary>
    /// The ref interface argument lets the callee replace the caller's coordinates object as well
    /// as fill it. The one-byte return reports an outcome separate from that argument.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool FillCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    /// <summary>
    /// Same as FillCoordinateCollection plus a TCoordRectWrapper passed in by value.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool FillCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argRect);
    /// <summary>
    /// The anchor variants follow the same pattern: a ref coordinates interface, and in the second
    /// form a rectangle.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool FillAnchorCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool FillAnchorCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argRect);
    /// <summary>
    /// The hotspot variant has no rectangle argument.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool FillCoordinateCollectionForHotspot([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    /// <summary>
    /// The query point goes in as two I4 ints. The hotspot comes back through two ref ints marked
    /// both In and Out, so their values cross in both directions.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool ClosestHotSpot([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argLocX, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argLocY, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHotSpotX, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argHotSpotY);
    /// <summary>
    /// Same In/Out ref layout as ClosestHotSpot, returning anchor coordinates.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool ClosestAnchor_Coord([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argLocX, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argLocY, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argAnchorX, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argAnchorY);
    /// <summary>
    /// Returns an anchor index through a single In/Out ref int. AnchorIndexToCoord, on the next
    /// slot, takes such an index and yields x and y.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool ClosestAnchor_Index([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argLocX, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argLocY, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argAnchorIndex);
    /// <summary>
    /// The index goes in as I4, and the coordinates come back through In/Out ref ints.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool AnchorIndexToCoord([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argAnchorIndex, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argAnchorX, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argAnchorY);
    /// <summary>
    /// HighLight, ConnectivelyInValidate and the show and hide net-connect and jumper calls take no
    /// arguments.
    /// </summary>
    new void HighLight();
    new void ConnectivelyInValidate();
    new void HideNetConnects();
    new void ShowNetConnects();
    new void HideNetJumpers();
    new void ShowNetJumpers();
    /// <summary>
    /// Both slots take an IParameterList and return a one-byte boolean, unlike
    /// Import_FromParameters, which returns nothing.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool SetState_FromParameters([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool PrepareForParametricPlacement([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// FreeRotate, MoveByXY, FastMoveByXY and MoveToXY each take two four-byte ints.
    /// </summary>
    new void FreeRotate([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argx, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argy);
    new void MoveByXY([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argx, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argy);
    new void FastMoveByXY([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argx, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argy);
    new void MoveToXY([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argx, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argy);
    /// <summary>
    /// The rotation angle is an eight-byte double.
    /// </summary>
    new void SetState_RotateBy([System.Runtime.InteropServices.In] double argRotationAngle);
    /// <summary>
    /// SwapToOtherSide and Mirror both take an I4 axis and a TMirrorOperation.
    /// </summary>
    new void SetState_SwapToOtherSide([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argAxis, [System.Runtime.InteropServices.In] RT_PCB.TMirrorOperation argMirrorOperation);
    new void SetState_Mirror([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argAxis, [System.Runtime.InteropServices.In] RT_PCB.TMirrorOperation argMirrorOperation);
    /// <summary>
    /// SetState_SwapLayerPairs takes no arguments.
    /// </summary>
    new void SetState_SwapLayerPairs();
    /// <summary>
    /// Rotates about a given point: two I4 coordinates and a double angle.
    /// </summary>
    new void SetState_RotateAroundXY([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argx, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argy, [System.Runtime.InteropServices.In] double argRotationAngle);
    /// <summary>
    /// The drag test takes two I4 coordinates and returns a one-byte boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetState_DragTest([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argPntX, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argPntY);
    /// <summary>
    /// The identifier, descriptor, detail and handle strings each come back as a BSTR.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    new string GetState_Identifier();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    new string GetState_DescriptorString();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    new string GetState_DetailString();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    new string GetState_Handle();
    /// <summary>
    /// Takes a layer by value and returns a one-byte boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool MaskIsDefinedOnLayer([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argLayer);
    /// <summary>
    /// ResetIndex takes no arguments.
    /// </summary>
    new void ResetIndex();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    new string GetState_ShortDescriptorString();
    /// <summary>
    /// Plain Import and Export come first, then versions 4, 6 and 7, then RequiredParamterSpace,
    /// then version 3. Each takes an IParameterList.
    /// </summary>
    new void Import_FromParameters([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void Export_ToParameters([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void Import_FromParameters_Version4([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void Export_ToParameters_Version4([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void Import_FromParameters_Version6([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void Export_ToParameters_Version6([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void Import_FromParameters_Version7([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void Export_ToParameters_Version7([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// Returns the space as a default four-byte int.
    /// </summary>
    new int RequiredParamterSpace();
    /// <summary>
    /// Version 3 breaks the pattern: its export returns a one-byte boolean, while the other exports
    /// return nothing.
    /// </summary>
    new void Import_FromParameters_Version3([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool Export_ToParameters_Version3([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// The flag is a one-byte boolean, and the result is an IPrimitiveImplementation interface
    /// pointer. RevertPadTransformation on the next slot takes nothing.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);
    new void RevertPadTransformation();
    /// <summary>
    /// IsRoom returns a one-byte boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool IsRoom();
    /// <summary>
    /// The object ID and locked state are read as TObjectId and a one-byte boolean.
    /// </summary>
    new RT_PCB.TObjectId GetState_ObjectIdUseOwner();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetState_LockedUseOwner();
    /// <summary>
    /// Returns a four-byte int for the given mask layer. HasMaskExpansion on the next slot takes
    /// the same layer and returns a boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int MaskExpansion([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argMaskLayer);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool HasMaskExpansion([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argMaskLayer);
    /// <summary>
    /// NormalizeComponentRotation and RemoveFromGraphicalView take no arguments.
    /// </summary>
    new void NormalizeComponentRotation();
    new void RemoveFromGraphicalView();
    /// <summary>
    /// Paste and solder variants of the has-expansion test take no layer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool HasPasteMaskExpansion();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool HasSolderMaskExpansion();
    /// <summary>
    /// The container is passed with In, so the caller's reference is not replaced, but the callee
    /// can still change the container object it points to. The two trailing flags are one-byte
    /// booleans.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetTouchingTracksArcs([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);
    /// <summary>
    /// Takes a container and a layer. It returns nothing, so any result would be left in the
    /// container.
    /// </summary>
    new void GetTouchedPadVia([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, [System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argLayer);
    /// <summary>
    /// The board is passed as an IPrimitiveImplementation pointer.
    /// </summary>
    new void SetState_Board([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    /// <summary>
    /// The calculated values are read-only here. Most are four-byte ints, with TNetTopology, a
    /// one-byte PasteMaskEnabled and TPlaneConnectStyle in between.
    /// </summary>
    new int GetState_Calculated_RoutingMinWidth();
    new RT_PCB.TNetTopology GetState_Calculated_Topology();
    new int GetState_Calculated_RoutingViaWidth();
    new int GetState_Calculated_ReliefConductorWidth();
    new int GetState_Calculated_ReliefEntries();
    new int GetState_Calculated_ReliefAirGap();
    new int GetState_Calculated_PasteMaskExpansion();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetState_Calculated_PasteMaskEnabled();
    new int GetState_Calculated_SolderMaskExpansion();
    new int GetState_Calculated_PowerPlaneClearance();
    new int GetState_Calculated_PowerPlaneReliefExpansion();
    new RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
    /// <summary>
    /// The two conversions run in opposite directions: layer plus double percentage gives an int
    /// expansion, and layer plus int expansion gives a double percentage.
    /// </summary>
    new int GetState_MaskExpansionFromPercentageOnLayer([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argLayer, [System.Runtime.InteropServices.In] double argMaskPercentage);
    new double GetState_MaskPercentageFromExpansionOnLayer([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argLayer, [System.Runtime.InteropServices.In] int argMaskExpansion);
    /// <summary>
    /// Selected has a getter, a setter and a separate SetSelectedBitField slot, each using a
    /// one-byte boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetProperty_Selected();
    new void SetProperty_Selected([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    new void SetSelectedBitField([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    /// <summary>
    /// DisplayOnHiddenLayers returns a one-byte boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool DisplayOnHiddenLayers();
    /// <summary>
    /// The flag members from here to SetInPolygonUnshelving come as a getter followed by its
    /// setter. Each setter takes a one-byte argB.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool PrimUsed();
    new void SetPrimUsed([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    /// <summary>
    /// The getter is DRCError but the setter is named SetRealTimeDRCError.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool DRCError();
    new void SetRealTimeDRCError([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    /// <summary>
    /// Three numbered misc flags, each with a getter and setter.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool MiscFlag1();
    new void SetMiscFlag1([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool MiscFlag2();
    new void SetMiscFlag2([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool MiscFlag3();
    new void SetMiscFlag3([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    /// <summary>
    /// EnableDraw and Moveable follow the getter-then-setter pattern.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool EnableDraw();
    new void SetEnableDraw([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool Moveable();
    new void SetMoveable([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    /// <summary>
    /// The getter here uses the Get prefix, unlike its neighbors.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetUserRouted();
    new void SetUserRouted([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    /// <summary>
    /// TearDrop and tenting flags follow.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool TearDrop();
    new void SetTearDrop([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool IsTenting();
    new void SetIsTenting([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    /// <summary>
    /// Top and bottom tenting are separate slots from IsTenting. SwapTenting, further down, takes
    /// no arguments.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool IsTenting_Top();
    new void SetIsTenting_Top([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool IsTenting_Bottom();
    new void SetIsTenting_Bottom([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    /// <summary>
    /// Paste-enabled flags for top and bottom.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool IsPasteEnabled_Top();
    new void SetIsPasteEnabled_Top([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool IsPasteEnabled_Bottom();
    new void SetIsPasteEnabled_Bottom([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    /// <summary>
    /// Fabrication and assembly test-point flags, top and bottom. SwapFabricationTestPoint and
    /// SwapAssemblyTestPoint appear later with no arguments.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool IsTestPoint_Top();
    new void SetIsTestPoint_Top([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool IsTestPoint_Bottom();
    new void SetIsTestPoint_Bottom([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool IsAssyTestPoint_Top();
    new void SetIsAssyTestPoint_Top([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool IsAssyTestPoint_Bottom();
    new void SetIsAssyTestPoint_Bottom([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    /// <summary>
    /// IsGroup has a getter only. IsKeepout on the next slot has both.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool IsGroup();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool IsKeepout();
    new void SetIsKeepout([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    /// <summary>
    /// IsSmartUnion is read-only.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool IsSmartUnion();
    /// <summary>
    /// AllowGlobalEdit, PolygonOutline and TempLocked each have a getter and setter.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool AllowGlobalEdit();
    new void SetAllowGlobalEdit([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool PolygonOutline();
    new void SetPolygonOutline([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool TempLocked();
    new void SetTempLocked([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    /// <summary>
    /// The In-membership flags (Board, Polygon, Component, Net, Coordinate, Dimension,
    /// PolygonUnshelving) each have a getter and setter.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool InBoard();
    new void SetInBoard([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool InPolygon();
    new void SetInPolygon([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool InComponent();
    new void SetInComponent([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool InNet();
    new void SetInNet([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool InCoordinate();
    new void SetInCoordinate([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool InDimension();
    new void SetInDimension([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool InPolygonUnshelving();
    new void SetInPolygonUnshelving([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
    /// <summary>
    /// IsElectricalPrim is read-only.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool IsElectricalPrim();
    /// <summary>
    /// Takes the required file format version by value and returns a one-byte boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool IsSaveable([System.Runtime.InteropServices.In] RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
    /// <summary>
    /// The highlight color is an unsigned 32-bit U4.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
    new uint GetHighLightColor();
    /// <summary>
    /// The logical net, component and polygon come back as IGroupImplementation. The differential
    /// pair comes back as IPrimitiveImplementation.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetLogicalNet();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetLogicalComponent();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetLogicalPolygon();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
    /// <summary>
    /// The board origin is read as two I4 ints.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetBoardOriginX();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetBoardOriginY();
    /// <summary>
    /// DrawUsingViolationColor and HandleNeeded return one-byte booleans.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool DrawUsingViolationColor();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool HandleNeeded();
    /// <summary>
    /// CreateHandle, DestroyHandle, ResetUniqueIds and ResetGuids take no arguments.
    /// </summary>
    new void CreateHandle();
    new void DestroyHandle();
    new void ResetUniqueIds();
    new void ResetGuids();
    /// <summary>
    /// Eight arguments in fixed order: a one-byte enable flag, a U4 color, a float opacity, I4 z
    /// and height, and three float scale factors. A native implementation has to read them in
    /// exactly this layout.
    /// </summary>
    new void SetState_Preview([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] uint argColor, [System.Runtime.InteropServices.In] float argOpacity, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argZ, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argHeight, [System.Runtime.InteropServices.In] float argSX, [System.Runtime.InteropServices.In] float argSY, [System.Runtime.InteropServices.In] float argSZ);
    /// <summary>
    /// The net list container is passed In, so the callee can change the container it refers to but
    /// cannot replace the reference.
    /// </summary>
    new void GatherConnectedNets([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
    /// <summary>
    /// The three swap calls take no arguments.
    /// </summary>
    new void SwapAssemblyTestPoint();
    new void SwapFabricationTestPoint();
    new void SwapTenting();
    /// <summary>
    /// Compares against another primitive passed as an interface pointer and returns a one-byte
    /// boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool IsEqualTo([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    /// <summary>
    /// HasOwnPropertiesDialog returns a one-byte boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool HasOwnPropertiesDialog();
    /// <summary>
    /// The forbidden layers come back as an IPCB_LayerSet interface pointer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new RT_PCB.IPCB_LayerSet GetForbiddenLayers();
    /// <summary>
    /// Returns a layer by value.
    /// </summary>
    new RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
    /// <summary>
    /// Takes a layer kind map, a kind and a board, and returns a one-byte boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool TryReplaceLayerByKind([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [System.Runtime.InteropServices.In] RT_PCB.TMechanicalLayerKind argKind, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    /// <summary>
    /// Same as TryReplaceLayerByKind without the kind argument.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool TryReplaceLayerByKindMap([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    /// <summary>
    /// Returns nothing, and takes the board before the map, the reverse of the two slots above.
    /// </summary>
    new void TryReplaceLayerByLayer([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
    /// <summary>
    /// Takes a layer by value.
    /// </summary>
    new void SwitchOnManualExpansionMode([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argLayer);
    /// <summary>
    /// Returns an IPCBDM_GeometricPrimitive, a different interface type from the IPCBDM_Primitive
    /// returned by GetProperty_DMPrimitive.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
    /// <summary>
    /// Takes a TKeepoutRestrictionsSet by value and returns a one-byte boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool InKeepoutRestriction([System.Runtime.InteropServices.In] RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
    /// <summary>
    /// The pad is passed as an IPrimitiveImplementation pointer.
    /// </summary>
    new void ApplyPadSpecificProperties([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
    /// <summary>
    /// IsSplitPlaneRegion returns a one-byte boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool IsSplitPlaneRegion();
    /// <summary>
    /// SetKeepoutIfPrimOnKeepOutLayer takes no arguments.
    /// </summary>
    new void SetKeepoutIfPrimOnKeepOutLayer();
    /// <summary>
    /// The string comes back as a BSTR.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    new string HelpObjectIDStrings();
    /// <summary>
    /// IsData3DDefined returns a one-byte boolean, separate from GetProperty_3DData.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool IsData3DDefined();
    /// <summary>
    /// NewSharedUnion takes no arguments. NeedsToProcessSharedUnion on the next slot returns a
    /// boolean.
    /// </summary>
    new void NewSharedUnion();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool NeedsToProcessSharedUnion();
    /// <summary>
    /// Takes an IProcPrimitive interface pointer.
    /// </summary>
    new void ExpandPrimitive([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
    /// <summary>
    /// HandleBeforeClear and HandleClear take no arguments and are declared in that order.
    /// </summary>
    new void HandleBeforeClear();
    new void HandleClear();
    /// <summary>
    /// From here to GetProperty_Container the members have no new modifier, as with the other
    /// additions noted earlier. x and y are I4 get-set pairs, separate slots from Getstate_x and
    /// Getstate_y.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    int GetProperty_x();
    void SetProperty_x([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    int GetProperty_y();
    void SetProperty_y([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    /// <summary>
    /// lx, ly, hx and hy are four I4 get-set pairs, declared in that order.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    int GetProperty_lx();
    void SetProperty_lx([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    int GetProperty_ly();
    void SetProperty_ly([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    int GetProperty_hx();
    void SetProperty_hx([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    int GetProperty_hy();
    void SetProperty_hy([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    /// <summary>
    /// The selection rectangle uses four more I4 get-set pairs: SelLowX, SelLowY, SelHighX and
    /// SelHighY.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    int GetProperty_SelLowX();
    void SetProperty_SelLowX([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    int GetProperty_SelLowY();
    void SetProperty_SelLowY([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    int GetProperty_SelHighX();
    void SetProperty_SelHighX([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    int GetProperty_SelHighY();
    void SetProperty_SelHighY([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    /// <summary>
    /// PrimitiveLock is a one-byte boolean get-set pair.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_PrimitiveLock();
    void SetProperty_PrimitiveLock([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Returns an I3DGroupDataImplementation pointer. It has no setter.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    AdditionalPrimitive3DInformation_intf.I3DGroupDataImplementation GetProperty_GroupData3D();
    /// <summary>
    /// Returns an IContainerImplementation pointer. It has no setter.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetProperty_Container();
    /// <summary>
    /// The group warehouse calls take an IPrimitiveImplementation argP.
    /// </summary>
    new void RegisterWithGroupWarehouse([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
    new void CancelGroupWarehouseRegistration([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
    /// <summary>
    /// Cancels for a single primitive passed as an interface pointer. The two slots after it take
    /// no arguments.
    /// </summary>
    new void CancelPrimitivePrimaryWarehouseRegistrations([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    new void CancelAllPrimitivePrimaryWarehouseRegistrations();
    new void CancelAllPrimitiveRegistrations();
    /// <summary>
    /// FreePrimitives takes no arguments.
    /// </summary>
    new void FreePrimitives();
    /// <summary>
    /// Takes an I4 index and a TObjectId, and returns an interface pointer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetPrimitiveAt([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argi, [System.Runtime.InteropServices.In] RT_PCB.TObjectId argObjectId);
    /// <summary>
    /// Counts by TObjectSet and returns an I4.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetPrimitiveCount([System.Runtime.InteropServices.In] RT_PCB.TObjectSet argObjSet);
    /// <summary>
    /// ProcessItems is overloaded: this slot takes IItemMethod and the next takes IProcPrimitive.
    /// Each is a separate vtable entry, told apart only by position.
    /// </summary>
    new void ProcessItems([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IItemMethod argProc, [System.Runtime.InteropServices.In] RT_PCB.TObjectSet argObjSet);
    new void ProcessItems([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc, [System.Runtime.InteropServices.In] RT_PCB.TObjectSet argObjSet);
    /// <summary>
    /// Takes a primitive as an interface pointer and returns a one-byte boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool Contains([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    /// <summary>
    /// Same shape as SetState_XSizeYSize.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool FastSetState_XSizeYSize();
    /// <summary>
    /// Takes a layer by value.
    /// </summary>
    new void SetState_Layer([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argLayer);
    /// <summary>
    /// SetState_LayersUsedArray takes no arguments.
    /// </summary>
    new void SetState_LayersUsedArray();
    /// <summary>
    /// The flag is a one-byte boolean.
    /// </summary>
    new void RemoveAutoInsertedConnectionsFromGroup([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argHiddenOnly);
    /// <summary>
    /// SetUnionIndexForAll takes no arguments.
    /// </summary>
    new void SetUnionIndexForAll();
    /// <summary>
    /// GetLayerUsed and SetLayerUsed take a layer by value. ClearLayerUsed, a few slots later,
    /// takes nothing.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetLayerUsed([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL);
    new void SetLayerUsed([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Takes and returns an AbstractContainerDefs.ContainerKind by value.
    /// </summary>
    new AbstractContainerDefs.ContainerKind ChangeContainerKind([System.Runtime.InteropServices.In] AbstractContainerDefs.ContainerKind argNewStructure);
    new void ClearLayerUsed();
    /// <summary>
    /// The dimension members begin here. DimensionKind is an enum passed by value.
    /// </summary>
    new RT_PCB.TDimensionKind GetProperty_DimensionKind();
    new void SetProperty_DimensionKind([System.Runtime.InteropServices.In] RT_PCB.TDimensionKind argValue);
    /// <summary>
    /// x1 and y1 are I4 get-set pairs.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetProperty_x1();
    new void SetProperty_x1([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetProperty_y1();
    new void SetProperty_y1([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    /// <summary>
    /// TextX and TextY are I4 get-set pairs.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetProperty_TextX();
    new void SetProperty_TextX([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetProperty_TextY();
    new void SetProperty_TextY([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    /// <summary>
    /// The Last* coordinates use the mixed spellings LastX, Lasty, Lastx1 and Lasty1. Each name is
    /// its own slot as written.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetProperty_LastX();
    new void SetProperty_LastX([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetProperty_Lasty();
    new void SetProperty_Lasty([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetProperty_Lastx1();
    new void SetProperty_Lastx1([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetProperty_Lasty1();
    new void SetProperty_Lasty1([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    /// <summary>
    /// LastLayer is a layer passed by value.
    /// </summary>
    new RT_PCB.TV7_LayerWrapper GetProperty_LastLayer();
    new void SetProperty_LastLayer([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argValue);
    /// <summary>
    /// LastTextX and LastTextY are I4 get-set pairs.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetProperty_LastTextX();
    new void SetProperty_LastTextX([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetProperty_LastTextY();
    new void SetProperty_LastTextY([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    /// <summary>
    /// Size, LineWidth, TextHeight and TextWidth are I4 get-set pairs.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetProperty_Size();
    new void SetProperty_Size([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetProperty_LineWidth();
    new void SetProperty_LineWidth([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetProperty_TextHeight();
    new void SetProperty_TextHeight([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetProperty_TextWidth();
    new void SetProperty_TextWidth([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    /// <summary>
    /// The font is a two-byte I2 short. A C# int has to be cast to short first, and 40000 would
    /// wrap to -25536.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I2)]
    new short GetProperty_TextFont();
    new void SetProperty_TextFont([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I2)] short argValue);
    /// <summary>
    /// Style uses TUnitStyle by value.
    /// </summary>
    new RT_PCB.TUnitStyle GetProperty_Style();
    new void SetProperty_Style([System.Runtime.InteropServices.In] RT_PCB.TUnitStyle argValue);
    /// <summary>
    /// References are indexed by an I4 and passed as DimenObjDefs.TReference values.
    /// </summary>
    new DimenObjDefs.TReference GetProperty_References([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argIndex);
    new void SetProperty_References([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argIndex, [System.Runtime.InteropServices.In] DimenObjDefs.TReference argValue);
    /// <summary>
    /// The reference count has both a getter and a setter. References_Add, References_Delete and
    /// References_Clear, further down, are separate slots.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetProperty_References_Count();
    new void SetProperty_References_Count([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    /// <summary>
    /// TextLineWidth is an I4 get-set pair.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetProperty_TextLineWidth();
    new void SetProperty_TextLineWidth([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    /// <summary>
    /// TextPosition is an enum by value.
    /// </summary>
    new RT_PCB.TDimensionTextPosition GetProperty_TextPosition();
    new void SetProperty_TextPosition([System.Runtime.InteropServices.In] RT_PCB.TDimensionTextPosition argValue);
    /// <summary>
    /// TextGap is an I4 get-set pair.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetProperty_TextGap();
    new void SetProperty_TextGap([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    /// <summary>
    /// TextFormat is a BSTR get-set pair.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    new string GetProperty_TextFormat();
    new void SetProperty_TextFormat([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// TextDimensionUnit is an enum by value.
    /// </summary>
    new RT_PCB.TDimensionUnit GetProperty_TextDimensionUnit();
    new void SetProperty_TextDimensionUnit([System.Runtime.InteropServices.In] RT_PCB.TDimensionUnit argValue);
    /// <summary>
    /// TextPrecision is an I4 get-set pair.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetProperty_TextPrecision();
    new void SetProperty_TextPrecision([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    /// <summary>
    /// TextPrefix and TextSuffix are BSTR get-set pairs. ResetPrefixIfNeeded, further down, returns
    /// a boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    new string GetProperty_TextPrefix();
    new void SetProperty_TextPrefix([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    new string GetProperty_TextSuffix();
    new void SetProperty_TextSuffix([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// R8 makes the text value an explicit eight-byte double.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
    new double GetProperty_TextValue();
    new void SetProperty_TextValue([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double argValue);
    /// <summary>
    /// ArrowSize, ArrowLineWidth and ArrowLength are I4 get-set pairs.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetProperty_ArrowSize();
    new void SetProperty_ArrowSize([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetProperty_ArrowLineWidth();
    new void SetProperty_ArrowLineWidth([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetProperty_ArrowLength();
    new void SetProperty_ArrowLength([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    /// <summary>
    /// ArrowPosition is an enum by value.
    /// </summary>
    new RT_PCB.TDimensionArrowPosition GetProperty_ArrowPosition();
    new void SetProperty_ArrowPosition([System.Runtime.InteropServices.In] RT_PCB.TDimensionArrowPosition argValue);
    /// <summary>
    /// ExtensionOffset, ExtensionLineWidth and ExtensionPickGap are I4 get-set pairs.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetProperty_ExtensionOffset();
    new void SetProperty_ExtensionOffset([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetProperty_ExtensionLineWidth();
    new void SetProperty_ExtensionLineWidth([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int GetProperty_ExtensionPickGap();
    new void SetProperty_ExtensionPickGap([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    /// <summary>
    /// The positioner is exchanged as an IPositionerImplementation interface pointer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new IPositionerImplementation GetProperty_Positioner();
    new void SetProperty_Positioner([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPositionerImplementation argValue);
    /// <summary>
    /// Undo, UseTTFonts, Bold, Italic and RebuildTTFPoly are one-byte boolean get-set pairs.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetProperty_Undo();
    new void SetProperty_Undo([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetProperty_UseTTFonts();
    new void SetProperty_UseTTFonts([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetProperty_Bold();
    new void SetProperty_Bold([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetProperty_Italic();
    new void SetProperty_Italic([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetProperty_RebuildTTFPoly();
    new void SetProperty_RebuildTTFPoly([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// FontName is a BSTR get-set pair.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    new string GetProperty_FontName();
    new void SetProperty_FontName([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// RepositionDimensionPrimitives takes no arguments.
    /// </summary>
    new void RepositionDimensionPrimitives();
    /// <summary>
    /// MoveTextByXY and MoveTextToXY take two I4 ints, like MoveByXY and MoveToXY.
    /// </summary>
    new void MoveTextByXY([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argx, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argy);
    new void MoveTextToXY([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argx, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argy);
    /// <summary>
    /// The _Associated and _Disassociated variants of move, rotate and mirror are separate slots
    /// with the same argument layouts as their base forms.
    /// </summary>
    new void MoveByXY_Associated([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argx, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argy);
    new void MoveByXY_Disassociated([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argx, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argy);
    new void SetState_RotateAroundXY_Associated([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argx, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argy, [System.Runtime.InteropServices.In] double argRotationAngle);
    new void SetState_RotateAroundXY_Disassociated([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argx, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argy, [System.Runtime.InteropServices.In] double argRotationAngle);
    /// <summary>
    /// The axis parameter is named argxis. It is an I4 like argAxis in SetState_Mirror.
    /// </summary>
    new void SetState_Mirror_Associated([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argxis, [System.Runtime.InteropServices.In] RT_PCB.TMirrorOperation argMirrorOperation);
    new void SetState_Mirror_Disassociated([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argxis, [System.Runtime.InteropServices.In] RT_PCB.TMirrorOperation argMirrorOperation);
    /// <summary>
    /// State_Changed returns a one-byte boolean. State_Update and State_ForceChange take nothing.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool State_Changed();
    new void State_Update();
    new void State_ForceChange();
    /// <summary>
    /// Disassociated returns a one-byte boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool Disassociated();
    /// <summary>
    /// Add takes a TReference by value. Delete takes an I4 index, and DeleteLast takes nothing.
    /// </summary>
    new void References_Add([System.Runtime.InteropServices.In] DimenObjDefs.TReference argR);
    new void References_Delete([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argIndex);
    new void References_DeleteLast();
    /// <summary>
    /// Takes a primitive and an I4 start index, and returns an I4 index.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    new int References_IndexOf([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argStartIndex);
    /// <summary>
    /// References_Clear takes no arguments.
    /// </summary>
    new void References_Clear();
    /// <summary>
    /// Returns a TObjectSet by value.
    /// </summary>
    new RT_PCB.TObjectSet References_ObjectKinds();
    /// <summary>
    /// Validate returns a one-byte boolean. PrepareForSave takes nothing.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool References_Validate();
    new void References_PrepareForSave();
    /// <summary>
    /// Takes a primitive as an interface pointer and returns a one-byte boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool ReferenceValid([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
    /// <summary>
    /// Takes an I4 index and writes x and y through ref ints. ReferenceToCoord on the next slot
    /// takes a TReference instead of an index.
    /// </summary>
    new void ReferenceIndexToCoord([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argx, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argy);
    new void ReferenceToCoord([System.Runtime.InteropServices.In] DimenObjDefs.TReference argR, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argx, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref int argy);
    /// <summary>
    /// Takes a primitive and returns a one-byte boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool Referance_ValidSmartUnion([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
    /// <summary>
    /// Returns a TSmartUnionObjectTypeSet by value.
    /// </summary>
    new RT_PCB.TSmartUnionObjectTypeSet References_UnionTypess();
    new void Referance_Union_ValidateAfterLoad();
    /// <summary>
    /// Update takes no arguments.
    /// </summary>
    new void Update();
    /// <summary>
    /// Text() takes no arguments, while Texts, further down, takes an I4 index. Both return
    /// ITextImplementation pointers.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new Textobj_intf.ITextImplementation Text();
    /// <summary>
    /// The TReference is passed by ref with both In and Out. Its contents are copied in, and the
    /// callee's changes are copied back into the caller's variable.
    /// </summary>
    new void TransformReferance([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref DimenObjDefs.TReference argR, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool ResetPrefixIfNeeded();
    /// <summary>
    /// SwapX and SwapY take no arguments.
    /// </summary>
    new void SwapX();
    new void SwapY();
    /// <summary>
    /// Takes an I4 index, a point by value, an I4 value in the parameter named argnchor, and a
    /// primitive interface pointer, in that order.
    /// </summary>
    new void References_Set([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argIndex, [System.Runtime.InteropServices.In] RT_PCB.TCoordPointWrapper argCoordPoint, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argnchor, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    /// <summary>
    /// Takes a point by value.
    /// </summary>
    new void ChangeLocation([System.Runtime.InteropServices.In] RT_PCB.TCoordPointWrapper argCoordPoint);
    /// <summary>
    /// Angle is an explicit R8 double get-set pair.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
    new double GetProperty_Angle();
    new void SetProperty_Angle([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double argValue);
    /// <summary>
    /// Takes an I4 index and returns an ITextImplementation pointer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new Textobj_intf.ITextImplementation Texts([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argi);
    /// <summary>
    /// Takes an I4 index and returns an ITrackImplementation pointer. This is the last slot in the
    /// vtable, so new members appended after it leave every earlier slot in place.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new Trackobj_intf.ITrackImplementation Extension_Track([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argi);
}
