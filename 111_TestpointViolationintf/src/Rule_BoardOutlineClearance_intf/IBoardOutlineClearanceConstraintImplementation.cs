/*
 * Declares the COM interface through which managed and native code call one object that combines
 * the members of a primitive, a rule and a clearance constraint. These members cover wrapper
 * lifetime, state copies, geometry, flag bits, parameter import and export, rule scoping and
 * clearance lookups. Every call crosses the COM boundary with explicit marshalling: Booleans as
 * one byte, strings as BSTRs, object references as interface pointers, coordinates as 32-bit
 * integers, and rectangles and anchors returned through ref integers. Callers are bound to the
 * slot order of the declarations below, not to the member names.
 */
namespace Rule_BoardOutlineClearance_intf
{
    using System;
    using System.Runtime.InteropServices;

    using AbstractContainer_intf;
    using AdditionalPrimitive3DInformation_intf;
    using BaseImplementation_intf;
    using ContainedObject_intf;
    using Coordinates_intf;
    using Datalib0_intf;
    using GenericViolation_intf;
    using Rule_Abstract_intf;
    using Rule_Clearance_intf;
    using RT_ParameterList;
    using RT_PCB;

    /// <summary>
    /// The Guid is the interface identifier that QueryInterface matches, so changing it cuts off
    /// every native caller built against it. InterfaceIsIUnknown gives an early-bound vtable with
    /// no IDispatch, so late-bound script callers cannot reach these members. The base interfaces
    /// in the list add no slots to this vtable. Its layout is the three IUnknown slots followed by
    /// the members declared in this body, in declaration order.
    /// </summary>
    [
    ComVisible(true),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
    GuidAttribute("6569C447-E123-5AFA-BC91-2A0330FF6CCF")
    ]
    public interface IBoardOutlineClearanceConstraintImplementation : IClearanceConstraintImplementation, IRuleImplementation, IPrimitiveImplementation, IContainedObjectImplementation, IBaseImplementation
    {
        /// <summary>
        /// IUnknown takes slots 0 to 2, so this method is slot 3 and SetNativeWrapper is slot 4.
        /// Every later member follows in the same way. Inserting, deleting or reordering any
        /// declaration moves all later slots and breaks binary callers, while renaming a member
        /// leaves them working. Without PreserveSig, each method natively returns an HRESULT, with
        /// the declared result as a trailing out parameter. A failing HRESULT is raised as an
        /// exception in managed code.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        /// <summary>
        /// An IntPtr crosses unchanged as a raw pointer-sized value. The marshaller neither
        /// AddRefs, copies nor frees what it points to, so whoever stores it must manage that
        /// memory's lifetime themselves.
        /// </summary>
        void SetNativeWrapper(IntPtr argValue);
        /// <summary>
        /// The returned interface pointer becomes a managed object reference, and a null pointer
        /// comes back as null. Callers must handle null before using the result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Object GetOrCreateManagedWrapper();
        /// <summary>
        /// A null argument is passed as a null interface pointer. A non-null object is passed as an
        /// interface pointer to it, and the callee may keep that pointer beyond the call.
        /// </summary>
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] Object argValue);
        /// <summary>
        /// UnmanagedType.I1 sends the Boolean as a single byte, zero for false and nonzero for
        /// true. Without it, COM interop would default to a two-byte VARIANT_BOOL, and a native
        /// side expecting one byte would read the wrong width. Every Boolean in this interface
        /// carries the same I1 annotation, so the rule holds throughout.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] Boolean argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation GetProperty_LastState();
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);
        /// <summary>
        /// Replicate and Replicate_IPrimitiveImplementation take the same TCopyMode argument but
        /// declare different return interfaces. Each has its own slot, so a caller must pick the
        /// one whose return type it needs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
        /// <summary>
        /// [In] governs only the interface pointer for the target, which is not marshalled back.
        /// The callee can still change the target object through its own methods during the call.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, TCopyMode argCopyMode);
        void PushSelfOnly();
        /// <summary>
        /// PushState, PopState, PushSelfOnly and ClearLastState pass no saved data across the call.
        /// Any copy they make or restore stays on the callee side. The only related value this
        /// interface returns is the object from GetProperty_LastState.
        /// </summary>
        void PushState(TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four corners are passed as references to 32-bit integers, so the callee writes
        /// straight into the caller's variables. C# requires them to be assigned before the call
        /// even if the callee overwrites all of them. The same four-ref pattern repeats in the
        /// bounding rectangle variants further down.
        /// </summary>
        void GetState_BoundingRectangle(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        /// <summary>
        /// Returns the rectangle as a single TCoordRectWrapper value instead of four ref integers.
        /// It is a separate slot from GetState_BoundingRectangle, and the two can be called
        /// independently.
        /// </summary>
        TCoordRectWrapper Get_BoundingRectangle();
        void InitAfterCreation();
        /// <summary>
        /// This overload of InitAfterCreation has its own vtable slot, directly after the
        /// parameterless one. COM has no overloading, so the native side tells the two apart only
        /// by slot position. Swapping these two lines would send each call to the other overload.
        /// </summary>
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// Guid is a 16-byte value type, passed by value here and returned by value from GetGuid.
        /// [In] on a by-value parameter changes nothing, because value arguments are never copied
        /// back.
        /// </summary>
        Guid GetGuid();
        void SetGuid([In] Guid argGuid);
        /// <summary>
        /// The three mask setters use 16, 8 and 16 bits, matched by the return types of
        /// GetBitField1, GetState_BitField2 and GetState_BitField3. Passing a value wider than the
        /// parameter in C# needs an explicit cast that drops the high bits. For example,
        /// (UInt16)0x12345 arrives as 0x2345.
        /// </summary>
        void SetBitField1(UInt16 argMask);
        void SetBitField2(Byte argMask);
        void SetBitField3(UInt16 argMask);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_InSelectionMemory(Int32 argMemoryIndex);
        void SetProperty_InSelectionMemory(Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_DanglingEnd1();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void SetProperty_DanglingEnd2([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_InBackground();
        void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);
        UInt16 GetBitField1();
        Byte GetState_BitField2();
        UInt16 GetState_BitField3();
        Int32 GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_InDRCCheck();
        UInt32 GetState_LocalUniqueID();
        UInt16 GetState_vIndex();
        UInt16 GetState_vTag();
        void SetState_IndexForSave([In] Int32 argValue);
        void SetState_vIndex([In] UInt16 argValue);
        void SetState_vTag([In] UInt16 argValue);
        void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        /// <summary>
        /// The Direct mask members are declared with [In] on their value arguments, and the
        /// non-Direct setters below are not. For by-value integers and enums, that makes no
        /// difference to the marshalled call.
        /// </summary>
        TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
        Int32 GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([In] Int32 argValue);
        TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
        Int32 GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([In] Int32 argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// The non-Direct paste and solder mask getters and setters are separate slots from the
        /// Direct ones above. Expansion values travel as signed 32-bit integers, and modes as
        /// TMaskExpansionMode.
        /// </summary>
        Int32 GetState_PasteMaskExpansion();
        Int32 GetState_PasteMaskManualExpansion();
        TMaskExpansionMode GetState_PasteMaskExpansionMode();
        Int32 GetState_SolderMaskExpansion();
        Int32 GetState_SolderMaskManualExpansion();
        TMaskExpansionMode GetState_SolderMaskExpansionMode();
        void SetState_PasteMaskExpansion(Int32 argValue);
        void SetState_PasteMaskManualExpansion(Int32 argValue);
        void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(Int32 argValue);
        void SetState_SolderMaskManualExpansion(Int32 argValue);
        void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);
        /// <summary>
        /// GetProperty_Enabled has six suffixed variants, with matching setters in the same order
        /// just below, giving seven getter and seven setter slots. Each is an independent call that
        /// returns or takes one I1 byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_Enabled();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_Enabled_Direct();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_Enabled_vNet();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_Enabled_vPolygon();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_Enabled_vComponent();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_Enabled_vCoordinate();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_Enabled_vDimension();
        void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Get_DynamicDraw();
        void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        /// <summary>
        /// The returned BSTR is turned into a managed string and then freed by the marshaller, so
        /// the callee must hand over a fresh BSTR each time. A null BSTR comes back as a null
        /// string, not an empty one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_UniqueID();
        /// <summary>
        /// For the call, the marshaller allocates a BSTR copy of the managed string and frees it
        /// when the call returns. A callee that keeps the value must copy it. A null string is
        /// passed as a null BSTR.
        /// </summary>
        void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Get_DrawAsPreview();
        void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        /// <summary>
        /// The delay travels as a 64-bit double in both directions, with no conversion or rounding
        /// by the marshaller.
        /// </summary>
        Double GetState_PropagationDelay();
        void SetState_PropagationDelay([In] Double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_IsEmbeddedComponentCavity();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// TObjectId is returned by value with its type's default marshalling.
        /// GetState_ObjectIdUseOwner further down returns the same type from a separate slot.
        /// </summary>
        TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        /// <summary>
        /// TV7_LayerWrapper is passed and returned by value without a MarshalAs override, so its
        /// own definition fixes the wire layout. Changing that type changes this slot and every
        /// other member that takes a layer.
        /// </summary>
        TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetIsModified();
        /// <summary>
        /// The DRC error color, the highlight color and the preview color are all UInt32. Their bit
        /// layout is defined by the callee, not by this interface.
        /// </summary>
        UInt32 GetDRCErrorColor();
        TDRCState GetDRCState();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        Double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([In] Double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        Double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([In] Double argValue);
        /// <summary>
        /// The OperState members from here on follow the same get and set pairing as the state
        /// members. Each direction is a separate slot. IntPtr members such as ConnectiveNode and
        /// FFPGAPin pass raw addresses that the marshaller does not track.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        Byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(Byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(IntPtr argValue);
        UInt32 GetOperState_PreviewColor();
        void SetOperState_PreviewColor(UInt32 argValue);
        /// <summary>
        /// Opacity is a 32-bit float, unlike the 64-bit doubles used for percentages and
        /// propagation delay. A double must be narrowed with a cast before it is passed here.
        /// </summary>
        Single GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(Single argValue);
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
        IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(IntPtr argValue);
        Int32 GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(Int32 argValue);
        /// <summary>
        /// The deletion, touch and creation timestamps cross as unsigned 32-bit values. The
        /// interface attaches no unit to them.
        /// </summary>
        UInt32 GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(UInt32 argValue);
        UInt32 GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(UInt32 argValue);
        /// <summary>
        /// The violation container is exchanged as an interface pointer. Setting it passes a
        /// reference, not a copy, so later changes made through that reference are seen on both
        /// sides.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] IPCB_SharedUnion argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// The VNext, VPrev and VTail getters each return an interface pointer that may be null.
        /// Code that walks these links must test for null before following the next one. Their
        /// setters come after GetProperty_3DData, not next to the getters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VNext();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VPrev();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VTail();
        [return: MarshalAs(UnmanagedType.Interface)]
        I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
        Int32 GetOperState_UnionIndex();
        void SetOperState_UnionIndex(Int32 argValue);
        UInt32 GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(UInt32 argValue);
        TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Get_KeepoutEnabled();
        /// <summary>
        /// The expression result is stored by an integer index with a one-byte Boolean.
        /// ExpressionResults_Get returns its own Boolean and also writes the stored flag through an
        /// out byte. The caller's variable is then assigned by the call and need not be initialized
        /// first.
        /// </summary>
        void ExpressionResults_Set(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] Boolean argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ExpressionResults_Get(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out Boolean argExpressionResult);
        /// <summary>
        /// ExpressionResults_Clear reports its outcome as a single I1 byte instead of returning
        /// nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        /// <summary>
        /// The custom pad shape export and import both work on a caller-supplied parameter list.
        /// The list is passed as an interface pointer, so the callee reads from or writes into the
        /// caller's own list.
        /// </summary>
        void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The modify calls take only Boolean flags, apart from EndModify and CheckEndModify, which
        /// pass a raw event-data pointer unchanged. The Check variants take their own slots after
        /// the plain ones. EndCancelModify and CheckEndOrCancelModify each take two one-byte flags,
        /// in the order declared.
        /// </summary>
        void BeginModify([In, MarshalAs(UnmanagedType.I1)] Boolean argDoPushState);
        void EndModify([In] IntPtr argEventData);
        void CancelModify([In, MarshalAs(UnmanagedType.I1)] Boolean argDoPopState);
        void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] Boolean argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] Boolean argDoPopState);
        void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] Boolean argDoPushState);
        void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] Boolean argDoPopState);
        void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] Boolean argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] Boolean argDoPopState);
        void CheckEndModify([In] IntPtr argEventData);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);
        TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        /// <summary>
        /// The location is exposed both as one TCoordPointWrapper and as separate 32-bit x and y
        /// members. The lowercase spelling in Getstate_x, Getstate_y, Setstate_x and Setstate_y
        /// does not affect native callers, which bind only by slot.
        /// </summary>
        TCoordPointWrapper GetState_Location();
        Int32 Getstate_x();
        Int32 Getstate_y();
        void SetState_Location([In] TCoordPointWrapper argLocation);
        void Setstate_x(Int32 argx);
        void Setstate_y(Int32 argy);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_StrictHitTest(Int32 argHitX, Int32 argHitY);
        Int32 ViolationCount();
        void GetState_BoundingRectangle_ForJumping(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleForSelection(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleChildren(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleForPainting(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_ObjectIDString();
        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute take the graphical interface as a plain
        /// Object marshalled as an interface pointer, and return a TChangeScope. The PreProcess and
        /// PostProcess calls between and after them take no arguments.
        /// </summary>
        TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] Object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] Object argGraphicalInterface);
        void Import_FromUser_PostProcess();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsHidden();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsFreePrimitive();
        void RepositionInSpatialTree();
        /// <summary>
        /// SetState_XSizeYSize and IsRedundent return a one-byte Boolean, while SetState_LayersUsed
        /// returns nothing. A caller can observe an outcome only from the first two.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean SetState_XSizeYSize();
        void SetState_LayersUsed();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsRedundent();
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        /// <summary>
        /// The spatial registration calls take the board as an interface pointer. The primary
        /// registration calls take no argument.
        /// </summary>
        void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        /// <summary>
        /// The coordinate collection is passed by ref as an interface pointer. The callee may
        /// replace it, in which case the caller's variable receives the new reference, or a null
        /// one, after the call. The InRect variants also take a TCoordRectWrapper by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// ClosestHotSpot, ClosestAnchor_Coord, ClosestAnchor_Index and AnchorIndexToCoord each
        /// return a one-byte Boolean and write their answer through ref integers. The caller's
        /// variables keep their prior values unless the callee writes them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ClosestHotSpot(Int32 argLocX, Int32 argLocY, ref Int32 argHotSpotX, ref Int32 argHotSpotY);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ClosestAnchor_Coord(Int32 argLocX, Int32 argLocY, ref Int32 argAnchorX, ref Int32 argAnchorY);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ClosestAnchor_Index(Int32 argLocX, Int32 argLocY, ref Int32 argAnchorIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean AnchorIndexToCoord(Int32 argAnchorIndex, ref Int32 argAnchorX, ref Int32 argAnchorY);
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        /// <summary>
        /// The moves and rotations take 32-bit integer coordinates. The rotation members take a
        /// 64-bit double angle. The interface fixes no unit for either.
        /// </summary>
        void FreeRotate(Int32 argx, Int32 argy);
        void MoveByXY(Int32 argx, Int32 argy);
        void FastMoveByXY(Int32 argx, Int32 argy);
        void MoveToXY(Int32 argx, Int32 argy);
        void SetState_RotateBy(Double argRotationAngle);
        /// <summary>
        /// SetState_SwapToOtherSide and SetState_Mirror take the axis as a plain 32-bit integer
        /// with a TMirrorOperation. The marshaller places no restriction on the axis value.
        /// </summary>
        void SetState_SwapToOtherSide(Int32 argAxis, TMirrorOperation argMirrorOperation);
        void SetState_Mirror(Int32 argAxis, TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(Int32 argx, Int32 argy, Double argRotationAngle);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_DragTest(Int32 argPntX, Int32 argPntY);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Identifier();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_DescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_DetailString();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Handle();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean MaskIsDefinedOnLayer([In] TV7_LayerWrapper argLayer);
        void ResetIndex();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_ShortDescriptorString();
        /// <summary>
        /// The import and export members for versions 3, 4, 6 and 7 each take their own slot next
        /// to the unversioned pair. Export_ToParameters_Version3 is the only export here that
        /// returns a one-byte Boolean. All the others return nothing.
        /// </summary>
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        /// <summary>
        /// RequiredParamterSpace returns a signed 32-bit integer. Its misspelt name is harmless,
        /// because callers bind by slot.
        /// </summary>
        Int32 RequiredParamterSpace();
        void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        /// <summary>
        /// ApplyPadTransformation returns a primitive interface pointer, which may be null.
        /// RevertPadTransformation takes no argument, so any link between the two calls is held on
        /// the callee side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] Boolean argAplyExtendData);
        void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsRoom();
        TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_LockedUseOwner();
        Int32 MaskExpansion(TV7_LayerWrapper argMaskLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean HasMaskExpansion(TV7_LayerWrapper argMaskLayer);
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean HasPasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean HasSolderMaskExpansion();
        /// <summary>
        /// The container is an [In] interface pointer, so the reference itself is not marshalled
        /// back. The callee can still fill it through its interface methods, and the two Boolean
        /// flags travel as single bytes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] Boolean argIsLastState, [In, MarshalAs(UnmanagedType.I1)] Boolean argTreatViasAsTracks);
        void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);
        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        Int32 GetState_Calculated_RoutingMinWidth();
        TNetTopology GetState_Calculated_Topology();
        Int32 GetState_Calculated_RoutingViaWidth();
        Int32 GetState_Calculated_ReliefConductorWidth();
        Int32 GetState_Calculated_ReliefEntries();
        Int32 GetState_Calculated_ReliefAirGap();
        Int32 GetState_Calculated_PasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_Calculated_PasteMaskEnabled();
        Int32 GetState_Calculated_SolderMaskExpansion();
        Int32 GetState_Calculated_PowerPlaneClearance();
        Int32 GetState_Calculated_PowerPlaneReliefExpansion();
        TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// These two members go in opposite directions: a double percentage in gives a 32-bit
        /// expansion out, and a 32-bit expansion in gives a double percentage out. Both take the
        /// layer by value.
        /// </summary>
        Int32 GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, Double argMaskPercentage);
        Double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, Int32 argMaskExpansion);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_Selected();
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] Boolean argB);
        /// <summary>
        /// SetSelectedBitField is a separate slot from SetProperty_Selected, even though both take
        /// the same single-byte argument.
        /// </summary>
        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean DisplayOnHiddenLayers();
        /// <summary>
        /// From here to SetInPolygonUnshelving, flags come mostly as a getter and setter pair. Each
        /// pair takes two adjacent slots with the getter first. IsGroup and IsSmartUnion have no
        /// setter. Adding a setter elsewhere than at the end of the interface shifts every later
        /// slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean PrimUsed();
        void SetPrimUsed([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean DRCError();
        void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean MiscFlag1();
        void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean MiscFlag2();
        void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean MiscFlag3();
        void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean EnableDraw();
        void SetEnableDraw([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Moveable();
        void SetMoveable([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetUserRouted();
        void SetUserRouted([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean TearDrop();
        void SetTearDrop([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsTenting();
        void SetIsTenting([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsTenting_Top();
        void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsTenting_Bottom();
        void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsPasteEnabled_Top();
        void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsPasteEnabled_Bottom();
        void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsTestPoint_Top();
        void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsTestPoint_Bottom();
        void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsAssyTestPoint_Top();
        void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsAssyTestPoint_Bottom();
        void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsGroup();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsKeepout();
        void SetIsKeepout([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsSmartUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean AllowGlobalEdit();
        void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean PolygonOutline();
        void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean TempLocked();
        void SetTempLocked([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean InBoard();
        void SetInBoard([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean InPolygon();
        void SetInPolygon([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean InComponent();
        void SetInComponent([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean InNet();
        void SetInNet([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean InCoordinate();
        void SetInCoordinate([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean InDimension();
        void SetInDimension([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean InPolygonUnshelving();
        void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsElectricalPrim();
        /// <summary>
        /// IsSaveable takes the file format version as a TAdvPCBFileFormatVersion value and answers
        /// with one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);
        UInt32 GetHighLightColor();
        /// <summary>
        /// The logical net, component and polygon come back as group interfaces, while the
        /// differential pair comes back as a primitive interface. Any of them may be null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalNet();
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalComponent();
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalPolygon();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetLogicalDifferentialPair();
        /// <summary>
        /// The board origin is returned as two separate 32-bit integers, not as a point value.
        /// </summary>
        Int32 GetBoardOriginX();
        Int32 GetBoardOriginY();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean DrawUsingViolationColor();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// The preview settings cross in this exact order: a one-byte flag, a UInt32 color, a float
        /// opacity, two 32-bit integers, and three floats. Arguments of the same type can be
        /// swapped silently at a call site, so the order must be kept.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] Boolean argEnable, UInt32 argColor, Single argOpacity, Int32 argZ, Int32 argHeight, Single argSX, Single argSY, Single argSZ);
        void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean HasOwnPropertiesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerSet GetForbiddenLayers();
        TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap report an outcome as one byte, while
        /// TryReplaceLayerByLayer returns nothing. The by-layer variant also takes the board first
        /// and the map second, the reverse of the other two.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsSplitPlaneRegion();
        void SetKeepoutIfPrimOnKeepOutLayer();
        [return: MarshalAs(UnmanagedType.BStr)]
        String HelpObjectIDStrings();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsData3DDefined();
        void NewSharedUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean NeedsToProcessSharedUnion();
        void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// The two scope expressions travel as BSTR strings. Each setter call passes a
        /// marshaller-made copy, so the callee must copy any text it keeps.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_Scope1Expression();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_Scope2Expression();
        void SetProperty_Scope1Expression([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        void SetProperty_Scope2Expression([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();
        void SetProperty_RSRule([In, MarshalAs(UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
        /// <summary>
        /// TmpPriority and Priority both use unsigned 16-bit values, but they are independent
        /// slots.
        /// </summary>
        UInt16 GetProperty_TmpPriority();
        void SetProperty_TmpPriority([In] UInt16 argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_DRCEnabled();
        void SetProperty_DRCEnabled([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_RestoringPushedState();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_Comment();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_DefinedByLogicalDocument();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_IsAdvanced();
        TRuleLayerKind GetProperty_LayerKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_Name();
        Int32 GetProperty_PassedCount();
        void SetProperty_Comment([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        void SetProperty_DefinedByLogicalDocument([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void SetProperty_IsAdvanced([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void SetProperty_LayerKind([In] TRuleLayerKind argValue);
        void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        /// <summary>
        /// SetProperty_PassedCount takes a signed 32-bit count. A negative value passes through the
        /// marshaller unchanged.
        /// </summary>
        void SetProperty_PassedCount([In] Int32 argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Data();
        void SetState_Data([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_RuleEnabled();
        void SetProperty_RuleEnabled([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_CustomRuleSetId();
        void SetProperty_CustomRuleSetId([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_CustomRuleSetName_ImportExport();
        void SetProperty_CustomRuleSetName_ImportExport([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        /// <summary>
        /// The source rule is passed as a rule interface pointer. Initialize copies nothing across
        /// the boundary itself, so any copying is done by the callee through that reference.
        /// </summary>
        void Initialize([In, MarshalAs(UnmanagedType.Interface)] IRuleImplementation argSourceRule);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ScopeKindIsValid(TScopeKind argScopeKind);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ScopeKindFrameIsValid(TScopeKind argScopeKind);
        TUnit GetDisplayUnit();
        UInt16 Priority();
        /// <summary>
        /// BeginChange passes TRuleSet by ref, so the callee can write into the caller's variable.
        /// EndChange marks its ref [In], so the value is marshalled only toward the callee, and
        /// callers should not rely on edits coming back. The same variable is meant to be handed to
        /// both calls.
        /// </summary>
        void BeginChange(ref TRuleSet argSavedOnlineDRCSet);
        void EndChange([In] ref TRuleSet argSavedOnlineDRCSet);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetWhatsThisHelpString();
        /// <summary>
        /// The scope checks take primitive interface pointers and answer with one byte each. The
        /// binary checks take two primitives, and the unary ones take one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Scope1Includes([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Scope2Includes([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean SubscopeMatches([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean CheckBinaryScope([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean CheckUnaryScope([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
        Int32 GetState_CollisionExpansion();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_DataSummaryString();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_DescriptorStringEx([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_ScopeDescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_AttributesDescriptorString([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_ViolationDescriptorString([In, MarshalAs(UnmanagedType.Interface)] IViolationImplementation argV);
        /// <summary>
        /// GetGridEntryValue takes an integer index and two primitives typed as IPCB_Primitive. The
        /// numbered GetGridEntry members below take IPrimitiveImplementation, so callers need
        /// different references for the two forms.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntryValue(Int32 argi, [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);
        TChangeScope Import_FromUser_Execute_IRuleImplementation([In, MarshalAs(UnmanagedType.Interface)] Object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)] Boolean argForceDialog);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean SameAs([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
        /// <summary>
        /// ActualCheck returns a container interface pointer, which may be null. ActualCheckFast at
        /// the end of the interface takes the same two primitives plus a stop flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainerImplementation ActualCheck([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
        void ResetCache();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetSearchKeywords();
        TNetScope GetProperty_NetScope();
        void SetProperty_NetScope(TNetScope argValue);
        TRuleKind GetProperty_RuleKind();
        void SetProperty_RuleKind(TRuleKind argValue);
        void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean PrimitiveIsAllowedByRule([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// The Update evaluator calls take a signed 32-bit post index. The Reset calls take no
        /// argument.
        /// </summary>
        void ResetScope1Evaluator();
        void ResetScope2Evaluator();
        void UpdateScope1Evaluator(Int32 argPostIndex);
        void UpdateScope2Evaluator(Int32 argPostIndex);
        /// <summary>
        /// Entries 0, 5, 6 and 7 take no arguments, while entries 1 to 4 take two primitives. Each
        /// is its own slot in numeric order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntry0Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntry1Value([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntry2Value([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntry3Value([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntry4Value([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntry5Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntry6Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntry7Value();
        /// <summary>
        /// The getter GetEnableSameNetFillter and its setter are separated by GetMode and
        /// GetState_CheckLayer. Only slot order matters to native callers, not where the pairs sit
        /// or how they are spelt.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetEnableSameNetFillter();
        TClearanceConstraintMode GetMode();
        TV7_LayerWrapper GetState_CheckLayer();
        void SetEnableSameNetFillter([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void SetState_CheckLayer([In] TV7_LayerWrapper argValue);
        /// <summary>
        /// The clearance matrix is returned as a raw pointer with no size or ownership information
        /// attached. A caller must not free it through the marshaller.
        /// </summary>
        IntPtr GetObjectClearanceMatrix();
        void SetGap(Int32 argValue);
        Int32 GetGap();
        Int32 GetMaxClearance();
        /// <summary>
        /// The used clearance rows and columns come back as two separate dynamic array interface
        /// pointers, from the same namespace as each other.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        DynObjectClearanceIdArray_intf.IDynObjectClearanceIdArray GetUsedClearanceRows();
        [return: MarshalAs(UnmanagedType.Interface)]
        DynObjectClearanceIdArray_intf.IDynObjectClearanceIdArray GetUsedClearanceCols();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IgnoreKeepoutClearance([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsPrimitivesValidForRule([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive2);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsPrimitivesValidForRuleInternal([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive2);
        /// <summary>
        /// The two PrimitivesViolate overloads occupy separate slots with GetState_IsMatrix and
        /// SetState_IsMatrix between them. The three-argument form also receives a violation
        /// container interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean PrimitivesViolate([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2, [In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argViolations);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_IsMatrix();
        void SetState_IsMatrix([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean PrimitivesViolate([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
        /// <summary>
        /// GetClearance has six overloads and SetClearance two, interleaved in this order. They are
        /// keyed by two clearance ids, two primitives, or an id and a primitive, each with or
        /// without a layer. Native callers reach the right one only by its position, so this block
        /// must not be reordered.
        /// </summary>
        Int32 GetClearance(TObjectClearanceId argClearanceId1, TObjectClearanceId argClearanceId2);
        void SetClearance(TObjectClearanceId argClearanceId1, TObjectClearanceId argClearanceId2, Int32 argClearance);
        Int32 GetClearance([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive2);
        void SetClearance([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive2, Int32 argClearance);
        Int32 GetClearance(TObjectClearanceId argClearanceId, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        Int32 GetClearance(TObjectClearanceId argClearanceId1, TObjectClearanceId argClearanceId2, TV7_LayerWrapper argLayer);
        Int32 GetClearance([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive2, TV7_LayerWrapper argLayer);
        Int32 GetClearance(TObjectClearanceId argClearanceId, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive, TV7_LayerWrapper argLayer);
        /// <summary>
        /// GetClearanceOnLayers and GetHoleClearances return per-layer results as dynamic array
        /// interface pointers. GetHoleClearance and GetHoleClearanceOnLayer return a single 32-bit
        /// value each.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        DynLayerCoordPairArray_intf.IDynLayerCoordPairArray GetClearanceOnLayers([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive2);
        Int32 GetHoleClearance([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitiveWithHole, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        DynLayerCoordPairArray_intf.IDynLayerCoordPairArray GetHoleClearances([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitiveWithHole, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        Int32 GetHoleClearanceOnLayer([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitiveWithHole, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive, TV7_LayerWrapper argLayer);
        /// <summary>
        /// MaxGap has three overloads, taking nothing, a primitive or an object id, and MinGap has
        /// two. They are interleaved with MaxGap first at each step.
        /// </summary>
        Int32 MaxGap();
        Int32 MinGap();
        Int32 MaxGap([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim);
        Int32 MinGap([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim);
        Int32 MaxGap(TObjectId argObjId);
        void SetDefaultClearanceValues();
        /// <summary>
        /// The parameter string export returns a BSTR that the marshaller frees after conversion,
        /// and the import takes a BSTR copy. A string produced by the export can be passed straight
        /// back to the import.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String ExportToParameterString();
        void ImportFromParameterString([In, MarshalAs(UnmanagedType.BStr)] String argParameterString);
        /// <summary>
        /// GetHash receives a raw pointer passed unchanged. The interface does not describe the
        /// buffer it points to, and the caller keeps ownership of it.
        /// </summary>
        void GetHash([In] IntPtr argHash);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetIgnorePadToPadClearanceInFootprint();
        void SetIgnorePadToPadClearanceInFootprint([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void CopyGeneralFieldsTo([In, MarshalAs(UnmanagedType.Interface)] IRuleImplementation argRule);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsSameClearanceScope();
        /// <summary>
        /// ActualCheckFast is the last slot in the vtable. New members can be appended after it
        /// without moving any existing slot. The stop flag crosses as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainerImplementation ActualCheckFast([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2, [MarshalAs(UnmanagedType.I1)] Boolean argStopOnFirstViolation);
    }
}
