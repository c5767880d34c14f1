/*
 * Declares a COM-visible, IUnknown-based interface with a fixed IID that gives native and managed
 * callers the members of a stack-object implementation: wrapper handles, state and property
 * accessors, modify bracketing, geometry queries, parameter import and export, and per-layer pad,
 * relief and back-drill data. Every member is a vtable slot whose position follows declaration
 * order. The MarshalAs and In attributes fix how each argument crosses the boundary: booleans as
 * single bytes, strings as BSTRs and object references as interface pointers. nint values pass as
 * raw pointer-sized numbers.
 */
using System;
using System.Runtime.InteropServices;
namespace StackObj_intf;
/// <summary>
/// ComVisible(true) exposes this interface to COM even when the assembly's default visibility is
/// off, so any change to its members or their order reaches native code that binds to it.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("2aac969e-cb9d-5706-bbff-4edccf39fd19")]
public interface IStackObjectImplementation : Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
{
    /// <summary>
    /// The nint handles carry no marshaling and no ownership: the value crosses as a raw
    /// pointer-sized number in both directions. The lifetime and validity of whatever it refers to
    /// are left to the implementation and its callers, not to the interop layer.
    /// </summary>
    nint GetOrCreateNativeWrapper();
    void SetNativeWrapper(nint argValue);
    /// <summary>
    /// The managed wrapper is typed as object but marshaled as an interface pointer, so it crosses
    /// as a reference-counted IUnknown reference, and a null reference crosses as a null pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);
    /// <summary>
    /// UnmanagedType.I1 makes the flag a single byte in the native signature instead of the wider
    /// default for bool. Native code must read and write exactly one byte, where zero means false
    /// and any other value arrives as true.
    /// </summary>
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    /// <summary>
    /// LastState comes back typed as the contained-object interface rather than as this interface,
    /// so a caller that needs stack-object members on it has to query for them.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
    nint GetProperty_vQuadTreeNode();
    void SetProperty_vQuadTreeNode([In] nint argValue);
    /// <summary>
    /// Replicate returns an interface reference, while CopyTo writes into an object the caller
    /// already holds. CopyTo's target is in-only as a pointer, so the caller's reference is never
    /// replaced, but the target's state can still change through its own methods.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
    void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP,
        RT_PCB.TCopyMode argCopyMode);
    void PushSelfOnly();
    void PushState(RT_PCB.TCopyMode argCopyMode);
    void PopState();
    void ClearLastState();
    /// <summary>
    /// The four ref ints are marshaled both ways, so the caller's current values reach the
    /// implementation and whatever it writes comes back; callers should initialize them before the
    /// call. Get_BoundingRectangle returns the same kind of result as one wrapper value instead.
    /// </summary>
    void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
    void InitAfterCreation();
    /// <summary>
    /// This overload and the parameterless one above occupy separate slots in declaration order.
    /// When exported to a type library the second one gets a decorated name, so native callers
    /// reach it by slot rather than by its C# name.
    /// </summary>
    void InitAfterCreation(
        [In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
    void SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// Guid travels by value as the standard 16-byte GUID structure, so no allocation or ownership
    /// crosses the boundary.
    /// </summary>
    Guid GetGuid();
    void SetGuid([In] Guid argGuid);
    /// <summary>
    /// The mask widths match the getters below: fields one and three are 16-bit ushort and field
    /// two is an 8-bit byte. A mask above 255 cannot reach SetBitField2, and one above 65535 cannot
    /// reach the others, without an explicit narrowing cast that drops the high bits.
    /// </summary>
    void SetBitField1(ushort argMask);

    void SetBitField2(byte argMask);

    void SetBitField3(ushort argMask);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_InSelectionMemory(int argMemoryIndex);
    void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsPreRoute();
    /// <summary>
    /// [In] on a bool passed by value only restates the default direction. Together with I1 it
    /// sends one byte to the implementation and nothing back.
    /// </summary>
    void SetProperty_IsPreRoute([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_DanglingEnd1();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_DanglingEnd2();
    void SetProperty_DanglingEnd1([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetProperty_DanglingEnd2([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ForceHollowDashedDraw();
    void SetProperty_ForceHollowDashedDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ForceHollowHatchedDraw();
    void SetProperty_ForceHollowHatchedDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_WasInBoard();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_InBackground();
    void SetProperty_InBackground([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
    void SetState_LayerKindMap(
        [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
    /// <summary>
    /// The getter names are not uniform: field one is read through GetBitField1, while fields two
    /// and three use the GetState_ prefix. Each is an independent slot, paired by width with the
    /// SetBitField setters above.
    /// </summary>
    ushort GetBitField1();
    byte GetState_BitField2();
    ushort GetState_BitField3();
    int GetState_IndexForSave();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_InDRCCheck();
    /// <summary>
    /// LocalUniqueID is an unsigned 32-bit value, while vIndex and vTag are unsigned 16-bit. A
    /// value above 65535 needs an explicit cast before it can go to SetState_vIndex or
    /// SetState_vTag, and the cast keeps only the low 16 bits.
    /// </summary>
    uint GetState_LocalUniqueID();
    ushort GetState_vIndex();
    ushort GetState_vTag();
    void SetState_IndexForSave([In] int argValue);
    void SetState_vIndex([In] ushort argValue);
    void SetState_vTag([In] ushort argValue);
    void SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The Direct accessors have the same types as the expansion accessors further down, so the two
    /// sets differ only by name and slot. What each one reads or writes is decided by the
    /// implementing class, not by these declarations.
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
    /// <summary>
    /// These setters omit [In] while the Direct setters above include it. For an int or enum passed
    /// by value, the marshaled direction is in-only either way, so the attribute changes nothing
    /// here.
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
    /// Each Enabled variant has its own getter and setter slot. Nothing in these signatures ties
    /// the combined Enabled value to the per-owner variants, so any consistency between them rests
    /// on the implementation.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Enabled();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Enabled_Direct();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Enabled_vNet();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Enabled_vPolygon();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Enabled_vComponent();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Enabled_vCoordinate();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Enabled_vDimension();
    void SetProperty_Enabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetProperty_Enabled_Direct([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetProperty_Enabled_vNet([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetProperty_Enabled_vPolygon([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetProperty_Enabled_vComponent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetProperty_Enabled_vCoordinate([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetProperty_Enabled_vDimension([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_DynamicDraw();
    void Set_DynamicDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The unique ID crosses as a BSTR. On return, the interop layer copies the BSTR into a managed
    /// string and frees it. On the setter, the managed string is copied into a temporary BSTR for
    /// the duration of the call. A null string maps to a null BSTR.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_UniqueID();
    void SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_DrawAsPreview();
    void Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Propagation delay is a 64-bit double passed by value. Its FPropagationDelayDirect
    /// counterpart further down has the same type but a separate slot.
    /// </summary>
    double GetState_PropagationDelay();
    void SetState_PropagationDelay([In] double argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsEmbeddedComponentCavity();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
    void SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    RT_PCB.TObjectId GetInstance_ObjectID();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetQueuedForRedraw();
    void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
    RT_PCB.TV7_LayerWrapper GetInstance_Layer();
    void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsModified();
    uint GetDRCErrorColor();
    RT_PCB.TDRCState GetDRCState();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PasteMaskEnabled();
    void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PasteMaskManualEnabled();
    void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PasteMaskUsePercent();
    void SetState_PasteMaskUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The mask percentages are doubles with no range enforced by the type, while the matching
    /// enable and use-percent flags are separate one-byte slots.
    /// </summary>
    double GetState_PasteMaskPercent();
    void SetState_PasteMaskPercent([In] double argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PasteMaskManualUsePercent();
    void SetState_PasteMaskManualUsePercent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    double GetState_PasteMaskManualPercent();
    void SetState_PasteMaskManualPercent([In] double argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetOperState_IsModifying();
    void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Selection memory flags fit in one byte, so at most eight independent bits can be stored
    /// through this pair.
    /// </summary>
    byte GetOperState_SelectionMemoryFlags();
    void SetOperState_SelectionMemoryFlags(byte argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
    void SetOperState_BackConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
    void SetOperState_ForwardConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    nint GetOperState_ConnectiveNode();
    void SetOperState_ConnectiveNode(nint argValue);
    uint GetOperState_PreviewColor();
    void SetOperState_PreviewColor(uint argValue);
    /// <summary>
    /// Preview opacity is a 4-byte single-precision float, while the propagation delay and mask
    /// percentages are doubles. Passing a double value here needs an explicit cast, which can lose
    /// precision.
    /// </summary>
    float GetOperState_PreviewOpacity();
    void SetOperState_PreviewOpacity(float argValue);
    /// <summary>
    /// Each owner-group slot holds a group-implementation interface pointer that can be null. The
    /// setters are in-only, so assigning never hands a replaced reference back to the caller.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
    void SetOperState_vPolygon([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vComponent();
    void SetOperState_vComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
    void SetOperState_vCoordinate([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vDimension();
    void SetOperState_vDimension([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
    void SetOperState_vLibComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    nint GetOperState_FFPGAPin();
    void SetOperState_FFPGAPin(nint argValue);
    int GetOperState_SubPolyIndex();
    void SetOperState_SubPolyIndex(int argValue);
    /// <summary>
    /// Timestamps are unsigned 32-bit values. C# arithmetic on them wraps past 4294967295 unless it
    /// runs in a checked context, so comparisons that span a wrap need care.
    /// </summary>
    uint GetOperState_DeletionTimestamp();
    void SetOperState_DeletionTimestamp(uint argValue);
    uint GetOperState_TouchTimestamp();
    void SetOperState_TouchTimestamp(uint argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
    void SetOperState_Violations([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
    void SetOperState_vSharedUnion([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
    void SetOperState_SharedUnionOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// VNext, VPrev and VTail are read and written as primitive-implementation pointers. The three
    /// getters are declared before the 3D-data getter and the three setters after it, and that
    /// interleaving is part of the slot layout.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
    [return: MarshalAs(UnmanagedType.Interface)]
    AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
    void SetProperty_VNext([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    void SetProperty_VPrev([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    void SetProperty_VTail([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vNet();
    void SetOperState_vNet([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    int GetOperState_UnionIndex();
    void SetOperState_UnionIndex(int argValue);
    uint GetOperState_CreationTimestamp();
    void SetOperState_CreationTimestamp(uint argValue);
    RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
    void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_KeepoutEnabled();
    /// <summary>
    /// A one-byte result is stored under an int expression index; the signature does not bound the
    /// index.
    /// </summary>
    void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
    /// <summary>
    /// The result comes back through an out-only parameter, so any value the caller sets beforehand
    /// is not sent in. The returned bool is a separate one-byte result, distinct from the out
    /// value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
    [return: MarshalAs(UnmanagedType.I1)]
    bool ExpressionResults_Clear();
    void SwapLayerPairsForCustomMaskLayers();
    void Export_ToParameters_CustomPadShape(
        [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Import_FromParameters_CustomPadShape(
        [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// Init takes the same data-model primitive type as the second InitAfterCreation overload but
    /// occupies its own slot, so the two are distinct entry points.
    /// </summary>
    void Init([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
    /// <summary>
    /// The modify bracket methods take one-byte flags for pushing or popping state. EndModify and
    /// CheckEndModify instead take the event data as a raw nint, which passes with no marshaling or
    /// ownership transfer.
    /// </summary>
    void BeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
    void EndModify([In] nint argEventData);
    void CancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    /// <summary>
    /// Argument order matters here: the finish flag comes before the pop flag in both
    /// EndCancelModify and CheckEndOrCancelModify, and swapped booleans still compile.
    /// </summary>
    void EndCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    void CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
    void CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    void CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    void CheckEndModify([In] nint argEventData);
    /// <summary>
    /// This mirrors Replicate but is typed as the primitive interface, so a native caller needing
    /// that type does not have to call QueryInterface on the result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
    RT_PCB.TViewableObjectID GetState_ViewableObjectID();
    void SetState_Default();
    /// <summary>
    /// Location is available both as one wrapper value and as separate int x and y accessors. Each
    /// form has its own getter and setter slots.
    /// </summary>
    RT_PCB.TCoordPointWrapper GetState_Location();
    int Getstate_x();
    int Getstate_y();
    void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
    void Setstate_x(int argx);
    void Setstate_y(int argy);
    /// <summary>
    /// The hit-test coordinates are plain ints passed by value; only the one-byte result comes
    /// back.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_StrictHitTest(int argHitX, int argHitY);
    int ViolationCount();
    /// <summary>
    /// Each bounding-rectangle variant uses the same four ref ints as GetState_BoundingRectangle,
    /// in low X, low Y, high X, high Y order. The OnLayer form also returns a one-byte flag
    /// alongside the coordinates.
    /// </summary>
    void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ObjectIDString();
    /// <summary>
    /// The graphical-interface argument is an untyped IUnknown pointer. Import_FromUser and
    /// Import_FromUser_Execute both return a change scope by value, and the pre- and post-process
    /// steps are separate void slots declared around the execute step.
    /// </summary>
    RT_PCB.TChangeScope Import_FromUser([In] [MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
    void Import_FromUser_PreProcess();
    RT_PCB.TChangeScope Import_FromUser_Execute([In] [MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
    void Import_FromUser_PostProcess();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsHidden();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsFreePrimitive();
    void RepositionInSpatialTree();
    [return: MarshalAs(UnmanagedType.I1)]
    bool SetState_XSizeYSize();
    void SetState_LayersUsed();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsRedundent();
    void On_RegisterWithPrimaryWarehouse();
    void On_CancelPrimaryWarehouseRegistration();
    void On_RegisterWithSpatialWarehouse([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    void On_CancelSpatialWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    /// <summary>
    /// The coordinate collection is passed by ref as an interface pointer, so the implementation
    /// may replace the caller's reference as well as fill it. Callers must use the reference they
    /// hold after the call, not a copy taken before it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    [return: MarshalAs(UnmanagedType.I1)]
    bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
    [return: MarshalAs(UnmanagedType.I1)]
    bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    [return: MarshalAs(UnmanagedType.I1)]
    bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
    [return: MarshalAs(UnmanagedType.I1)]
    bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    /// <summary>
    /// Hotspot and anchor lookups send the query point by value. They return the found point or
    /// index through ref ints, with a one-byte flag as the return value. The ref values are
    /// marshaled in as well, so callers should initialize them.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
    [return: MarshalAs(UnmanagedType.I1)]
    bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
    [return: MarshalAs(UnmanagedType.I1)]
    bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
    /// <summary>
    /// This runs the opposite way from ClosestAnchor_Index: the index goes in by value and the
    /// coordinates come back through ref ints.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
    void HighLight();
    void ConnectivelyInValidate();
    void HideNetConnects();
    void ShowNetConnects();
    void HideNetJumpers();
    void ShowNetJumpers();
    [return: MarshalAs(UnmanagedType.I1)]
    bool SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [return: MarshalAs(UnmanagedType.I1)]
    bool PrepareForParametricPlacement(
        [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// Moves and rotations take int coordinates, while SetState_RotateBy and
    /// SetState_RotateAroundXY take the angle as a double. These signatures do not fix the angle
    /// unit.
    /// </summary>
    void FreeRotate(int argx, int argy);
    void MoveByXY(int argx, int argy);
    void FastMoveByXY(int argx, int argy);
    void MoveToXY(int argx, int argy);
    void SetState_RotateBy(double argRotationAngle);
    /// <summary>
    /// Swap-to-other-side and mirror take the same parameter list, an int axis and a mirror
    /// operation, so calling one in place of the other produces no compile error.
    /// </summary>
    void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
    void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
    void SetState_SwapLayerPairs();
    void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_DragTest(int argPntX, int argPntY);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Identifier();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_DescriptorString();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_DetailString();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Handle();
    [return: MarshalAs(UnmanagedType.I1)]
    bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
    void ResetIndex();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ShortDescriptorString();
    /// <summary>
    /// The versioned import and export pairs each take the parameter list as an in-only interface
    /// pointer. The list can still be filled or read through its own methods, because [In] fixes
    /// only the direction of the pointer itself.
    /// </summary>
    void Import_FromParameters(
        [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Export_ToParameters(
        [In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Import_FromParameters_Version4(
        [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Export_ToParameters_Version4(
        [In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Import_FromParameters_Version6(
        [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Export_ToParameters_Version6(
        [In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Import_FromParameters_Version7(
        [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Export_ToParameters_Version7(
        [In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    int RequiredParamterSpace();
    /// <summary>
    /// Unlike the other versioned pairs, the Version3 export returns a one-byte success flag.
    /// Version3 is also declared after the others, and that ordering is part of the slot layout.
    /// </summary>
    void Import_FromParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Export_ToParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
    void RevertPadTransformation();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsRoom();
    RT_PCB.TObjectId GetState_ObjectIdUseOwner();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_LockedUseOwner();
    int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
    [return: MarshalAs(UnmanagedType.I1)]
    bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
    void NormalizeComponentRotation();
    void RemoveFromGraphicalView();
    [return: MarshalAs(UnmanagedType.I1)]
    bool HasPasteMaskExpansion();
    [return: MarshalAs(UnmanagedType.I1)]
    bool HasSolderMaskExpansion();
    /// <summary>
    /// The touching-primitives container is in-only as a pointer, but the implementation receives
    /// the container object itself, so results can be written into it. The two flags are
    /// independent single bytes, in last-state then treat-vias-as-tracks order.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In][MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

    void GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
    void SetState_Board([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    int GetState_Calculated_RoutingMinWidth();
    RT_PCB.TNetTopology GetState_Calculated_Topology();
    int GetState_Calculated_RoutingViaWidth();
    int GetState_Calculated_ReliefConductorWidth();
    int GetState_Calculated_ReliefEntries();
    int GetState_Calculated_ReliefAirGap();
    int GetState_Calculated_PasteMaskExpansion();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Calculated_PasteMaskEnabled();
    int GetState_Calculated_SolderMaskExpansion();
    int GetState_Calculated_PowerPlaneClearance();
    int GetState_Calculated_PowerPlaneReliefExpansion();
    RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
    /// <summary>
    /// These two convert between an int expansion and a double percentage on a given layer. Neither
    /// signature carries a unit or a range.
    /// </summary>
    int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
    double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
    /// <summary>
    /// Selected has a setter and also a separate SetSelectedBitField slot with the same one-byte
    /// argument. The signatures do not say how the two differ.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Selected();
    void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
    void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);

    /// <summary>
    /// From here, most flag members are getter and setter pairs over one-byte booleans.
    /// DisplayOnHiddenLayers, IsGroup, IsSmartUnion and IsElectricalPrim have no setter in this
    /// interface, and DRCError is paired with SetRealTimeDRCError.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool DisplayOnHiddenLayers();
    [return: MarshalAs(UnmanagedType.I1)]
    bool PrimUsed();
    void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool DRCError();
    void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool MiscFlag1();
    void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool MiscFlag2();
    void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool MiscFlag3();
    void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool EnableDraw();
    void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Moveable();
    void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetUserRouted();
    void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool TearDrop();
    void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);
    /// <summary>
    /// Tenting has a combined getter and setter plus separate top and bottom pairs, all distinct
    /// slots with no link expressed in the signatures.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsTenting();
    void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsTenting_Top();
    void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsTenting_Bottom();
    void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsPasteEnabled_Top();
    void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsPasteEnabled_Bottom();
    void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsTestPoint_Top();
    void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsTestPoint_Bottom();
    void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsAssyTestPoint_Top();
    void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsAssyTestPoint_Bottom();
    void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsGroup();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsKeepout();
    void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsSmartUnion();
    [return: MarshalAs(UnmanagedType.I1)]
    bool AllowGlobalEdit();
    void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool PolygonOutline();
    void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool TempLocked();
    void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool InBoard();
    void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool InPolygon();
    void SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool InComponent();
    void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool InNet();
    void SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool InCoordinate();
    void SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool InDimension();
    void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool InPolygonUnshelving();
    void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsElectricalPrim();
    /// <summary>
    /// The required file-format version is passed by value, and the answer comes back as one byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
    uint GetHighLightColor();
    /// <summary>
    /// The logical net, component and polygon come back as group pointers, while the differential
    /// pair comes back as a primitive pointer. Any of them can be null.
    /// </summary>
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

    [return: MarshalAs(UnmanagedType.I1)]
    bool DrawUsingViolationColor();
    [return: MarshalAs(UnmanagedType.I1)]
    bool HandleNeeded();
    void CreateHandle();
    void DestroyHandle();
    void ResetUniqueIds();
    void ResetGuids();
    /// <summary>
    /// SetState_Preview takes eight positional arguments: a one-byte enable flag, a uint color, a
    /// float opacity, two ints named Z and height, then three floats. Adjacent arguments of the
    /// same type can be swapped without a compile error.
    /// </summary>
    void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
    void GatherConnectedNets([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
    void SwapAssemblyTestPoint();
    void SwapFabricationTestPoint();
    void SwapTenting();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.I1)]
    bool HasOwnPropertiesDialog();
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_LayerSet GetForbiddenLayers();
    RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
    /// <summary>
    /// Both kind-based replace methods return a one-byte result and take the board as a primitive
    /// pointer. TryReplaceLayerByLayer returns nothing and takes the board first and the map
    /// second, which is the reverse of their argument order.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool TryReplaceLayerByKind(
        [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind,
        [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    [return: MarshalAs(UnmanagedType.I1)]
    bool TryReplaceLayerByKindMap(
        [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap,
        [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    void TryReplaceLayerByLayer(
        [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard,
        [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

    void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

    [return: MarshalAs(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

    [return: MarshalAs(UnmanagedType.I1)]
    bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

    void ApplyPadSpecificProperties(
        [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsSplitPlaneRegion();

    void SetKeepoutIfPrimOnKeepOutLayer();

    [return: MarshalAs(UnmanagedType.BStr)]
    string HelpObjectIDStrings();

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsData3DDefined();

    void NewSharedUnion();

    [return: MarshalAs(UnmanagedType.I1)]
    bool NeedsToProcessSharedUnion();

    void ExpandPrimitive(
        [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

    void HandleBeforeClear();

    void HandleClear();

    [return: MarshalAs(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.StackObject.IPCBDM_StackObject GetProperty_DMStackObject();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_StackCache GetProperty_Cache();

    int GetProperty_BottomUnusedStub();

    int GetProperty_TopUnusedStub();

    int GetProperty_HoleOversize();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_BackDrillSource();

    /// <summary>
    /// LayerStack has a getter and an in-only setter, while BoardRegion below is read-only in this
    /// interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    LayerObj_intf.ILayerStackImplementation GetProperty_LayerStack();
    void SetProperty_LayerStack(
        [In][MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerStackImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    BoardRegionObj_intf.IBoardRegionImplementation GetProperty_BoardRegion();

    RT_PCB.TV7_LayerWrapper GetProperty_TopLayer();

    RT_PCB.TV7_LayerWrapper GetProperty_BottomLayer();

    RT_PCB.TV7_LayerWrapper GetProperty_TopSignalLayer();

    RT_PCB.TV7_LayerWrapper GetProperty_BottomSignalLayer();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_HasPlaneConnection();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_SafeLayerToBoolean GetProperty_RemovedPads();

    /// <summary>
    /// Split planes are keyed by a layer wrapper passed by value, with the getter and setter keyed
    /// the same way. A null interface argument to the setter crosses as a null pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    SplitPlaneObj_intf.ISplitPlaneImplementation GetProperty_vSplitPlanes(
        RT_PCB.TV7_LayerWrapper argIndex);

    void SetProperty_vSplitPlanes(RT_PCB.TV7_LayerWrapper argIndex, 
        [In][MarshalAs(UnmanagedType.Interface)] SplitPlaneObj_intf.ISplitPlaneImplementation argValue);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsHoleStraddling(RT_PCB.TV7_LayerWrapper argIndex);

    void SetProperty_IsHoleStraddling(RT_PCB.TV7_LayerWrapper argIndex, [In][MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_PadViaTemplateLink GetProperty_TemplateLink();
    void SetProperty_TemplateLink(
        [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_PadViaTemplateLink argTemplateLink);

    /// <summary>
    /// Thermal relief type and data are each read and written per layer. The setters take the layer
    /// first and the value second.
    /// </summary>
    RT_PCB.TPadViaThermalReliefDataType GetProperty_ThermalReliefDataType(
        [In] RT_PCB.TV7_LayerWrapper argDataForLayer);
    void SetProperty_ThermalReliefDataType([In] RT_PCB.TV7_LayerWrapper argDataForLayer, 
        [In] RT_PCB.TPadViaThermalReliefDataType argValue);

    RT_PCB.TPadViaThermalReliefData GetProperty_ThermalReliefData(
        [In] RT_PCB.TV7_LayerWrapper argDataForLayer);
    void SetProperty_ThermalReliefData([In] RT_PCB.TV7_LayerWrapper argDataForLayer, 
        [In] RT_PCB.TPadViaThermalReliefData argReliefData);

    /// <summary>
    /// The manual relief count is a plain int, and the iterator is a separate interface pointer.
    /// Neither signature ties the count to how many items the iterator yields.
    /// </summary>
    int GetProperty_ManualThermalReliefsCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IStackObjectThermalReliefIterator GetProperty_ThermalReliefsIterator();

    /// <summary>
    /// The back-drill enumerable is typed over this same interface, so each entry exposes the full
    /// member set declared here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    StackObj_intf.IStackObjectImplementationEnumerable GetState_BackDrills();
	
    [return: MarshalAs(UnmanagedType.Interface)]
    PcbCustomRelief_intf.ICustomReliefInfoImplementation GetProperty_CustomReliefInfo(
        [In] RT_PCB.TV7_LayerWrapper argLayer);
    void SetProperty_CustomReliefInfo([In] RT_PCB.TV7_LayerWrapper argLayer, 
        [In][MarshalAs(UnmanagedType.Interface)] PcbCustomRelief_intf.ICustomReliefInfoImplementation argValue);

    /// <summary>
    /// The edit layer has only a setter here; its value is read through
    /// GetProperty_FEditCustomReliefLayerDirect further down.
    /// </summary>
    void SetEditCustomReliefLayer([In] RT_PCB.TV7_LayerWrapper argValue);

    int GetProperty_HolePositiveTolerance();
    void SetProperty_HolePositiveTolerance([In] int argValue);

    int GetProperty_HoleNegativeTolerance();
    void SetProperty_HoleNegativeTolerance([In] int argValue);

    RT_PCB.TV7_LayerWrapper GetProperty_FEditCustomReliefLayerDirect();
    
    /// <summary>
    /// This pair has the same double type as GetState_PropagationDelay and
    /// SetState_PropagationDelay but occupies separate slots, so callers must pick the one the
    /// implementation expects.
    /// </summary>
    double GetProperty_FPropagationDelayDirect();
    void SetProperty_FPropagationDelayDirect([In] double argValue);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    PcbCustomRelief_intf.ILayerToCustomReliefInfoImplementation GetProperty_FCustomReliefLocationDataDirect();
    void SetProperty_FCustomReliefLocationDataDirect(
        [In][MarshalAs(UnmanagedType.Interface)] PcbCustomRelief_intf.ILayerToCustomReliefInfoImplementation argValue);

    RT_PCB.TV7_LayerWrapper GetProperty_BottomBackDrillStopLayer();
    RT_PCB.TV7_LayerWrapper GetProperty_TopBackDrillStopLayer();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Plated();

    [return: MarshalAs(UnmanagedType.I1)]
    bool AllowEditConductorByPadEdge();

    /// <summary>
    /// Pad offsets are kept per layer and per axis. The X and Y setters take the layer first and an
    /// in-only int second.
    /// </summary>
    int GetProperty_XPadOffsetOnLayer(RT_PCB.TV7_LayerWrapper argL);
    int GetProperty_YPadOffsetOnLayer(RT_PCB.TV7_LayerWrapper argL);
    void SetProperty_XPadOffsetOnLayer(RT_PCB.TV7_LayerWrapper argL, [In] int argValue);
    void SetProperty_YPadOffsetOnLayer(RT_PCB.TV7_LayerWrapper argL, [In] int argValue);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_SolderMaskExpansionFromHoleEdge();
    
    void SetProperty_SolderMaskExpansionFromHoleEdge(
        [MarshalAs(UnmanagedType.I1)] bool argValue);
    
    int GetProperty_HoleSize();    
    void SetProperty_HoleSize(int argValue);
    
    /// <summary>
    /// The two layers are passed by value in top-then-bottom order, and swapping them still
    /// compiles.
    /// </summary>
    void SwapPadParametersOnLayers(
        [In] RT_PCB.TV7_LayerWrapper argTopLayer,
        [In] RT_PCB.TV7_LayerWrapper argBottomLayer);

    /// <summary>
    /// The source is another object implementing this interface, passed as an in-only pointer. The
    /// destination layer comes first and the source layer second.
    /// </summary>
    void UpdateParametersOnLayersFromExternalSource(
        [In] RT_PCB.TV7_LayerWrapper argToLayer,
        [In] RT_PCB.TV7_LayerWrapper argFromLayer,
        [In, MarshalAs(UnmanagedType.Interface)] 
        StackObj_intf.IStackObjectImplementation argSource);

    void ReplaceGeneralLayer(
        RT_PCB.TV7_LayerWrapper argLayerFrom,
        RT_PCB.TV7_LayerWrapper argLayerTo);

    void AdjustStackObject();

    /// <summary>
    /// This variant takes a mask layer, unlike GetState_Calculated_SolderMaskExpansion, which takes
    /// none. The suffix keeps the two as distinct names and slots.
    /// </summary>
    int GetState_Calculated_SolderMaskExpansion_IStackObjectImplementation(RT_PCB.TV7_LayerWrapper argMaskLayer);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Calculated_IsTentingTop();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Calculated_IsTentingBottom();

    [return: MarshalAs(UnmanagedType.I1)]
    bool PadConnectedOnLayer(RT_PCB.TV7_LayerWrapper argLayer);
    [return: MarshalAs(UnmanagedType.I1)]
    bool PadConnectedOnLayerEx(RT_PCB.TV7_LayerWrapper argLayer);

    /// <summary>
    /// RemoveUnusedPads takes a one-byte preserve flag, while RestoreUnusedPads takes nothing. The
    /// removed state is exposed elsewhere through GetProperty_RemovedPads.
    /// </summary>
    void RestoreUnusedPads();
    void RemoveUnusedPads([MarshalAs(UnmanagedType.I1)] bool argPreserveStartEnd);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IntersectLayer(RT_PCB.TV7_LayerWrapper argLayer);

    void StopCustomEditors();

    void RemoveBackDrills();
    
    void RegisterBackDrills();
    
    void UnregisterBackDrills();

    /// <summary>
    /// The target is in-only as a pointer, so back-drill data reaches it only through calls on that
    /// object. The copy mode is passed by value.
    /// </summary>
    void CopyBackDrillsTo(
        [In] [MarshalAs(UnmanagedType.Interface)] StackObj_intf.IStackObjectImplementation argTargetObject,
        RT_PCB.TCopyMode argCopyMode);

    /// <summary>
    /// AddBackDrill takes a stack-object pointer, while HasBackDrillVia takes a primitive pointer.
    /// Callers holding one type may need QueryInterface to call the other.
    /// </summary>
    void AddBackDrill([In] [MarshalAs(UnmanagedType.Interface)] StackObj_intf.IStackObjectImplementation argBackDrill);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool HasBackDrillVia([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBackDrill);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsBackDrillLayer([In] RT_PCB.TV7_LayerWrapper argLayer);

    /// <summary>
    /// The layer is passed by ref, so the caller's value goes in and the implementation can
    /// overwrite it, while the stub length is the return value. Callers should not assume the layer
    /// is unchanged after the call.
    /// </summary>
    int GetState_TopUnusedStub(ref RT_PCB.TV7_LayerWrapper argLayer);
    int GetState_BottomUnusedStub(ref RT_PCB.TV7_LayerWrapper argLayer);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsBackDrillsPresent();

    void CopyThermalReliefTo(
        [In] [MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation argP);

    void RemoveThermalRelief([In] RT_PCB.TV7_LayerWrapper argDataForLayer);

    void SetAllThermalReliefsToRule();

    [return: MarshalAs(UnmanagedType.I1)]
    bool EqualsThermalReliefs(
        [In] [MarshalAs(UnmanagedType.Interface)]
        IStackObjectImplementation argObj);

    /// <summary>
    /// Each of these four methods takes the parameter list as an in-only pointer. Whatever moves
    /// between the list and this object does so through the list's own methods.
    /// </summary>
    void SetThermalReliefsAsParamString(
        [In] [MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);

    void GetThermalReliefsFromParamString(
        [In] [MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);

    void SetPropagationDelayAsParamString(
        [In] [MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);

    void GetPropagationDelayFromParamString(
        [In] [MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// Each Update...Mode method has a separately declared Internal twin with the same empty
    /// signature. They are distinct slots, and calling the wrong one still compiles.
    /// </summary>
    void UpdateSolderMaskExpansionMode();

    void UpdateSolderMaskExpansionModeInternal();
    
    void UpdatePasteMaskExpansionMode();

    void UpdatePasteMaskExpansionModeInternal();

    int CustomReliefsCount();
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool HasCustomReliefs();

    [return: MarshalAs(UnmanagedType.I1)]
    bool HasAutoReliefs();

    [return: MarshalAs(UnmanagedType.Interface)]
    CalculatedReliefDataEnumerable_intf.ICalculatedReliefDataEnumerable GetCalculated_ReliefList(
        [In]  RT_PCB.TV7_LayerWrapper argLayer);

    /// <summary>
    /// The result relief is passed by ref, so the caller's value is sent in and replaced by
    /// whatever the implementation writes. The one-byte return value is separate from it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetCalculatedReliefAtLocation(
        [In] RT_PCB.TV7_LayerWrapper argLayer, 
        [In] RT_PCB.TCoordPointWrapper argLocation, 
        ref PcbCustomReliefDefs.TCalculatedReliefData argResultRelief);
    
    void EditCustomReliefOnLayer(
        [In]RT_PCB.TV7_LayerWrapper argLayer);

    void ExportCustomReliefToParameters([In] [MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);
    void ImportCustomReliefFromParameters([In] [MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_RegionShape GetShapeForCustomRelief([In] RT_PCB.TV7_LayerWrapper argLayer);

    /// <summary>
    /// Custom reliefs are addressed two ways: by a region shape plus a location point, or by an int
    /// edge index plus a double parameter. The add and remove forms of each take identical argument
    /// lists.
    /// </summary>
    void ClearCustomRelief([In] RT_PCB.TV7_LayerWrapper argLayer);
    void AddCustomReliefAt([In] RT_PCB.TV7_LayerWrapper argLayer, [In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_RegionShape argShape, [In] RT_PCB.TCoordPointWrapper argLocation);
    void RemoveCustomReliefAt([In] RT_PCB.TV7_LayerWrapper argLayer, [In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_RegionShape argShape, [In] RT_PCB.TCoordPointWrapper argLocation);
    void AddCustomRelief([In] RT_PCB.TV7_LayerWrapper argLayer, [In] int argEdgeIndex, [In] double argParameter);
    void RemoveCustomRelief([In] RT_PCB.TV7_LayerWrapper argLayer, [In] int argEdgeIndex, [In] double argParameter);
    /// <summary>
    /// A layer wrapper goes in by value and a layer wrapper comes back by value, so the caller's
    /// argument is never modified.
    /// </summary>
    RT_PCB.TV7_LayerWrapper MapToStackLayer(RT_PCB.TV7_LayerWrapper argLayer);
    [return: MarshalAs(UnmanagedType.I1)]
    bool HasLayerConnectionEx(RT_PCB.TV7_LayerWrapper argLayer);

    /// <summary>
    /// InvalidateCache and ResetCache are the last slots. Appending new members after them leaves
    /// every existing slot offset unchanged, whereas inserting members earlier shifts the offsets.
    /// </summary>
    void InvalidateCache();
    void ResetCache();
}
