/*
 * Declares one COM-visible interface through which native and managed code call a single object
 * for its wrappers, state, geometry, flags, parameter-list import and export, modify calls and
 * violation data. The interface is IUnknown-based, so each member's place in the declaration fixes
 * its vtable slot. The native implementation and every caller therefore depend on this exact order
 * and on these exact signatures. Booleans cross as one byte, strings as BSTRs, objects as
 * interface pointers and handles as pointer-sized integers. Many rectangle and point queries write
 * their results through ref ints instead of returning them.
 */
namespace TestpointViolation_intf
{
    using RT_PCB;
    using RT_ParameterList;
    using BaseCustomDrawViolation_intf;
    using GenericViolation_intf;
    using AbstractViolation_intf;
    using Datalib0_intf;
    using ContainedObject_intf;
    using BaseImplementation_intf;
    using AbstractContainer_intf;
    using Coordinates_intf;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface ID that QueryInterface matches, so changing it stops every
    /// existing binary from obtaining this interface. InterfaceIsIUnknown builds a vtable with only
    /// IUnknown's three methods ahead of the members below and no IDispatch. The first declared
    /// member therefore takes the fourth slot, and late-bound callers cannot reach any member.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("04e4b0e1-1ada-5444-bccb-6c21a3e157bf")]
    public interface ITPUViolation_MissingLeafTPImplementation : ITestpointSingleObjViolationImplementation, ITestpointViolation_BaseImplementation, ICenteredCustomDrawnViolationImplementation, IBaseCustomDrawnViolationImplementation, IViolationImplementation, IAbstractViolationImplementation, IPrimitiveImplementation, IContainedObjectImplementation, IBaseImplementation
    {     nint GetOrCreateNativeWrapper();
        /// <summary>
        /// The native wrapper travels as a bare pointer-sized integer, 4 bytes in a 32-bit process
        /// and 8 in a 64-bit one. The marshaler copies it unchanged and tracks no lifetime or
        /// reference count for what it points to.
        /// </summary>
        void SetNativeWrapper(nint argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        /// <summary>
        /// Unlike the native wrapper, the managed wrapper crosses as a COM interface pointer. A
        /// managed object passed here reaches native code through a COM callable wrapper, and a
        /// null reference arrives as a null pointer.
        /// </summary>
        void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// MarshalAs(I1) sends the flag as a single byte. Without it, .NET marshals bool as a
        /// four-byte Win32 BOOL, which would not match a one-byte parameter on the native side. The
        /// same attribute recurs on the bools throughout this interface.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// A null interface pointer returned from the native side arrives as a null reference, so
        /// the result needs a null check before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The quadtree node is exchanged as a raw pointer-sized value in both directions. [In] on
        /// the setter states the one-way direction, which is already the default for a by-value
        /// nint.
        /// </summary>
        nint GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] nint argValue);
        /// <summary>
        /// Replicate_IPrimitiveImplementation further down takes the same single TCopyMode argument
        /// and differs only in return type. C# cannot overload on return type alone, so that member
        /// needs its suffixed name to exist as a separate vtable slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
        /// <summary>
        /// argP is passed in only, but [In] limits marshaling of the pointer, not what the callee
        /// may do to the object it refers to.
        /// </summary>
        void CopyTo([In][MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, TCopyMode argCopyMode);
        /// <summary>
        /// No member here sets PreserveSig, so each native method returns an HRESULT and the
        /// declared return value is really a trailing out parameter. A failing HRESULT from any
        /// call, including these void state calls, is thrown in managed code as an exception.
        /// </summary>
        void PushSelfOnly();
        void PushState(TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The rectangle comes back through four ref ints in the order low X, low Y, high X, high
        /// Y. C# requires ref arguments to be definitely assigned, so callers initialise all four
        /// before the call. Get_BoundingRectangle below returns a TCoordRectWrapper instead of
        /// writing through references.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// The two InitAfterCreation overloads occupy consecutive vtable slots in the order
        /// written. Reordering them would route a call to the native entry that expects the other
        /// argument list.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid is a 16-byte blittable struct and crosses by value with no conversion in
        /// either direction.
        /// </summary>
        System.Guid GetGuid();
        void SetGuid([In] System.Guid argGuid);
        /// <summary>
        /// Each setter takes the width its getter returns further down: ushort for fields 1 and 3,
        /// byte for field 2. An int mask needs an explicit narrowing cast, which drops the high
        /// bits; for example, (ushort)0x10001 becomes 1.
        /// </summary>
        void SetBitField1(ushort argMask);
        void SetBitField2(byte argMask);
        void SetBitField3(ushort argMask);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The dangling ends are two separate flags, each with its own getter and setter, rather
        /// than one indexed flag like InSelectionMemory above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_DanglingEnd2([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);
        ushort GetBitField1();
        byte GetState_BitField2();
        ushort GetState_BitField3();
        int GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        uint GetState_LocalUniqueID();
        ushort GetState_vIndex();
        ushort GetState_vTag();
        /// <summary>
        /// Each index setter matches its getter's width: int for IndexForSave, ushort for vIndex
        /// and vTag. LocalUniqueID has only a uint getter here.
        /// </summary>
        void SetState_IndexForSave([In] int argValue);
        void SetState_vIndex([In] ushort argValue);
        void SetState_vTag([In] ushort argValue);
        void SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Direct pairs for paste and solder mask are vtable entries separate from the plain
        /// GetState_ and SetState_ expansion members below, which use the same value types. This
        /// interface fixes only the signatures, so how each pair behaves is decided by the
        /// implementation.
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
        global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// Expansions are plain ints and modes are TMaskExpansionMode. Like every enum argument in
        /// this interface, the mode crosses as its underlying integer type.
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
        /// Enabled comes in a plain form, a Direct form and five v-suffixed forms, each a distinct
        /// getter and setter pair using a one-byte bool.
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
        void SetProperty_Enabled_Direct([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vNet([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vPolygon([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vComponent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vCoordinate([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vDimension([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// DynamicDraw and DrawAsPreview use the Get_ and Set_ prefixes rather than GetProperty_,
        /// but they marshal exactly like the other bool properties.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// BStr marks a length-prefixed COM string. The marshaler copies a returned BSTR into a new
        /// managed string and frees the native one, and a null managed string is sent as a null
        /// BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        void SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The propagation delay is a double and crosses unchanged, as do the float and double
        /// values throughout this interface, because both types are blittable.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// TObjectId is returned by value. GetState_ObjectIdUseOwner further down returns the same
        /// type from a separate entry.
        /// </summary>
        TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Layers cross as TV7_LayerWrapper values with no MarshalAs, so the marshaler uses that
        /// type's default layout.
        /// </summary>
        TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// The DRC error, highlight, preview and violation colours are exchanged as 32-bit unsigned
        /// integers, and this declaration gives no channel layout for them.
        /// </summary>
        uint GetDRCErrorColor();
        TDRCState GetDRCState();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Paste-mask percentages are doubles that sit beside separate use-percent bools. The plain
        /// and Manual variants are distinct pairs of entries.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([In] double argValue);
        /// <summary>
        /// The OperState members below exchange a modifying flag, selection-memory bits packed into
        /// one byte, connected primitives as interface references, and pointer-sized and numeric
        /// values.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
        byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// ConnectiveNode, like FFPGAPin below, is an opaque pointer-sized value. Managed code
        /// passes it through and cannot inspect what it addresses through this interface.
        /// </summary>
        nint GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(nint argValue);
        /// <summary>
        /// PreviewColor is a 32-bit value and PreviewOpacity a single-precision float.
        /// SetState_Preview further down takes both in one call, together with placement and scale
        /// arguments.
        /// </summary>
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
        /// <summary>
        /// The group slots for polygon, component, coordinate, dimension and library component,
        /// plus vNet below, all share the IGroupImplementation type. Passing a group to the wrong
        /// setter therefore compiles without complaint.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
        nint GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(nint argValue);
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// The deletion, touch and creation timestamps are 32-bit unsigned values, and this
        /// interface does not state their unit or origin.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(uint argValue);
        uint GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(uint argValue);
        /// <summary>
        /// The violations container is exchanged as a container interface reference. ViolationCount
        /// further down returns an int from a separate entry.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([In][MarshalAs(UnmanagedType.Interface)] IPCB_SharedUnion argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// VNext, VPrev and VTail each have their own setter, and no single member here sets more
        /// than one of them at a time.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VNext();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VPrev();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VTail();
        [return: MarshalAs(UnmanagedType.Interface)]
        global::AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        void SetProperty_VPrev([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        void SetProperty_VTail([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(int argValue);
        uint GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(uint argValue);
        /// <summary>
        /// KeepoutRestrictions crosses as a TKeepoutRestrictionsSet value, the same type that
        /// InKeepoutRestriction takes further down.
        /// </summary>
        TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        /// <summary>
        /// ExpressionResults_Get returns two booleans, each one byte wide: its own result, and
        /// argExpressionResult through an out parameter. ExpressionResults_Set above writes one
        /// index per call, and ExpressionResults_Clear below also returns a bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        void Export_ToParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        /// <summary>
        /// Init takes the data-model primitive, the same type as the second InitAfterCreation
        /// overload's argument and GetProperty_DMPrimitive's result, but it has its own slot.
        /// </summary>
        void Init([In][MarshalAs(UnmanagedType.Interface)] global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// Each Check variant below takes the same arguments as its plain counterpart among
        /// BeginModify, EndModify, CancelModify and EndCancelModify. The push and pop switches are
        /// one-byte bools.
        /// </summary>
        void BeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        /// <summary>
        /// EndModify and CheckEndModify take their event data as an opaque pointer-sized value, so
        /// the marshaler checks neither its type nor its lifetime.
        /// </summary>
        void EndModify([In] nint argEventData);
        void CancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        /// <summary>
        /// Both arguments are one-byte bools, the finish flag first and the pop flag second. Two
        /// same-typed bools still compile when swapped, so the order at each call site matters.
        /// </summary>
        void EndCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndModify([In] nint argEventData);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);
        TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        /// <summary>
        /// Location is available both as a TCoordPointWrapper and as separate int x and y members,
        /// each its own vtable entry.
        /// </summary>
        TCoordPointWrapper GetState_Location();
        int Getstate_x();
        int Getstate_y();
        void SetState_Location([In] TCoordPointWrapper argLocation);
        void Setstate_x(int argx);
        void Setstate_y(int argy);
        /// <summary>
        /// Hit tests take a point as two ints and return a one-byte bool, as GetState_DragTest does
        /// below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        int ViolationCount();
        /// <summary>
        /// Each of these rectangle variants writes through four ref ints in low X, low Y, high X,
        /// high Y order. Only the OnLayer variant also returns a bool, so initialise all four
        /// before that call in case they are left unwritten.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// The identifier, descriptor, detail, handle and ID strings all cross as BSTRs, so each
        /// call produces a new managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute take the same untyped interface argument and
        /// return TChangeScope. PreProcess and PostProcess take and return nothing.
        /// </summary>
        TChangeScope Import_FromUser([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        TChangeScope Import_FromUser_Execute([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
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
        void On_RegisterWithSpatialWarehouse([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        /// <summary>
        /// The coordinates collection is passed by ref as an interface pointer, so the callee can
        /// replace the caller's reference itself, not only change the collection. The InRect
        /// variants add a TCoordRectWrapper argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The closest hotspot and anchor queries take a location as two ints and return a bool.
        /// They write a point, or an index for ClosestAnchor_Index, through ref arguments.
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
        /// SetState_FromParameters and PrepareForParametricPlacement each return a bool, unlike the
        /// void Import_FromParameters family below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        /// <summary>
        /// FreeRotate, MoveByXY, FastMoveByXY and MoveToXY all share the signature (int, int), so a
        /// call to the wrong one compiles. Coordinates are plain ints throughout this interface.
        /// </summary>
        void FreeRotate(int argx, int argy);
        void MoveByXY(int argx, int argy);
        void FastMoveByXY(int argx, int argy);
        void MoveToXY(int argx, int argy);
        /// <summary>
        /// Rotation angles are doubles, while the centre in SetState_RotateAroundXY is given as two
        /// ints.
        /// </summary>
        void SetState_RotateBy(double argRotationAngle);
        /// <summary>
        /// SwapToOtherSide and Mirror share the same argument list: an int axis and a
        /// TMirrorOperation.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, TMirrorOperation argMirrorOperation);
        void SetState_Mirror(int argAxis, TMirrorOperation argMirrorOperation);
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
        bool MaskIsDefinedOnLayer([In] TV7_LayerWrapper argLayer);
        void ResetIndex();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();
        /// <summary>
        /// Parameter import and export come as an unversioned pair and as Version3, 4, 6 and 7
        /// pairs, each a separate entry. Only Export_ToParameters_Version3 returns a value, a
        /// one-byte bool.
        /// </summary>
        void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        int RequiredParamterSpace();
        void Import_FromParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();
        TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion returns an int and HasMaskExpansion a bool, both for a given layer. The
        /// paste and solder Has variants below take no layer.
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
        /// [In] covers only the container pointer; the callee can still change the container object
        /// itself. The two flags follow in a fixed order: last-state first, then vias-as-tracks.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argTouchingPrims, [In][MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
        void GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);
        void SetState_Board([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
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
        /// One method turns a double percentage into an int expansion on a layer, and the other
        /// turns an int expansion into a double percentage. The int side drops any fraction, so a
        /// round trip need not return the starting percentage.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);
        /// <summary>
        /// Selected has two setters, SetProperty_Selected and SetSelectedBitField. They are
        /// separate entries with the same one-byte bool argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        /// <summary>
        /// Most flags from here on pair a bool getter with a Set-prefixed setter taking argB. The
        /// exceptions are DRCError, whose setter is SetRealTimeDRCError, and IsGroup, IsSmartUnion
        /// and IsElectricalPrim, which have no setter here.
        /// </summary>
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
        /// Tenting has a combined flag plus separate Top and Bottom flags, each with its own
        /// setter. SwapTenting further down is a separate entry with no arguments.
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
        /// <summary>
        /// The test-point and assembly test-point flags come per side, four in all, each with its
        /// own setter. The two Swap test-point members below take no arguments.
        /// </summary>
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
        /// IsSaveable takes the required file-format version as a TAdvPCBFileFormatVersion value
        /// and returns a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);
        uint GetHighLightColor();
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalNet();
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalComponent();
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalPolygon();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetLogicalDifferentialPair();
        /// <summary>
        /// The board origin's X and Y are read separately as ints; no combined point getter for
        /// them is declared here.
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
        /// The eight positional arguments are the enable flag, colour as uint, opacity as float, Z
        /// and height as ints, then three floats for X, Y and Z scale. Adjacent same-typed
        /// arguments, such as the two ints or the three floats, still compile when swapped, so this
        /// exact order must hold at every call.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        void GatherConnectedNets([In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerSet GetForbiddenLayers();
        TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// The two TryReplaceLayerByKind methods take the map first and the board last, and return
        /// a bool. TryReplaceLayerByLayer below takes the board first and an ILayersMap second, and
        /// returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        global::PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad);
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
        void ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)]       IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// The rule is exchanged as a primitive interface reference. GetRuleKind returns a
        /// TRuleKind, the type that IsForRuleKind below also takes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetRule();
        void SetRule([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRule);
        TRuleKind GetRuleKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();
        void SetProperty_Name([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        void DoCrossProbe();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsCustomDrawViolation();
        /// <summary>
        /// This member is distinct from HighLight and DoHighlight: it takes a group highlight
        /// manager and a masking flag.
        /// </summary>
        void Highlight_IAbstractViolationImplementation([In][MarshalAs(UnmanagedType.Interface)] global::HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [In][MarshalAs(UnmanagedType.I1)] bool argMasking);
        void MakeViolationLayerCurrent();
        /// <summary>
        /// The rule set is passed by reference, which avoids a by-value copy of the struct. [In]
        /// declares that its data flows only toward the callee.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForAnyRuleKindInSet([In] ref TRuleSet argRuleKindSet);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForRuleKind(TRuleKind argRuleKind);
        /// <summary>
        /// GetOriginalPrimitive takes a related primitive and returns a primitive reference. The
        /// link, unlink and clear-and-remove-link members below each take one primitive and return
        /// nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOriginalPrimitive([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRelatedPRimitive);
        void ClearAndRemoveLinkFromRelatedPrimitive([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        void UnlinkPrimitive([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        void LinkToPrimitive([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        void FillHighlightParameters([In][MarshalAs(UnmanagedType.Interface)]       IParameterList argParameters);
        /// <summary>
        /// The rule comes first, then argP1 and argP2. Those two share one type, so the compiler
        /// will not flag them if swapped.
        /// </summary>
        void InitAfterCreation_IViolationImplementation([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRule, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetPrimitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetPrimitive2();
        /// <summary>
        /// Primitives 1 and 2 are read through GetPrimitive1/2 and GetState_Primitive1/2, and set
        /// through SetPrimitive1/2 and ReplacePrimitive1/2. Each of these is a separate vtable
        /// entry.
        /// </summary>
        void SetPrimitive1([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim);
        void SetPrimitive2([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim);
        /// <summary>
        /// The custom rect is exchanged as a TCoordRectWrapper value, unlike the ref-int rectangle
        /// getters above.
        /// </summary>
        TCoordRectWrapper GetCustomRect();
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainerImplementation GetInvolvedPrims();
        void SetCustomRect([In] TCoordRectWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWaiveable();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWaived();
        /// <summary>
        /// Waivability and waived state are read-only bools here, while the waived info has both a
        /// getter and a setter.
        /// </summary>
        uint GetViolationColor();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_WaivedViolationInfo GetWaivedInfo();
        void SetWaivedInfo([In][MarshalAs(UnmanagedType.Interface)] IPCB_WaivedViolationInfo argInfo);
        /// <summary>
        /// Among the violation strings that follow, only Description has a setter. The
        /// specific-details, primitive and primitive-kind description strings are read-only.
        /// </summary>
        void SetState_Description([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Description();
        /// <summary>
        /// The sub-polygon indices for primitives 1 and 2 are ints with their own getters and
        /// setters, separate from GetOperState_SubPolyIndex above.
        /// </summary>
        int GetSubPolyIndex1();
        int GetSubPolyIndex2();
        void SetSubPolyIndex1(int argValue);
        void SetSubPolyIndex2(int argValue);
        void Init_IViolationImplementation();
        void UpdateDisplayForAssociatedPrimitives();
        /// <summary>
        /// The WithParams form takes both primitives explicitly, primitive 1 before primitive 2,
        /// while UpdateDisplayForAssociatedPrimitives takes none.
        /// </summary>
        void UpdateDisplayForAssociatedPrimitivesWithParams([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive1, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsViolationUnary();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SpecificDetailsString();
        void DoHighlight();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveDescription([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveKindDescription([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        void RemovePrimitiveFromViolation([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetState_Primitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetState_Primitive2();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValid();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTheSameViolation([In][MarshalAs(UnmanagedType.Interface)] IViolationImplementation argViolation);
        void ReplacePrimitive1([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        void ReplacePrimitive2([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        void AddInvolvedPrimitive([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDirectlyConnectedPrimitive([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// GetBoundingRect and SetBoundingRect exchange a TCoordRectWrapper. They are a separate
        /// pair from the ref-int GetState_BoundingRectangle members above.
        /// </summary>
        TCoordRectWrapper GetBoundingRect();
        void SetBoundingRect([In] TCoordRectWrapper argValue);
        /// <summary>
        /// Circle radius is an int and location a TCoordPointWrapper, each with a setter.
        /// GetProperty_Location is a separate entry from GetState_Location above.
        /// </summary>
        int GetProperty_CircleRadius();
        TCoordPointWrapper GetProperty_Location();
        void SetProperty_CircleRadius([In] int argValue);
        void SetProperty_Location([In] TCoordPointWrapper argValue);
        /// <summary>
        /// The five arguments come in a fixed order: rule, first primitive, second primitive,
        /// violation layer, then helper primitive. The first three and the last share one interface
        /// type, so misordering them still compiles.
        /// </summary>
        void InitAfterCreation_ITestpointViolation_BaseImplementation([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRule, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim1, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim2, TV7_LayerWrapper argViolLayer, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argHelperPrim);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_HelperPrim();
        /// <summary>
        /// Text height, text location and violation text are read-only here; among these
        /// properties, only the helper primitive has a setter.
        /// </summary>
        int GetProperty_TextHeight();
        TCoordPointWrapper GetProperty_TextLocation();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_ViolationText();
        void SetProperty_HelperPrim([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
    }
}
