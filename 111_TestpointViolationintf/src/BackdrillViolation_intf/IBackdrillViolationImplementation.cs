/*
 * Declares the COM contract through which native and managed code reach one backdrill violation
 * object. The members fall into groups: managed/native wrapper handling, generic primitive state
 * (flags, masks, layers, neighbour links, group memberships, timestamps), editing and transform
 * calls, hit-testing and bounding rectangles, parameter-list import and export, the violation
 * members (rule, two primitives, waiver, description), and last the backdrill geometry. A caller
 * holding the interface pointer invokes slots by position. The declaration order is therefore part
 * of the contract alongside the names. All types come from the namespaces imported here plus the
 * fully qualified *_intf namespaces.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using BackdrillViolation_intf;
using RT_PCB;
using RT_ParameterList;
using PCBDataModel.Interfaces.GeometricPrimitive;
using PCBDataModel.Interfaces.Primitive;

namespace BackdrillViolation_intf;

/// <summary>
/// ComVisible exposes the interface to COM, the Guid fixes its interface ID, and
/// InterfaceIsIUnknown gives it a plain IUnknown-based vtable with no IDispatch, so late-bound
/// scripting clients cannot call it by name. Slots follow declaration order, so inserting, removing
/// or reordering a member shifts every later slot and breaks native callers built against the
/// current layout. The CLR does not place a base interface's members in this interface's COM
/// vtable, so every slot a native caller uses must be declared here, in order.
/// </summary>
[ComVisible(true)]
[Guid("5d36bac2-8009-5c5a-b4d3-aa75e9ee98cb")]
[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IBackdrillViolationImplementation : BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation
{
    /// <summary>
    /// Native wrapper pointers travel as raw IntPtr values that the marshaler passes through
    /// untouched. Nothing on the managed side reference-counts or tracks them, so the pointer's
    /// lifetime rests with whichever side frees it.
    /// </summary>
    IntPtr GetOrCreateNativeWrapper();
    void SetNativeWrapper(IntPtr argValue);
    /// <summary>
    /// UnmanagedType.Interface on an object parameter behaves like UnmanagedType.IUnknown. The
    /// managed wrapper therefore crosses as an IUnknown pointer, which the runtime wraps or unwraps
    /// on each side.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)]
        object argValue);
    /// <summary>
    /// The flag is marshaled as a single byte (I1) rather than the default COM VARIANT_BOOL, which
    /// matches a native one-byte bool. The other bools in this interface carry the same attribute.
    /// </summary>
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    [return: MarshalAs(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
    /// <summary>
    /// The quad-tree node is another raw pointer. The marshaler neither copies nor validates what
    /// it points to.
    /// </summary>
    IntPtr GetProperty_vQuadTreeNode();
    void SetProperty_vQuadTreeNode([In] IntPtr argValue);
    /// <summary>
    /// Replicate and CopyTo take the same TCopyMode value. Replicate returns a new object through
    /// an interface pointer, while CopyTo writes into the object the caller passes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
    void CopyTo([In] [MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation argP, TCopyMode argCopyMode);
    void PushSelfOnly();
    void PushState(TCopyMode argCopyMode);
    void PopState();
    void ClearLastState();
    /// <summary>
    /// The four coordinates come back through ref ints in the order low X, low Y, high X, high Y.
    /// Because they are ref rather than out, C# callers must assign the variables before the call.
    /// </summary>
    void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    /// <summary>
    /// Returns the rectangle as a single wrapper value instead of four ref ints. This is a separate
    /// vtable slot from the ref-int form above.
    /// </summary>
    TCoordRectWrapper Get_BoundingRectangle();
    void InitAfterCreation();
    /// <summary>
    /// COM has no overloading, so the two InitAfterCreation declarations occupy two distinct slots
    /// in declaration order. Type-library export renames the second one with a numeric suffix.
    /// </summary>
    void InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Primitive argDMPrimitive);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
    void SetInstance_OwnerBoard([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// The Guid is passed by value as a 16-byte structure in both directions.
    /// </summary>
    Guid GetGuid();
    void SetGuid([In] Guid argGuid);
    /// <summary>
    /// The three bit-field setters take masks of different widths: 16, 8 and 16 bits. The matching
    /// getters below use the same types, so a value read from one can be written back to the same
    /// field without truncation.
    /// </summary>
    void SetBitField1(ushort argMask);
    void SetBitField2(byte argMask);
    void SetBitField3(ushort argMask);
    /// <summary>
    /// The selection-memory flag is addressed by an int index. The index is passed as is, and this
    /// signature sets no range on it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_InSelectionMemory(int argMemoryIndex);
    void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsPreRoute();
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
    IMechanicalLayerKindMap GetState_LayerKindMap();
    void SetState_LayerKindMap([In] [MarshalAs(UnmanagedType.Interface)]
        IMechanicalLayerKindMap argValue);
    /// <summary>
    /// The getter for field 1 has no State prefix, unlike fields 2 and 3, but its width still
    /// matches its setter's ushort.
    /// </summary>
    ushort GetBitField1();
    byte GetState_BitField2();
    ushort GetState_BitField3();
    /// <summary>
    /// IndexForSave is a 32-bit int, while vIndex and vTag are ushort and so hold only 0 to 65535.
    /// Callers narrowing a larger count into them must range-check first.
    /// </summary>
    int GetState_IndexForSave();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_InDRCCheck();
    /// <summary>
    /// LocalUniqueID is read-only in this interface. No setter is declared for it.
    /// </summary>
    uint GetState_LocalUniqueID();
    ushort GetState_vIndex();
    ushort GetState_vTag();
    void SetState_IndexForSave([In] int argValue);
    void SetState_vIndex([In] ushort argValue);
    void SetState_vTag([In] ushort argValue);
    void SetState_InDRCCheck([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The paste- and solder-mask members come in two parallel families, one with a Direct suffix
    /// and one without. The families have identical signatures, so the compiler cannot catch a call
    /// to the wrong one. Expansions are int, and modes are TMaskExpansionMode.
    /// </summary>
    TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
    void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
    int GetState_PasteMaskManualExpansionDirect();
    void SetState_PasteMaskManualExpansionDirect([In] int argValue);
    TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
    void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
    int GetState_SolderMaskManualExpansionDirect();
    void SetState_SolderMaskManualExpansionDirect([In] int argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_Primitive GetProperty_DMPrimitive();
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
    /// There are seven Enabled getters (plain, Direct, and the vNet, vPolygon, vComponent,
    /// vCoordinate and vDimension variants) followed by seven setters in the same order. Each flag
    /// crosses as a one-byte bool.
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
    void SetProperty_Enabled([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetProperty_Enabled_Direct([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetProperty_Enabled_vNet([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetProperty_Enabled_vPolygon([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetProperty_Enabled_vComponent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetProperty_Enabled_vCoordinate([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetProperty_Enabled_vDimension([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_DynamicDraw();
    void Set_DynamicDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Strings marshaled as BStr transfer ownership. A returned BSTR is freed by the marshaler
    /// after it has been copied into a managed string, and an incoming one is allocated by the
    /// marshaler for the duration of the call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_UniqueID();
    void SetProperty_UniqueID([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_DrawAsPreview();
    void Set_DrawAsPreview([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Propagation delay is the only state value in this interface carried as a double.
    /// </summary>
    double GetState_PropagationDelay();
    void SetState_PropagationDelay([In] double argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsEmbeddedComponentCavity();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
    void SetState_PadOwner([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// The object ID is returned by value with no marshaling attribute, so its managed and native
    /// layouts must agree.
    /// </summary>
    TObjectId GetInstance_ObjectID();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetQueuedForRedraw();
    void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)]
        bool argValue);
    /// <summary>
    /// The layer crosses by value as TV7_LayerWrapper, with no MarshalAs attribute. The same type
    /// appears in every layer-taking member below.
    /// </summary>
    TV7_LayerWrapper GetInstance_Layer();
    void SetInstance_Layer(TV7_LayerWrapper argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsModified();
    /// <summary>
    /// Colours in this interface (DRC error, preview, highlight, violation) are passed as uint.
    /// </summary>
    uint GetDRCErrorColor();
    TDRCState GetDRCState();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PasteMaskEnabled();
    void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)]
        bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PasteMaskManualEnabled();
    void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)]
        bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PasteMaskUsePercent();
    void SetState_PasteMaskUsePercent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The percent values are doubles and sit beside one-byte UsePercent flags, for both the
    /// automatic and the manual paste mask.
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
    void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)]
        bool argValue);
    /// <summary>
    /// The selection-memory flags travel as one byte, so at most 8 bits are available through this
    /// accessor.
    /// </summary>
    byte GetOperState_SelectionMemoryFlags();
    void SetOperState_SelectionMemoryFlags(byte argValue);
    /// <summary>
    /// Back- and forward-connected primitives are interface pointers. The setters take them as
    /// [In], so a reassignment made by the callee is never copied back to the caller.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
    void SetOperState_BackConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
    void SetOperState_ForwardConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// Connective node and FPGA pin are raw IntPtr values. No reference counting happens for them,
    /// unlike the interface-pointer members around them.
    /// </summary>
    IntPtr GetOperState_ConnectiveNode();
    void SetOperState_ConnectiveNode(IntPtr argValue);
    uint GetOperState_PreviewColor();
    void SetOperState_PreviewColor(uint argValue);
    /// <summary>
    /// Preview opacity is a float. SetState_Preview further down takes the colour and opacity with
    /// these same types in a single call.
    /// </summary>
    float GetOperState_PreviewOpacity();
    void SetOperState_PreviewOpacity(float argValue);
    /// <summary>
    /// The group memberships (polygon, component, coordinate, dimension, library component, and net
    /// further down) each have a getter and an [In] setter typed as IGroupImplementation.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
    void SetOperState_vPolygon([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vComponent();
    void SetOperState_vComponent([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
    void SetOperState_vCoordinate([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vDimension();
    void SetOperState_vDimension([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
    void SetOperState_vLibComponent([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation argValue);
    IntPtr GetOperState_FFPGAPin();
    void SetOperState_FFPGAPin(IntPtr argValue);
    /// <summary>
    /// SubPolyIndex here is a single int. The violation part below declares separate SubPolyIndex1
    /// and SubPolyIndex2 accessors.
    /// </summary>
    int GetOperState_SubPolyIndex();
    void SetOperState_SubPolyIndex(int argValue);
    /// <summary>
    /// The deletion, touch and creation timestamps are uint, so they span 0 to 4294967295 and
    /// cannot be negative.
    /// </summary>
    uint GetOperState_DeletionTimestamp();
    void SetOperState_DeletionTimestamp(uint argValue);
    uint GetOperState_TouchTimestamp();
    void SetOperState_TouchTimestamp(uint argValue);
    /// <summary>
    /// The violations container is exchanged as an IContainerImplementation pointer. Passing it
    /// with [In] controls only the pointer, not the container's contents.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
    void SetOperState_Violations([In] [MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_SharedUnion GetOperState_vSharedUnion();
    void SetOperState_vSharedUnion([In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_SharedUnion argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
    void SetOperState_SharedUnionOwner([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// VNext, VPrev and VTail each have a getter and a matching setter, all typed
    /// IPrimitiveImplementation. The 3D data getter between them has no setter in this interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
    [return: MarshalAs(UnmanagedType.Interface)]
    AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
    void SetProperty_VNext([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argValue);
    void SetProperty_VPrev([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argValue);
    void SetProperty_VTail([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vNet();
    void SetOperState_vNet([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation argValue);
    int GetOperState_UnionIndex();
    void SetOperState_UnionIndex(int argValue);
    uint GetOperState_CreationTimestamp();
    void SetOperState_CreationTimestamp(uint argValue);
    /// <summary>
    /// Keepout restrictions cross by value as TKeepoutRestrictionsSet. InKeepoutRestriction further
    /// down takes the same type.
    /// </summary>
    TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
    void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_KeepoutEnabled();
    /// <summary>
    /// Expression results are addressed by an int index. Set takes the value, while Get returns one
    /// bool as its result and writes a second one through the out parameter, both as single bytes.
    /// </summary>
    void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)]
        bool argExpressionResult);
    [return: MarshalAs(UnmanagedType.I1)]
    bool ExpressionResults_Get(int argExpressionIndex,
        [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
    /// <summary>
    /// Clear takes no index, and its result is a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ExpressionResults_Clear();
    void SwapLayerPairsForCustomMaskLayers();
    void Export_ToParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)]
        IParameterList argParameters);
    void Import_FromParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)]
        IParameterList argParameters);
    void Init([In] [MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Primitive argDMPrimitive);
    /// <summary>
    /// BeginModify, CancelModify, EndCancelModify and their Check-prefixed variants take one-byte
    /// flags that pick whether state is pushed or popped. PushState and PopState above are the
    /// separate slots for doing that directly.
    /// </summary>
    void BeginModify([In] [MarshalAs(UnmanagedType.I1)]
        bool argDoPushState);
    /// <summary>
    /// EndModify takes event data as a raw IntPtr. The marshaler passes the address only, so the
    /// caller must keep the data it points to alive until the call returns.
    /// </summary>
    void EndModify([In] IntPtr argEventData);
    void CancelModify([In] [MarshalAs(UnmanagedType.I1)]
        bool argDoPopState);
    void EndCancelModify([In] [MarshalAs(UnmanagedType.I1)]
        bool argDoFinishModify, [In] [MarshalAs(UnmanagedType.I1)]
        bool argDoPopState);
    void CheckBeginModify([In] [MarshalAs(UnmanagedType.I1)]
        bool argDoPushState);
    void CheckCancelModify([In] [MarshalAs(UnmanagedType.I1)]
        bool argDoPopState);
    void CheckEndOrCancelModify([In] [MarshalAs(UnmanagedType.I1)]
        bool argIsFinishModify, [In] [MarshalAs(UnmanagedType.I1)]
        bool argDoPopState);
    /// <summary>
    /// CheckEndModify mirrors EndModify's raw IntPtr parameter.
    /// </summary>
    void CheckEndModify([In] IntPtr argEventData);
    /// <summary>
    /// This takes the same TCopyMode as Replicate but returns IPrimitiveImplementation instead of
    /// IContainedObjectImplementation. It occupies its own slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);
    TViewableObjectID GetState_ViewableObjectID();
    void SetState_Default();
    /// <summary>
    /// The location is available both as a TCoordPointWrapper and as separate int x and y
    /// accessors. The lowercase-state names are part of the contract and must be kept as spelled.
    /// </summary>
    TCoordPointWrapper GetState_Location();
    int Getstate_x();
    int Getstate_y();
    void SetState_Location([In] TCoordPointWrapper argLocation);
    void Setstate_x(int argx);
    void Setstate_y(int argy);
    /// <summary>
    /// The strict hit test and the drag test each take a point as two ints and return a one-byte
    /// bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_StrictHitTest(int argHitX, int argHitY);
    /// <summary>
    /// The violation count comes back as a plain int.
    /// </summary>
    int ViolationCount();
    /// <summary>
    /// Each bounding-rectangle variant uses the same four ref ints as GetState_BoundingRectangle,
    /// in low X, low Y, high X, high Y order. Caller variables must therefore be assigned
    /// beforehand.
    /// </summary>
    void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX,
        ref int argHighY);
    void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX,
        ref int argHighY);
    void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX,
        ref int argHighY);
    void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX,
        ref int argHighY);
    void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX,
        ref int argHighY);
    /// <summary>
    /// The per-layer form adds a one-byte bool result on top of the four ref coordinates, and takes
    /// the layer first.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY,
        ref int argHighX, ref int argHighY);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ObjectIDString();
    /// <summary>
    /// Import_FromUser and Import_FromUser_Execute take the graphical interface as an object
    /// marshaled like IUnknown, and return a TChangeScope. PreProcess and PostProcess take no
    /// arguments and return nothing.
    /// </summary>
    TChangeScope Import_FromUser([In] [MarshalAs(UnmanagedType.Interface)]
        object argGraphicalInterface);
    void Import_FromUser_PreProcess();
    TChangeScope Import_FromUser_Execute([In] [MarshalAs(UnmanagedType.Interface)]
        object argGraphicalInterface);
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
    void On_RegisterWithSpatialWarehouse([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argBoard);
    void On_CancelSpatialWarehouseRegistration([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argBoard);
    /// <summary>
    /// Coordinate collections are passed by ref as interface pointers, so the callee can hand a
    /// different collection object back in the caller's variable. The bool result is separate from
    /// that.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    [return: MarshalAs(UnmanagedType.I1)]
    bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
        [In] TCoordRectWrapper argRect);
    [return: MarshalAs(UnmanagedType.I1)]
    bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    [return: MarshalAs(UnmanagedType.I1)]
    bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
        [In] TCoordRectWrapper argRect);
    [return: MarshalAs(UnmanagedType.I1)]
    bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    /// <summary>
    /// The closest-point queries take the location as two ints and write their answers through ref
    /// ints. Callers should assign those variables first, and should read the bool result alongside
    /// them.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
    [return: MarshalAs(UnmanagedType.I1)]
    bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
    [return: MarshalAs(UnmanagedType.I1)]
    bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
    /// <summary>
    /// Anchor index and anchor coordinates convert through an int index and two ref ints.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
    void HighLight();
    void ConnectivelyInValidate();
    void HideNetConnects();
    void ShowNetConnects();
    void HideNetJumpers();
    void ShowNetJumpers();
    /// <summary>
    /// Parameter lists cross as IParameterList interface pointers. [In] marks only the pointer, not
    /// the list, as input.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool SetState_FromParameters([In] [MarshalAs(UnmanagedType.Interface)]
        IParameterList argParameters);
    [return: MarshalAs(UnmanagedType.I1)]
    bool PrepareForParametricPlacement([In] [MarshalAs(UnmanagedType.Interface)]
        IParameterList argParameters);
    /// <summary>
    /// The move and rotate members take integer coordinate offsets or targets. Rotation angles are
    /// doubles, and mirror and swap members take an int axis plus a TMirrorOperation.
    /// </summary>
    void FreeRotate(int argx, int argy);
    void MoveByXY(int argx, int argy);
    void FastMoveByXY(int argx, int argy);
    void MoveToXY(int argx, int argy);
    void SetState_RotateBy(double argRotationAngle);
    void SetState_SwapToOtherSide(int argAxis, TMirrorOperation argMirrorOperation);
    void SetState_Mirror(int argAxis, TMirrorOperation argMirrorOperation);
    void SetState_SwapLayerPairs();
    void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_DragTest(int argPntX, int argPntY);
    /// <summary>
    /// Identifier, descriptor, detail and handle strings are returned as BSTRs, so ownership passes
    /// to the caller's marshaler.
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
    /// <summary>
    /// Import and export come as paired slots: unsuffixed, and suffixed 4, 6 and 7. The 3-suffixed
    /// pair follows after RequiredParamterSpace. Of these, only the 3-suffixed export returns a
    /// bool; the other exports return nothing.
    /// </summary>
    void Import_FromParameters([In] [MarshalAs(UnmanagedType.Interface)]
        IParameterList argParameters);
    void Export_ToParameters([In] [MarshalAs(UnmanagedType.Interface)]
        IParameterList argParameters);
    void Import_FromParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)]
        IParameterList argParameters);
    void Export_ToParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)]
        IParameterList argParameters);
    void Import_FromParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)]
        IParameterList argParameters);
    void Export_ToParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)]
        IParameterList argParameters);
    void Import_FromParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)]
        IParameterList argParameters);
    void Export_ToParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)]
        IParameterList argParameters);
    int RequiredParamterSpace();
    void Import_FromParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)]
        IParameterList argParameters);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Export_ToParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)]
        IParameterList argParameters);
    /// <summary>
    /// ApplyPadTransformation returns a primitive through an interface pointer and takes a one-byte
    /// flag. RevertPadTransformation is the argument-less slot beside it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)]
        bool argAplyExtendData);
    void RevertPadTransformation();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsRoom();
    /// <summary>
    /// These two owner-based queries return a TObjectId and a one-byte bool.
    /// </summary>
    TObjectId GetState_ObjectIdUseOwner();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_LockedUseOwner();
    /// <summary>
    /// MaskExpansion returns an int per mask layer. HasMaskExpansion answers the same layer
    /// question as a bool.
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
    /// The container is passed [In], but that covers only the interface pointer, so the callee can
    /// still change the container's contents through it. The two trailing flags each cross as one
    /// byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetTouchingTracksArcs([In] [MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation argTouchingPrims,
        [In] [MarshalAs(UnmanagedType.I1)] bool argIsLastState,
        [In] [MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
    /// <summary>
    /// Passes the non-net primitive container together with a layer. As elsewhere, [In] marks only
    /// the pointer.
    /// </summary>
    void GetTouchedPadVia([In] [MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);
    void SetState_Board([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argBoard);
    /// <summary>
    /// The calculated accessors return ints, except the following: topology returns TNetTopology,
    /// paste-mask enabled returns bool, and power-plane connect style returns TPlaneConnectStyle.
    /// None of them takes an argument.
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
    /// These two methods convert in opposite directions for a given layer. One takes a double
    /// percentage and returns an int expansion, and the other takes an int expansion and returns a
    /// double percentage.
    /// </summary>
    int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);
    double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer,
        int argMaskExpansion);
    /// <summary>
    /// SetProperty_Selected and SetSelectedBitField both take a one-byte bool but are distinct
    /// slots.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Selected();
    void SetProperty_Selected([MarshalAs(UnmanagedType.I1)]
        bool argB);
    void SetSelectedBitField([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool DisplayOnHiddenLayers();
    /// <summary>
    /// From here the flag members are mostly getter/setter pairs of one-byte bools. IsGroup,
    /// IsSmartUnion and IsElectricalPrim have no setter here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool PrimUsed();
    void SetPrimUsed([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool DRCError();
    void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool MiscFlag1();
    void SetMiscFlag1([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool MiscFlag2();
    void SetMiscFlag2([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool MiscFlag3();
    void SetMiscFlag3([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool EnableDraw();
    void SetEnableDraw([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Moveable();
    void SetMoveable([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetUserRouted();
    void SetUserRouted([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool TearDrop();
    void SetTearDrop([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsTenting();
    void SetIsTenting([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsTenting_Top();
    void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsTenting_Bottom();
    void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsPasteEnabled_Top();
    void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsPasteEnabled_Bottom();
    void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsTestPoint_Top();
    void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsTestPoint_Bottom();
    void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsAssyTestPoint_Top();
    void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsAssyTestPoint_Bottom();
    void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsGroup();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsKeepout();
    void SetIsKeepout([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsSmartUnion();
    [return: MarshalAs(UnmanagedType.I1)]
    bool AllowGlobalEdit();
    void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool PolygonOutline();
    void SetPolygonOutline([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool TempLocked();
    void SetTempLocked([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool InBoard();
    void SetInBoard([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool InPolygon();
    void SetInPolygon([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool InComponent();
    void SetInComponent([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool InNet();
    void SetInNet([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool InCoordinate();
    void SetInCoordinate([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool InDimension();
    void SetInDimension([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool InPolygonUnshelving();
    void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)]
        bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsElectricalPrim();
    /// <summary>
    /// The saveability check takes the required file format as a TAdvPCBFileFormatVersion value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);
    uint GetHighLightColor();
    /// <summary>
    /// The logical net, component and polygon come back as IGroupImplementation pointers. The
    /// differential pair comes back as IPrimitiveImplementation.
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
    /// The board origin is returned as two separate int calls, X and Y.
    /// </summary>
    int GetBoardOriginX();
    int GetBoardOriginY();
    [return: MarshalAs(UnmanagedType.I1)]
    bool DrawUsingViolationColor();
    /// <summary>
    /// HandleNeeded reports as a bool. CreateHandle and DestroyHandle take no arguments.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool HandleNeeded();
    void CreateHandle();
    void DestroyHandle();
    void ResetUniqueIds();
    void ResetGuids();
    /// <summary>
    /// SetState_Preview takes, in order: an enable flag, a uint colour, a float opacity, int Z and
    /// height, and three float values named SX, SY and SZ. The ints and floats must not be swapped,
    /// because the marshaler cannot detect it.
    /// </summary>
    void SetState_Preview([MarshalAs(UnmanagedType.I1)]
        bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX,
        float argSY, float argSZ);
    /// <summary>
    /// The net list is an [In] container pointer. The callee can add to it even though the pointer
    /// itself is input only.
    /// </summary>
    void GatherConnectedNets([In] [MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation argNetList);
    void SwapAssemblyTestPoint();
    void SwapFabricationTestPoint();
    void SwapTenting();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsEqualTo([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.I1)]
    bool HasOwnPropertiesDialog();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerSet GetForbiddenLayers();
    TV7_LayerWrapper DefaultLayerForPlacement();
    /// <summary>
    /// The three TryReplaceLayer members take a layer map and a board in different orders. The
    /// by-kind forms put the map first and the board last, while TryReplaceLayerByLayer puts the
    /// board first and an ILayersMap second.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool TryReplaceLayerByKind([In] [MarshalAs(UnmanagedType.Interface)]
        IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind,
        [In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argBoard);
    [return: MarshalAs(UnmanagedType.I1)]
    bool TryReplaceLayerByKindMap([In] [MarshalAs(UnmanagedType.Interface)]
        IMechanicalLayerKindMap argLayerMap,
        [In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argBoard);
    void TryReplaceLayerByLayer([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argBoard, [In] [MarshalAs(UnmanagedType.Interface)]
        ILayersMap argLayerMap);
    /// <summary>
    /// Takes a layer and returns nothing.
    /// </summary>
    void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_GeometricPrimitive DMGeometricPrimitive();
    [return: MarshalAs(UnmanagedType.I1)]
    bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
    void ApplyPadSpecificProperties([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argPad);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsSplitPlaneRegion();
    void SetKeepoutIfPrimOnKeepOutLayer();
    /// <summary>
    /// The help ID string is returned as a BSTR.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string HelpObjectIDStrings();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsData3DDefined();
    void NewSharedUnion();
    [return: MarshalAs(UnmanagedType.I1)]
    bool NeedsToProcessSharedUnion();
    /// <summary>
    /// The expander is passed as an IProcPrimitive interface pointer.
    /// </summary>
    void ExpandPrimitive([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IProcPrimitive argProc);
    void HandleBeforeClear();
    void HandleClear();
    /// <summary>
    /// The rule is stored as a plain IPrimitiveImplementation. GetRuleKind returns its TRuleKind
    /// separately.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetRule();
    void SetRule([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argRule);
    TRuleKind GetRuleKind();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_Name();
    void SetProperty_Name([In] [MarshalAs(UnmanagedType.BStr)]
        string argValue);
    /// <summary>
    /// The cross-probe and highlight members take no arguments, except
    /// Highlight_IAbstractViolationImplementation, which adds a highlight manager and a one-byte
    /// masking flag.
    /// </summary>
    void DoCrossProbe();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsCustomDrawViolation();
    void Highlight_IAbstractViolationImplementation([In] [MarshalAs(UnmanagedType.Interface)]
        HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [In] [MarshalAs(UnmanagedType.I1)]
        bool argMasking);
    void MakeViolationLayerCurrent();
    /// <summary>
    /// The rule set is passed by reference and marked [In], so the marshaler treats it as input
    /// only.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsForAnyRuleKindInSet([In] ref TRuleSet argRuleKindSet);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsForRuleKind(TRuleKind argRuleKind);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
    void ClearAndRemoveLinkFromRelatedPrimitive([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argPrimitive);
    void UnlinkPrimitive([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argPrimitive);
    void LinkToPrimitive([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argPrimitive);
    void FillHighlightParameters([In] [MarshalAs(UnmanagedType.Interface)]
        IParameterList argParameters);
    /// <summary>
    /// The suffixed name gives this initializer its own slot, separate from the other
    /// InitAfterCreation overloads. It takes the rule first, then the two primitives.
    /// </summary>
    void InitAfterCreation_IViolationImplementation([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argRule, [In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argP1, [In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argP2);
    /// <summary>
    /// Primitive1 and Primitive2 each have a getter and an [In] setter. GetState_Primitive1 and
    /// GetState_Primitive2 further down are distinct slots with the same return type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
    void SetPrimitive1([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argPrim);
    void SetPrimitive2([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argPrim);
    /// <summary>
    /// The custom rectangle is read and written as a TCoordRectWrapper. The involved primitives
    /// come back as a container pointer.
    /// </summary>
    TCoordRectWrapper GetCustomRect();
    [return: MarshalAs(UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
    void SetCustomRect([In] TCoordRectWrapper argValue);
    /// <summary>
    /// The waivable and waived states are read-only bools here. The waiver details are exchanged as
    /// an IPCB_WaivedViolationInfo pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsWaiveable();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsWaived();
    uint GetViolationColor();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_WaivedViolationInfo GetWaivedInfo();
    void SetWaivedInfo([In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_WaivedViolationInfo argInfo);
    /// <summary>
    /// The description is set and read as a BSTR.
    /// </summary>
    void SetState_Description([In] [MarshalAs(UnmanagedType.BStr)]
        string argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Description();
    /// <summary>
    /// The two sub-polygon indices are independent ints, one for each involved primitive slot.
    /// </summary>
    int GetSubPolyIndex1();
    int GetSubPolyIndex2();
    void SetSubPolyIndex1(int argValue);
    void SetSubPolyIndex2(int argValue);
    void Init_IViolationImplementation();
    void UpdateDisplayForAssociatedPrimitives();
    /// <summary>
    /// Takes the two primitives explicitly, whereas UpdateDisplayForAssociatedPrimitives takes
    /// none.
    /// </summary>
    void UpdateDisplayForAssociatedPrimitivesWithParams([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argPrimitive2);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsViolationUnary();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_SpecificDetailsString();
    void DoHighlight();
    /// <summary>
    /// Both description methods take a primitive and return a BSTR owned by the caller after the
    /// call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetPrimitiveDescription([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetPrimitiveKindDescription([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argPrimitive);
    void RemovePrimitiveFromViolation([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsValid();
    /// <summary>
    /// The comparison takes its argument as the generic IViolationImplementation, not this
    /// interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsTheSameViolation([In] [MarshalAs(UnmanagedType.Interface)]
        GenericViolation_intf.IViolationImplementation argViolation);
    /// <summary>
    /// ReplacePrimitive1 and ReplacePrimitive2, AddInvolvedPrimitive and
    /// IsDirectlyConnectedPrimitive each take a single [In] primitive pointer.
    /// </summary>
    void ReplacePrimitive1([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argPrimitive);
    void ReplacePrimitive2([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argPrimitive);
    void AddInvolvedPrimitive([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsDirectlyConnectedPrimitive([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argPrimitive);
    /// <summary>
    /// The centred custom-draw state is a bounding rectangle, an int circle radius and a location
    /// point, each with a getter and setter.
    /// </summary>
    TCoordRectWrapper GetBoundingRect();
    void SetBoundingRect([In] TCoordRectWrapper argValue);
    int GetProperty_CircleRadius();
    TCoordPointWrapper GetProperty_Location();
    void SetProperty_CircleRadius([In] int argValue);
    void SetProperty_Location([In] TCoordPointWrapper argValue);
    /// <summary>
    /// The backdrill initializer adds to the rule and two primitives a violation rectangle, a
    /// violation layer, an int backdrill value and a one-byte TopOrBottom flag, in that order. All
    /// arguments are positional, so the int and the flag must not be swapped.
    /// </summary>
    void InitAfterCreation_IBackdrillViolationImplementation([In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argRule, [In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argPrim1, [In] [MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argPrim2, TCoordRectWrapper argViolBR, TV7_LayerWrapper argViolLayer, int argBackdrill,
        [MarshalAs(UnmanagedType.I1)] bool argTopOrBottom);
    /// <summary>
    /// The begin and end via lines are returned by value as TCoordLine. No setter for them is
    /// declared.
    /// </summary>
    TCoordLine GetProperty_BeginViaLine();
    TCoordLine GetProperty_EndViaLine();
    TCoordRectWrapper GetProperty_FilledRect();
    /// <summary>
    /// StubLength is an int with both getter and setter. StubRect and FilledRect are getter-only
    /// rectangles.
    /// </summary>
    int GetProperty_StubLength();
    TCoordRectWrapper GetProperty_StubRect();
    TCoordPointWrapper GetProperty_TextLocation();
    /// <summary>
    /// The TopOrBottom getter and setter use the same one-byte bool encoding as the initializer's
    /// flag.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_TopOrBottom();
    /// <summary>
    /// ViolationArea can be read and written. ViolationText and TextLocation can only be read
    /// through this interface.
    /// </summary>
    TCoordRectWrapper GetProperty_ViolationArea();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_ViolationText();
    void SetProperty_StubLength([In] int argValue);
    void SetProperty_TopOrBottom([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetProperty_ViolationArea([In] TCoordRectWrapper argValue);
}
