/*
 * Declares a COM-visible, IUnknown-based vtable contract through which callers on either side of
 * the managed/native boundary reach a mask-region object. It covers wrapper links and disposal,
 * copying and state saving, mask-expansion and layer settings, flag pairs, bounding rectangles and
 * hit tests, parameter-list import and export, and the region's contours, holes and triangle data.
 * Every member is a plain method, and its marshalling attributes fix the wire shape of each
 * argument: one-byte booleans, BSTR strings, COM interface pointers, and raw pointer-sized values.
 * The interface holds no state. Implementer and caller share only the interface GUID and the slot
 * order, which is the order of declaration below.
 */
using System;
using System.Runtime.InteropServices;

namespace PositiveSolderMask_intf
{
    /// <summary>
    /// Mask Region definition
    /// </summary>
    [ComVisible(true)]
    [Guid("243a5873-4341-522a-84e2-2216a09c86a1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMaskRegionImplementation : PolyRegionObj_intf.IPolyRegionImplementation, Datalib0_intf.IKeepoutPrimitiveImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// COM sees this interface as IUnknown's three slots followed by the members declared here,
        /// starting with this one. The .NET base interfaces listed in the declaration add no slots
        /// to that layout, so every method a native caller reaches through this IID must appear in
        /// this list. Inserting, removing or reordering any line shifts every later slot, and
        /// existing native callers would then invoke the wrong method.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        /// <summary>
        /// IntPtr crosses as a bare pointer-sized integer. The runtime neither checks nor frees
        /// whatever it points to, so ownership of the target rests entirely with the two sides of
        /// the call.
        /// </summary>
        void SetNativeWrapper(IntPtr argValue);
        /// <summary>
        /// On an object-typed value, UnmanagedType.Interface marshals as a plain IUnknown pointer.
        /// A native object arrives wrapped in a runtime-callable wrapper, and a managed object goes
        /// out through a COM-callable wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        /// <summary>
        /// An [In] interface argument travels one way only. The callee may act on the object, but
        /// it cannot replace the caller's reference.
        /// </summary>
        void SetManagedWrapper([MarshalAs(UnmanagedType.Interface), In] object argValue);
        /// <summary>
        /// MarshalAs I1 sends the bool as a single byte (0 for false, 1 for true) instead of the
        /// default four-byte Win32 BOOL. Native code must therefore read and write exactly one
        /// byte. This holds for every I1 boolean argument and return value in the interface.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// The copy target is passed in as an interface pointer and nothing is returned. Any effect
        /// of the call can therefore only be seen through the target object itself.
        /// </summary>
        void CopyTo([MarshalAs(UnmanagedType.Interface), In] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        void PushSelfOnly();
        /// <summary>
        /// PushState takes the same TCopyMode as Replicate and CopyTo, while PushSelfOnly, PopState
        /// and ClearLastState take no arguments and return nothing.
        /// </summary>
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// Each ref int is passed by pointer in both directions. The callee writes the rectangle
        /// corners into the caller's four variables, and anything the caller stored there
        /// beforehand is visible to the callee. Get_BoundingRectangle in the next slot returns the
        /// rectangle as one struct value instead.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// COM has no overloading, so the two InitAfterCreation declarations become two separate
        /// slots, with the parameterless one first. A native caller selects the overload purely by
        /// position.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([MarshalAs(UnmanagedType.Interface), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid is a blittable 16-byte struct, so it crosses by value without conversion.
        /// </summary>
        Guid GetGuid();
        void SetGuid([In] Guid argGuid);
        /// <summary>
        /// Each setter's mask has the same width as its matching getter later in the interface.
        /// GetBitField1 returns a UInt16, GetState_BitField2 a Byte, and GetState_BitField3 a
        /// UInt16.
        /// </summary>
        void SetBitField1(UInt16 argMask);
        void SetBitField2(Byte argMask);
        void SetBitField3(UInt16 argMask);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(Int32 argMemoryIndex);
        void SetProperty_InSelectionMemory(Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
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
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argValue);
        UInt16 GetBitField1();
        Byte GetState_BitField2();
        UInt16 GetState_BitField3();
        /// <summary>
        /// IndexForSave is a signed Int32, whereas vIndex and vTag are UInt16 and so hold only 0 to
        /// 65535. For example, a caller holding 70000 must narrow it before calling
        /// SetState_vIndex, and an unchecked cast turns it into 4464.
        /// </summary>
        Int32 GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        UInt32 GetState_LocalUniqueID();
        UInt16 GetState_vIndex();
        UInt16 GetState_vTag();
        void SetState_IndexForSave([In] Int32 argValue);
        void SetState_vIndex([In] UInt16 argValue);
        void SetState_vTag([In] UInt16 argValue);
        void SetState_InDRCCheck([MarshalAs(UnmanagedType.I1), In] bool argValue);
        /// <summary>
        /// The Direct expansion accessors are declared separately from the non-Direct ones near the
        /// getter block that follows, and each is a distinct slot. Expansions are signed Int32
        /// values, so a negative expansion can be passed.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
        Int32 GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([In] Int32 argValue);
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
        Int32 GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([In] Int32 argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// These expansion getters are grouped ahead of their six setters.
        /// SetState_PasteMaskExpansion through SetState_SolderMaskExpansionMode follow in the same
        /// paste-then-solder order.
        /// </summary>
        Int32 GetState_PasteMaskExpansion();
        Int32 GetState_PasteMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
        Int32 GetState_SolderMaskExpansion();
        Int32 GetState_SolderMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
        void SetState_PasteMaskExpansion(Int32 argValue);
        void SetState_PasteMaskManualExpansion(Int32 argValue);
        void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(Int32 argValue);
        void SetState_SolderMaskManualExpansion(Int32 argValue);
        void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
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
        /// For a BSTR return, the callee allocates the string. The marshaler copies it into a
        /// managed string and frees the BSTR, and a null BSTR arrives as a null string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_UniqueID();
        /// <summary>
        /// When managed code makes the call, the marshaler builds a temporary BSTR for the argument
        /// and frees it after the call returns. A native callee that keeps the text must therefore
        /// copy it.
        /// </summary>
        void SetProperty_UniqueID([MarshalAs(UnmanagedType.BStr), In] String argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([MarshalAs(UnmanagedType.I1), In] bool argValue);
        /// <summary>
        /// A double crosses as an 8-byte IEEE value with no conversion, as do the percentage
        /// accessors further down.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// TObjectId, TV7_LayerWrapper and the other RT_PCB value types are returned by value
        /// across the boundary, so their managed layout must match what the native side expects.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        UInt32 GetDRCErrorColor();
        RT_PCB.TDRCState GetDRCState();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent([MarshalAs(UnmanagedType.I1), In] bool argValue);
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([MarshalAs(UnmanagedType.I1), In] bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([In] double argValue);
        /// <summary>
        /// The OperState accessors from here on come in get/set pairs of matching type. Byte,
        /// UInt32, float and IntPtr values cross unchanged, and interface values cross as COM
        /// pointers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
        Byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(Byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(IntPtr argValue);
        UInt32 GetOperState_PreviewColor();
        void SetOperState_PreviewColor(UInt32 argValue);
        /// <summary>
        /// float here and Single in SetState_Preview are the same 4-byte type, so preview opacity
        /// has one wire format throughout the interface.
        /// </summary>
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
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
        Int32 GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(Int32 argValue);
        /// <summary>
        /// The timestamps are UInt32 values, whose range ends at 4294967295. One step past that
        /// wraps to 0 on either side of the call.
        /// </summary>
        UInt32 GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(UInt32 argValue);
        UInt32 GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(UInt32 argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IPCB_SharedUnion argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// Three getters, VNext, VPrev and VTail, are declared with GetProperty_3DData between them
        /// and their three setters. This spacing is part of the slot layout.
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
        Int32 GetOperState_UnionIndex();
        void SetOperState_UnionIndex(Int32 argValue);
        UInt32 GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(UInt32 argValue);
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// The expression index is a plain Int32, with nothing in the signature bounding it.
        /// </summary>
        void ExpressionResults_Set(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1), Out] out bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        void Export_ToParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        void Init([MarshalAs(UnmanagedType.Interface), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        void BeginModify([MarshalAs(UnmanagedType.I1), In] bool argDoPushState);
        /// <summary>
        /// EndModify and CheckEndModify receive their event data as a bare IntPtr, so the layout
        /// and lifetime of what it points to are not described by this contract.
        /// </summary>
        void EndModify([In] IntPtr argEventData);
        void CancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoPopState);
        /// <summary>
        /// Each Check variant matches a non-Check method's parameter list, except that the
        /// end-or-cancel pair names its first flag argDoFinishModify in one and argIsFinishModify
        /// in the other. Both names are one-byte bools.
        /// </summary>
        void EndCancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoFinishModify, [MarshalAs(UnmanagedType.I1), In] bool argDoPopState);
        void CheckBeginModify([MarshalAs(UnmanagedType.I1), In] bool argDoPushState);
        void CheckCancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoPopState);
        void CheckEndOrCancelModify([MarshalAs(UnmanagedType.I1), In] bool argIsFinishModify, [MarshalAs(UnmanagedType.I1), In] bool argDoPopState);
        void CheckEndModify([In] IntPtr argEventData);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        RT_PCB.TCoordPointWrapper GetState_Location();
        /// <summary>
        /// Getstate_x, Getstate_y, Setstate_x and Setstate_y use a lowercase s. The spelling
        /// matters only to managed callers, because native callers see slot positions.
        /// </summary>
        Int32 Getstate_x();
        Int32 Getstate_y();
        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(Int32 argx);
        void Setstate_y(Int32 argy);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(Int32 argHitX, Int32 argHitY);
        Int32 ViolationCount();
        /// <summary>
        /// Four more rectangle getters follow the same ref-by-pointer pattern as
        /// GetState_BoundingRectangle. Each writes all four corners into the caller's variables.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleForSelection(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleChildren(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleForPainting(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_ObjectIDString();
        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute share one signature, an IUnknown-marshalled
        /// object that returns TChangeScope. The PreProcess and PostProcess slots take nothing and
        /// return nothing.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([MarshalAs(UnmanagedType.Interface), In] object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        RT_PCB.TChangeScope Import_FromUser_Execute([MarshalAs(UnmanagedType.Interface), In] object argGraphicalInterface);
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
        void On_RegisterWithSpatialWarehouse([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);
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
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(Int32 argLocX, Int32 argLocY, ref Int32 argHotSpotX, ref Int32 argHotSpotY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(Int32 argLocX, Int32 argLocY, ref Int32 argAnchorX, ref Int32 argAnchorY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(Int32 argLocX, Int32 argLocY, ref Int32 argAnchorIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(Int32 argAnchorIndex, ref Int32 argAnchorX, ref Int32 argAnchorY);
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// These transforms take Int32 coordinates or an axis, and a double angle for the
        /// rotations. SetState_SwapToOtherSide and SetState_Mirror share the same (axis, mirror
        /// operation) signature.
        /// </summary>
        void FreeRotate(Int32 argx, Int32 argy);
        void MoveByXY(Int32 argx, Int32 argy);
        void FastMoveByXY(Int32 argx, Int32 argy);
        void MoveToXY(Int32 argx, Int32 argy);
        void SetState_RotateBy(double argRotationAngle);
        void SetState_SwapToOtherSide(Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_Mirror(Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(Int32 argx, Int32 argy, double argRotationAngle);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(Int32 argPntX, Int32 argPntY);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Identifier();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_DescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_DetailString();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Handle();
        [return: MarshalAs(UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
        void ResetIndex();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_ShortDescriptorString();
        /// <summary>
        /// The versioned import and export slots are declared in the order 4, 6, 7, then
        /// RequiredParamterSpace, then 3, rather than numerically, and that order is binding. Among
        /// the exports, Version3 alone returns a bool; the others return nothing.
        /// </summary>
        void Import_FromParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version4([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version6([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version7([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        Int32 RequiredParamterSpace();
        void Import_FromParameters_Version3([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion returns a signed Int32 for the given layer, and HasMaskExpansion answers
        /// yes or no for the same layer argument.
        /// </summary>
        Int32 MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [MarshalAs(UnmanagedType.I1), In] bool argIsLastState, [MarshalAs(UnmanagedType.I1), In] bool argTreatViasAsTracks);
        void GetTouchedPadVia([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_Board([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The Calculated getters take no arguments and return only by value. Each is a read with
        /// no matching setter in this interface.
        /// </summary>
        Int32 GetState_Calculated_RoutingMinWidth();
        RT_PCB.TNetTopology GetState_Calculated_Topology();
        Int32 GetState_Calculated_RoutingViaWidth();
        Int32 GetState_Calculated_ReliefConductorWidth();
        Int32 GetState_Calculated_ReliefEntries();
        Int32 GetState_Calculated_ReliefAirGap();
        Int32 GetState_Calculated_PasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Calculated_PasteMaskEnabled();
        Int32 GetState_Calculated_SolderMaskExpansion();
        Int32 GetState_Calculated_PowerPlaneClearance();
        Int32 GetState_Calculated_PowerPlaneReliefExpansion();
        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// These two are each other's reverse in signature: one turns a double percentage into an
        /// Int32 expansion, and the other turns an Int32 back into a double. A round trip therefore
        /// cannot keep any fraction the Int32 dropped.
        /// </summary>
        Int32 GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, Int32 argMaskExpansion);
        /// <summary>
        /// From here the flags mostly come as a getter followed by its setter, each using a
        /// one-byte bool. IsGroup, IsSmartUnion and IsElectricalPrim, along with a few others, have
        /// no setter here, and DRCError is paired with SetRealTimeDRCError rather than a same-named
        /// setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
        /// <summary>
        /// SetSelectedBitField takes the same one-byte bool as SetProperty_Selected but is a
        /// separate slot.
        /// </summary>
        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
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
        /// The required file-format version is passed by value, and the answer is a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        UInt32 GetHighLightColor();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalNet();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalComponent();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        /// <summary>
        /// The board origin is read one axis at a time, each as an Int32.
        /// </summary>
        Int32 GetBoardOriginX();
        Int32 GetBoardOriginY();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// The eight preview arguments cross in declaration order: a one-byte enable flag, a UInt32
        /// colour, a Single opacity, two Int32 values, then three Single values. Swapping any two
        /// of the same type would still compile but would pass the wrong values.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, UInt32 argColor, Single argOpacity, Int32 argZ, Int32 argHeight, Single argSX, Single argSY, Single argSZ);
        void GatherConnectedNets([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        /// <summary>
        /// The comparison target is passed as an [In] interface pointer, and the result is a
        /// one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap return a one-byte bool and take the
        /// board last. TryReplaceLayerByLayer returns nothing and takes the board first, so
        /// argument positions differ across the three.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argLayerMap, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard, [MarshalAs(UnmanagedType.Interface), In] RT_PCB.ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPad);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSplitPlaneRegion();
        void SetKeepoutIfPrimOnKeepOutLayer();
        [return: MarshalAs(UnmanagedType.BStr)]
        String HelpObjectIDStrings();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsData3DDefined();
        void NewSharedUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        /// <summary>
        /// The processing object is passed as an [In] interface pointer, and nothing is returned.
        /// </summary>
        void ExpandPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        void Import_KeepoutRestrictions([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        void Export_KeepoutRestrictions([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// ConvertToKeepoutPrim and ConvertKeepoutToPrim each report through a one-byte bool
        /// return. SetKeepoutPrimDefaultValues takes the restriction set by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ConvertToKeepoutPrim();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ConvertKeepoutToPrim();
        void SetKeepoutPrimDefaultValues([In] RT_PCB.TKeepoutRestrictionsSet argRestrictions);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPrimitiveInKeepoutRestriction([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.PolyRegion.IPCBDM_PolyRegion GetState_DMPolyRegion();
        /// <summary>
        /// The four F-prefixed Int32 coordinates each have their own getter and setter slot, in the
        /// order low X, low Y, high X, high Y.
        /// </summary>
        Int32 GetProperty_FLowX();
        void SetProperty_FLowX(Int32 argValue);
        Int32 GetProperty_FLowY();
        void SetProperty_FLowY(Int32 argValue);
        Int32 GetProperty_FHighX();
        void SetProperty_FHighX(Int32 argValue);
        Int32 GetProperty_FHighY();
        void SetProperty_FHighY(Int32 argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_FTristripTreeValid();
        void SetProperty_FTristripTreeValid([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_FTristripDataMoved();
        void SetProperty_FTristripDataMoved([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// An Int32 count getter sits directly before an indexed getter taking an Int32. The same
        /// pairing appears for TrueArcHoles and FixedGeometryHoles further down.
        /// </summary>
        Int32 GetProperty_HoleCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        PolygonClipper_intf.IContour GetProperty_Holes(Int32 argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        PolygonClipper_intf.IContour GetProperty_MainContour();
        Int32 GetProperty_ArcApproximation();
        /// <summary>
        /// Coordinates in this interface are Int32, but the area is Int64, as is GetTrisArea. A
        /// product of two Int32 extents such as 100000 × 100000 = 10,000,000,000 already exceeds
        /// Int32.MaxValue (2,147,483,647).
        /// </summary>
        Int64 GetProperty_Area();
        [return: MarshalAs(UnmanagedType.Interface)]
        PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_PolyShape();
        [return: MarshalAs(UnmanagedType.Interface)]
        PolygonClipper_intf.IPolygon GetProperty_GeometricPolygon();
        void SetProperty_GeometricPolygon([MarshalAs(UnmanagedType.Interface), In] PolygonClipper_intf.IPolygon argValue);
        void SetProperty_ArcApproximation(Int32 argArcAprox);
        /// <summary>
        /// The tristrip comes back as a bare IntPtr, with no marshalling or lifetime handling by
        /// the runtime.
        /// </summary>
        IntPtr GetProperty_Tristrip();
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetProperty_IPoly();
        Int32 GetProperty_CavityHeight();
        void SetProperty_CavityHeight([In] Int32 argValue);
        RT_PCB.TRegionKind GetProperty_Kind();
        void SetProperty_Kind([In] RT_PCB.TRegionKind argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_Name();
        void SetProperty_Name([MarshalAs(UnmanagedType.BStr), In] String argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DRegionDataImplementation GetProperty_RegionData3D();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_PadOwner();
        [return: MarshalAs(UnmanagedType.Interface)]
        PolyRegionObj_intf.ICoordPointListImplementation GetProperty_SnapPoints();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_TristripID();
        void SetProperty_TristripID([MarshalAs(UnmanagedType.BStr), In] String argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_VirtualCutout();
        void SetProperty_VirtualCutout([MarshalAs(UnmanagedType.I1), In] bool argValue);
        void SetDefaultKind();
        void ValidateSpatialData();
        Int32 GetProperty_TrueArcHoleCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_TrueArcHoles(Int32 argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSimpleRegion();
        /// <summary>
        /// The outline and void contours are passed as [In] interface pointers. BeginContoursBatch
        /// takes an Int32 count, while EndContoursBatch takes no arguments.
        /// </summary>
        void SetOutlineContour([MarshalAs(UnmanagedType.Interface), In] PolygonClipper_intf.IContour argContour);
        void AddVoidContour([MarshalAs(UnmanagedType.Interface), In] PolygonClipper_intf.IContour argContour);
        void BeginContoursBatch(Int32 argContoursCount);
        void EndContoursBatch();
        void Export_ToParameters_General([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_General([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        Int32 GetState_TotalVertexCount();
        void CheckNonCopper();
        /// <summary>
        /// The area is given as two Int32 corner pairs, (x1, y1) and (x2, y2), and the triangles
        /// come back as an interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        DynCoordTriangleArray_intf.IDynCoordTriangleArray GetTrianglesInArea([In] Int32 argx1, [In] Int32 argy1, [In] Int32 argx2, [In] Int32 argy2);
        void Invalidate();
        void UpdateArea();
        /// <summary>
        /// SetState_RegionShape, SynchronizeGPCPolyFromShape and UpdateContourFromShape all carry
        /// the same one-byte argConserveExistingHoles flag. UpdateShapeFromContour takes none.
        /// </summary>
        void SetState_RegionShape([MarshalAs(UnmanagedType.Interface), In] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape, [MarshalAs(UnmanagedType.I1)] bool argConserveExistingHoles);
        void SynchronizeGPCPolyFromShape([MarshalAs(UnmanagedType.I1)] bool argConserveExistingHoles);
        void UpdateContourFromShape([MarshalAs(UnmanagedType.I1)] bool argConserveExistingHoles);
        void UpdateShapeFromContour();
        void UpdateShape([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive, [MarshalAs(UnmanagedType.Interface), In] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSplitplaneRegion_IPolyRegionImplementation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsShapeBased();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSplitPlanePourable();
        /// <summary>
        /// The self-intersection count is an Int32, and the intersections themselves come back as
        /// an untyped IUnknown-marshalled object.
        /// </summary>
        Int32 GetSelfIntersectionsCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetSelfIntersections();
        Int64 GetTrisArea();
        /// <summary>
        /// Snap points are addressed by Int32 index for read, write and delete. The point itself
        /// crosses by value as a TCoordPointWrapper.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_SnapPoint(Int32 argIndex);
        void SetState_SnapPoint(Int32 argIndex, RT_PCB.TCoordPointWrapper argPoint);
        void DeleteSnapPoint(Int32 argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        PolygonalShapeObj_intf.IPolygonalShapeImplementation ShapeAfterTransformation();
        [return: MarshalAs(UnmanagedType.Interface)]
        PolyRegionObj_intf.ICoordPointListImplementation SnapPointsAfterTransformation();
        /// <summary>
        /// All three cache methods take the directory as an [In] BSTR. When managed code calls
        /// them, that string is freed as soon as the call returns, so the background variant must
        /// copy the path if it uses it afterwards.
        /// </summary>
        void WriteTriStripToCache([MarshalAs(UnmanagedType.BStr), In] String argDirectoryPath);
        void ReadTriStripFromCache([MarshalAs(UnmanagedType.BStr), In] String argDirectoryPath);
        void WriteTriStripToCacheInBackground([MarshalAs(UnmanagedType.BStr), In] String argDirectoryPath);
        /// <summary>
        /// AddTrueArcHole returns the new hole as an interface pointer. DeleteTrueArcHole removes
        /// one by Int32 index, and ClearTrueArcHoles takes no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PolygonalShapeObj_intf.IPolygonalShapeImplementation AddTrueArcHole();
        void DeleteTrueArcHole(Int32 argIndex);
        void ClearTrueArcHoles();
        [return: MarshalAs(UnmanagedType.I1)]
        bool TrueArcsHoleIsPresent();
        [return: MarshalAs(UnmanagedType.Interface)]
        PolygonalShapeObj_intf.IPolygonalShapeImplementation GetFixedGeometryShape();
        Int32 GetFixedGeometryHoleCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        PolygonalShapeObj_intf.IPolygonalShapeImplementation GetFixedGeometryHoles(Int32 argIndex);
    }
}
