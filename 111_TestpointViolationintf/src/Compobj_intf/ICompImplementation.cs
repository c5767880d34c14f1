/*
 * Declares the COM contract through which a component object's implementation is reached from
 * native and managed code: wrapper handles, identity and flags, layer and mask state, modify
 * bracketing with state snapshots, geometry and hit queries, versioned parameter import and
 * export, library loading, pads, jumpers, axes and 3D transforms. Being IUnknown-based, each
 * member is a fixed vtable slot in declaration order, so both sides must agree on that order and
 * on every signature. Booleans cross as one byte, strings as BSTRs, objects as interface pointers,
 * and nint values as raw pointer-sized numbers that the marshaller neither owns nor releases.
 */
using System;
using System.Runtime.InteropServices;

namespace Compobj_intf;

/// <summary>
/// ComVisible with InterfaceIsIUnknown gives a vtable that starts with the three IUnknown slots and
/// has no IDispatch, so late-bound callers cannot invoke these members by name. The Guid that
/// follows is the identity QueryInterface matches; reordering, inserting or removing members while
/// keeping it breaks any native client built against the old layout.
/// </summary>
[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("fc308179-3675-5244-a56e-89cb6055f998")]
public interface ICompImplementation : Datalib0_intf.IGroupImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
{
    /// <summary>
    /// First slot after IUnknown. In .NET COM interop an IUnknown-based interface lays out only the
    /// members it declares itself, so the members of the four listed base interfaces are not
    /// reached through this vtable and a native caller must query for each base interface. The
    /// native wrapper comes back as a bare pointer-sized value, so nothing here keeps its target
    /// alive.
    /// </summary>
    nint GetOrCreateNativeWrapper();
    /// <summary>
    /// Takes a raw pointer-sized value with no marshalling or reference counting, so a zero or
    /// stale value passes this boundary unchecked.
    /// </summary>
    void SetNativeWrapper(nint argValue);
    /// <summary>
    /// Returned as a COM interface pointer typed only as object, so the caller receives a counted
    /// reference and must query it for whatever concrete interface it needs.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
    /// <summary>
    /// The flag is marshalled as a single byte (I1); without that, the default four-byte Win32 BOOL
    /// layout would not match a one-byte native boolean and the argument would be misread.
    /// </summary>
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    /// <summary>
    /// The snapshot comes back as the same contained-object interface that Replicate returns, so a
    /// saved state and a copy are handled through one type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
    /// <summary>
    /// vQuadTreeNode travels as a pointer-sized integer rather than an interface, so it sits
    /// outside COM reference counting and any lifetime rule for it lies with the code that stores
    /// it.
    /// </summary>
    nint GetProperty_vQuadTreeNode();
    void SetProperty_vQuadTreeNode([In] nint argValue);
    /// <summary>
    /// COM has no overloading by return type, so this copy and Replicate_IPrimitiveImplementation
    /// further down are separate slots with distinct names; both take the same TCopyMode.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
    /// <summary>
    /// The target crosses as an [In] interface pointer; [In] governs only the pointer itself, so
    /// the callee can still change the target object through its methods.
    /// </summary>
    void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
    /// <summary>
    /// PushState takes a TCopyMode while PushSelfOnly takes none, and PopState and ClearLastState
    /// take no argument, so which snapshot they act on is decided by the object's own state, not by
    /// anything passed here.
    /// </summary>
    void PushSelfOnly();
    void PushState(RT_PCB.TCopyMode argCopyMode);
    void PopState();
    void ClearLastState();
    /// <summary>
    /// The rectangle returns through four ref ints in low X, low Y, high X, high Y order; ref
    /// requires a C# caller to assign all four variables before the call. Get_BoundingRectangle on
    /// the next slot returns a TCoordRectWrapper struct by value instead.
    /// </summary>
    void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
    /// <summary>
    /// These two InitAfterCreation overloads are distinct COM methods occupying consecutive slots
    /// in this order; swapping them would swap which one a native caller reaches. The second takes
    /// the same data-model primitive type that Init and GetProperty_DMPrimitive use.
    /// </summary>
    void InitAfterCreation();
    void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
    void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// System.Guid marshals as a 16-byte value. The object also exposes a string UniqueID and a
    /// uint LocalUniqueID, three identifiers of different types with separate accessors.
    /// </summary>
    Guid GetGuid();
    void SetGuid([In] Guid argGuid);
    /// <summary>
    /// BitField1 and BitField3 are 16 bits wide (ushort) and BitField2 is 8 bits (byte). The
    /// setters take an argument named as a mask, while the matching getters carry different
    /// prefixes: GetBitField1 but GetState_BitField2 and GetState_BitField3.
    /// </summary>
    void SetBitField1(ushort argMask);
    void SetBitField2(byte argMask);
    void SetBitField3(ushort argMask);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_InSelectionMemory(int argMemoryIndex);
    void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsPreRoute();
    void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_DanglingEnd1();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_DanglingEnd2();
    void SetProperty_DanglingEnd1([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetProperty_DanglingEnd2([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ForceHollowDashedDraw();
    void SetProperty_ForceHollowDashedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ForceHollowHatchedDraw();
    void SetProperty_ForceHollowHatchedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// WasInBoard is read-only here; it has no setter in this interface, unlike InBackground below
    /// it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_WasInBoard();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_InBackground();
    void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The layer kind map crosses as an interface pointer, so getter and setter hand over
    /// references, not copies made by the marshaller.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
    void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
    ushort GetBitField1();
    byte GetState_BitField2();
    ushort GetState_BitField3();
    /// <summary>
    /// IndexForSave is a signed int while vIndex and vTag are ushort, holding 0 to 65535, so a
    /// caller narrowing an int into them must keep the value in that range. LocalUniqueID has only
    /// a getter here.
    /// </summary>
    int GetState_IndexForSave();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_InDRCCheck();
    uint GetState_LocalUniqueID();
    ushort GetState_vIndex();
    ushort GetState_vTag();
    void SetState_IndexForSave([In] int argValue);
    void SetState_vIndex([In] ushort argValue);
    void SetState_vTag([In] ushort argValue);
    void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Each mask (paste and solder) has Direct accessors for mode and manual expansion, and
    /// separately the GetState_/SetState_ accessors below for expansion, manual expansion and mode.
    /// The signatures do not say the two groups read the same storage, so neither should be swapped
    /// for the other without checking the implementation.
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
    /// Besides the overall Enabled flag there is a Direct flag and five v-prefixed ones (vNet,
    /// vPolygon, vComponent, vCoordinate, vDimension), each with its own one-byte getter and
    /// setter; the signatures give no rule for how they combine.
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
    void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_DynamicDraw();
    void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// BSTR marshalling makes a new string on each crossing, so identifiers must be compared by
    /// text, not by reference; a null .NET string crosses as a null BSTR.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_UniqueID();
    void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_DrawAsPreview();
    void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The delay is a 64-bit double passed by value.
    /// </summary>
    double GetState_PropagationDelay();
    void SetState_PropagationDelay([In] double argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsEmbeddedComponentCavity();
    /// <summary>
    /// PadOwner is an interface reference; the setter replaces it with whatever primitive is
    /// passed.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
    void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// GetInstance_ObjectID has no setter; a separate GetState_ObjectIdUseOwner further down
    /// returns the same TObjectId type.
    /// </summary>
    RT_PCB.TObjectId GetInstance_ObjectID();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetQueuedForRedraw();
    void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
    RT_PCB.TV7_LayerWrapper GetInstance_Layer();
    void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsModified();
    /// <summary>
    /// The DRC error colour is a 32-bit unsigned value, like GetHighLightColor and the preview
    /// colour.
    /// </summary>
    uint GetDRCErrorColor();
    RT_PCB.TDRCState GetDRCState();
    /// <summary>
    /// Paste mask settings are split into enabled flags, use-percent flags and double percentages,
    /// each in a plain and a Manual form with its own accessors.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PasteMaskEnabled();
    void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PasteMaskManualEnabled();
    void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PasteMaskUsePercent();
    void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    double GetState_PasteMaskPercent();
    void SetState_PasteMaskPercent([In] double argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PasteMaskManualUsePercent();
    void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    double GetState_PasteMaskManualPercent();
    void SetState_PasteMaskManualPercent([In] double argValue);
    /// <summary>
    /// IsModifying is exposed directly as a one-byte flag, alongside the BeginModify family further
    /// down.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetOperState_IsModifying();
    void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
    byte GetOperState_SelectionMemoryFlags();
    void SetOperState_SelectionMemoryFlags(byte argValue);
    /// <summary>
    /// The back and forward connected primitives are held as interface references, one setter each,
    /// with nothing in the signatures tying the two together.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
    void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
    void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// ConnectiveNode is a raw pointer-sized value, outside COM reference counting like the other
    /// nint members.
    /// </summary>
    nint GetOperState_ConnectiveNode();
    void SetOperState_ConnectiveNode(nint argValue);
    /// <summary>
    /// Preview colour and opacity can be set singly here or together with position and scale
    /// through SetState_Preview.
    /// </summary>
    uint GetOperState_PreviewColor();
    void SetOperState_PreviewColor(uint argValue);
    float GetOperState_PreviewOpacity();
    void SetOperState_PreviewOpacity(float argValue);
    /// <summary>
    /// Each owning group (vPolygon, vComponent, vCoordinate, vDimension, vLibComponent, and vNet
    /// further down) is one interface reference with its own setter.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
    void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vComponent();
    void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
    void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vDimension();
    void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
    void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    /// <summary>
    /// FFPGAPin is another raw pointer-sized value, passed through unchanged.
    /// </summary>
    nint GetOperState_FFPGAPin();
    void SetOperState_FFPGAPin(nint argValue);
    int GetOperState_SubPolyIndex();
    void SetOperState_SubPolyIndex(int argValue);
    /// <summary>
    /// Deletion, touch and creation timestamps are 32-bit unsigned values.
    /// </summary>
    uint GetOperState_DeletionTimestamp();
    void SetOperState_DeletionTimestamp(uint argValue);
    uint GetOperState_TouchTimestamp();
    void SetOperState_TouchTimestamp(uint argValue);
    /// <summary>
    /// Violations are held as a container interface; ViolationCount returns its size as an int.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
    void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
    /// <summary>
    /// The shared union and its owner are separate references; NewSharedUnion and
    /// NeedsToProcessSharedUnion further down act on the same state.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
    void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
    void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// VNext, VPrev and VTail are separate interface references with one setter each, so changing
    /// one link leaves the other two as they were.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
    /// <summary>
    /// 3D data is read-only here; IsData3DDefined reports whether it exists.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
    void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vNet();
    void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    /// <summary>
    /// UnionIndex is a plain int; SetUnionIndexForAll sets it across the group in one call.
    /// </summary>
    int GetOperState_UnionIndex();
    void SetOperState_UnionIndex(int argValue);
    uint GetOperState_CreationTimestamp();
    void SetOperState_CreationTimestamp(uint argValue);
    /// <summary>
    /// Keepout restrictions are a TKeepoutRestrictionsSet value; InKeepoutRestriction takes the
    /// same set type for testing.
    /// </summary>
    RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
    void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_KeepoutEnabled();
    /// <summary>
    /// Results are keyed by an int index. ExpressionResults_Get returns two one-byte booleans, its
    /// return value and the out result; out means a C# caller need not initialise the variable.
    /// ExpressionResults_Clear also reports a boolean.
    /// </summary>
    void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
    [return: MarshalAs(UnmanagedType.I1)]
    bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
    [return: MarshalAs(UnmanagedType.I1)]
    bool ExpressionResults_Clear();
    void SwapLayerPairsForCustomMaskLayers();
    /// <summary>
    /// The custom pad shape has its own export and import pair, separate from the versioned
    /// parameter routines further down.
    /// </summary>
    void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// Init takes the data-model primitive; InitAfterCreation is a separate entry point with its
    /// own overloads.
    /// </summary>
    void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
    /// <summary>
    /// The modify calls come in plain and Check-prefixed forms, and their flags state whether a
    /// state push or pop goes with the call. EndModify and CheckEndModify instead take event data
    /// as a raw pointer-sized value, so whatever it points to must stay valid for the call.
    /// </summary>
    void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
    void EndModify([In] nint argEventData);
    void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    /// <summary>
    /// EndCancelModify takes two flags in fixed order, finish then pop; CheckEndOrCancelModify uses
    /// the same order.
    /// </summary>
    void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
    void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    void CheckEndModify([In] nint argEventData);
    /// <summary>
    /// This second replicate slot returns the primitive interface instead of the contained-object
    /// one; both take a TCopyMode.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
    RT_PCB.TViewableObjectID GetState_ViewableObjectID();
    void SetState_Default();
    /// <summary>
    /// Position is reachable several ways: the TCoordPointWrapper struct, the Getstate_x/Getstate_y
    /// pair with lowercase s, and further down GetProperty_x/GetProperty_y and Location(); the
    /// interface does not state that they share storage.
    /// </summary>
    RT_PCB.TCoordPointWrapper GetState_Location();
    int Getstate_x();
    int Getstate_y();
    void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
    void Setstate_x(int argx);
    void Setstate_y(int argy);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_StrictHitTest(int argHitX, int argHitY);
    int ViolationCount();
    /// <summary>
    /// Several bounding rectangle variants share the ref int pattern and low/high order, each a
    /// separate slot; changing one does not affect the others' signatures.
    /// </summary>
    void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    /// <summary>
    /// Unlike the other rectangle queries this one returns a boolean with the four ref values, so a
    /// caller should check it before using the coordinates.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ObjectIDString();
    /// <summary>
    /// argGraphicalInterface is typed object and marshalled as an interface pointer, so any COM
    /// object can be passed and the callee must query it. Import_FromUser and the PreProcess,
    /// Execute and PostProcess slots can each be called separately; both Import_FromUser and
    /// Execute return a TChangeScope.
    /// </summary>
    RT_PCB.TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
    void Import_FromUser_PreProcess();
    RT_PCB.TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
    void Import_FromUser_PostProcess();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsHidden();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsFreePrimitive();
    void RepositionInSpatialTree();
    /// <summary>
    /// Returns a one-byte boolean; FastSetState_XSizeYSize further down has the same signature in
    /// its own slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool SetState_XSizeYSize();
    void SetState_LayersUsed();
    /// <summary>
    /// Name kept as spelled; renaming it does not move the slot, but callers compiled against the
    /// name would break.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsRedundent();
    /// <summary>
    /// Primary warehouse registration takes no argument while spatial warehouse registration takes
    /// the board primitive.
    /// </summary>
    void On_RegisterWithPrimaryWarehouse();
    void On_CancelPrimaryWarehouseRegistration();
    void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    /// <summary>
    /// The collection is passed by ref as an interface pointer, so the callee can hand back a
    /// different or newly created collection; a caller must use the variable after the call, not a
    /// reference copied before it. The InRect, anchor and hotspot variants share this pattern.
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
    /// Each closest-point query returns a one-byte success flag and writes results through ref
    /// ints; ClosestAnchor_Index yields an int index, and AnchorIndexToCoord takes an int index
    /// back to coordinates.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
    [return: MarshalAs(UnmanagedType.I1)]
    bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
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
    /// Both parameter-driven calls take a parameter list interface and return a one-byte boolean.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [return: MarshalAs(UnmanagedType.I1)]
    bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// Movement is split into relative (MoveByXY and FastMoveByXY, separate slots) and absolute
    /// (MoveToXY); rotations take a double angle, and mirror and side swap take an int axis plus a
    /// TMirrorOperation.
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
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_DragTest(int argPntX, int argPntY);
    /// <summary>
    /// These descriptive strings all cross as BSTRs, each a fresh copy per call.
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
    bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
    void ResetIndex();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ShortDescriptorString();
    /// <summary>
    /// The unversioned pair sits before versions 4, 6 and 7, with version 3 after
    /// RequiredParamterSpace; slot order follows this listing, not version number.
    /// </summary>
    void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// Name kept as spelled; it returns an int.
    /// </summary>
    int RequiredParamterSpace();
    /// <summary>
    /// Export_ToParameters_Version3 returns a boolean while every other export returns nothing, so
    /// only this one reports an outcome to the caller.
    /// </summary>
    void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// Returns a primitive, with a flag named argAplyExtendData as spelled; RevertPadTransformation
    /// takes no argument.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
    void RevertPadTransformation();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsRoom();
    RT_PCB.TObjectId GetState_ObjectIdUseOwner();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_LockedUseOwner();
    /// <summary>
    /// Mask expansion is queried per layer as an int, with HasMaskExpansion the boolean counterpart
    /// for the same layer argument.
    /// </summary>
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
    /// The container crosses as an [In] interface pointer, which still lets the callee add items
    /// through it; the two flags follow in fixed order, last-state then vias-as-tracks.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
    void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
    void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    /// <summary>
    /// The Calculated_ values are read-only here; none has a setter in this interface.
    /// </summary>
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
    /// Percentage and expansion convert in both directions per layer: an int expansion from a
    /// double percentage and a double percentage from an int expansion.
    /// </summary>
    int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
    double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
    /// <summary>
    /// Selection has both SetProperty_Selected and SetSelectedBitField as separate slots.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Selected();
    void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
    void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
    /// <summary>
    /// Most one-byte flags below pair a getter with a setter taking argB, but some names differ:
    /// DRCError is set through SetRealTimeDRCError, and DisplayOnHiddenLayers, IsGroup,
    /// IsSmartUnion and IsElectricalPrim have no setter here.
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
    /// Saveability is checked against a TAdvPCBFileFormatVersion passed by value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
    uint GetHighLightColor();
    /// <summary>
    /// Net, component and polygon come back as group interfaces, while the differential pair comes
    /// back as a primitive interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetLogicalNet();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetLogicalComponent();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetLogicalPolygon();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
    /// <summary>
    /// Board origin is read as two separate ints.
    /// </summary>
    int GetBoardOriginX();
    int GetBoardOriginY();
    [return: MarshalAs(UnmanagedType.I1)]
    bool DrawUsingViolationColor();
    /// <summary>
    /// HandleNeeded, CreateHandle and DestroyHandle are separate calls with no arguments.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool HandleNeeded();
    void CreateHandle();
    void DestroyHandle();
    void ResetUniqueIds();
    void ResetGuids();
    /// <summary>
    /// Sets preview state in one call, in this fixed order: one-byte enable flag, 32-bit colour,
    /// float opacity, int Z and height, then three float scales.
    /// </summary>
    void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
    /// <summary>
    /// The net list container is [In]; the callee adds nets through the container's own methods.
    /// </summary>
    void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
    /// <summary>
    /// The three swap calls take no arguments.
    /// </summary>
    void SwapAssemblyTestPoint();
    void SwapFabricationTestPoint();
    void SwapTenting();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.I1)]
    bool HasOwnPropertiesDialog();
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_LayerSet GetForbiddenLayers();
    RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
    /// <summary>
    /// TryReplaceLayerByKind and TryReplaceLayerByKindMap return a one-byte boolean, while
    /// TryReplaceLayerByLayer returns nothing and takes board then map, the reverse of the other
    /// two's argument order.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    [return: MarshalAs(UnmanagedType.I1)]
    bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
    void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
    [return: MarshalAs(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
    [return: MarshalAs(UnmanagedType.I1)]
    bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
    void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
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
    /// The callback crosses as an IProcPrimitive interface pointer that the callee may invoke.
    /// </summary>
    void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
    void HandleBeforeClear();
    void HandleClear();
    /// <summary>
    /// x, y, lx, ly, hx and hy are separate int properties, each with its own getter and setter.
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
    /// <summary>
    /// The selection bounds have their own four int properties, separate from lx/ly/hx/hy.
    /// </summary>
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
    void SetProperty_PrimitiveLock([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    AdditionalPrimitive3DInformation_intf.I3DGroupDataImplementation GetProperty_GroupData3D();
    [return: MarshalAs(UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetProperty_Container();
    /// <summary>
    /// Group warehouse registration and cancellation take the primitive involved; the CancelAll
    /// calls take none.
    /// </summary>
    void RegisterWithGroupWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
    void CancelGroupWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
    void CancelPrimitivePrimaryWarehouseRegistrations([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    void CancelAllPrimitivePrimaryWarehouseRegistrations();
    void CancelAllPrimitiveRegistrations();
    void FreePrimitives();
    /// <summary>
    /// GetPrimitiveAt takes an index plus a single TObjectId, whereas GetPrimitiveCount takes a
    /// TObjectSet, so a loop bound taken from the count should cover the same kinds the index is
    /// used with.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetPrimitiveAt(int argi, RT_PCB.TObjectId argObjectId);
    int GetPrimitiveCount(RT_PCB.TObjectSet argObjSet);
    /// <summary>
    /// Two ProcessItems overloads, one with an IItemMethod and one with an IProcPrimitive, are
    /// distinct consecutive slots.
    /// </summary>
    void ProcessItems([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IItemMethod argProc, RT_PCB.TObjectSet argObjSet);
    void ProcessItems([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc, RT_PCB.TObjectSet argObjSet);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Contains([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.I1)]
    bool FastSetState_XSizeYSize();
    void SetState_Layer(RT_PCB.TV7_LayerWrapper argLayer);
    void SetState_LayersUsedArray();
    void RemoveAutoInsertedConnectionsFromGroup([MarshalAs(UnmanagedType.I1)] bool argHiddenOnly);
    void SetUnionIndexForAll();
    /// <summary>
    /// Layer-used state is set per TV7_LayerWrapper, and ClearLayerUsed resets it with no argument.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetLayerUsed(RT_PCB.TV7_LayerWrapper argL);
    void SetLayerUsed(RT_PCB.TV7_LayerWrapper argL, [MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Takes the new container kind and returns a ContainerKind value.
    /// </summary>
    AbstractContainerDefs.ContainerKind ChangeContainerKind(AbstractContainerDefs.ContainerKind argNewStructure);
    void ClearLayerUsed();
    /// <summary>
    /// Displacement is returned as a D3DX9 matrix struct by value; Displace takes one by ref and
    /// ResetDisplacement takes none.
    /// </summary>
    D3DX9.TD3DXMatrix GetProperty_Displacement();
    [return: MarshalAs(UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetProperty_JumperList();
    RT_PCB.TFPGADisplayMode GetProperty_FPGADisplayMode();
    void SetProperty_FPGADisplayMode([In] RT_PCB.TFPGADisplayMode argValue);
    /// <summary>
    /// Flipped, FlippedOnLayer and FlippingChanged are three separate flags; GetState_Flipped
    /// further down is another slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Flipped();
    void SetProperty_Flipped([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_FlippedOnLayer();
    void SetProperty_FlippedOnLayer([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_FlippingChanged();
    void SetProperty_FlippingChanged([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_JumpersVisible();
    void SetProperty_JumpersVisible([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// UpdateOnly is read-only here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_UpdateOnly();
    /// <summary>
    /// Source fields are BSTR strings, except the library identifier kind, which is a
    /// TLibIdentifierKind value; ResetSourceFields resets them with no argument.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_SourceDesignator();
    void SetProperty_SourceDesignator([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_SourceHierarchicalPath();
    void SetProperty_SourceHierarchicalPath([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_SourceFootprintLibrary();
    void SetProperty_SourceFootprintLibrary([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_SourceComponentLibrary();
    void SetProperty_SourceComponentLibrary([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_SourceCompDesignItemID();
    void SetProperty_SourceCompDesignItemID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_SourceDescription();
    void SetProperty_SourceDescription([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    RT_Library.TLibIdentifierKind GetProperty_SourceCompLibIdentifierKind();
    void SetProperty_SourceCompLibIdentifierKind([In] RT_Library.TLibIdentifierKind argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_SourceCompLibraryIdentifier();
    void SetProperty_SourceCompLibraryIdentifier([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// The configurable parameters are exchanged as one encoded string.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_FootprintConfigurableParameters_Encoded();
    void SetProperty_FootprintConfigurableParameters_Encoded([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_FootprintConfiguratorName();
    void SetProperty_FootprintConfiguratorName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_FootprintDescription();
    void SetProperty_FootprintDescription([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_DefaultPCB3DModel();
    void SetProperty_DefaultPCB3DModel([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    int GetProperty_ChannelOffset();
    void SetProperty_ChannelOffset([In] int argValue);
    RT_Workspace.TComponentKind GetProperty_ComponentKind();
    void SetProperty_ComponentKind([In] RT_Workspace.TComponentKind argValue);
    /// <summary>
    /// Name and comment are text implementation interfaces, with separate NameOn and CommentOn
    /// flags for display.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Textobj_intf.ITextImplementation GetProperty_Name();
    void SetProperty_Name([In, MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Textobj_intf.ITextImplementation GetProperty_Comment();
    void SetProperty_Comment([In, MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_NameOn();
    void SetProperty_NameOn([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_CommentOn();
    void SetProperty_CommentOn([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_LockStrings();
    void SetProperty_LockStrings([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_EnablePinSwapping();
    void SetProperty_EnablePinSwapping([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_EnablePartSwapping();
    void SetProperty_EnablePartSwapping([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Smalls and DeCoupCap return this same interface type, so a component can refer to another
    /// component through them.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICompImplementation GetProperty_Smalls();
    void SetProperty_Smalls([In, MarshalAs(UnmanagedType.Interface)] ICompImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    ICompImplementation GetProperty_DeCoupCap();
    void SetProperty_DeCoupCap([In, MarshalAs(UnmanagedType.Interface)] ICompImplementation argValue);
    int GetProperty_GroupNum();
    void SetProperty_GroupNum([In] int argValue);
    int GetProperty_Count();
    void SetProperty_Count([In] int argValue);
    /// <summary>
    /// Rotation is a double; the MaxMin group has its own rotation and four int corners.
    /// </summary>
    double GetProperty_Rotation();
    void SetProperty_Rotation([In] double argValue);
    int GetProperty_MaxMin_X1();
    void SetProperty_MaxMin_X1([In] int argValue);
    int GetProperty_MaxMin_Y1();
    void SetProperty_MaxMin_Y1([In] int argValue);
    int GetProperty_MaxMin_X2();
    void SetProperty_MaxMin_X2([In] int argValue);
    int GetProperty_MaxMin_Y2();
    void SetProperty_MaxMin_Y2([In] int argValue);
    double GetProperty_MaxMin_Rotation();
    void SetProperty_MaxMin_Rotation([In] double argValue);
    /// <summary>
    /// GetProperty_Height and GetHeight are separate int slots.
    /// </summary>
    int GetProperty_Height();
    void SetProperty_Height([In] int argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    ObjectClassHash_intf.IStringHashMapImplementation GetProperty_OwnerClasses();
    void SetProperty_OwnerClasses([In, MarshalAs(UnmanagedType.Interface)] ObjectClassHash_intf.IStringHashMapImplementation argValue);
    /// <summary>
    /// Vault, item and revision GUIDs are BSTR strings, not the 16-byte Guid used by GetGuid.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_VaultGUID();
    void SetProperty_VaultGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_ItemGUID();
    void SetProperty_ItemGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_ItemRevisionGUID();
    void SetProperty_ItemRevisionGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_CopiedFromLibrary();
    void SetProperty_CopiedFromLibrary([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_InPreferencesMode();
    void SetProperty_InPreferencesMode([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsFromVaultLibrary();
    int GetProperty_RefPointSize();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_SourceUniqueId();
    void SetProperty_SourceUniqueId([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// Area has a plain and a Direct accessor pair plus manual-mode and valid flags, each a
    /// separate slot.
    /// </summary>
    double GetProperty_Area();
    void SetProperty_Area([In] double argValue);
    void SetProperty_AreaManualMode([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// IsFitted has its own pair; ValidateFittedState at the end takes no argument.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsFitted();
    void SetProperty_IsFitted([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_PackageSpecificHash();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_AreaManualMode();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_AreaValid();
    void SetProperty_AreaValid([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    double GetProperty_AreaDirect();
    void SetProperty_AreaDirect([In] double argValue);
    /// <summary>
    /// Polar coordinates come as an availability flag, double angle, int radius, double rotation
    /// and a read-only grid name string.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PolarCoordAvailable();
    double GetState_PolarCoordAngle();
    void SetState_PolarCoordAngle([In] double argValue);
    int GetState_PolarCoordRadius();
    void SetState_PolarCoordRadius([In] int argValue);
    double GetState_PolarCoordRotation();
    void SetState_PolarCoordRotation([In] double argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_PolarGridName();
    /// <summary>
    /// The layers map is an interface reference, while LocalPadViaLibrary is a raw pointer-sized
    /// value with only a getter.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.ILayersMap GetProperty_LayersMap();
    nint GetProperty_LocalPadViaLibrary();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_Pattern();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ShapeForSelectionValid();
    void SetProperty_LayersMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argValue);
    void SetProperty_Pattern([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetProperty_ShapeForSelectionValid([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Name and comment autopositions use TTextAutoposition; the SetState_Place variants further
    /// down also return a boolean.
    /// </summary>
    RT_PCB.TTextAutoposition GetProperty_CommentAutoPosition();
    RT_PCB.TTextAutoposition GetProperty_NameAutoPosition();
    void SetProperty_CommentAutoPosition([In] RT_PCB.TTextAutoposition argValue);
    void SetProperty_NameAutoPosition([In] RT_PCB.TTextAutoposition argValue);
    /// <summary>
    /// Calculated fields are a TCalculatedComponentFields value passed by value.
    /// </summary>
    xPCBTypes.TCalculatedComponentFields GetProperty_CalculatedFields();
    void SetProperty_CalculatedFields([In] xPCBTypes.TCalculatedComponentFields argValue);
    RT_PCB.TCoordPointWrapper Location();
    void ResetSourceFields();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsConfigurableFootprint();
    [return: MarshalAs(UnmanagedType.I1)]
    bool SetState_PlaceNameAutoposition(RT_PCB.TTextAutoposition argnAutoposition);
    [return: MarshalAs(UnmanagedType.I1)]
    bool SetState_PlaceCommentAutoposition(RT_PCB.TTextAutoposition argnAutoposition);
    void ReloadFromLibraryComponent();
    void AutoPosition_NameComment();
    /// <summary>
    /// Library loading takes a cache flag, a library file name string or a parameter list, and each
    /// form returns a one-byte boolean.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool LoadCompFromLibrary([In, MarshalAs(UnmanagedType.I1)] bool argUseCache);
    [return: MarshalAs(UnmanagedType.I1)]
    bool LoadCompFromLibraryWithFileName([In, MarshalAs(UnmanagedType.BStr)] string argLibrary);
    [return: MarshalAs(UnmanagedType.I1)]
    bool LoadFromLibrary([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// Pads are looked up by a name string; IteratePadsWithSameName passes each match to the
    /// IProcPrimitive callback.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation Getstate_PadByName([In, MarshalAs(UnmanagedType.BStr)] string argS);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetState_NotUsedPadByName([In, MarshalAs(UnmanagedType.BStr)] string argS);
    void IteratePadsWithSameName([In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
    /// <summary>
    /// The NoNameComment rectangles follow the same ref int order as the other bounding rectangle
    /// queries.
    /// </summary>
    void GetState_BoundingRectangleNoNameComment(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    void GetState_BoundingRectangleNoNameCommentForSignals(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    /// <summary>
    /// These return polygonal shape interfaces, not coordinate rectangles.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    PolygonalShapeObj_intf.IPolygonalShapeImplementation GetState_BoundingShapeForSelection();
    [return: MarshalAs(UnmanagedType.Interface)]
    PolygonalShapeObj_intf.IPolygonalShapeImplementation GetState_BoundingShapeNoNameComment();
    /// <summary>
    /// The matrix is an out parameter, so the callee writes it and the caller need not initialise
    /// it; argDxState is typed object and crosses as an interface pointer.
    /// </summary>
    void GetTransform_ComponentToWorld(out D3DX9.TD3DXMatrix argMat, [In, MarshalAs(UnmanagedType.Interface)] object argDxState);
    void GetTransform_WorldDisplacement(out D3DX9.TD3DXMatrix argMat, [In, MarshalAs(UnmanagedType.Interface)] object argDxState);
    /// <summary>
    /// Two GetTopBottom overloads, with and without a layer stack, are distinct consecutive slots
    /// that both write minimum then maximum Z through out ints.
    /// </summary>
    void GetTopBottom([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerStackImplementation argLayerStack, out int argMinZ, out int argMaxZ);
    void GetTopBottom(out int argMinZ, out int argMaxZ);
    /// <summary>
    /// The report is a raw pointer-sized value passed through unchanged.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool MoveOriginToGrid(nint argReport);
    /// <summary>
    /// AddJumper returns a one-byte boolean; ClearJumperList takes the net as a raw pointer-sized
    /// value, while BuildJumperList and SetJumperNet take a group interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool AddJumper([In, MarshalAs(UnmanagedType.Interface)] Connobj_intf.IJumperConnectionImplementation argJumper);
    void ClearJumperList([In] nint argNet);
    /// <summary>
    /// Axes are indexed by an int from 0 up to AxisCount, added with AddAxis and removed by
    /// interface reference.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    AxisObj_intf.IAxisImplementation AddAxis();
    int AxisCount();
    void ClearAxes();
    [return: MarshalAs(UnmanagedType.Interface)]
    AxisObj_intf.IAxisImplementation GetProperty_Axis(int argI);
    void RemoveAxis([In, MarshalAs(UnmanagedType.Interface)] AxisObj_intf.IAxisImplementation argxis);
    void Displace(ref D3DX9.TD3DXMatrix argDisplacement);
    void ResetDisplacement();
    int GetHeight();
    /// <summary>
    /// SetLayer adds a fix-layer flag to the layer; FixLayer takes the layer by ref, so the callee
    /// can change the caller's variable.
    /// </summary>
    void SetLayer(RT_PCB.TV7_LayerWrapper argLayer, [MarshalAs(UnmanagedType.I1)] bool argFixLayer);
    void MoveToLayer(RT_PCB.TV7_LayerWrapper argLayer);
    void FixLayer(ref RT_PCB.TV7_LayerWrapper argLayer);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Flipped();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsEmbedded();
    /// <summary>
    /// Model saving goes to a file name string with a save-as-part flag, or to an object crossing
    /// as an interface pointer; both return a one-byte boolean.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool SaveModelToFile([In, MarshalAs(UnmanagedType.BStr)] string argFileName, [MarshalAs(UnmanagedType.I1)] bool argSaveAsPart);
    [return: MarshalAs(UnmanagedType.I1)]
    bool SaveModelToOccDoc([In, MarshalAs(UnmanagedType.Interface)] object argOccDoc);
    void BuildJumperList([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argForNet);
    void FlipToLayer(RT_PCB.TV7_LayerWrapper argLayer);
    /// <summary>
    /// NormalizeRotation returns a boolean, while NormalizeComponentRotation further up returns
    /// nothing.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool NormalizeRotation();
    /// <summary>
    /// Package comparison takes another component of this interface type plus a
    /// TPackageCompareOptionSet.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsPackageEqual([In, MarshalAs(UnmanagedType.Interface)] ICompImplementation argComp, RT_PCB.TPackageCompareOptionSet argOptions);
    void SetJumperNet(int argJumperID, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argNet);
    void ProcessPadViaTemplateFromLibrary();
    void SetComponentPositionFrom([In, MarshalAs(UnmanagedType.Interface)] ICompImplementation argSource);
    /// <summary>
    /// Mirrors SetState_FromParameters in signature but is a separate slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool SetState_FromParameters_UpdateOnly([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// Cutout and cavity are registered as a pair, then looked up or removed by a single primitive.
    /// </summary>
    void RegisterCutoutAndCavity([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argCutout, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argCavity);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetCutoutOrCavity([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    void RemoveCutoutOrCavity([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    /// <summary>
    /// The model hash is a BSTR string, like the package-specific hash.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ModelHash();
    [return: MarshalAs(UnmanagedType.I1)]
    bool ReferencePointOutsideArea();
    void ShowLibraryInExplorer();
    /// <summary>
    /// Returns a one-byte boolean; the name is kept as it stands.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool HasNotActualChangesForProcessing();
    void ValidateFittedState();
}
