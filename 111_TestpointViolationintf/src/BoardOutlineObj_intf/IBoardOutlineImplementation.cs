/*
 * Declares a single COM-visible interface through which native and managed callers reach an
 * implementing object's state and operations by vtable slot rather than by name. Most members are
 * get/set pairs over that one object's state. Booleans are forced to one byte, strings travel as
 * BSTRs, object references as interface pointers and raw native addresses as pointer-sized nint
 * values. The order of declarations below is the binary contract: each member, overloads included,
 * takes the next slot, so inserting, removing or reordering any member shifts every later slot for
 * existing callers.
 */
using System;
using System.Runtime.InteropServices;

namespace BoardOutlineObj_intf;

/// <summary>
/// ComVisible(true) lets the runtime expose this interface to COM. InterfaceIsIUnknown gives it a
/// plain IUnknown vtable with no IDispatch slots, so this declaration offers no late binding by
/// member name. The Guid fixes the interface ID that callers pass to QueryInterface; changing it
/// makes existing queries fail even if every member stays the same.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("539b7f07-3ea0-5acf-af6a-5a94d08f64d1")]
public interface IBoardOutlineImplementation : Polyobj_intf.ISignalLayerPolygonImplementation, Polyobj_intf.IPourablePolygonImplementation, Polyobj_intf.IAbstractPolygonImplementation, Datalib0_intf.IGroupImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
{
    /// <summary>
    /// Under classic .NET COM interop, the base interfaces named in the declaration add no slots to
    /// this vtable. Only members written in this body count, starting at slot 3 right after
    /// QueryInterface, AddRef and Release, and the bases remain separate interfaces reached through
    /// QueryInterface. This getter is therefore slot 3. Its nint result is pointer-sized: 8 bytes
    /// in a 64-bit process and 4 in a 32-bit one.
    /// </summary>
    nint GetOrCreateNativeWrapper();
    /// <summary>
    /// The setter only moves a raw address. Nothing in this declaration counts references to it or
    /// frees it, so the caller and the implementation have to agree between themselves on who owns
    /// the pointed-to memory.
    /// </summary>
    void SetNativeWrapper(nint argValue);
    /// <summary>
    /// The object result is marshaled as a COM interface pointer. Under COM rules a native caller
    /// receives a pointer that has already been AddRef'd and must Release it. A managed caller
    /// instead gets a runtime-callable wrapper, not the raw pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    /// <summary>
    /// [In] with UnmanagedType.Interface passes the reference one way only. Under COM rules the
    /// callee must AddRef if it keeps the pointer, while the caller still holds and releases its
    /// own reference.
    /// </summary>
    void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);
    /// <summary>
    /// UnmanagedType.U1 makes the bool cross as a single byte: outbound, false becomes 0 and true
    /// becomes 1, and a returned byte is read as true whenever it is nonzero. Without the attribute
    /// the default would be a 4-byte Win32 BOOL, which would not match a one-byte native parameter.
    /// </summary>
    void DoDispose([MarshalAs(UnmanagedType.U1)] bool argDestroyNativeWrapper);
    [return: MarshalAs(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
    nint GetProperty_vQuadTreeNode();
    void SetProperty_vQuadTreeNode([In] nint argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
    void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
    /// <summary>
    /// PushSelfOnly, PushState and PopState occupy three separate slots. Only PushState carries a
    /// TCopyMode, so the other two give callers no way to choose a copy mode. PopState and
    /// ClearLastState take no arguments and can act only on state the implementing object already
    /// holds.
    /// </summary>
    void PushSelfOnly();
    void PushState(RT_PCB.TCopyMode argCopyMode);
    void PopState();
    void ClearLastState();
    /// <summary>
    /// The four ref ints are marshaled as int pointers, so the callee writes straight into the
    /// caller's variables. Because they are ref rather than out, C# requires each one to be
    /// assigned before the call, and the callee may read those incoming values. A typical call
    /// declares int lx = 0, ly = 0, hx = 0, hy = 0 and passes all four by ref; any variable the
    /// callee leaves untouched keeps 0.
    /// </summary>
    void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    /// <summary>
    /// Unlike the ref form above, this getter returns a TCoordRectWrapper value. The result comes
    /// back as one copied struct and needs no caller-side variables.
    /// </summary>
    RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
    /// <summary>
    /// The two InitAfterCreation overloads take two consecutive slots. C# chooses between them at
    /// compile time by argument count, while a native caller sees two distinct entries and must
    /// index the right one.
    /// </summary>
    void InitAfterCreation();
    void InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
    void SetInstance_OwnerBoard([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// System.Guid marshals as the 16-byte GUID structure by value. SetGuid therefore receives a
    /// copy, and later changes to the caller's variable do not reach the object.
    /// </summary>
    Guid GetGuid();
    void SetGuid([In] Guid argGuid);
    /// <summary>
    /// The three SetBitField setters take masks of different widths (ushort, byte, ushort),
    /// matching GetBitField1, GetState_BitField2 and GetState_BitField3 further down. A C# caller
    /// holding an int must cast explicitly, and an unchecked cast keeps only the low bits:
    /// (byte)0x1FF becomes 0xFF and (ushort)0x10001 becomes 1.
    /// </summary>
    void SetBitField1(ushort argMask);
    void SetBitField2(byte argMask);
    void SetBitField3(ushort argMask);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_InSelectionMemory(int argMemoryIndex);
    void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_IsPreRoute();
    void SetProperty_IsPreRoute([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_DanglingEnd1();
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_DanglingEnd2();
    void SetProperty_DanglingEnd1([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    void SetProperty_DanglingEnd2([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_ForceHollowDashedDraw();
    void SetProperty_ForceHollowDashedDraw([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_ForceHollowHatchedDraw();
    void SetProperty_ForceHollowHatchedDraw([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_WasInBoard();
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_InBackground();
    void SetProperty_InBackground([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
    void SetState_LayerKindMap([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
    ushort GetBitField1();
    byte GetState_BitField2();
    ushort GetState_BitField3();
    /// <summary>
    /// The save index is an int, but vIndex and vTag are ushort and hold only 0 to 65535. A C#
    /// caller converting from int must cast, and in an unchecked context (ushort)65536 becomes 0
    /// and (ushort)70000 becomes 4464.
    /// </summary>
    int GetState_IndexForSave();
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_InDRCCheck();
    uint GetState_LocalUniqueID();
    ushort GetState_vIndex();
    ushort GetState_vTag();
    void SetState_IndexForSave([In] int argValue);
    void SetState_vIndex([In] ushort argValue);
    void SetState_vTag([In] ushort argValue);
    void SetState_InDRCCheck([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    /// <summary>
    /// The Direct variants here and the plain expansion accessors further down have the same types
    /// but separate slots, and this declaration links none of them. The plain setters omit [In],
    /// but by-value parameters are In by default, so the omission changes nothing on the wire.
    /// </summary>
    RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
    void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
    int GetState_PasteMaskManualExpansionDirect();
    void SetState_PasteMaskManualExpansionDirect([In] int argValue);
    RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
    void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
    int GetState_SolderMaskManualExpansionDirect();
    void SetState_SolderMaskManualExpansionDirect([In] int argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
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
    /// Enabled has a plain getter, a Direct getter and five suffixed getters, each in its own slot,
    /// followed by setters in the same order. This declaration does not tie any of these values
    /// together, so reading one slot says nothing about another.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_Enabled();
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_Enabled_Direct();
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_Enabled_vNet();
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_Enabled_vPolygon();
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_Enabled_vComponent();
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_Enabled_vCoordinate();
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_Enabled_vDimension();
    void SetProperty_Enabled([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    void SetProperty_Enabled_Direct([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    void SetProperty_Enabled_vNet([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    void SetProperty_Enabled_vPolygon([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    void SetProperty_Enabled_vComponent([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    void SetProperty_Enabled_vCoordinate([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    void SetProperty_Enabled_vDimension([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool Get_DynamicDraw();
    void Set_DynamicDraw([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    /// <summary>
    /// UniqueID crosses as a BSTR. On return, the marshaler copies the BSTR into a managed string
    /// and frees it with SysFreeString. On the setter, a temporary BSTR is allocated for the call
    /// and freed afterward, so neither side keeps the other's buffer. A null string travels as a
    /// null BSTR.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_UniqueID();
    void SetProperty_UniqueID([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool Get_DrawAsPreview();
    void Set_DrawAsPreview([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    /// <summary>
    /// Propagation delay is an 8-byte IEEE double passed by value. Unlike the integer coordinates
    /// elsewhere in this interface, it can carry fractions.
    /// </summary>
    double GetState_PropagationDelay();
    void SetState_PropagationDelay([In] double argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_IsEmbeddedComponentCavity();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
    void SetState_PadOwner([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    RT_PCB.TObjectId GetInstance_ObjectID();
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetQueuedForRedraw();
    void SetQueuedForRedraw([MarshalAs(UnmanagedType.U1)] bool argValue);
    /// <summary>
    /// TV7_LayerWrapper crosses by value with no MarshalAs. Its managed layout has to match the
    /// native one exactly, because every layer-taking member in this interface relies on that same
    /// layout.
    /// </summary>
    RT_PCB.TV7_LayerWrapper GetInstance_Layer();
    void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetIsModified();
    uint GetDRCErrorColor();
    RT_PCB.TDRCState GetDRCState();
    /// <summary>
    /// The paste-mask enable, manual-enable and use-percent flags are separate one-byte bools, and
    /// each has its own setter slot placed directly after its getter.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_PasteMaskEnabled();
    void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_PasteMaskManualEnabled();
    void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_PasteMaskUsePercent();
    void SetState_PasteMaskUsePercent([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    /// <summary>
    /// Percent values are doubles, while the expansion values above are ints. Further down,
    /// GetState_MaskExpansionFromPercentageOnLayer takes a layer and a double and returns an int,
    /// and GetState_MaskPercentageFromExpansionOnLayer goes the other way.
    /// </summary>
    double GetState_PasteMaskPercent();
    void SetState_PasteMaskPercent([In] double argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_PasteMaskManualUsePercent();
    void SetState_PasteMaskManualUsePercent([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    double GetState_PasteMaskManualPercent();
    void SetState_PasteMaskManualPercent([In] double argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetOperState_IsModifying();
    void SetOperState_IsModifying([MarshalAs(UnmanagedType.U1)] bool argValue);
    /// <summary>
    /// The selection-memory flags arrive as a single byte, so at most 8 bits of flags can cross
    /// here. A C# caller composing an int value must cast it to byte.
    /// </summary>
    byte GetOperState_SelectionMemoryFlags();
    void SetOperState_SelectionMemoryFlags(byte argValue);
    /// <summary>
    /// Passing null to either connected-primitive setter sends a null interface pointer. The
    /// getters can likewise return null, which a managed caller receives as a null reference.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
    void SetOperState_BackConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
    void SetOperState_ForwardConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// ConnectiveNode, and the FFPGAPin accessors further down, move a raw pointer-sized value and
    /// nothing more. Managed code cannot treat it as an object, and nothing in this declaration
    /// keeps the memory it points at alive.
    /// </summary>
    nint GetOperState_ConnectiveNode();
    void SetOperState_ConnectiveNode(nint argValue);
    uint GetOperState_PreviewColor();
    void SetOperState_PreviewColor(uint argValue);
    /// <summary>
    /// Preview opacity is a 4-byte float, while preview color is a uint whose packing this
    /// declaration does not define.
    /// </summary>
    float GetOperState_PreviewOpacity();
    void SetOperState_PreviewOpacity(float argValue);
    /// <summary>
    /// The five group-typed accessors (vPolygon, vComponent, vCoordinate, vDimension,
    /// vLibComponent) each occupy a getter slot followed by a setter slot. They pass interface
    /// pointers in both directions, and null is allowed at the marshaling level.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
    void SetOperState_vPolygon([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vComponent();
    void SetOperState_vComponent([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
    void SetOperState_vCoordinate([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vDimension();
    void SetOperState_vDimension([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
    void SetOperState_vLibComponent([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    nint GetOperState_FFPGAPin();
    void SetOperState_FFPGAPin(nint argValue);
    int GetOperState_SubPolyIndex();
    void SetOperState_SubPolyIndex(int argValue);
    /// <summary>
    /// Deletion, touch and creation timestamps are 32-bit unsigned values. In unchecked C#
    /// arithmetic they wrap: 4294967295 + 1 gives 0, and 5 - 4294967290 gives 11.
    /// </summary>
    uint GetOperState_DeletionTimestamp();
    void SetOperState_DeletionTimestamp(uint argValue);
    uint GetOperState_TouchTimestamp();
    void SetOperState_TouchTimestamp(uint argValue);
    /// <summary>
    /// The violations container crosses as an interface pointer. ViolationCount further down
    /// returns a separate int, and this declaration does not tie the two together.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
    void SetOperState_Violations([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
    void SetOperState_vSharedUnion([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
    void SetOperState_SharedUnionOwner([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// The three getters VNext, VPrev and VTail are followed by GetProperty_3DData and only then by
    /// the three matching setters. The 3DData getter therefore sits between the two groups, and
    /// moving it would renumber the setters.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
    [return: MarshalAs(UnmanagedType.Interface)]
    AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
    void SetProperty_VNext([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    void SetProperty_VPrev([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    void SetProperty_VTail([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vNet();
    void SetOperState_vNet([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    int GetOperState_UnionIndex();
    void SetOperState_UnionIndex(int argValue);
    uint GetOperState_CreationTimestamp();
    void SetOperState_CreationTimestamp(uint argValue);
    /// <summary>
    /// The keepout restriction set crosses by value in both directions. Get_KeepoutEnabled is a
    /// separate bool slot with no setter here, and InKeepoutRestriction further down takes a set of
    /// the same type as its argument.
    /// </summary>
    RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
    void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool Get_KeepoutEnabled();
    /// <summary>
    /// Expression results are written by int index. The getter returns a bool and also fills an out
    /// bool, which is marshaled as a pointer to one byte because of U1. A managed implementation
    /// must assign the out value before returning. The return value and the out value are two
    /// separate results.
    /// </summary>
    void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.U1)] bool argExpressionResult);
    [return: MarshalAs(UnmanagedType.U1)]
    bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.U1)] out bool argExpressionResult);
    /// <summary>
    /// Clear returns a one-byte bool and takes no index, so it offers no way to clear a single
    /// entry.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool ExpressionResults_Clear();
    void SwapLayerPairsForCustomMaskLayers();
    void Export_ToParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Import_FromParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Init([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
    /// <summary>
    /// The modify family passes flags as one-byte bools, except EndModify and CheckEndModify, whose
    /// nint event data is a raw address passed by value. EndCancelModify and CheckEndOrCancelModify
    /// each take two flags, in the order finish first and pop second.
    /// </summary>
    void BeginModify([In] [MarshalAs(UnmanagedType.U1)] bool argDoPushState);
    void EndModify([In] nint argEventData);
    void CancelModify([In] [MarshalAs(UnmanagedType.U1)] bool argDoPopState);
    void EndCancelModify([In] [MarshalAs(UnmanagedType.U1)] bool argDoFinishModify, [In] [MarshalAs(UnmanagedType.U1)] bool argDoPopState);
    void CheckBeginModify([In] [MarshalAs(UnmanagedType.U1)] bool argDoPushState);
    void CheckCancelModify([In] [MarshalAs(UnmanagedType.U1)] bool argDoPopState);
    void CheckEndOrCancelModify([In] [MarshalAs(UnmanagedType.U1)] bool argIsFinishModify, [In] [MarshalAs(UnmanagedType.U1)] bool argDoPopState);
    void CheckEndModify([In] nint argEventData);
    /// <summary>
    /// This name differs from Replicate above because both take only a TCopyMode and differ only in
    /// return type, which C# cannot overload on. As a result the two are distinct methods in
    /// distinct slots.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
    RT_PCB.TViewableObjectID GetState_ViewableObjectID();
    void SetState_Default();
    RT_PCB.TCoordPointWrapper GetState_Location();
    /// <summary>
    /// COM calls bind by slot, so the lowercase state in Getstate_x, Getstate_y, Setstate_x and
    /// Setstate_y has no effect on native callers. Only managed source must spell these names
    /// exactly.
    /// </summary>
    int Getstate_x();
    int Getstate_y();
    void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
    void Setstate_x(int argx);
    void Setstate_y(int argy);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_StrictHitTest(int argHitX, int argHitY);
    int ViolationCount();
    /// <summary>
    /// Each bounding-rectangle variant writes through four ref ints in the order lowX, lowY, highX,
    /// highY. Because they are ref, a value the callee does not write keeps whatever the caller
    /// passed in. The OnLayer form also returns a bool, separate from the four coordinates.
    /// </summary>
    void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ObjectIDString();
    /// <summary>
    /// Import_FromUser and Import_FromUser_Execute take an object marshaled as an interface pointer
    /// and return a TChangeScope. PreProcess and PostProcess take nothing and return nothing, so
    /// any data passed between these steps stays inside the implementing object.
    /// </summary>
    RT_PCB.TChangeScope Import_FromUser([In] [MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
    void Import_FromUser_PreProcess();
    RT_PCB.TChangeScope Import_FromUser_Execute([In] [MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
    void Import_FromUser_PostProcess();
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsHidden();
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsFreePrimitive();
    void RepositionInSpatialTree();
    [return: MarshalAs(UnmanagedType.U1)]
    bool SetState_XSizeYSize();
    void SetState_LayersUsed();
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsRedundent();
    void On_RegisterWithPrimaryWarehouse();
    void On_CancelPrimaryWarehouseRegistration();
    /// <summary>
    /// Spatial registration and its cancellation both receive the board as an interface pointer.
    /// Primary registration takes no argument, so which primitive is registered there depends on
    /// the implementing object alone.
    /// </summary>
    void On_RegisterWithSpatialWarehouse([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    void On_CancelSpatialWarehouseRegistration([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    /// <summary>
    /// A ref interface parameter is marshaled as a pointer to an interface pointer, so the callee
    /// may replace the caller's reference outright. After the call the variable can point at a
    /// different object or be null. C# also requires it to be assigned beforehand. The bool return
    /// is separate from that output.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    [return: MarshalAs(UnmanagedType.U1)]
    bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
    [return: MarshalAs(UnmanagedType.U1)]
    bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    [return: MarshalAs(UnmanagedType.U1)]
    bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
    [return: MarshalAs(UnmanagedType.U1)]
    bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    /// <summary>
    /// Each Closest method returns its result through ref ints and reports separately through its
    /// bool. ClosestAnchor_Index writes a single index, while ClosestAnchor_Coord and
    /// AnchorIndexToCoord write an x, y pair. As with every ref output, an unwritten value keeps
    /// the caller's input.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
    [return: MarshalAs(UnmanagedType.U1)]
    bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
    [return: MarshalAs(UnmanagedType.U1)]
    bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
    [return: MarshalAs(UnmanagedType.U1)]
    bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
    void HighLight();
    void ConnectivelyInValidate();
    void HideNetConnects();
    void ShowNetConnects();
    void HideNetJumpers();
    void ShowNetJumpers();
    /// <summary>
    /// Both parameter-list operations receive the list as an [In] interface pointer and return a
    /// one-byte bool. Any data they produce must therefore go through calls on the list object
    /// itself, because the reference cannot be replaced.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool SetState_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [return: MarshalAs(UnmanagedType.U1)]
    bool PrepareForParametricPlacement([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// Movement and rotation take int coordinates, and rotation angles are doubles. The swap and
    /// mirror operations take an int axis followed by a TMirrorOperation, so swapping the argument
    /// order is a compile error in C# but not for a native caller indexing the slot.
    /// </summary>
    void FreeRotate(int argx, int argy);
    void MoveByXY(int argx, int argy);
    void FastMoveByXY(int argx, int argy);
    void MoveToXY(int argx, int argy);
    void SetState_RotateBy(double argRotationAngle);
    void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
    void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
    void SetState_SwapLayerPairs();
    void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_DragTest(int argPntX, int argPntY);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Identifier();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_DescriptorString();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_DetailString();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Handle();
    [return: MarshalAs(UnmanagedType.U1)]
    bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
    void ResetIndex();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ShortDescriptorString();
    /// <summary>
    /// The versioned import and export slots do not run in numeric order. RequiredParamterSpace
    /// sits between the version 7 pair and the version 3 pair. Export_ToParameters_Version3 returns
    /// a bool, while the other exports return nothing.
    /// </summary>
    void Import_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Export_ToParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Import_FromParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Export_ToParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Import_FromParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Export_ToParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Import_FromParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Export_ToParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    int RequiredParamterSpace();
    void Import_FromParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [return: MarshalAs(UnmanagedType.U1)]
    bool Export_ToParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// ApplyPadTransformation returns a primitive reference. RevertPadTransformation takes no
    /// arguments and returns nothing, so the primitive returned here is not handed back to it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.U1)] bool argAplyExtendData);
    void RevertPadTransformation();
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsRoom();
    RT_PCB.TObjectId GetState_ObjectIdUseOwner();
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_LockedUseOwner();
    /// <summary>
    /// Mask expansion is an int chosen per layer. HasMaskExpansion answers separately for the same
    /// layer type, and the HasPaste and HasSolder variants further down take no layer at all.
    /// </summary>
    int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
    [return: MarshalAs(UnmanagedType.U1)]
    bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
    void NormalizeComponentRotation();
    void RemoveFromGraphicalView();
    [return: MarshalAs(UnmanagedType.U1)]
    bool HasPasteMaskExpansion();
    [return: MarshalAs(UnmanagedType.U1)]
    bool HasSolderMaskExpansion();
    /// <summary>
    /// The touching-primitive container crosses as an [In] interface pointer. The callee cannot
    /// swap it for another container, so any results must be added to the object passed in. Two
    /// further one-byte flags follow it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetTouchingTracksArcs([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In] [MarshalAs(UnmanagedType.U1)] bool argIsLastState, [In] [MarshalAs(UnmanagedType.U1)] bool argTreatViasAsTracks);
    void GetTouchedPadVia([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
    void SetState_Board([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    /// <summary>
    /// Every calculated getter takes no argument and returns a value: ints for widths, gaps,
    /// entries, expansions and clearances, an enum for topology and connect style, and a bool for
    /// the paste-mask flag.
    /// </summary>
    int GetState_Calculated_RoutingMinWidth();
    RT_PCB.TNetTopology GetState_Calculated_Topology();
    int GetState_Calculated_RoutingViaWidth();
    int GetState_Calculated_ReliefConductorWidth();
    int GetState_Calculated_ReliefEntries();
    int GetState_Calculated_ReliefAirGap();
    int GetState_Calculated_PasteMaskExpansion();
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_Calculated_PasteMaskEnabled();
    int GetState_Calculated_SolderMaskExpansion();
    int GetState_Calculated_PowerPlaneClearance();
    int GetState_Calculated_PowerPlaneReliefExpansion();
    RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
    /// <summary>
    /// These two conversions run between an int expansion and a double percentage on a given layer.
    /// The int result cannot hold a fraction, so a round trip through both methods can lose any
    /// fractional part; for example, a computed 12.6 comes back as an integer.
    /// </summary>
    int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
    double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
    /// <summary>
    /// Selection has a getter, a setter and a separate SetSelectedBitField slot, all taking or
    /// returning one-byte bools. This declaration leaves the relation between the two setters to
    /// the implementation.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_Selected();
    void SetProperty_Selected([MarshalAs(UnmanagedType.U1)] bool argB);
    void SetSelectedBitField([MarshalAs(UnmanagedType.U1)] bool argB);
    /// <summary>
    /// The flag accessors from here on follow one pattern: a bool getter, then, where one exists, a
    /// single-bool setter. IsGroup and IsSmartUnion have no setters, and each tenting, paste and
    /// test-point flag has separate top and bottom slots.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool DisplayOnHiddenLayers();
    [return: MarshalAs(UnmanagedType.U1)]
    bool PrimUsed();
    void SetPrimUsed([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool DRCError();
    void SetRealTimeDRCError([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool MiscFlag1();
    void SetMiscFlag1([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool MiscFlag2();
    void SetMiscFlag2([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool MiscFlag3();
    void SetMiscFlag3([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool EnableDraw();
    void SetEnableDraw([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool Moveable();
    void SetMoveable([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetUserRouted();
    void SetUserRouted([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool TearDrop();
    void SetTearDrop([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsTenting();
    void SetIsTenting([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsTenting_Top();
    void SetIsTenting_Top([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsTenting_Bottom();
    void SetIsTenting_Bottom([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsPasteEnabled_Top();
    void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsPasteEnabled_Bottom();
    void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsTestPoint_Top();
    void SetIsTestPoint_Top([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsTestPoint_Bottom();
    void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsAssyTestPoint_Top();
    void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsAssyTestPoint_Bottom();
    void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsGroup();
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsKeepout();
    void SetIsKeepout([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsSmartUnion();
    [return: MarshalAs(UnmanagedType.U1)]
    bool AllowGlobalEdit();
    void SetAllowGlobalEdit([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool PolygonOutline();
    void SetPolygonOutline([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool TempLocked();
    void SetTempLocked([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool InBoard();
    void SetInBoard([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool InPolygon();
    void SetInPolygon([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool InComponent();
    void SetInComponent([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool InNet();
    void SetInNet([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool InCoordinate();
    void SetInCoordinate([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool InDimension();
    void SetInDimension([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool InPolygonUnshelving();
    void SetInPolygonUnshelving([MarshalAs(UnmanagedType.U1)] bool argB);
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsElectricalPrim();
    /// <summary>
    /// IsSaveable takes the required file-format version by value as an enum and answers with a
    /// one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
    uint GetHighLightColor();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetLogicalNet();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetLogicalComponent();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetLogicalPolygon();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
    int GetBoardOriginX();
    int GetBoardOriginY();
    [return: MarshalAs(UnmanagedType.U1)]
    bool DrawUsingViolationColor();
    [return: MarshalAs(UnmanagedType.U1)]
    bool HandleNeeded();
    void CreateHandle();
    void DestroyHandle();
    void ResetUniqueIds();
    void ResetGuids();
    /// <summary>
    /// SetState_Preview passes eight by-value arguments in this exact order: a one-byte bool, a
    /// uint color, a float opacity, two ints, then three floats. A native caller must match each
    /// type and position, because ints and floats placed in the wrong positions are not converted.
    /// </summary>
    void SetState_Preview([MarshalAs(UnmanagedType.U1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
    void GatherConnectedNets([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
    void SwapAssemblyTestPoint();
    void SwapFabricationTestPoint();
    void SwapTenting();
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsEqualTo([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.U1)]
    bool HasOwnPropertiesDialog();
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_LayerSet GetForbiddenLayers();
    RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
    /// <summary>
    /// The two TryReplaceLayerByKind variants take the map first and the board last.
    /// TryReplaceLayerByLayer puts the board first and uses a different map type, so callers
    /// switching between these slots must reorder their arguments.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool TryReplaceLayerByKind([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    [return: MarshalAs(UnmanagedType.U1)]
    bool TryReplaceLayerByKindMap([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    void TryReplaceLayerByLayer([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
    void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
    [return: MarshalAs(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
    [return: MarshalAs(UnmanagedType.U1)]
    bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
    void ApplyPadSpecificProperties([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsSplitPlaneRegion();
    void SetKeepoutIfPrimOnKeepOutLayer();
    [return: MarshalAs(UnmanagedType.BStr)]
    string HelpObjectIDStrings();
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsData3DDefined();
    void NewSharedUnion();
    [return: MarshalAs(UnmanagedType.U1)]
    bool NeedsToProcessSharedUnion();
    void ExpandPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
    void HandleBeforeClear();
    void HandleClear();
    int GetProperty_x();
    void SetProperty_x([In] int argValue);
    int GetProperty_y();
    void SetProperty_y([In] int argValue);
    int GetProperty_lx();
    void SetProperty_lx([In] int argValue);
    int GetProperty_ly();
    void SetProperty_ly([In] int argValue);
    int GetProperty_hx();
    void SetProperty_hx([In] int argValue);
    int GetProperty_hy();
    void SetProperty_hy([In] int argValue);
    /// <summary>
    /// The four selection-bound ints each have a getter followed by a setter. Writing one does not,
    /// through this declaration, adjust the other three.
    /// </summary>
    int GetProperty_SelLowX();
    void SetProperty_SelLowX([In] int argValue);
    int GetProperty_SelLowY();
    void SetProperty_SelLowY([In] int argValue);
    int GetProperty_SelHighX();
    void SetProperty_SelHighX([In] int argValue);
    int GetProperty_SelHighY();
    void SetProperty_SelHighY([In] int argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_PrimitiveLock();
    void SetProperty_PrimitiveLock([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    AdditionalPrimitive3DInformation_intf.I3DGroupDataImplementation GetProperty_GroupData3D();
    [return: MarshalAs(UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetProperty_Container();
    void RegisterWithGroupWarehouse([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
    void CancelGroupWarehouseRegistration([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
    void CancelPrimitivePrimaryWarehouseRegistrations([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    void CancelAllPrimitivePrimaryWarehouseRegistrations();
    void CancelAllPrimitiveRegistrations();
    void FreePrimitives();
    /// <summary>
    /// GetPrimitiveAt filters by a single TObjectId, while GetPrimitiveCount filters by a
    /// TObjectSet. The count and the indexed access therefore do not take the same filter type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetPrimitiveAt(int argi, RT_PCB.TObjectId argObjectId);
    int GetPrimitiveCount(RT_PCB.TObjectSet argObjSet);
    /// <summary>
    /// The two ProcessItems overloads differ only by callback interface type and occupy two slots.
    /// In C#, calling ProcessItems(null, set) is ambiguous and fails to compile unless the null is
    /// cast to one of the two interface types.
    /// </summary>
    void ProcessItems([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IItemMethod argProc, RT_PCB.TObjectSet argObjSet);
    void ProcessItems([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc, RT_PCB.TObjectSet argObjSet);
    [return: MarshalAs(UnmanagedType.U1)]
    bool Contains([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.U1)]
    bool FastSetState_XSizeYSize();
    void SetState_Layer(RT_PCB.TV7_LayerWrapper argLayer);
    void SetState_LayersUsedArray();
    void RemoveAutoInsertedConnectionsFromGroup([MarshalAs(UnmanagedType.U1)] bool argHiddenOnly);
    void SetUnionIndexForAll();
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetLayerUsed(RT_PCB.TV7_LayerWrapper argL);
    void SetLayerUsed(RT_PCB.TV7_LayerWrapper argL, [MarshalAs(UnmanagedType.U1)] bool argValue);
    /// <summary>
    /// ChangeContainerKind takes the new kind by value and also returns a ContainerKind value, so
    /// the result can be kept separately from the argument.
    /// </summary>
    AbstractContainerDefs.ContainerKind ChangeContainerKind(AbstractContainerDefs.ContainerKind argNewStructure);
    void ClearLayerUsed();
    /// <summary>
    /// Area size, area and island threshold are doubles. Neck width, grid, track size and similar
    /// settings further down are ints, so fractional values passed into the int slots must be
    /// converted by the caller.
    /// </summary>
    double GetProperty_AreaSize();
    void SetProperty_AreaSize([In] double argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_Editing();
    void SetProperty_Editing([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    PolyObjDefs.TPolygonGraphicallyEditMode GetProperty_GraphicallyEditMode();
    void SetProperty_GraphicallyEditMode([In] PolyObjDefs.TPolygonGraphicallyEditMode argValue);
    PolyObjDefs.TPolygonModificationMode GetProperty_ModificationMode();
    void SetProperty_ModificationMode([In] PolyObjDefs.TPolygonModificationMode argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_DrawTrackOutline();
    [return: MarshalAs(UnmanagedType.Interface)]
    PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_Shape();
    [return: MarshalAs(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.AbstractPolygon.IPCBDM_AbstractPolygon GetProperty_DMAbstractPolygon();
    double GetProperty_Area();
    void SetProperty_Area([In] double argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_FAreaValidDirect();
    void SetProperty_FAreaValidDirect([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetDrawTrackOutline();
    int GetBorderWidth();
    void PolyShapeSetState_Default();
    [return: MarshalAs(UnmanagedType.U1)]
    bool PolyShapePointInPolygon(int argHitX, int argHitY);
    void PolyShapeGetState_BoundingRectangle(ref int argLx, ref int argLy, ref int argHx, ref int argHy);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_HitTestOutline(int argHitX, int argHitY);
    /// <summary>
    /// Both segment replicators return a raw nint address rather than an interface. The line
    /// variant also takes the following segment by value, and nothing here manages the lifetime of
    /// the returned memory.
    /// </summary>
    nint ReplicateArcSegment(RT_PCB.TPolySegment argSegment);
    nint ReplicateLineSegment(RT_PCB.TPolySegment argSegment, RT_PCB.TPolySegment argNextSegment);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_HitPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_PrimitiveCompletelyInside([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    void MoveVerticesByXY(int argx, int argy);
    void RepositionPrimitiveInSpatialTree([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
    void UpdateShape([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, [In] [MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape);
    /// <summary>
    /// The single bool passed here is the only choice a caller has over whether primitives are also
    /// freed. FreePrimitives earlier in the interface is a separate slot with no arguments.
    /// </summary>
    void RemoveAndCancelAllPrimitivePrimaryWarehouseRegistrations([MarshalAs(UnmanagedType.U1)] bool argFreePrimitives);
    void FillSegmentsList([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argSegmentsList);
    [return: MarshalAs(UnmanagedType.U1)]
    bool AcceptsLayer(RT_PCB.TV7_LayerWrapper argLayer);
    void SaveModificationMode();
    void RestoreModificationMode();
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_InRepour();
    void SetProperty_InRepour([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    int GetProperty_PourIndex();
    void SetProperty_PourIndex([In] int argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_AutoGenerateName();
    void SetProperty_AutoGenerateName([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    /// <summary>
    /// Name, FName, DeadCopper, RestoreNet and the automatic-name string all cross as BSTRs under
    /// the same copy-and-free rule as UniqueID. Holding the returned managed string keeps no link
    /// to the object.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_Name();
    void SetProperty_Name([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_InShelving();
    void SetProperty_InShelving([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_UseTiling();
    void SetProperty_UseTiling([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_PolygonPourInvalid();
    void SetProperty_PolygonPourInvalid([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_FName();
    void SetProperty_FName([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_ArcPourMode();
    void SetProperty_ArcPourMode([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_AvoidObsticles();
    void SetProperty_AvoidObsticles([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    RT_PCB.TPolygonPourOver GetProperty_PourOver();
    void SetProperty_PourOver([In] RT_PCB.TPolygonPourOver argValue);
    int GetProperty_NeckWidthThreshold();
    void SetProperty_NeckWidthThreshold([In] int argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_NeckWidthFromRule();
    void SetProperty_NeckWidthFromRule([MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_RemoveIslandsByArea();
    void SetProperty_RemoveIslandsByArea([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_RemoveNarrowNecks();
    void SetProperty_RemoveNarrowNecks([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    double GetProperty_IslandAreaThreshold();
    void SetProperty_IslandAreaThreshold([In] double argValue);
    int GetProperty_ArcApproximation();
    void SetProperty_ArcApproximation([In] int argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_RemoveDead();
    void SetProperty_RemoveDead([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_OptimalVoidRotation();
    void SetProperty_OptimalVoidRotation([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_ObeyPolygonCutout();
    void SetProperty_ObeyPolygonCutout([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_DeadCopper();
    void SetProperty_DeadCopper([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.PourablePolygon.IPCBDM_PourablePolygon GetProperty_DMPourablePolygon();
    /// <summary>
    /// The F...Direct accessors are separate slots from the similarly named plain accessors above,
    /// with the same types. This declaration does not say that writing one updates the other.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_FAutoGenerateNameDirect();
    void SetProperty_FAutoGenerateNameDirect([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_FAutoNameInvalidateDirect();
    void SetProperty_FAutoNameInvalidateDirect([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_FAutoNameDirect();
    void SetProperty_FAutoNameDirect([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_FOptimalVoidRotationDirect();
    void SetProperty_FOptimalVoidRotationDirect([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_FObeyPolygonCutoutDirect();
    void SetProperty_FObeyPolygonCutoutDirect([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_UltraStrictHitTest(int argHitX, int argHitY);
    void RemovePouredRegions();
    void Rebuild();
    void CopperPourValidate();
    void SetState_AutoNameInvalidate();
    void UpdateAutoName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDefaultName();
    void ResetPolygonState();
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_Shelved();
    void SetProperty_Shelved([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_ClipAcuteCorners();
    void SetProperty_ClipAcuteCorners([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_DrawDeadCopper();
    void SetProperty_DrawDeadCopper([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_DrawRemovedIslands();
    void SetProperty_DrawRemovedIslands([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_DrawRemovedNecks();
    void SetProperty_DrawRemovedNecks([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_ExpandOutline();
    void SetProperty_ExpandOutline([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_IgnoreViolations();
    void SetProperty_IgnoreViolations([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_MitreCorners();
    void SetProperty_MitreCorners([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    /// <summary>
    /// RestoreLayer uses the layer wrapper by value and RestoreNet uses a BSTR, so these two
    /// restore values cross in different ways.
    /// </summary>
    RT_PCB.TV7_LayerWrapper GetProperty_RestoreLayer();
    void SetProperty_RestoreLayer([In] RT_PCB.TV7_LayerWrapper argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_RestoreNet();
    void SetProperty_RestoreNet([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
    int GetProperty_BorderWidth();
    void SetProperty_BorderWidth([In] int argValue);
    int GetProperty_Grid();
    void SetProperty_Grid([In] int argValue);
    int GetProperty_MinTrack();
    void SetProperty_MinTrack([In] int argValue);
    RT_PCB.TPolyHatchStyle GetProperty_PolyHatchStyle();
    void SetProperty_PolyHatchStyle([In] RT_PCB.TPolyHatchStyle argValue);
    int GetProperty_TrackSize();
    void SetProperty_TrackSize([In] int argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_UseOctagons();
    void SetProperty_UseOctagons([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.SignalLayerPolygon.IPCBDM_SignalLayerPolygon GetProperty_DMSignalLayerPolygon();
    /// <summary>
    /// FinalizeRepour and Repour each take a container as an [In] interface pointer. InitRepour
    /// takes nothing, so any state it prepares stays inside the implementing object.
    /// </summary>
    void FinalizeRepour([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
    void Repour([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNotRegistredPrimitives);
    void InitRepour();
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_GeometricPolygon AsGPC();
    void SetState_ShelvedLayer();
    void SendRepourAfterSelection();
    void Shelve();
    void UnShelve([MarshalAs(UnmanagedType.U1)] bool argRunSilent);
    [return: MarshalAs(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.BoardOutline.IPCBDM_BoardOutline GetProperty_DMBoardOutline();
    /// <summary>
    /// The region and split-line lookups take a layer by value and return interface references. The
    /// two split-board-region getters further down instead return raw nint values with no ownership
    /// rules stated here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_GeometricPolygon GetProperty_RegionByLayer(RT_PCB.TV7_LayerWrapper argLayer);
    [return: MarshalAs(UnmanagedType.Interface)]
    SafeListWrappers_intf.ISafeListWrapperSplitLineAddInfo GetProperty_SplitLineByLayer(RT_PCB.TV7_LayerWrapper argLayer);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_DrawSplitLines();
    void SetProperty_DrawSplitLines([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    nint GetProperty_SplitBoardRegionLines();
    nint GetProperty_SplitBoardRegionArcPolylines();
    [return: MarshalAs(UnmanagedType.Interface)]
    BendingLineObj_intf.IBendingLineImplementation GetProperty_SelectedBendingLine();
    void SetProperty_SelectedBendingLine([In] [MarshalAs(UnmanagedType.Interface)] BendingLineObj_intf.IBendingLineImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    BoardRegionObj_intf.IBoardRegionImplementation GetProperty_CurrentBoardRegion();
    void SetProperty_CurrentBoardRegion([In] [MarshalAs(UnmanagedType.Interface)] BoardRegionObj_intf.IBoardRegionImplementation argValue);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetProperty_BoardOutlineVaild();
    void SetProperty_BoardOutlineVaild([In] [MarshalAs(UnmanagedType.U1)] bool argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetProperty_BoardCutouts();
    [return: MarshalAs(UnmanagedType.Interface)]
    StringListContainer_intf.IStringListContainerImplementation GetProperty_IntersectedRegions();
    [return: MarshalAs(UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetProperty_UserDefinedBoardRegions();
    /// <summary>
    /// Bending lines are read and written by int index, and their count has its own getter and
    /// setter. The signatures place no bound on the index, and setting the count is a separate slot
    /// from writing entries.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    BendingLineObj_intf.IBendingLineImplementation GetProperty_BendingLine(int argIndex);
    void SetProperty_BendingLine(int argIndex, [In] [MarshalAs(UnmanagedType.Interface)] BendingLineObj_intf.IBendingLineImplementation argValue);
    int GetProperty_BendingLinesCount();
    void SetProperty_BendingLinesCount([In] int argValue);
    /// <summary>
    /// The two cached-shape lookups take the same layer argument and return the same clip-result
    /// interface type. They are separate slots, with and without holes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    SafeListWrapperPolyShapeClipResultItem_intf.ISafeListWrapperPolyShapeClipResultItem GetCachedShapeOnLayer(RT_PCB.TV7_LayerWrapper argLayer);
    [return: MarshalAs(UnmanagedType.Interface)]
    SafeListWrapperPolyShapeClipResultItem_intf.ISafeListWrapperPolyShapeClipResultItem GetCachedShapeOnLayerWithHoles(RT_PCB.TV7_LayerWrapper argLayer);
    /// <summary>
    /// This rebuild is distinct from the parameterless Rebuild above. It takes two one-byte flags,
    /// in the order pull-back first and old behavior second.
    /// </summary>
    void Rebuild_IBoardOutlineImplementation([MarshalAs(UnmanagedType.U1)] bool argBuildPullBackPrimitives, [MarshalAs(UnmanagedType.U1)] bool argUseOldBehavior);
    void RemovePullBackPrimitives();
    void RemoveBoardRegions();
    void ClearBendingLines();
    [return: MarshalAs(UnmanagedType.Interface)]
    BendingLineObj_intf.IBendingLineImplementation GetBendingLine(int argIndex);
    void DeleteBendingLine([In] [MarshalAs(UnmanagedType.Interface)] BendingLineObj_intf.IBendingLineImplementation argBendingLine);
    /// <summary>
    /// Bending and split lines are created from a TCoordLine passed by value. Their points are
    /// later read back as a TCoordLine value and written by passing the line object and a new
    /// TCoordLine.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    BendingLineObj_intf.IBendingLineImplementation CreateBendingLine([In] RT_PCB.TCoordLine argTemplateLine);
    RT_PCB.TCoordLine GetBendingLinePoints([In] [MarshalAs(UnmanagedType.Interface)] BendingLineObj_intf.IBendingLineImplementation argBendingLine);
    void SetBendingLinePoints([In] [MarshalAs(UnmanagedType.Interface)] BendingLineObj_intf.IBendingLineImplementation argBendingLine, [In] RT_PCB.TCoordLine argLine);
    /// <summary>
    /// Each point query takes two int hit coordinates plus a graphical view passed as an interface
    /// pointer, and returns an interface reference.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    BendingLineObj_intf.IBendingLineImplementation GetBendingLineAt([In] int argHitX, [In] int argHitY, [In] [MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);
    [return: MarshalAs(UnmanagedType.Interface)]
    SplitPolyLineAbstractObj_intf.IAnchorPointImplementation GetAnchorPointAt([In] int argHitX, [In] int argHitY, [In] [MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);
    [return: MarshalAs(UnmanagedType.Interface)]
    BendingLineObj_intf.IBendingLineImplementation GetBendingLineByBendingZoneAt([In] int argHitX, [In] int argHitY, [In] [MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);
    /// <summary>
    /// GetX, GetY, GetMaxX and GetMaxY each return a plain int with no parameters. Unlike the
    /// ref-based rectangle queries, each value needs its own call.
    /// </summary>
    int GetX();
    int GetY();
    int GetMaxX();
    int GetMaxY();
    void Export_ToParameters_General([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Import_FromParameters_General([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Validate();
    void Invalidate();
    void InvalidatePlane(RT_PCB.TV7_LayerWrapper argL);
    /// <summary>
    /// RebuildRegion takes two one-byte flags followed by a layer by value.
    /// RebuildRegionWithBoardCutoutHoles takes nothing.
    /// </summary>
    void RebuildRegion([MarshalAs(UnmanagedType.U1)] bool argUseCutouts, [MarshalAs(UnmanagedType.U1)] bool argUseEmbeddedBoardCutouts, RT_PCB.TV7_LayerWrapper argRouteToolLayer);
    void RebuildRegionWithBoardCutoutHoles();
    void CollectBoardRegions();
    void CollectBendingLines();
    void CopyBendingLinesToBoardRegions();
    void AssignLeftRightBoardRegionsForSplitLines();
    void RegisterVirtualCutouts();
    void UnregisterVirtualCutouts();
    void AddVirtualCutout([In] [MarshalAs(UnmanagedType.Interface)] PolyRegionObj_intf.IPolyRegionImplementation argRegion);
    void UpdateRegionLayerStacks();
    void ReorganizeSplitLines();
    void SwitchToRegularRigidFlex();
    void RebuildRegionsOnBoard([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argSourceRegions);
    void CopyUserDefinedBoardRegionsToBoard();
    void CopyUserDefinedBoardRegionsFromBoard();
    /// <summary>
    /// HitTest returns a THitTestResult value, not a bool, so a native caller must match that
    /// type's layout to read the result.
    /// </summary>
    xPCBTypes.THitTestResult HitTest([In] int argHitX, [In] int argHitY, [In] [MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);
    /// <summary>
    /// ISplitBoardRegionLineImplementation is written without a namespace. With only System
    /// namespaces imported, it must resolve from BoardOutlineObj_intf or the global namespace.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISplitBoardRegionLineImplementation GetSplitLineAt([In] int argHitX, [In] int argHitY, [In] [MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);
    [return: MarshalAs(UnmanagedType.Interface)]
    ISplitBoardRegionLineImplementation CreateSplitLine([In] RT_PCB.TCoordLine argTemplateLine, [MarshalAs(UnmanagedType.U1)] bool argUseOldBehavior);
    void DeleteSplitLine([In] [MarshalAs(UnmanagedType.Interface)] ISplitBoardRegionLineImplementation argSplitLine);
    RT_PCB.TCoordLine GetSplitLinePoints([In] [MarshalAs(UnmanagedType.Interface)] ISplitBoardRegionLineImplementation argSplitLine);
    void SetSplitLinePoints([In] [MarshalAs(UnmanagedType.Interface)] ISplitBoardRegionLineImplementation argSplitLine, [In] RT_PCB.TCoordLine argLine);
    [return: MarshalAs(UnmanagedType.U1)]
    bool FindAndSelectBendingLine([In] int argHitX, [In] int argHitY, [In] [MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);
    [return: MarshalAs(UnmanagedType.Interface)]
    BendingLineObj_intf.IBendingLineImplementation FindBendingLine([In] int argHitX, [In] int argHitY, [In] [MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);
    [return: MarshalAs(UnmanagedType.U1)]
    bool SelectBendingLine([In] [MarshalAs(UnmanagedType.Interface)] BendingLineObj_intf.IBendingLineImplementation argBendingLine);
    void FindIntersectedRegions([In] [MarshalAs(UnmanagedType.Interface)] BendingLineObj_intf.IBendingLineImplementation argBendingLine);
    void AddAffectedRegionsToBendingLine([In] [MarshalAs(UnmanagedType.Interface)] BendingLineObj_intf.IBendingLineImplementation argBendingLine);
    void DeleteSelectedBendingLine();
    void InvalidateBoardRegions();
    void AddUserRegion([In] [MarshalAs(UnmanagedType.Interface)] BoardRegionObj_intf.IBoardRegionImplementation argRegion);
    void RemoveUserRegion([In] [MarshalAs(UnmanagedType.Interface)] BoardRegionObj_intf.IBoardRegionImplementation argRegion);
    void RebuildRegions();
    /// <summary>
    /// BuildClippedBoardRegions returns a container reference built from an [In] source container
    /// and a single region, and the caller holds the result as a new reference.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation BuildClippedBoardRegions([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argSourceRegions, [In] [MarshalAs(UnmanagedType.Interface)] BoardRegionObj_intf.IBoardRegionImplementation argRegionToProcess);
    /// <summary>
    /// The count and the indexed getter both key on the same board region. The signature places no
    /// bound on the index.
    /// </summary>
    int GetBendingLineForRegionCount([In] [MarshalAs(UnmanagedType.Interface)] BoardRegionObj_intf.IBoardRegionImplementation argBoardRegion);
    [return: MarshalAs(UnmanagedType.Interface)]
    BendingLineObj_intf.IBendingLineImplementation GetBendingLineForRegion([In] [MarshalAs(UnmanagedType.Interface)] BoardRegionObj_intf.IBoardRegionImplementation argBoardRegion, int argIndex);
    void ResetLocked3D();
    /// <summary>
    /// Reassign3DLock takes a single undo flag, while Set3DLock takes a value flag and a region
    /// interface pointer. ResetLocked3D takes nothing.
    /// </summary>
    void Reassign3DLock([MarshalAs(UnmanagedType.U1)] bool argUseUndoRedo);
    void Set3DLock([MarshalAs(UnmanagedType.U1)] bool argValue, [In] [MarshalAs(UnmanagedType.Interface)] BoardRegionObj_intf.IBoardRegionImplementation argBoardRegion);
    void CreateUserRegionsIfNeeded();
    [return: MarshalAs(UnmanagedType.U1)]
    bool CompitableWithRF10();
    [return: MarshalAs(UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetSplitSegmentsInArea(RT_PCB.TCoordRectWrapper argArea);
    [return: MarshalAs(UnmanagedType.U1)]
    bool SplitLineIsCompatible([In] [MarshalAs(UnmanagedType.Interface)] ISplitBoardRegionLineImplementation argLine);
}
