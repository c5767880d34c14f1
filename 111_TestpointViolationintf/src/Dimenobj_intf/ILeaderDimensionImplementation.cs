/*
 * Declares the COM contract that native code and managed code use to reach one leader-dimension
 * object from either side, and fixes the exact binary layout of those calls. Because it is an
 * IUnknown-based interface, callers reach each method through its position in the virtual table,
 * so the order of declarations below is part of the contract. The list covers wrapper handles,
 * state push and pop, bounding boxes, the mask, flag and grouping accessors, parameter import and
 * export, the modify calls, and the dimension text, arrow, extension and reference members. Values
 * cross the boundary through the MarshalAs rules written on each member: one-byte booleans, BSTR
 * strings, interface pointers and raw IntPtr handles.
 */
using System;
using System.Runtime.InteropServices;

using RT_PCB;

namespace Dimenobj_intf {
/// <summary>
/// The Guid is the interface ID that QueryInterface looks for, and InterfaceIsIUnknown means early
/// binding through the vtable with no IDispatch. COM interop does not carry base-interface members
/// into this vtable, so only the members declared in this body, in this order, form its slots after
/// IUnknown. Inserting, removing or reordering a member moves every later slot and breaks callers
/// built against the old layout. The members must stay declared here even where a base interface
/// also names them.
/// </summary>
[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("9aeeca23-3df6-534f-8b6a-d72120e555c1")]
public interface ILeaderDimensionImplementation : IDimensionImplementation, Datalib0_intf.IGroupImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
{
    /// <summary>
    /// IntPtr crosses as a plain pointer-sized integer with no marshalling and no tracking by the
    /// garbage collector, so any freeing of what it points to must be done explicitly by whichever
    /// side owns it.
    /// </summary>
    IntPtr GetOrCreateNativeWrapper();

    /// <summary>
    /// Stores the raw native pointer as given; the marshaller performs no check on it, and
    /// IntPtr.Zero is passed through unchanged.
    /// </summary>
    void SetNativeWrapper(IntPtr argValue);

    /// <summary>
    /// For a System.Object return, UnmanagedType.Interface gives the same behaviour as IUnknown:
    /// native callers receive an IUnknown pointer, and managed callers receive either the original
    /// object or a runtime-callable wrapper around it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();

    /// <summary>
    /// The argument is passed as an IUnknown pointer for the duration of the call; a null reference
    /// goes out as a null pointer.
    /// </summary>
    void SetManagedWrapper([MarshalAs(UnmanagedType.Interface), In] object argValue);

    /// <summary>
    /// With I1 the flag travels as a single byte, 0 for false and 1 for true, rather than the
    /// two-byte VARIANT_BOOL that COM interface methods use by default; a native side that reads
    /// two bytes would see garbage in the upper byte.
    /// </summary>
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

    /// <summary>
    /// Hands back the object through the contained-object interface; the interop layer maps a null
    /// pointer to a null reference.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

    /// <summary>
    /// The node is exposed only as an opaque IntPtr, so managed code can store it and pass it back
    /// but cannot read through it without unsafe code or Marshal calls.
    /// </summary>
    IntPtr GetProperty_vQuadTreeNode();

