/*
 * Declares the COM contract for a custom-drawn return-path violation object. It repeats the
 * members of the primitive, contained-object, violation and custom-drawn violation interfaces
 * named in its base list, then adds members for a gap polygon, a length polygon and indexed gap
 * and length arrows. .NET does not place base-interface members in a COM interface's vtable, so
 * this flat list in declaration order is the slot layout that native callers bind to. No member is
 * marked PreserveSig, so each method returns an HRESULT natively, managed exceptions come back as
 * failure codes, and a managed return value becomes a trailing retval pointer. The using aliases
 * map short names onto RT_PCB wrapper types.
 */
using System;
using System.Runtime.InteropServices;
using BaseCustomDrawViolation_intf;
using AbstractViolation_intf;
using GenericViolation_intf;
using Datalib0_intf;
using ContainedObject_intf;
using BaseImplementation_intf;
using AbstractContainer_intf;
using IPCB_WaivedViolationInfo = RT_PCB.IPCB_WaivedViolationInfo;
using CoordRectWrapper = RT_PCB.TCoordRectWrapper;
using CoordPointWrapper = RT_PCB.TCoordPointWrapper;
using TChangeScope = RT_PCB.TChangeScope;
using TVLayerWrapper = RT_PCB.TV7_LayerWrapper;

namespace ReturnPathViolation_intf
{
    // Return Path Violation Specific Interface Implementation.

