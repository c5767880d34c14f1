/*
 * Declares a COM contract that managed and native code share for one object, which is both a
 * member-holding class and a full primitive with geometry, mask, flag, state-stack and persistence
 * calls. Native callers reach it through an IUnknown vtable in declaration order. Bools cross as
 * single bytes, strings as BSTRs and object references as interface pointers, while IntPtr members
 * pass raw native pointers untouched. Most values have separate Get and Set slots, and several
 * parameter-list methods move the same state in and out in numbered formats.
 */
using System.Runtime.InteropServices;

namespace Datalib0_intf
{
    /// <summary>
    /// ComVisible exposes the interface to COM even if the assembly hides types by default.
    /// InterfaceIsIUnknown gives it an IUnknown-only vtable with no IDispatch, so clients cannot
    /// bind by name and early-bound callers rely on the slot order below. The fixed Guid is the IID
    /// native code queries for. Changing it, or adding, removing or reordering any method above the
    /// last one, breaks binaries built against this layout.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("3943641f-ab9c-5a14-8d5f-b908479495cf")]
    public interface ITopSideComponentClassImplementation : IComponentSubSetClassImplementation, IObjectClassImplementation, IObjectClassBaseImplementation, IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// Listing base interfaces does not copy their methods into this interface's COM vtable.
        /// The slots are only the ones declared in this body, starting right after QueryInterface,
        /// AddRef and Release, so this method is slot 3. Both wrapper pointers are plain IntPtr
        /// values, so neither the garbage collector nor COM reference counting tracks what they
        /// point to.
        /// </summary>
        System.IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(System.IntPtr argValue);
        /// <summary>
        /// The object comes back as a COM interface pointer rather than a managed reference. A
        /// native caller receives it already AddRef'd and must release it, while managed callers
        /// get a runtime wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// UnmanagedType.I1 makes this bool one byte on the native side instead of the four-byte
        /// BOOL the marshaller uses by default. Every bool in this interface repeats the attribute,
        /// so native signatures must declare one-byte booleans throughout, or values and stack
        /// layout will disagree.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        System.IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] System.IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// PushSelfOnly takes no copy mode, while PushState takes one. PopState and ClearLastState
        /// take no arguments, and whatever state they act on is read back through
        /// GetProperty_LastState above.
        /// </summary>
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four ref ints pass as pointers that the callee writes through. C# requires the
        /// caller to initialise them before the call, for example to zero. Get_BoundingRectangle on
        /// the next line returns the same kind of data as a single wrapper value instead.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// These two InitAfterCreation overloads take two consecutive slots in this order, one with
        /// no argument and one taking a data-model primitive. Native code tells them apart only by
        /// slot position, so swapping the declarations silently swaps which method a native call
        /// reaches.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        System.Guid GetGuid();
        void SetGuid([In] System.Guid argGuid);
        /// <summary>
        /// The three bit-field setters take masks of different widths: 16 bits, 8 bits and 16 bits.
        /// Their readers further down return the same widths, GetBitField1, GetState_BitField2 and
        /// GetState_BitField3, so callers must match each width exactly.
        /// </summary>
        void SetBitField1(System.UInt16 argMask);
        void SetBitField2(System.Byte argMask);
        void SetBitField3(System.UInt16 argMask);
        /// <summary>
        /// The selection-memory flag is addressed by an int index plus a bool. The interface sets
        /// no range for the index. A separate byte-wide SelectionMemoryFlags accessor appears
        /// further down among the OperState members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// DanglingEnd1 and DanglingEnd2 list both getters first, then both setters. Slot order
        /// follows this listing and not the logical pairing, so a native header must mirror the
        /// same interleaving.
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
        /// <summary>
        /// GetProperty_WasInBoard has no matching setter in this interface, unlike the neighbouring
        /// properties, so native code can only read it through this contract.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        /// <summary>
        /// Getter names here mix prefixes: GetBitField1 has no State part but the next two do. Only
        /// position decides which slot a native caller reaches, so the naming differences have no
        /// effect on binding.
        /// </summary>
        System.UInt16 GetBitField1();
        System.Byte GetState_BitField2();
        System.UInt16 GetState_BitField3();
        int GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        uint GetState_LocalUniqueID();
        System.UInt16 GetState_vIndex();
        System.UInt16 GetState_vTag();
        void SetState_IndexForSave([In] int argValue);
        void SetState_vIndex([In] System.UInt16 argValue);
        void SetState_vTag([In] System.UInt16 argValue);
        void SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Direct mask accessors are a separate family from the plain PasteMask and SolderMask
        /// accessors further down. Each family has its own slots, so a native caller must pick the
        /// intended one by position. The interface itself does not say how the two relate.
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
        /// Enabled has seven getters followed by seven setters in the same suffix order: none,
        /// Direct, vNet, vPolygon, vComponent, vCoordinate, vDimension. A native table must keep
        /// both groups and their internal order intact.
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
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The unique ID crosses as a BSTR. The callee allocates the returned string and the caller
        /// must free it with SysFreeString, and the runtime does both steps for managed code. On
        /// the setter, the caller keeps ownership of the BSTR it passes in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        void SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// The object ID, the layer wrapper in GetInstance_Layer and SetInstance_Layer, and similar
        /// RT_PCB types pass by value with no MarshalAs. Their native layout comes from those
        /// types' own definitions, not from this interface.
        /// </summary>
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
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([In] double argValue);
        /// <summary>
        /// The OperState accessors come in Get/Set pairs. Interface-typed values in this group
        /// cross as COM pointers, while ConnectiveNode and FFPGAPin cross as bare IntPtr values
        /// with no ownership transfer or reference counting.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
        System.Byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(System.Byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        System.IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(System.IntPtr argValue);
        /// <summary>
        /// The preview colour is a 32-bit unsigned value and the opacity a 32-bit float.
        /// SetState_Preview further down takes the same two types in the same order, after its
        /// enable flag.
        /// </summary>
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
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
        System.IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(System.IntPtr argValue);
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);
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
        IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// The three V getters come before GetProperty_3DData, and their setters follow it. This
        /// ordering is part of the vtable, so moving 3DData next to the other getters would shift
        /// the three setters' slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VNext();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VPrev();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VTail();
        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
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
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// ExpressionResults_Get gives back two separate bools. One is the method's return value
        /// and the other is written through the out parameter, so a caller has to read both. The
        /// set, get and clear methods address results by an int expression index.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        void Export_ToParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Init([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The modify group comes in two forms. The plain calls are BeginModify with a push flag,
        /// EndModify with event data, CancelModify with a pop flag and EndCancelModify with both
        /// flags. Each has a Check-prefixed counterpart with the same argument shape. argEventData
        /// is a pointer-sized value that the runtime passes through without any marshalling.
        /// </summary>
        void BeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void EndModify([In] System.IntPtr argEventData);
        void CancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void EndCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndModify([In] System.IntPtr argEventData);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        RT_PCB.TCoordPointWrapper GetState_Location();
        /// <summary>
        /// The lowercase Getstate_x, Getstate_y, Setstate_x and Setstate_y names are as declared.
        /// COM binding ignores case and name alike, so only their positions after GetState_Location
        /// matter.
        /// </summary>
        int Getstate_x();
        int Getstate_y();
        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(int argx);
        void Setstate_y(int argy);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        int ViolationCount();
        /// <summary>
        /// The bounding-rectangle variants share the four ref-int output shape. Only the OnLayer
        /// form also returns a bool and takes a layer, so a caller can check that result before
        /// trusting the four outputs.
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
        /// Import_FromUser takes the graphical interface as an untyped COM pointer and returns a
        /// change scope. It is followed by three separate slots, PreProcess, Execute and
        /// PostProcess, and only Execute also takes the graphical interface.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        RT_PCB.TChangeScope Import_FromUser_Execute([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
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
        /// The coordinate collection passes by ref as an interface pointer. The callee can release
        /// the caller's pointer and hand back a different one, so callers should use the variable's
        /// value after the call rather than a copy taken before it.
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
        /// ClosestHotSpot, both ClosestAnchor calls and AnchorIndexToCoord return a bool and write
        /// their results through ref ints. Like the bounding-rectangle calls, the outputs are
        /// passed as pointers and must be initialised in C# before the call.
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
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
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
        /// Parameter import and export exist unnumbered and for versions 4, 6, 7 and 3, in that
        /// slot order. Version 3 export alone returns a bool. RequiredParamterSpace keeps its name
        /// as declared and sits between the version 7 and version 3 pairs.
        /// </summary>
        void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        int RequiredParamterSpace();
        void Import_FromParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// ApplyPadTransformation takes argAplyExtendData, named as declared, and returns a
        /// primitive interface pointer. RevertPadTransformation comes right after it and takes no
        /// arguments.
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
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In][MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
        void GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_Board([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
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
        /// These two mask calls take a layer and move between forms in opposite directions: an int
        /// expansion from a double percentage, and a double percentage from an int expansion.
        /// Callers should expect the int result to lose fractional precision.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        /// <summary>
        /// Selection has two setters, SetProperty_Selected and SetSelectedBitField, each in its own
        /// slot. The interface does not say whether they differ in effect, so callers should not
        /// treat them as interchangeable without checking the implementation.
        /// </summary>
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimUsed();
        void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
        /// <summary>
        /// From here the flag members mostly pair a getter with a Set-prefixed setter, each taking
        /// argB as a one-byte bool. IsGroup, IsSmartUnion and IsElectricalPrim have no setter here,
        /// and DRCError is written through SetRealTimeDRCError rather than a matching SetDRCError.
        /// </summary>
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
        /// SetState_Preview takes eight positional arguments in a fixed native order. These are an
        /// enable byte, a 32-bit colour, a float opacity, two ints named Z and Height, and three
        /// floats named SX, SY and SZ. A mismatch in count or type here corrupts every later
        /// argument.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        void GatherConnectedNets([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// The layer-replace calls do not share an argument order. The two ByKind calls take the
        /// layer map first and the board last, while TryReplaceLayerByLayer takes the board first
        /// and a different map type second, and returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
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
        void ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// This InitAfterCreation pair repeats the earlier pattern with a suffixed name: one slot
        /// with no argument and one taking a member kind. Both are separate from the
        /// primitive-level InitAfterCreation slots near the top.
        /// </summary>
        void InitAfterCreation_IObjectClassBaseImplementation();
        void InitAfterCreation_IObjectClassBaseImplementation(RT_PCB.TClassMemberKind argKind);
        RT_PCB.TClassMemberKind GetProperty_MemberKind();
        void SetProperty_MemberKind([In] RT_PCB.TClassMemberKind argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();
        void SetProperty_Name([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_DisplayName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_SuperClass();
        void SetProperty_SuperClass([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_SchAutoGeneratedClass();
        void SetProperty_SchAutoGeneratedClass([MarshalAs(UnmanagedType.I1)] bool argAutoGenerated);
        int GetProperty_MembersCount();
        /// <summary>
        /// Members can be added and removed by BSTR name or by primitive interface pointer, each in
        /// its own slot. RemoveAllMembers takes no arguments, and GetProperty_MembersCount above
        /// returns the count as an int.
        /// </summary>
        void AddMemberByName([In][MarshalAs(UnmanagedType.BStr)] string argName);
        void RemoveMemberByName([In][MarshalAs(UnmanagedType.BStr)] string argName);
        void AddMember([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
        void RemoveMember([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
        void RemoveAllMembers();
        /// <summary>
        /// IsMember has three overloads in this order: by string, by primitive, and by primitive
        /// plus a predicate object. Each takes its own consecutive slot, so adding a fourth
        /// overload anywhere but after the last one shifts every later method.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMember([In][MarshalAs(UnmanagedType.BStr)] string argS);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMember([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMember([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP, [In][MarshalAs(UnmanagedType.Interface)] IPredicateFunction argPredicateToCheck);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsClusterMember([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsLayerMember(RT_PCB.TV7_LayerWrapper argL);
        void AddLayerMember(RT_PCB.TV7_LayerWrapper argL);
        void RemoveLayerMember(RT_PCB.TV7_LayerWrapper argL);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValidObjectKind([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
        /// <summary>
        /// argnExactMatch keeps its name as declared. It is the only bool here passed without [In],
        /// though marshalling a by-value one-byte bool is the same either way.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AreAllMembers([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argPrimitives, [MarshalAs(UnmanagedType.I1)] bool argnExactMatch);
        /// <summary>
        /// The three AddMemberPrimitivesToContainer overloads differ in target and filter. The
        /// first takes a group, a members-only flag and an IAddMemberPredicateProcedure. The second
        /// takes a container, a flag and an IAddMemberPredicateProcedure2. The third takes a
        /// container and an IPredicateFunction without the flag.
        /// </summary>
        void AddMemberPrimitivesToContainer([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argGroup, [MarshalAs(UnmanagedType.I1)] bool argMembersOnly, [In][MarshalAs(UnmanagedType.Interface)] IAddMemberPredicateProcedure argPredicateToCheck);
        void AddMemberPrimitivesToContainer([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argPrimsList, [MarshalAs(UnmanagedType.I1)] bool argMembersOnly, [In][MarshalAs(UnmanagedType.Interface)] IAddMemberPredicateProcedure2 argPredicateToCheck);
        void AddMemberPrimitivesToContainer([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argPrimsList, [In][MarshalAs(UnmanagedType.Interface)] IPredicateFunction argFilterFunc);
        [return: MarshalAs(UnmanagedType.Interface)]
        PrimitiveImplementationEnumerable_intf.IPrimitiveImplementationEnumerable GetClassMembersByLayers([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayers);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.SafeStringList.IPCBDM_SafeStringList MembersAsList();
        /// <summary>
        /// The component-subset calls close the vtable. Adding new methods after
        /// SetState_ComponentSubSetKind leaves every existing slot index unchanged for callers
        /// compiled against this layout.
        /// </summary>
        void InitAfterCreation_IComponentSubSetClassImplementation(RT_PCB.TClassMemberKind argKind, [In] RT_PCB.TAutoGeneratedClassKind argCompSubSetKind);
        RT_PCB.TAutoGeneratedClassKind GetState_ComponentSubSetKind();
        void SetState_ComponentSubSetKind([In] RT_PCB.TAutoGeneratedClassKind argValue);
    }
}