    void SetProperty_vQuadTreeNode([In] IntPtr argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation Replicate(TCopyMode argCopyMode);

    void CopyTo([MarshalAs(UnmanagedType.Interface), In] ContainedObject_intf.IContainedObjectImplementation argP, TCopyMode argCopyMode);

    /// <summary>
    /// The three calls here (PushSelfOnly, PushState and PopState) take at most a TCopyMode and
    /// return nothing, so the interface itself places no limit on nesting or pairing; any balance
    /// between pushes and pops is left to the implementation.
    /// </summary>
    void PushSelfOnly();

    void PushState(TCopyMode argCopyMode);

    void PopState();

    void ClearLastState();

    /// <summary>
    /// Each corner value is passed by reference and so reaches native code as an int pointer; C#
    /// requires the caller to assign all four before the call, and the callee writes results back
    /// into those same variables.
    /// </summary>
    void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    /// <summary>
    /// Returns the rectangle as a single wrapper value rather than through the four ref integers of
    /// GetState_BoundingRectangle above.
    /// </summary>
    TCoordRectWrapper Get_BoundingRectangle();

    /// <summary>
    /// This slot is the parameterless overload; the overload that takes a data-model primitive is a
    /// separate, later slot, and C# overload resolution picks between them by argument count.
    /// </summary>
    void InitAfterCreation();

    void InitAfterCreation([MarshalAs(UnmanagedType.Interface), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

    void SetInstance_OwnerBoard([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// A Guid is a 16-byte value and is passed and returned by value, so the caller gets a copy and
    /// not a reference to stored state.
    /// </summary>
    Guid GetGuid();

    void SetGuid([In] Guid argGuid);

    /// <summary>
    /// The three setters take masks of different widths: 16, 8 and 16 bits. The getters at
    /// GetBitField1, GetState_BitField2 and GetState_BitField3 return the same widths, so a value
    /// read from one getter fits its own setter without truncation.
    /// </summary>
    void SetBitField1(ushort argMask);

    void SetBitField2(byte argMask);

    void SetBitField3(ushort argMask);

    /// <summary>
    /// Takes the memory slot as a plain int index; no range is declared here, so the valid indices
    /// are whatever the implementation accepts.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_InSelectionMemory(int argMemoryIndex);

    /// <summary>
    /// The index comes first and the one-byte flag second; swapping them on the native side would
    /// read the flag as part of the index.
    /// </summary>
    void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsPreRoute();

    void SetProperty_IsPreRoute([MarshalAs(UnmanagedType.I1), In] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_DanglingEnd1();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_DanglingEnd2();

    void SetProperty_DanglingEnd1([MarshalAs(UnmanagedType.I1), In] bool argValue);

    void SetProperty_DanglingEnd2([MarshalAs(UnmanagedType.I1), In] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ForceHollowDashedDraw();

    void SetProperty_ForceHollowDashedDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ForceHollowHatchedDraw();

    void SetProperty_ForceHollowHatchedDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_WasInBoard();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_InBackground();

    void SetProperty_InBackground([MarshalAs(UnmanagedType.I1), In] bool argValue);

    /// <summary>
    /// The layer-kind map crosses as an interface pointer in both the getter and the setter, so
    /// both sides share the one object instead of copying it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMechanicalLayerKindMap GetState_LayerKindMap();

    void SetState_LayerKindMap([MarshalAs(UnmanagedType.Interface), In] IMechanicalLayerKindMap argValue);

    /// <summary>
    /// This getter has no State prefix while its two companions below do; native callers bind by
    /// slot, so only managed callers see the names.
    /// </summary>
    ushort GetBitField1();

    byte GetState_BitField2();

    ushort GetState_BitField3();

    /// <summary>
    /// The save index is a signed 32-bit int, while vIndex and vTag below are unsigned 16-bit
    /// values; a managed caller that stores an int into them must cast explicitly and loses any
    /// bits above 16.
    /// </summary>
    int GetState_IndexForSave();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_InDRCCheck();

    /// <summary>
    /// LocalUniqueID is a uint, so managed code keeps the full unsigned 32-bit range with no sign
    /// conversion.
    /// </summary>
    uint GetState_LocalUniqueID();

    ushort GetState_vIndex();

    ushort GetState_vTag();

    void SetState_IndexForSave([In] int argValue);

    void SetState_vIndex([In] ushort argValue);

    void SetState_vTag([In] ushort argValue);

    void SetState_InDRCCheck([MarshalAs(UnmanagedType.I1), In] bool argValue);

    /// <summary>
    /// The Direct paste and solder accessors in this block are separate slots from the plain
    /// versions further down (GetState_PasteMaskExpansion and the rest); each pair takes or returns
    /// the same types, so the interface shows nothing that tells them apart.
    /// </summary>
    TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

    void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);

    /// <summary>
    /// Manual expansion values are signed ints, so negative values are representable at the
    /// interface level.
    /// </summary>
    int GetState_PasteMaskManualExpansionDirect();

    void SetState_PasteMaskManualExpansionDirect([In] int argValue);

    TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

    void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);

    int GetState_SolderMaskManualExpansionDirect();

    void SetState_SolderMaskManualExpansionDirect([In] int argValue);

    /// <summary>
    /// Returns the data-model primitive through its interface; the same interface type is the
    /// argument of InitAfterCreation and Init, so an object can be handed back in there directly.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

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
    /// Seven Enabled getters and seven setters follow, one plain, one Direct and five with a
    /// v-suffix; they are independent slots of the same bool shape, so nothing in this declaration
    /// combines them.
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

    void SetProperty_Enabled([MarshalAs(UnmanagedType.I1), In] bool argValue);

    void SetProperty_Enabled_Direct([MarshalAs(UnmanagedType.I1), In] bool argValue);

    void SetProperty_Enabled_vNet([MarshalAs(UnmanagedType.I1), In] bool argValue);

    void SetProperty_Enabled_vPolygon([MarshalAs(UnmanagedType.I1), In] bool argValue);

    void SetProperty_Enabled_vComponent([MarshalAs(UnmanagedType.I1), In] bool argValue);

    void SetProperty_Enabled_vCoordinate([MarshalAs(UnmanagedType.I1), In] bool argValue);

    void SetProperty_Enabled_vDimension([MarshalAs(UnmanagedType.I1), In] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_DynamicDraw();

    void Set_DynamicDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);

    /// <summary>
    /// For a returned BStr the callee allocates the BSTR, and the marshaller copies it into a .NET
    /// string and frees the native buffer; a native implementation must therefore not keep or free
    /// that buffer after returning.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_UniqueID();

    /// <summary>
    /// For an incoming BStr the marshaller allocates a temporary BSTR for the call and frees it
    /// afterwards, so an implementation that keeps the text must copy it.
    /// </summary>
    void SetProperty_UniqueID([MarshalAs(UnmanagedType.BStr), In] string argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_DrawAsPreview();

    void Set_DrawAsPreview([MarshalAs(UnmanagedType.I1), In] bool argValue);

    /// <summary>
    /// The delay crosses as a 64-bit double in both directions.
    /// </summary>
    double GetState_PropagationDelay();

    void SetState_PropagationDelay([In] double argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsEmbeddedComponentCavity();

    /// <summary>
    /// The pad owner crosses as an interface pointer to the shared primitive interface, the same
    /// type used for the owner board and the connected primitives below.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

    void SetState_PadOwner([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// TObjectId is returned by value; the caller gets a value and holds no reference back into the
    /// object.
    /// </summary>
    TObjectId GetInstance_ObjectID();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetQueuedForRedraw();

    void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The layer is exchanged as a TV7_LayerWrapper by value, the same type taken by the layer
    /// parameters of MaskExpansion, GetLayerUsed and the on-layer bounding-box call.
    /// </summary>
    TV7_LayerWrapper GetInstance_Layer();

    void SetInstance_Layer(TV7_LayerWrapper argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsModified();

    /// <summary>
    /// The colour is a raw uint, so any channel layout is defined outside this interface.
    /// </summary>
    uint GetDRCErrorColor();

    TDRCState GetDRCState();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PasteMaskEnabled();

    void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PasteMaskManualEnabled();

    void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PasteMaskUsePercent();

    void SetState_PasteMaskUsePercent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The paste-mask percentages are doubles, while the expansions elsewhere are ints;
    /// GetState_MaskExpansionFromPercentageOnLayer and its companion are the declared bridge
    /// between the two types.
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

    byte GetOperState_SelectionMemoryFlags();

    void SetOperState_SelectionMemoryFlags(byte argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

    void SetOperState_BackConnectedPrim([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

    void SetOperState_ForwardConnectedPrim([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// This node is another opaque IntPtr, like the quad-tree node and the FFPGAPin value below;
    /// marshalling neither validates nor frees these pointers.
    /// </summary>
    IntPtr GetOperState_ConnectiveNode();

    void SetOperState_ConnectiveNode(IntPtr argValue);

    /// <summary>
    /// Preview colour and opacity are a uint and a 32-bit float, the same types that
    /// SetState_Preview takes for its colour and opacity arguments.
    /// </summary>
    uint GetOperState_PreviewColor();

    void SetOperState_PreviewColor(uint argValue);

    float GetOperState_PreviewOpacity();

    void SetOperState_PreviewOpacity(float argValue);

    /// <summary>
    /// The five grouping accessors that follow (vPolygon, vComponent, vCoordinate, vDimension and
    /// vLibComponent), and vNet further down, all exchange the group interface, so any group object
    /// can be stored in any of these slots as far as the type system is concerned.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

    void SetOperState_vPolygon([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vComponent();

    void SetOperState_vComponent([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

    void SetOperState_vCoordinate([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vDimension();

    void SetOperState_vDimension([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

    void SetOperState_vLibComponent([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);

    IntPtr GetOperState_FFPGAPin();

    void SetOperState_FFPGAPin(IntPtr argValue);

    int GetOperState_SubPolyIndex();

    void SetOperState_SubPolyIndex(int argValue);

    /// <summary>
    /// Deletion, touch and creation timestamps are unsigned 32-bit values; arithmetic on them in C#
    /// wraps silently unless it is done in a checked context.
    /// </summary>
    uint GetOperState_DeletionTimestamp();

    void SetOperState_DeletionTimestamp(uint argValue);

    uint GetOperState_TouchTimestamp();

    void SetOperState_TouchTimestamp(uint argValue);

    /// <summary>
    /// The violations collection crosses as a container interface pointer, so both sides work on
    /// the same container instead of a copy.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

    void SetOperState_Violations([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argValue);

    /// <summary>
    /// The shared union and its owner are separate slots, and nothing in this declaration links one
    /// to the other.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_SharedUnion GetOperState_vSharedUnion();

    void SetOperState_vSharedUnion([MarshalAs(UnmanagedType.Interface), In] IPCB_SharedUnion argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

    void SetOperState_SharedUnionOwner([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// The VNext, VPrev and VTail getters come before their setters, with the 3D data getter
    /// between them; that interleaving is part of the slot order and must be kept.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

    [return: MarshalAs(UnmanagedType.Interface)]
    AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

    void SetProperty_VNext([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

    void SetProperty_VPrev([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

    void SetProperty_VTail([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vNet();

    void SetOperState_vNet([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);

    int GetOperState_UnionIndex();

    void SetOperState_UnionIndex(int argValue);

    uint GetOperState_CreationTimestamp();

    void SetOperState_CreationTimestamp(uint argValue);

    /// <summary>
    /// The keepout restrictions travel as a TKeepoutRestrictionsSet value, the same type that
    /// InKeepoutRestriction takes as its argument.
    /// </summary>
    TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

    void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_KeepoutEnabled();

    /// <summary>
    /// The expression index is a plain int with no declared bound, and the result is stored as a
    /// one-byte flag.
    /// </summary>
    void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

    /// <summary>
    /// Two separate one-byte booleans come back: the return value and the out parameter. C# treats
    /// the out variable as assigned only after the call, and the marshaller copies back whatever
    /// byte the callee wrote.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

    /// <summary>
    /// Clearing returns its own one-byte bool; its meaning is not stated by the interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ExpressionResults_Clear();

    void SwapLayerPairsForCustomMaskLayers();

    /// <summary>
    /// The parameter list crosses as an interface pointer, so export writes into the caller's list
    /// object and import reads from it, with no copy between them.
    /// </summary>
    void Export_ToParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

    void Import_FromParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// Init takes the same data-model primitive interface as the second InitAfterCreation overload;
    /// they are distinct slots.
    /// </summary>
    void Init([MarshalAs(UnmanagedType.Interface), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

    /// <summary>
    /// The modify calls take only flags or an event pointer and return nothing, so a failure cannot
    /// show up in the return value and can only surface as an exception or HRESULT raised by the
    /// interop layer.
    /// </summary>
    void BeginModify([MarshalAs(UnmanagedType.I1), In] bool argDoPushState);

    /// <summary>
    /// The event data is a raw IntPtr; the interface does not describe its layout, and the
    /// marshaller passes it through untouched.
    /// </summary>
    void EndModify([In] IntPtr argEventData);

    void CancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoPopState);

    /// <summary>
    /// Two one-byte flags are passed in order, finish first and pop second; both sides must agree
    /// on that order because the slot signature is all they share.
    /// </summary>
    void EndCancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoFinishModify, [MarshalAs(UnmanagedType.I1), In] bool argDoPopState);

    void CheckBeginModify([MarshalAs(UnmanagedType.I1), In] bool argDoPushState);

    void CheckCancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoPopState);

    /// <summary>
    /// Same two-flag shape as EndCancelModify, but a separate slot that sits after
    /// CheckCancelModify.
    /// </summary>
    void CheckEndOrCancelModify([MarshalAs(UnmanagedType.I1), In] bool argIsFinishModify, [MarshalAs(UnmanagedType.I1), In] bool argDoPopState);

    void CheckEndModify([In] IntPtr argEventData);

    /// <summary>
    /// Returns the copy through the primitive interface, whereas Replicate above returns it through
    /// the contained-object interface; the two are separate slots that take the same TCopyMode.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);

    TViewableObjectID GetState_ViewableObjectID();

    void SetState_Default();

    TCoordPointWrapper GetState_Location();

    /// <summary>
    /// The lowercase names Getstate_x, Getstate_y, Setstate_x and Setstate_y are separate slots
    /// from the GetProperty_x family near the end of the interface.
    /// </summary>
    int Getstate_x();

    int Getstate_y();

    void SetState_Location([In] TCoordPointWrapper argLocation);

    void Setstate_x(int argx);

    void Setstate_y(int argy);

    /// <summary>
    /// The hit point is passed as two plain ints by value, and a one-byte bool comes back.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_StrictHitTest(int argHitX, int argHitY);

    /// <summary>
    /// The count is a signed int; the interface does not fix its lower bound.
    /// </summary>
    int ViolationCount();

    /// <summary>
    /// The four ref-rectangle variants below share the shape of GetState_BoundingRectangle: four
    /// ints passed by reference that the caller must pre-assign and then read back.
    /// </summary>
    void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    /// <summary>
    /// Unlike the other rectangle calls this one also returns a one-byte bool, so callers can tell
    /// from the result whether the four ref values were set; the layer is passed by value first.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ObjectIDString();

    /// <summary>
    /// The graphical interface argument is an object marshalled as IUnknown. This single call and
    /// the PreProcess, Execute and PostProcess trio are separate slots, and the interface does not
    /// bind them into a sequence.
    /// </summary>
    TChangeScope Import_FromUser([MarshalAs(UnmanagedType.Interface), In] object argGraphicalInterface);

    void Import_FromUser_PreProcess();

    TChangeScope Import_FromUser_Execute([MarshalAs(UnmanagedType.Interface), In] object argGraphicalInterface);

    void Import_FromUser_PostProcess();

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsHidden();

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsFreePrimitive();

    void RepositionInSpatialTree();

    /// <summary>
    /// This setter returns a one-byte bool rather than void, unlike most SetState members here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool SetState_XSizeYSize();

    void SetState_LayersUsed();

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsRedundent();

    void On_RegisterWithPrimaryWarehouse();

    void On_CancelPrimaryWarehouseRegistration();

    /// <summary>
    /// The registration calls take the board through the primitive interface; the primary-warehouse
    /// pair at the two slots above takes no argument.
    /// </summary>
    void On_RegisterWithSpatialWarehouse([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);

    void On_CancelSpatialWarehouseRegistration([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);

    /// <summary>
    /// A ref interface parameter becomes a pointer to an interface pointer, so the callee may
    /// replace the collection object; callers should read their variable again after the call
    /// instead of relying on the reference they passed in.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

    /// <summary>
    /// Same ref replacement rule as above, with the clipping rectangle passed in by value after it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);

    [return: MarshalAs(UnmanagedType.I1)]
    bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

    [return: MarshalAs(UnmanagedType.I1)]
    bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);

    [return: MarshalAs(UnmanagedType.I1)]
    bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

    /// <summary>
    /// The query point goes in by value and the hotspot comes back through two ref ints; the
    /// one-byte result tells whether the interface reports an answer, so callers should check it
    /// before trusting the ref values.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

    [return: MarshalAs(UnmanagedType.I1)]
    bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

    /// <summary>
    /// Returns an anchor index through a ref int; AnchorIndexToCoord below takes such an index and
    /// fills x and y through refs.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);

    [return: MarshalAs(UnmanagedType.I1)]
    bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);

    void HighLight();

    void ConnectivelyInValidate();

    void HideNetConnects();

    void ShowNetConnects();

    void HideNetJumpers();

    void ShowNetJumpers();

    /// <summary>
    /// Returns a one-byte bool, while Import_FromParameters further down returns void for the same
    /// parameter-list argument.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool SetState_FromParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

    [return: MarshalAs(UnmanagedType.I1)]
    bool PrepareForParametricPlacement([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// All coordinate arguments in the move and rotate-about-point calls are ints; the angles in
    /// SetState_RotateBy and SetState_RotateAroundXY are doubles.
    /// </summary>
    void FreeRotate(int argx, int argy);

    void MoveByXY(int argx, int argy);

    void FastMoveByXY(int argx, int argy);

    void MoveToXY(int argx, int argy);

    void SetState_RotateBy(double argRotationAngle);

    /// <summary>
    /// The axis is an int and the mirror operation an enum; the same pair appears in
    /// SetState_Mirror and in the Associated and Disassociated mirror calls near the end.
    /// </summary>
    void SetState_SwapToOtherSide(int argAxis, TMirrorOperation argMirrorOperation);

    void SetState_Mirror(int argAxis, TMirrorOperation argMirrorOperation);

    void SetState_SwapLayerPairs();

    void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_DragTest(int argPntX, int argPntY);

    /// <summary>
    /// The identifier, descriptor, detail and handle strings below are all BSTR returns, so the
    /// marshaller frees each native buffer after copying it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Identifier();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_DescriptorString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_DetailString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Handle();

    [return: MarshalAs(UnmanagedType.I1)]
    bool MaskIsDefinedOnLayer([In] TV7_LayerWrapper argLayer);

    void ResetIndex();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ShortDescriptorString();

    void Import_FromParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

    void Export_ToParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// The versioned import and export pairs are separate slots in the order 4, 6, 7, then 3 after
    /// RequiredParamterSpace, and that order must be kept for native callers.
    /// </summary>
    void Import_FromParameters_Version4([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

    void Export_ToParameters_Version4([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

    void Import_FromParameters_Version6([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

    void Export_ToParameters_Version6([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

    void Import_FromParameters_Version7([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

    void Export_ToParameters_Version7([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

    int RequiredParamterSpace();

    void Import_FromParameters_Version3([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// Only the version-3 export returns a bool; the other exports return void.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool Export_ToParameters_Version3([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// The bool argument is marshalled as one byte, and the result comes back as a primitive
    /// interface pointer that may be a different object from the one called.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

    void RevertPadTransformation();

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsRoom();

    TObjectId GetState_ObjectIdUseOwner();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_LockedUseOwner();

    /// <summary>
    /// The mask layer is passed by value and the expansion comes back as a signed int;
    /// HasMaskExpansion below takes the same layer type and returns a one-byte bool.
    /// </summary>
    int MaskExpansion(TV7_LayerWrapper argMaskLayer);

    [return: MarshalAs(UnmanagedType.I1)]
    bool HasMaskExpansion(TV7_LayerWrapper argMaskLayer);

    void NormalizeComponentRotation();

    void RemoveFromGraphicalView();

    [return: MarshalAs(UnmanagedType.I1)]
    bool HasPasteMaskExpansion();

    [return: MarshalAs(UnmanagedType.I1)]
    bool HasSolderMaskExpansion();

    /// <summary>
    /// The container is filled in place because it crosses as an interface pointer; the two flags
    /// that follow it are each one byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetTouchingTracksArcs([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [MarshalAs(UnmanagedType.I1), In] bool argIsLastState, [MarshalAs(UnmanagedType.I1), In] bool argTreatViasAsTracks);

    void GetTouchedPadVia([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);

    void SetState_Board([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);

    /// <summary>
    /// The Calculated getters take no arguments and return ints, an enum or a bool; they expose no
    /// inputs, so any value they derive comes from the object's own state.
    /// </summary>
    int GetState_Calculated_RoutingMinWidth();

    TNetTopology GetState_Calculated_Topology();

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

    TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();

    /// <summary>
    /// Converts between the two types: a layer and a double percentage in, an int expansion out;
    /// the call at the next slot takes a layer and an int and returns a double.
    /// </summary>
    int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);

    double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Selected();

    /// <summary>
    /// SetProperty_Selected and SetSelectedBitField are distinct slots with the same one-byte bool
    /// argument.
    /// </summary>
    void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

    void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);

    [return: MarshalAs(UnmanagedType.I1)]
    bool DisplayOnHiddenLayers();

    [return: MarshalAs(UnmanagedType.I1)]
    bool PrimUsed();

    void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);

    [return: MarshalAs(UnmanagedType.I1)]
    bool DRCError();

    void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);

    /// <summary>
    /// The three MiscFlag pairs have identical bool shapes and are told apart only by slot
    /// position.
    /// </summary>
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
    /// The tenting, paste and test-point pairs that follow each come as a getter followed by its
    /// setter; keeping that alternation keeps every later slot where native callers expect it.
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
    /// The required file format version is passed by value as an enum.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);

    /// <summary>
    /// The highlight colour is a raw uint, like the DRC error colour above.
    /// </summary>
    uint GetHighLightColor();

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetLogicalNet();

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetLogicalComponent();

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetLogicalPolygon();

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();

    /// <summary>
    /// The board origin comes back as two separate int calls rather than one point value.
    /// </summary>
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
    /// Eight arguments in a fixed order: one-byte enable, uint colour, float opacity, int z, int
    /// height, then three floats. Both sides depend on this exact order and these exact widths.
    /// </summary>
    void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

    void GatherConnectedNets([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argNetList);

    void SwapAssemblyTestPoint();

    void SwapFabricationTestPoint();

    void SwapTenting();

    /// <summary>
    /// Compares against another object through the primitive interface; a null argument crosses as
    /// a null pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsEqualTo([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    [return: MarshalAs(UnmanagedType.I1)]
    bool HasOwnPropertiesDialog();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerSet GetForbiddenLayers();

    TV7_LayerWrapper DefaultLayerForPlacement();

    /// <summary>
    /// The map and the board are interface pointers, and the kind is an enum passed by value; the
    /// map-only variant below drops the kind, and TryReplaceLayerByLayer takes the board first and
    /// returns void.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool TryReplaceLayerByKind([MarshalAs(UnmanagedType.Interface), In] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);

    [return: MarshalAs(UnmanagedType.I1)]
    bool TryReplaceLayerByKindMap([MarshalAs(UnmanagedType.Interface), In] IMechanicalLayerKindMap argLayerMap, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);

    void TryReplaceLayerByLayer([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard, [MarshalAs(UnmanagedType.Interface), In] ILayersMap argLayerMap);

    void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);

    /// <summary>
    /// Returns the geometric data-model view through its own interface, which is a different type
    /// from the IPCBDM_Primitive that GetProperty_DMPrimitive returns.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

    [return: MarshalAs(UnmanagedType.I1)]
    bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

    void ApplyPadSpecificProperties([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPad);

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

    /// <summary>
    /// Takes the callback as an IProcPrimitive interface pointer, the same type taken by the second
    /// ProcessItems overload.
    /// </summary>
    void ExpandPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IProcPrimitive argProc);

    void HandleBeforeClear();

    void HandleClear();

    /// <summary>
    /// The coordinate pairs from x through SelHighY each sit in getter-then-setter order; lx, ly,
    /// hx and hy are separate slots from the SelLow and SelHigh values.
    /// </summary>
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

    int GetProperty_SelLowX();

    void SetProperty_SelLowX([In] int argValue);

    int GetProperty_SelLowY();

    void SetProperty_SelLowY([In] int argValue);

    int GetProperty_SelHighX();

    void SetProperty_SelHighX([In] int argValue);

    int GetProperty_SelHighY();

    void SetProperty_SelHighY([In] int argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_PrimitiveLock();

    void SetProperty_PrimitiveLock([MarshalAs(UnmanagedType.I1), In] bool argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    AdditionalPrimitive3DInformation_intf.I3DGroupDataImplementation GetProperty_GroupData3D();

    [return: MarshalAs(UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetProperty_Container();

    void RegisterWithGroupWarehouse([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP);

    void CancelGroupWarehouseRegistration([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP);

    void CancelPrimitivePrimaryWarehouseRegistrations([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    void CancelAllPrimitivePrimaryWarehouseRegistrations();

    void CancelAllPrimitiveRegistrations();

    void FreePrimitives();

    /// <summary>
    /// The position is an int paired with an object-id filter; GetPrimitiveCount takes a
    /// TObjectSet, so the count and the lookup take different filter types.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetPrimitiveAt(int argi, TObjectId argObjectId);

    int GetPrimitiveCount(TObjectSet argObjSet);

    /// <summary>
    /// The two ProcessItems overloads differ only in the callback interface type; they are distinct
    /// slots, and C# picks between them from the static type of the argument.
    /// </summary>
    void ProcessItems([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IItemMethod argProc, TObjectSet argObjSet);

    void ProcessItems([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IProcPrimitive argProc, TObjectSet argObjSet);

    [return: MarshalAs(UnmanagedType.I1)]
    bool Contains([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    [return: MarshalAs(UnmanagedType.I1)]
    bool FastSetState_XSizeYSize();

    void SetState_Layer(TV7_LayerWrapper argLayer);

    void SetState_LayersUsedArray();

    void RemoveAutoInsertedConnectionsFromGroup([MarshalAs(UnmanagedType.I1)] bool argHiddenOnly);

    void SetUnionIndexForAll();

    /// <summary>
    /// The layer is passed by value with a one-byte bool; ClearLayerUsed takes no arguments.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetLayerUsed(TV7_LayerWrapper argL);

    void SetLayerUsed(TV7_LayerWrapper argL, [MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Takes the new container kind and returns a value of the same enum type.
    /// </summary>
    AbstractContainerDefs.ContainerKind ChangeContainerKind(AbstractContainerDefs.ContainerKind argNewStructure);

    void ClearLayerUsed();

    /// <summary>
    /// The dimension-specific members begin here and follow all of the shared primitive and group
    /// slots above.
    /// </summary>
    TDimensionKind GetProperty_DimensionKind();

    void SetProperty_DimensionKind([In] TDimensionKind argValue);

    int GetProperty_x1();

    void SetProperty_x1([In] int argValue);

    int GetProperty_y1();

    void SetProperty_y1([In] int argValue);

    int GetProperty_TextX();

    void SetProperty_TextX([In] int argValue);

    int GetProperty_TextY();

    void SetProperty_TextY([In] int argValue);

    /// <summary>
    /// The Last coordinate properties keep their mixed casing (LastX, Lasty, Lastx1, Lasty1) as
    /// declared; only managed callers see the names, since native callers bind by slot.
    /// </summary>
    int GetProperty_LastX();

    void SetProperty_LastX([In] int argValue);

    int GetProperty_Lasty();

    void SetProperty_Lasty([In] int argValue);

    int GetProperty_Lastx1();

    void SetProperty_Lastx1([In] int argValue);

    int GetProperty_Lasty1();

    void SetProperty_Lasty1([In] int argValue);

    TV7_LayerWrapper GetProperty_LastLayer();

    void SetProperty_LastLayer([In] TV7_LayerWrapper argValue);

    int GetProperty_LastTextX();

    void SetProperty_LastTextX([In] int argValue);

    int GetProperty_LastTextY();

    void SetProperty_LastTextY([In] int argValue);

    int GetProperty_Size();

    void SetProperty_Size([In] int argValue);

    int GetProperty_LineWidth();

    void SetProperty_LineWidth([In] int argValue);

    int GetProperty_TextHeight();

    void SetProperty_TextHeight([In] int argValue);

    int GetProperty_TextWidth();

    void SetProperty_TextWidth([In] int argValue);

    /// <summary>
    /// The font is a 16-bit short, narrower than the int sizes around it.
    /// </summary>
    short GetProperty_TextFont();

    void SetProperty_TextFont([In] short argValue);

    TUnitStyle GetProperty_Style();

    void SetProperty_Style([In] TUnitStyle argValue);

    /// <summary>
    /// The reference is selected by an int index and returned by value; the count lives in its own
    /// getter and setter pair right after, and nothing here ties the index range to it.
    /// </summary>
    global::DimenObjDefs.TReference GetProperty_References(int argIndex);

    void SetProperty_References(int argIndex, [In] global::DimenObjDefs.TReference argValue);

    int GetProperty_References_Count();

    /// <summary>
    /// The count can be set directly as an int, separately from References_Add and
    /// References_Delete further down.
    /// </summary>
    void SetProperty_References_Count([In] int argValue);

    int GetProperty_TextLineWidth();

    void SetProperty_TextLineWidth([In] int argValue);

    TDimensionTextPosition GetProperty_TextPosition();

    void SetProperty_TextPosition([In] TDimensionTextPosition argValue);

    int GetProperty_TextGap();

    void SetProperty_TextGap([In] int argValue);

    /// <summary>
    /// The text format, prefix, suffix and font name are BSTR strings, so the marshaller copies the
    /// text across and frees the native buffer on each call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_TextFormat();

    void SetProperty_TextFormat([MarshalAs(UnmanagedType.BStr), In] string argValue);

    TDimensionUnit GetProperty_TextDimensionUnit();

    void SetProperty_TextDimensionUnit([In] TDimensionUnit argValue);

    int GetProperty_TextPrecision();

    void SetProperty_TextPrecision([In] int argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_TextPrefix();

    void SetProperty_TextPrefix([MarshalAs(UnmanagedType.BStr), In] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_TextSuffix();

    void SetProperty_TextSuffix([MarshalAs(UnmanagedType.BStr), In] string argValue);

    /// <summary>
    /// The text value is a double while text precision is an int; the interface does not state how
    /// they are combined into the displayed text.
    /// </summary>
    double GetProperty_TextValue();

    void SetProperty_TextValue([In] double argValue);

    int GetProperty_ArrowSize();

    void SetProperty_ArrowSize([In] int argValue);

    int GetProperty_ArrowLineWidth();

    void SetProperty_ArrowLineWidth([In] int argValue);

    int GetProperty_ArrowLength();

    void SetProperty_ArrowLength([In] int argValue);

    TDimensionArrowPosition GetProperty_ArrowPosition();

    void SetProperty_ArrowPosition([In] TDimensionArrowPosition argValue);

    int GetProperty_ExtensionOffset();

    void SetProperty_ExtensionOffset([In] int argValue);

    int GetProperty_ExtensionLineWidth();

    void SetProperty_ExtensionLineWidth([In] int argValue);

    int GetProperty_ExtensionPickGap();

    void SetProperty_ExtensionPickGap([In] int argValue);

    /// <summary>
    /// The positioner crosses as an interface pointer, so the getter and the setter share the same
    /// object.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPositionerImplementation GetProperty_Positioner();

    void SetProperty_Positioner([MarshalAs(UnmanagedType.Interface), In] IPositionerImplementation argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Undo();

    void SetProperty_Undo([MarshalAs(UnmanagedType.I1), In] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_UseTTFonts();

    void SetProperty_UseTTFonts([MarshalAs(UnmanagedType.I1), In] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Bold();

    void SetProperty_Bold([MarshalAs(UnmanagedType.I1), In] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Italic();

    void SetProperty_Italic([MarshalAs(UnmanagedType.I1), In] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_RebuildTTFPoly();

    void SetProperty_RebuildTTFPoly([MarshalAs(UnmanagedType.I1), In] bool argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_FontName();

    void SetProperty_FontName([MarshalAs(UnmanagedType.BStr), In] string argValue);

    void RepositionDimensionPrimitives();

    void MoveTextByXY(int argx, int argy);

    void MoveTextToXY(int argx, int argy);

    /// <summary>
    /// The Associated and Disassociated move, rotate and mirror calls are separate slots with the
    /// same argument shapes as their plain counterparts, and Disassociated below returns a one-byte
    /// bool.
    /// </summary>
    void MoveByXY_Associated(int argx, int argy);

    void MoveByXY_Disassociated(int argx, int argy);

    void SetState_RotateAroundXY_Associated(int argx, int argy, double argRotationAngle);

    void SetState_RotateAroundXY_Disassociated(int argx, int argy, double argRotationAngle);

    void SetState_Mirror_Associated(int argxis, TMirrorOperation argMirrorOperation);

    void SetState_Mirror_Disassociated(int argxis, TMirrorOperation argMirrorOperation);

    /// <summary>
    /// State_Changed returns a one-byte bool while State_Update and State_ForceChange return
    /// nothing.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool State_Changed();

    void State_Update();

    void State_ForceChange();

    [return: MarshalAs(UnmanagedType.I1)]
    bool Disassociated();

    void References_Add(global::DimenObjDefs.TReference argR);

    void References_Delete(int argIndex);

    void References_DeleteLast();

    /// <summary>
    /// The search takes a primitive interface and an int start index and returns an int; the
    /// interface does not state what it returns when nothing is found.
    /// </summary>
    int References_IndexOf([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP, int argStartIndex);

    void References_Clear();

    TObjectSet References_ObjectKinds();

    [return: MarshalAs(UnmanagedType.I1)]
    bool References_Validate();

    void References_PrepareForSave();

    [return: MarshalAs(UnmanagedType.I1)]
    bool ReferenceValid([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP);

    /// <summary>
    /// Fills x and y through ref ints from an index; ReferenceToCoord takes the reference value
    /// itself instead.
    /// </summary>
    void ReferenceIndexToCoord(int argIndex, ref int argx, ref int argy);

    void ReferenceToCoord(global::DimenObjDefs.TReference argR, ref int argx, ref int argy);

    [return: MarshalAs(UnmanagedType.I1)]
    bool Referance_ValidSmartUnion([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP);

    /// <summary>
    /// Returns a set of union object types by value.
    /// </summary>
    TSmartUnionObjectTypeSet References_UnionTypess();

    void Referance_Union_ValidateAfterLoad();

    void Update();

    [return: MarshalAs(UnmanagedType.Interface)]
    Textobj_intf.ITextImplementation Text();

    /// <summary>
    /// The reference is passed by ref, so the callee can overwrite the caller's variable in place;
    /// the primitive argument is only passed in.
    /// </summary>
    void TransformReferance(ref global::DimenObjDefs.TReference argR, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP);

    [return: MarshalAs(UnmanagedType.I1)]
    bool ResetPrefixIfNeeded();

    void SwapX();

    void SwapY();

    /// <summary>
    /// Four arguments in fixed order: index, point, anchor int, then the primitive interface
    /// pointer.
    /// </summary>
    void References_Set(int argIndex, TCoordPointWrapper argCoordPoint, int argnchor, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    void ChangeLocation(TCoordPointWrapper argCoordPoint);

    /// <summary>
    /// The shape is an enum exchanged by value; the dot flag is a one-byte bool and the dot size an
    /// int.
    /// </summary>
    TShape GetProperty_Shape();

    void SetProperty_Shape([In] TShape argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Dot();

    void SetProperty_Dot([MarshalAs(UnmanagedType.I1), In] bool argValue);

    int GetProperty_DotSize();

    void SetProperty_DotSize([In] int argValue);

    /// <summary>
    /// The dot and circle parts come back as arc interfaces, and the arrow and square parts as
    /// track interfaces, each from its own argument-less slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Arcobj_intf.IArcImplementation Dot_Arc();

    [return: MarshalAs(UnmanagedType.Interface)]
    Arcobj_intf.IArcImplementation Circle_Arc();

    [return: MarshalAs(UnmanagedType.Interface)]
    Trackobj_intf.ITrackImplementation Arrow_Track1();

    [return: MarshalAs(UnmanagedType.Interface)]
    Trackobj_intf.ITrackImplementation Arrow_Track2();

    [return: MarshalAs(UnmanagedType.Interface)]
    Trackobj_intf.ITrackImplementation Square_Track1();

    [return: MarshalAs(UnmanagedType.Interface)]
    Trackobj_intf.ITrackImplementation Square_Track2();

    [return: MarshalAs(UnmanagedType.Interface)]
    Trackobj_intf.ITrackImplementation Square_Track3();

    [return: MarshalAs(UnmanagedType.Interface)]
    Trackobj_intf.ITrackImplementation Square_Track4();

    /// <summary>
    /// The line part is selected by an int index with no declared bound; the other part getters
    /// above take no index.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Trackobj_intf.ITrackImplementation Line_Track(int argi);
}
}