    /// <summary>
    /// Implemented Custom drawn Return path related violation.
    /// </summary>
    [ComVisible(true)]
    [Guid("452fb4d2-0248-5eaa-af25-69faa29c7e61")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReturnPathViolationImplementation:
        ICenteredCustomDrawnViolationImplementation,
        IBaseCustomDrawnViolationImplementation,
        IViolationImplementation,
        IAbstractViolationImplementation,
        IPrimitiveImplementation,
        IContainedObjectImplementation,
        IBaseImplementation
        {

    /// <summary>
    /// InterfaceIsIUnknown gives no IDispatch slots, so this member takes the first slot after
    /// QueryInterface, AddRef and Release. Inserting, removing or reordering any member below
    /// shifts every later slot and breaks native callers compiled against the old layout. The nint
    /// is 4 bytes in a 32-bit process and 8 in a 64-bit one, so the native declaration must be
    /// pointer-sized too.
    /// </summary>
    nint GetOrCreateNativeWrapper();

    /// <summary>
    /// The handle crosses as a plain integer, so the marshaller neither counts references nor
    /// transfers ownership for it. Lifetime rules for the object it points to rest with the
    /// implementation.
    /// </summary>
    void SetNativeWrapper(nint argValue);

    /// <summary>
    /// This return attribute still applies to GetOrCreateManagedWrapper despite the blank line,
    /// because C# attaches attributes to the next declaration. Without it, an object return would
    /// marshal as a VARIANT instead of an interface pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]

    object GetOrCreateManagedWrapper();

    /// <summary>
    /// This follows the COM [in] interface convention: the caller keeps its own reference for the
    /// call, and a callee that stores the pointer must hold a reference of its own.
    /// </summary>
    void SetManagedWrapper([In, MarshalAs (UnmanagedType.Interface)] object argValue);

    /// <summary>
    /// With I1 the flag travels as one byte. The default for bool is a four-byte Win32 BOOL, so a
    /// native side passing a single byte would leave the upper three bytes undefined. The same rule
    /// holds for every I1-marked bool in this interface.
    /// </summary>
    void DoDispose([MarshalAs (UnmanagedType.I1)] bool argDestroyNativeWrapper);

    /// <summary>
    /// The returned pointer carries a reference the caller owns under COM rules. From managed code
    /// the runtime wraps it and releases it when the wrapper is released or collected.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IContainedObjectImplementation GetProperty_LastState();

    /// <summary>
    /// vQuadTreeNode is exchanged as a pointer-sized integer in both directions. [In] on a by-value
    /// parameter, as on the setter, matches the marshaller's default and does not change behaviour.
    /// </summary>
    nint GetProperty_vQuadTreeNode();

    void SetProperty_vQuadTreeNode([In] nint argValue);

    /// <summary>
    /// TCopyMode is an enum, so it crosses by value as its underlying integer. The native side must
    /// use the same width.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IContainedObjectImplementation
    Replicate(RT_PCB.TCopyMode argCopyMode);

    /// <summary>
    /// The target comes first and the copy mode second. Because the target is an interface pointer,
    /// the callee writes into that object and does not hand a new one back.
    /// </summary>
    void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP,
        RT_PCB.TCopyMode argCopyMode);

    /// <summary>
    /// PushSelfOnly, PushState, PopState and ClearLastState take consecutive slots. Because the
    /// declared order fixes the layout, any reordering among them changes which code a native
    /// caller reaches.
    /// </summary>
    void PushSelfOnly();

    void PushState(RT_PCB.TCopyMode argCopyMode);

    void PopState();

    void ClearLastState();

    /// <summary>
    /// Each ref int marshals as a pointer to a 32-bit integer that may be read and written. C#
    /// requires the four variables to be definitely assigned before the call, so callers initialise
    /// them even when they only want the result.
    /// </summary>
    void GetState_BoundingRectangle (
        ref int argLowX,
        ref int argLowY,
        ref int argHighX,
        ref int argHighY
        );

    /// <summary>
    /// This returns the same kind of bounds as a CoordRectWrapper value rather than through four
    /// ref ints. Under the HRESULT signature change, native code sees the struct as an out pointer
    /// filled by the callee.
    /// </summary>
    CoordRectWrapper Get_BoundingRectangle();

    /// <summary>
    /// COM has no overloading, so the two InitAfterCreation members fill two separate slots. When
    /// exported to a type library, the second one gets a decorated name (InitAfterCreation_2);
    /// native code must bind by slot or by that exported name.
    /// </summary>
    void InitAfterCreation();
    void InitAfterCreation(
        [In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive
    );
    [return: MarshalAs(UnmanagedType.Interface)]
    IPrimitiveImplementation GetInstance_OwnerBoard();
    void SetInstance_OwnerBoard ([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

    /// <summary>
    /// Guid crosses by value as the 16-byte GUID structure, and SetGuid takes the same layout.
    /// </summary>
    Guid GetGuid();

    void SetGuid([In] Guid argGuid);

    /// <summary>
    /// The three bit-field setters take 16, 8 and 16 bits, and their getters below (GetBitField1,
    /// GetState_BitField2, GetState_BitField3) return the same widths. The native masks must use
    /// exactly these sizes or adjacent stack bytes get misread.
    /// </summary>
    void SetBitField1(ushort argMask);

    void SetBitField2(byte argMask);

    void SetBitField3(ushort argMask);

    /// <summary>
    /// The memory index is a plain int with no range given here, so range checks are the
    /// implementation's job. The setter takes the same index followed by the flag.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_InSelectionMemory(int argMemoryIndex);

    void SetProperty_InSelectionMemory(int argMemoryIndex,
        [MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsPreRoute();

    void SetProperty_IsPreRoute(
        [In, MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_DanglingEnd1();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_DanglingEnd2();

    void SetProperty_DanglingEnd1(
        [In, MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetProperty_DanglingEnd2(
        [In, MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ForceHollowDashedDraw();

    void SetProperty_ForceHollowDashedDraw(
        [In, MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ForceHollowHatchedDraw();

    void SetProperty_ForceHollowHatchedDraw(
        [In, MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_WasInBoard();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_InBackground();

    void SetProperty_InBackground(
        [In, MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The layer-kind map crosses as an interface pointer, so the getter hands back a reference the
    /// caller must release, and the setter passes one the callee must AddRef if it keeps it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

    void SetState_LayerKindMap(
        [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

    ushort GetBitField1();

    byte GetState_BitField2();

    ushort GetState_BitField3();

    /// <summary>
    /// IndexForSave, InDRCCheck, LocalUniqueID, vIndex and vTag are read here and most are written
    /// by the setters that follow. LocalUniqueID has no setter in this interface.
    /// </summary>
    int GetState_IndexForSave();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_InDRCCheck();

    /// <summary>
    /// This numeric 32-bit identifier is separate from the BSTR returned by GetProperty_UniqueID.
    /// The two do not share a slot and can be read independently.
    /// </summary>
    uint GetState_LocalUniqueID();

    ushort GetState_vIndex();

    ushort GetState_vTag();

    void SetState_IndexForSave(
        [In] int argValue);

    void SetState_vIndex(
        [In] ushort argValue);

    void SetState_vTag(
        [In] ushort argValue);

    void SetState_InDRCCheck(
        [In, MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Each Direct mask getter and setter is its own slot, apart from the same-named members
    /// without the suffix further down. At the interface level they are not aliases, so an
    /// implementation may treat the two groups differently.
    /// </summary>
    RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

    void SetState_PasteMaskExpansionModeDirect([In]
        RT_PCB.TMaskExpansionMode argValue);

    int GetState_PasteMaskManualExpansionDirect();

    void SetState_PasteMaskManualExpansionDirect([In]
        int argValue);

    RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

    void SetState_SolderMaskExpansionModeDirect([In]
        RT_PCB.TMaskExpansionMode argValue);

    int GetState_SolderMaskManualExpansionDirect();

    void SetState_SolderMaskManualExpansionDirect([In]
        int argValue);

    /// <summary>
    /// This returns the same data-model primitive type that Init and the second InitAfterCreation
    /// overload accept.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

    /// <summary>
    /// The mask expansions are 32-bit ints and the modes are TMaskExpansionMode enums. The getters
    /// come first, then the setters in the same paste-then-solder order.
    /// </summary>
    int GetState_PasteMaskExpansion();

    int GetState_PasteMaskManualExpansion();

    RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();

    int GetState_SolderMaskExpansion();

    int GetState_SolderMaskManualExpansion();

    RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

    void SetState_PasteMaskExpansion(int argValue);

    void SetState_PasteMaskManualExpansion(int argValue);

    void SetState_PasteMaskExpansionMode(
        RT_PCB.TMaskExpansionMode argValue);

    void SetState_SolderMaskExpansion(int argValue);

    void SetState_SolderMaskManualExpansion(int argValue);

    void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

    /// <summary>
    /// The seven Enabled getters come first, in the same order as the seven setters that follow.
    /// Keeping the two groups in step matters only for readability, because the slots are fixed by
    /// position.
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
    /// A returned BSTR is converted to a managed string, and the marshaller frees the native copy.
    /// A null BSTR arrives as a null string, and a null managed string is sent to the setter as a
    /// null BSTR.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_UniqueID();

    void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_DrawAsPreview();

    void Set_DrawAsPreview(
        [In, MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// PropagationDelay crosses as an 8-byte IEEE double.
    /// </summary>
    double GetState_PropagationDelay();

    void SetState_PropagationDelay([In] double argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsEmbeddedComponentCavity();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPrimitiveImplementation GetState_PadOwner();

    void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation argValue);

    /// <summary>
    /// TObjectId is an enum passed as its underlying integer. GetState_ObjectIdUseOwner further
    /// down returns the same type from a separate slot.
    /// </summary>
    RT_PCB.TObjectId GetInstance_ObjectID();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetQueuedForRedraw();

    void SetQueuedForRedraw(
        [MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The layer crosses by value as the TV7_LayerWrapper struct, which the alias names. The setter
    /// has no [In], but a by-value struct is input-only anyway.
    /// </summary>
    TVLayerWrapper GetInstance_Layer();

    void SetInstance_Layer(TVLayerWrapper argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsModified();

    /// <summary>
    /// The colour is a packed 32-bit value. GetViolationColor, GetHighLightColor and the preview
    /// colour use the same uint width.
    /// </summary>
    uint GetDRCErrorColor();

    RT_PCB.TDRCState GetDRCState();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PasteMaskEnabled();

    void SetState_PasteMaskEnabled(
        [MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PasteMaskManualEnabled();

    void SetState_PasteMaskManualEnabled(
        [MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PasteMaskUsePercent();

    void SetState_PasteMaskUsePercent(
        [In, MarshalAs(UnmanagedType.I1)] bool argValue);

    double GetState_PasteMaskPercent();

    void SetState_PasteMaskPercent(
        [In] double argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PasteMaskManualUsePercent();

    void SetState_PasteMaskManualUsePercent(
        [In, MarshalAs(UnmanagedType.I1)] bool argValue);

    double GetState_PasteMaskManualPercent();

    void SetState_PasteMaskManualPercent(
        [In] double argValue);

    /// <summary>
    /// The OperState members that follow group runtime links and counters: connected primitives,
    /// owning groups, shared-union data and timestamps. Each getter is immediately followed by its
    /// setter.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetOperState_IsModifying();

    void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);

    byte GetOperState_SelectionMemoryFlags();

    void SetOperState_SelectionMemoryFlags(byte argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPrimitiveImplementation GetOperState_BackConnectedPrim();
    void SetOperState_BackConnectedPrim(
        [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
    void SetOperState_ForwardConnectedPrim(
        [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

    /// <summary>
    /// ConnectiveNode and FFPGAPin both cross as pointer-sized integers, like the native wrapper
    /// handle, with no reference counting by the marshaller.
    /// </summary>
    nint GetOperState_ConnectiveNode();
    void SetOperState_ConnectiveNode(nint argValue);

    uint GetOperState_PreviewColor();
    void SetOperState_PreviewColor(uint argValue);

    /// <summary>
    /// Opacity crosses as a 4-byte float, the same type as the opacity argument of
    /// SetState_Preview.
    /// </summary>
    float GetOperState_PreviewOpacity();
    void SetOperState_PreviewOpacity(float argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IGroupImplementation GetOperState_vPolygon();
    void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IGroupImplementation GetOperState_vComponent();
    void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IGroupImplementation GetOperState_vCoordinate();
    void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IGroupImplementation GetOperState_vDimension();
    void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IGroupImplementation GetOperState_vLibComponent();
    void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

    nint GetOperState_FFPGAPin();
    void SetOperState_FFPGAPin(nint argValue);

    int  GetOperState_SubPolyIndex();
    void SetOperState_SubPolyIndex(int argValue);

    /// <summary>
    /// The deletion, touch and creation timestamps are all 32-bit unsigned values.
    /// </summary>
    uint GetOperState_DeletionTimestamp();
    void SetOperState_DeletionTimestamp(uint argValue);

    uint GetOperState_TouchTimestamp();
    void SetOperState_TouchTimestamp(uint argValue);

    /// <summary>
    /// Violations crosses as a container interface pointer. The setter replaces the reference held
    /// by the callee rather than copying items.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IContainerImplementation GetOperState_Violations();
    void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
    void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPrimitiveImplementation GetOperState_SharedUnionOwner();
    void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

    /// <summary>
    /// GetProperty_3DData sits between the VNext, VPrev and VTail getters and their setters, so it
    /// takes the slot right after GetProperty_VTail. It has no setter in this interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPrimitiveImplementation GetProperty_VNext();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPrimitiveImplementation GetProperty_VPrev();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPrimitiveImplementation GetProperty_VTail();

    [return: MarshalAs(UnmanagedType.Interface)]
    AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

    void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation argValue);

    void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation argValue);

    void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IGroupImplementation GetOperState_vNet();

    void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation argValue);

    int GetOperState_UnionIndex();
    void SetOperState_UnionIndex(int argValue);

    uint GetOperState_CreationTimestamp();
    void SetOperState_CreationTimestamp(uint argValue);
    /// <summary>
    /// TKeepoutRestrictionsSet crosses by value, so the setter receives a copy of the set and later
    /// changes on the caller's side do not reach it.
    /// </summary>
    RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

    void SetProperty_KeepoutRestrictions([In]
        RT_PCB.TKeepoutRestrictionsSet argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_KeepoutEnabled();

    /// <summary>
    /// ExpressionResults_Set stores a one-byte flag under an integer index. The getter reads back a
    /// flag for an index, and the clear member returns a one-byte result.
    /// </summary>
    void ExpressionResults_Set (
        int argExpressionIndex,
        [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

    /// <summary>
    /// The return value and the out flag are two separate one-byte values. An out parameter is not
    /// copied in, and a managed implementation must assign it before returning, so callers read
    /// both after the call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ExpressionResults_Get (
        int argExpressionIndex,
        [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

    [return: MarshalAs(UnmanagedType.I1)]
    bool ExpressionResults_Clear();

    /// <summary>
    /// The custom-pad-shape export and import members write to or read from the same parameter-list
    /// interface type as the Export_ToParameters and Import_FromParameters families below.
    /// </summary>
    void SwapLayerPairsForCustomMaskLayers();

    void Export_ToParameters_CustomPadShape(
        [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters );

    void Import_FromParameters_CustomPadShape(
        [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters );

    void Init  ([In, MarshalAs( UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

    /// <summary>
    /// BeginModify, EndModify, CancelModify and EndCancelModify each have a Check variant with
    /// matching parameter types. EndModify and CheckEndModify take their event data as a
    /// pointer-sized integer, not a managed object.
    /// </summary>
    void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

    void EndModify([In] nint argEventData);

    void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

    void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

    void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

    void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

    void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

    void CheckEndModify([In] nint argEventData);

    /// <summary>
    /// The suffix is required because this member has the same name and parameters as Replicate
    /// above, and C# does not allow two members to differ only by return type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPrimitiveImplementation Replicate_IPrimitiveImplementation (RT_PCB.TCopyMode argCopyMode);
    
    RT_PCB.TViewableObjectID GetState_ViewableObjectID();

    void SetState_Default();

    /// <summary>
    /// The location is returned as a CoordPointWrapper and can also be read or set one coordinate
    /// at a time. Getstate_x, Getstate_y, Setstate_x and Setstate_y keep their lower-case spelling,
    /// and C# callers must match it exactly.
    /// </summary>
    CoordPointWrapper GetState_Location();

    int Getstate_x();

    int Getstate_y();

    void SetState_Location (
        [In] CoordPointWrapper argLocation);

    void Setstate_x(int argx);

    void Setstate_y(int argy);

    /// <summary>
    /// The hit point is passed as two ints in the same coordinate type the location members use.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_StrictHitTest (
        int argHitX,
        int argHitY);

    int ViolationCount();

    /// <summary>
    /// These bounding-rectangle variants share the four ref int layout of
    /// GetState_BoundingRectangle, so the same definite-assignment rule applies before each call.
    /// </summary>
    void GetState_BoundingRectangle_ForJumping (
        ref int argLowX,
        ref int argLowY,
        ref int argHighX,
        ref int argHighY);

    void GetState_BoundingRectangleForSelection (
        ref int argLowX,
        ref int argLowY,
        ref int argHighX,
        ref int argHighY);

    void GetState_BoundingRectangleChildren (
        ref int argLowX,
        ref int argLowY,
        ref int argHighX,
        ref int argHighY);

    void GetState_BoundingRectangleForPainting (
        ref int argLowX,
        ref int argLowY,
        ref int argHighX,
        ref int argHighY);

    void GetState_BoundingRectangleWithSolderMask (
        ref int argLowX,
        ref int argLowY,
        ref int argHighX,
        ref int argHighY);

    /// <summary>
    /// Unlike the other rectangle variants, this one also returns a one-byte result alongside the
    /// four ref ints, so callers check the return value as well as the coordinates.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_BoundingRectangle_OnLayer (
        TVLayerWrapper argL,
        ref int argLowX,
        ref int argLowY,
        ref int argHighX,
        ref int argHighY);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ObjectIDString();
    

    /// <summary>
    /// Import_FromUser and Import_FromUser_Execute declare their return types differently, but
    /// TChangeScope is an alias for RT_PCB.TChangeScope, so both return the same type. The
    /// graphical interface argument is an object marshalled as an interface pointer.
    /// </summary>
    TChangeScope Import_FromUser (
        [In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

    void Import_FromUser_PreProcess();

    RT_PCB.TChangeScope Import_FromUser_Execute (
        [In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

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

    /// <summary>
    /// Primary-warehouse and spatial-warehouse registration come as register and cancel pairs. The
    /// spatial pair also takes the board primitive.
    /// </summary>
    void On_RegisterWithPrimaryWarehouse();

    void On_CancelPrimaryWarehouseRegistration();

    void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

    void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

    /// <summary>
    /// The coordinate collection is passed by ref as an interface pointer, so the callee may
    /// replace it. The caller's variable then holds the pointer the callee left, and the caller
    /// must use that one after the call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool FillCoordinateCollection (
        [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

    [return: MarshalAs(UnmanagedType.I1)]
    bool FillCoordinateCollectionInRect (
        [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
        [In] CoordRectWrapper argRect);

    [return: MarshalAs(UnmanagedType.I1)]
    bool FillAnchorCoordinateCollection (
        [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

    [return: MarshalAs(UnmanagedType.I1)]
    bool FillAnchorCoordinateCollectionInRect (
        [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
        [In] CoordRectWrapper argRect);

    [return: MarshalAs(UnmanagedType.I1)]
    bool FillCoordinateCollectionForHotspot (
        [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

    /// <summary>
    /// Each closest-point query takes a location as two ints and returns a one-byte result, with
    /// the answer in ref ints. ClosestAnchor_Index returns an index instead of coordinates, and
    /// AnchorIndexToCoord maps such an index back to coordinates.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ClosestHotSpot (
        int argLocX,
        int argLocY,
        ref int argHotSpotX,
        ref int argHotSpotY
        );

    [return: MarshalAs(UnmanagedType.I1)]
    bool ClosestAnchor_Coord (
        int argLocX,
        int argLocY,
        ref int argAnchorX,
        ref int argAnchorY
        );

    [return: MarshalAs(UnmanagedType.I1)]
    bool ClosestAnchor_Index (
        int argLocX,
        int argLocY,
        ref int argAnchorIndex
        );

    [return: MarshalAs(UnmanagedType.I1)]
    bool AnchorIndexToCoord (
        int argAnchorIndex,
        ref int argAnchorX,
        ref int argAnchorY
        );

    void HighLight();

    void ConnectivelyInValidate();

    void HideNetConnects();

    void ShowNetConnects();

    void HideNetJumpers();

    void ShowNetJumpers();

    [return: MarshalAs(UnmanagedType.I1)]
    bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);

    [return: MarshalAs(UnmanagedType.I1)]
    bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// The move and rotate members take integer coordinates, and the rotation members take the
    /// angle as a double. SetState_SwapToOtherSide and SetState_Mirror both take an int axis plus a
    /// TMirrorOperation.
    /// </summary>
    void FreeRotate(int argx,
        int argy);

    void MoveByXY(int argx,
        int argy);

    void FastMoveByXY(int argx,
        int argy);

    void MoveToXY(int argx,
        int argy);

    void SetState_RotateBy(double argRotationAngle);

    void SetState_SwapToOtherSide (int argAxis,
        RT_PCB.TMirrorOperation argMirrorOperation);

    void SetState_Mirror ( int argAxis,
        RT_PCB.TMirrorOperation argMirrorOperation);
    void SetState_SwapLayerPairs();

    void SetState_RotateAroundXY (int argx,
        int argy,
        double argRotationAngle);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_DragTest(int argPntX,
        int argPntY);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Identifier();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_DescriptorString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_DetailString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Handle();

    /// <summary>
    /// This uses RT_PCB.TV7_LayerWrapper directly. It is the same type that the TVLayerWrapper
    /// alias names elsewhere in this interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool MaskIsDefinedOnLayer ([In]
        RT_PCB.TV7_LayerWrapper argLayer);

    void ResetIndex();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ShortDescriptorString();

    /// <summary>
    /// The parameter import and export members come unversioned and in versions 4, 6, 7 and 3.
    /// Version 3 sits after RequiredParamterSpace, so slot order does not follow version number.
    /// </summary>
    void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);

    void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);

    void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);

    void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);

    void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);

    void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);

    void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);

    void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);

    int RequiredParamterSpace();

    void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// The Version3 export returns a one-byte result, while every other Export_ToParameters variant
    /// here returns void.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// ApplyPadTransformation returns a primitive interface pointer that the caller owns a
    /// reference to. RevertPadTransformation takes no arguments.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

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
    /// [In] affects only how the container pointer is marshalled, not the object behind it.
    /// Anything the callee adds to the container is seen by the caller through the same object. The
    /// two flags cross as single bytes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argTouchingPrims,
        [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState,
        [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

    /// <summary>
    /// As with GetTouchingTracksArcs, the container is shared by pointer, so the callee's changes
    /// to it reach the caller. The layer crosses as a by-value struct.
    /// </summary>
    void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNonNetPrimsToCheck,
        RT_PCB.TV7_LayerWrapper argLayer);

    void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

    /// <summary>
    /// The Calculated getters return widths, gaps, expansions and clearances as ints, together with
    /// a topology, a plane-connect style and a one-byte paste-mask flag.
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
    /// This pair converts between an integer mask expansion and a double percentage, each for a
    /// given layer.
    /// </summary>
    int GetState_MaskExpansionFromPercentageOnLayer(TVLayerWrapper argLayer,
         double argMaskPercentage);

    double GetState_MaskPercentageFromExpansionOnLayer(TVLayerWrapper argLayer, 
        int argMaskExpansion );

    /// <summary>
    /// SetProperty_Selected and SetSelectedBitField both take a one-byte flag but are separate
    /// slots, so an implementation may handle them differently.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Selected();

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
    /// The flag members that follow pair a one-byte getter with a setter taking a one-byte argB.
    /// Some, such as IsGroup, IsSmartUnion and IsElectricalPrim, have no setter in this interface.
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
    /// The required file-format version crosses as its enum's underlying integer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

    uint GetHighLightColor();

    [return: MarshalAs(UnmanagedType.Interface)]
    IGroupImplementation GetLogicalNet();

    [return: MarshalAs(UnmanagedType.Interface)]
    IGroupImplementation GetLogicalComponent();

    [return: MarshalAs(UnmanagedType.Interface)]
    IGroupImplementation GetLogicalPolygon();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPrimitiveImplementation GetLogicalDifferentialPair();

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
    /// The preview setter takes a one-byte enable flag, a uint colour, a float opacity, two ints
    /// and three floats in that order. The colour and opacity types match the preview OperState
    /// members.
    /// </summary>
    void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

    void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNetList);

    void SwapAssemblyTestPoint();

    void SwapFabricationTestPoint();

    void SwapTenting();

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation argPrimitive);

    [return: MarshalAs(UnmanagedType.I1)]
    bool HasOwnPropertiesDialog();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_LayerSet GetForbiddenLayers();

    TVLayerWrapper DefaultLayerForPlacement();


    /// <summary>
    /// TryReplaceLayerByKind and TryReplaceLayerByKindMap return a one-byte result.
    /// TryReplaceLayerByLayer returns void and takes the board first and the map second, the
    /// opposite order to the other two.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool TryReplaceLayerByKind(
        [In, MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap argLayerMap,
        RT_PCB.TMechanicalLayerKind argKind,
        [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

    [return: MarshalAs(UnmanagedType.I1)]
    bool TryReplaceLayerByKindMap(
        [In, MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap argLayerMap,
        [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

    void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argBoard,
        [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

    void SwitchOnManualExpansionMode(TVLayerWrapper argLayer);

    [return: MarshalAs(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

    [return: MarshalAs(UnmanagedType.I1)]
    bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

    void ApplyPadSpecificProperties(
        [In, MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation argPad);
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
    /// The procedure argument is an interface pointer, so the callee may call back through it
    /// during the expansion.
    /// </summary>
    void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);

    void HandleBeforeClear();

    void HandleClear();

/// <summary>
/// From here the members carry violation data: the rule, the primitives involved, waiver
/// information, descriptions and display updates.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
Datalib0_intf.IPrimitiveImplementation GetRule();

void SetRule([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);

RT_PCB.TRuleKind GetRuleKind();

[return: MarshalAs(UnmanagedType.BStr)]
string GetProperty_Name();

void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);

void DoCrossProbe();

[return: MarshalAs(UnmanagedType.I1)]
bool IsCustomDrawViolation();

/// <summary>
/// The highlight manager crosses as an interface pointer and the masking flag as one byte. This is
/// a separate slot from HighLight and DoHighlight.
/// </summary>
void Highlight_IAbstractViolationImplementation( [In, MarshalAs(UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [In, MarshalAs(UnmanagedType.I1)] bool argMasking);

void MakeViolationLayerCurrent();

/// <summary>
/// The rule set is passed by address. [In] tells the marshaller it is input only, so changes the
/// callee makes are not copied back for a non-blittable layout.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
 bool IsForAnyRuleKindInSet([In] ref RT_PCB.TRuleSet argRuleKindSet);

[return: MarshalAs(UnmanagedType.I1)]
 bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);

[return: MarshalAs(UnmanagedType.Interface)]
 Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);

void ClearAndRemoveLinkFromRelatedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

void UnlinkPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

void LinkToPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

/// <summary>
/// This takes the rule and two primitives. The return-path initializer at the end of the interface
/// takes the same three plus two polygons.
/// </summary>
void InitAfterCreation_IViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

/// <summary>
/// GetPrimitive1 and GetPrimitive2 are separate slots from GetState_Primitive1 and
/// GetState_Primitive2 below, so each pair may be implemented differently.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
 Datalib0_intf.IPrimitiveImplementation GetPrimitive1();

[return: MarshalAs(UnmanagedType.Interface)]
 Datalib0_intf.IPrimitiveImplementation GetPrimitive2();

void SetPrimitive1([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);

void SetPrimitive2([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);

 CoordRectWrapper GetCustomRect();

[return: MarshalAs(UnmanagedType.Interface)]
 AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();

void SetCustomRect([In] CoordRectWrapper argValue);

/// <summary>
/// Waivability, waived status and waived info are separate members. SetWaivedInfo passes a
/// waived-info interface pointer that the callee must AddRef if it keeps it.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
 bool GetIsWaiveable();

[return: MarshalAs(UnmanagedType.I1)]
 bool GetIsWaived();

 uint GetViolationColor();

[return: MarshalAs(UnmanagedType.Interface)]
 IPCB_WaivedViolationInfo GetWaivedInfo();

void SetWaivedInfo([In, MarshalAs(UnmanagedType.Interface)] IPCB_WaivedViolationInfo argInfo);

void SetState_Description([In, MarshalAs(UnmanagedType.BStr)] string argValue);

[return: MarshalAs(UnmanagedType.BStr)]
 string GetState_Description();

/// <summary>
/// Each of the two sub-poly indexes is an int with its own getter and setter. A separate
/// OperState_SubPolyIndex pair also exists above.
/// </summary>
int GetSubPolyIndex1();

int GetSubPolyIndex2();

void SetSubPolyIndex1(int argValue);

void SetSubPolyIndex2(int argValue);

void Init_IViolationImplementation();

void UpdateDisplayForAssociatedPrimitives();

/// <summary>
/// This takes two primitives explicitly, while UpdateDisplayForAssociatedPrimitives takes none.
/// They are separate slots.
/// </summary>
void UpdateDisplayForAssociatedPrimitivesWithParams([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);

[return: MarshalAs(UnmanagedType.I1)]
 bool IsViolationUnary();

[return: MarshalAs(UnmanagedType.BStr)]
 string GetState_SpecificDetailsString();

void DoHighlight();

[return: MarshalAs(UnmanagedType.BStr)]
 string GetPrimitiveDescription([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

[return: MarshalAs(UnmanagedType.BStr)]
 string GetPrimitiveKindDescription([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

void RemovePrimitiveFromViolation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

[return: MarshalAs(UnmanagedType.Interface)]
 Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();

[return: MarshalAs(UnmanagedType.Interface)]
 Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();

[return: MarshalAs(UnmanagedType.I1)]
 bool IsValid();

/// <summary>
/// The other violation is passed as GenericViolation_intf.IViolationImplementation, and the result
/// comes back as one byte.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
    bool IsTheSameViolation([In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);

/// <summary>
/// ReplacePrimitive1 and ReplacePrimitive2 are separate from SetPrimitive1 and SetPrimitive2 above.
/// AddInvolvedPrimitive adds to the container returned by GetInvolvedPrims.
/// </summary>
void ReplacePrimitive1([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

void ReplacePrimitive2([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

void AddInvolvedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

[return: MarshalAs(UnmanagedType.I1)]
 bool IsDirectlyConnectedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

/// <summary>
/// GetBoundingRect and SetBoundingRect exchange a CoordRectWrapper by value, and are separate from
/// Get_BoundingRectangle and the four-int bounding members.
/// </summary>
CoordRectWrapper GetBoundingRect();

void SetBoundingRect([In] CoordRectWrapper argValue);

int GetProperty_CircleRadius();

/// <summary>
/// GetProperty_Location and SetProperty_Location are separate slots from GetState_Location and
/// SetState_Location, although both pairs use CoordPointWrapper.
/// </summary>
CoordPointWrapper GetProperty_Location();

void SetProperty_CircleRadius([In] int argValue);

void SetProperty_Location([In] CoordPointWrapper argValue);


        /// <summary>
        /// The return-path initializer takes the rule and two primitives, then the gap polygon and
        /// the length polygon. All five cross as interface pointers the callee must AddRef if it
        /// keeps them.
        /// </summary>
        void InitAfterCreation_IReturnPathViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_GeometricPolygon argPolygonGap, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_GeometricPolygon argPolygonLength);

    /// <summary>
    /// Each arrow is returned by value as a ReturnPathViolationDefs.TArrow struct for an integer
    /// index. No index range is stated here, so the implementation decides what indexes are valid.
    /// </summary>
    ReturnPathViolationDefs.TArrow GetProperty_GapArrows(int argIndex);

    ReturnPathViolationDefs.TArrow GetProperty_LengthArrows(int argIndex);

    /// <summary>
    /// The gap and length polygons come back as interface pointers, each carrying a reference the
    /// caller must release.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_GeometricPolygon GetProperty_PolygonGap();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_GeometricPolygon GetProperty_PolygonLength();
    }
}
