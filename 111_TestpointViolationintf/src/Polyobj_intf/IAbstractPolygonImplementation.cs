/*
 * Declares the COM interface, marked with a fixed GUID and based on IUnknown, through which a
 * polygon primitive's implementation is called across the COM boundary. It holds no code, so each
 * member is only a vtable slot, and its position, argument types and marshaling must line up with
 * whatever object implements it. Data crosses in a few fixed forms: bool as a single byte, strings
 * as BSTR, object references as COM interface pointers, coordinates and sizes as 32-bit ints,
 * rectangles as four ref ints, and raw native handles as IntPtr. Most members come as Get/Set
 * pairs over one value, grouped by prefixes such as Property, State, OperState and Calculated. The
 * later members cover group membership, warehouse registration, parameter import and export, and
 * polygon shape editing.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;
using Datalib0_intf;
namespace Polyobj_intf
{    [ComVisible(true)]
    [GuidAttribute("ffcb93bd-0b1e-58e8-b98b-3573d97281bc")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAbstractPolygonImplementation : IGroupImplementation,IPrimitiveImplementation,ContainedObject_intf.IContainedObjectImplementation,BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// With InterfaceIsIUnknown the runtime builds this interface's vtable in declaration
        /// order, right after the three IUnknown slots. The interfaces listed as bases add no slots
        /// here, so any base member that must be callable through this vtable has to be declared
        /// again in this body. Moving, inserting or deleting any line below shifts every later slot
        /// out of step with the implementing object.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        /// <summary>
        /// IntPtr values such as this one pass through unchanged as raw pointers. The marshaler
        /// neither counts references nor frees them, so whoever creates the pointed-to object must
        /// manage its lifetime outside this contract.
        /// </summary>
        void SetNativeWrapper(IntPtr argValue);
        /// <summary>
        /// MarshalAs Interface applied to an object type behaves like UnmanagedType.IUnknown. The
        /// caller receives a plain IUnknown-based reference and must cast or query it for any more
        /// specific interface.
        /// </summary>
        [ return: MarshalAs(UnmanagedType.Interface)]
        Object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] Object argValue);
        /// <summary>
        /// The flag is marshaled as one byte, as with every bool in this interface that carries I1.
        /// Without the attribute, COM interop would default to a two-byte VARIANT_BOOL, and the
        /// callee would read the wrong width.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [ return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The quad-tree node crosses as a bare IntPtr, with no type information; getter and setter
        /// are the only typed access to it that this contract provides.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);
        /// <summary>
        /// Replicate and Replicate_IPrimitiveImplementation, declared further down, take the same
        /// TCopyMode argument but differ in return interface. They are separate slots, so the
        /// caller picks one by the interface it needs back, not by overloading.
        /// </summary>
        [ return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
        void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP,TCopyMode argCopyMode);
        /// <summary>
        /// PushSelfOnly, PushState and PopState are three independent slots. Nothing in the
        /// signatures enforces that a push is matched by a pop; any pairing is left to the callers.
        /// </summary>
        void PushSelfOnly();
        void PushState(TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four ref ints are marshaled both in and out, so C# requires the caller to assign
        /// them before the call, even though the callee writes the result rectangle back into the
        /// same variables. Get_BoundingRectangle on the next line returns a TCoordRectWrapper by
        /// value instead.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// The two InitAfterCreation overloads occupy two separate slots in declaration order,
        /// because COM has no overloading. When the interface is exported to a type library, the
        /// second one is renamed with a numeric suffix.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [ return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// The Guid is passed by value as a 16-byte structure in both directions, with no
        /// conversion to a string.
        /// </summary>
        Guid GetGuid();
        void SetGuid([In] Guid argGuid);
        /// <summary>
        /// The three bit-field setters take UInt16, Byte and UInt16, matching the getters
        /// GetBitField1, GetState_BitField2 and GetState_BitField3 further down. A wider mask must
        /// be cast explicitly, and the cast truncates: for example (byte)0x1FF arrives at
        /// SetBitField2 as 0xFF.
        /// </summary>
        void SetBitField1(UInt16 argMask);
        void SetBitField2(Byte argMask);
        void SetBitField3(UInt16 argMask);
        /// <summary>
        /// The selection memory is addressed by a plain int index. The signature puts no bound on
        /// that index, so any range check belongs to the implementation.
        /// </summary>
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        void SetProperty_InSelectionMemory(int argMemoryIndex,[MarshalAs(UnmanagedType.I1)] bool argValue);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The DanglingEnd getters and setters are not interleaved as pairs. Slot order follows the
        /// declarations exactly as written, not grouped by property.
        /// </summary>
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_DanglingEnd2([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        [ return: MarshalAs(UnmanagedType.Interface)]
        IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([In] [MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);
        /// <summary>
        /// The getter names are inconsistent (GetBitField1 without a State prefix, the other two
        /// with one), but each is still a distinct slot and must be called by its exact name.
        /// </summary>
        UInt16 GetBitField1();
        Byte GetState_BitField2();
        UInt16 GetState_BitField3();
        /// <summary>
        /// IndexForSave is signed 32-bit, while vIndex and vTag below are UInt16 and hold only 0 to
        /// 65535. An unchecked cast of 70000 to UInt16 arrives as 4464, that is 70000 minus 65536.
        /// </summary>
        Int32 GetState_IndexForSave();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        UInt32 GetState_LocalUniqueID();
        UInt16 GetState_vIndex();
        UInt16 GetState_vTag();
        void SetState_IndexForSave([In] Int32 argValue);
        void SetState_vIndex([In] UInt16 argValue);
        void SetState_vTag([In] UInt16 argValue);
        void SetState_InDRCCheck([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Direct mask members below and the plain ones after them use identical types for mode
        /// and expansion. Calling one family where the other was meant still compiles, so the exact
        /// name is the only guard.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
        Int32 GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([In] Int32 argValue);
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
        Int32 GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([In] Int32 argValue);
        [ return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// These setters omit the In attribute. For by-value ints and enums that is already the
        /// default direction, so their marshaling is the same as for the setters that carry it.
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
        /// <summary>
        /// Seven Enabled getters are declared first, then the seven matching setters in the same
        /// order. The vtable therefore holds the two groups back to back, not alternating.
        /// </summary>
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_Direct();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vNet();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vPolygon();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vComponent();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vCoordinate();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vDimension();
        void SetProperty_Enabled([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_Direct([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vNet([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vPolygon([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vComponent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vCoordinate([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vDimension([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The unique ID crosses as a BSTR. A returned BSTR is copied into a managed string and
        /// then freed by the marshaler, and a null string is sent as a null BSTR.
        /// </summary>
        [ return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        void SetProperty_UniqueID([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The propagation delay is an 8-byte double in both directions. The signature carries no
        /// unit.
        /// </summary>
        Double GetState_PropagationDelay();
        void SetState_PropagationDelay([In] Double argValue);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        [ return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// Enum-typed results such as TObjectId cross as their underlying integer value. The
        /// implementing side must use the same numbering, or the value maps to a different member.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer wrapper is passed by value without a MarshalAs attribute, so its default
        /// structure marshaling applies. It is the layer argument used by the many layer-specific
        /// members below.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// The DRC colour crosses as an unsigned 32-bit value, with no colour type applied by the
        /// marshaler.
        /// </summary>
        UInt32 GetDRCErrorColor();
        RT_PCB.TDRCState GetDRCState();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        Double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([In] Double argValue);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        Double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([In] Double argValue);
        /// <summary>
        /// Members with the OperState prefix form their own group of get/set pairs, declared from
        /// here to the end of the CreationTimestamp pair.
        /// </summary>
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
        Byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(Byte argValue);
        [ return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        [ return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// The connective node and, further down, the FPGA pin cross as raw IntPtr values, with the
        /// same untracked ownership as the wrapper pointers.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(IntPtr argValue);
        UInt32 GetOperState_PreviewColor();
        void SetOperState_PreviewColor(UInt32 argValue);
        /// <summary>
        /// The opacity is a 4-byte Single, and the preview colour above is UInt32. SetState_Preview
        /// further down takes a colour and an opacity of these same types.
        /// </summary>
        Single GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(Single argValue);
        [ return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon([In] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
        [ return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent([In] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
        [ return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate([In] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
        [ return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension([In] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
        [ return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent([In] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
        IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(IntPtr argValue);
        Int32 GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(Int32 argValue);
        /// <summary>
        /// The deletion and touch timestamps are UInt32. Past 4294967295, unchecked managed
        /// arithmetic on them wraps back to zero.
        /// </summary>
        UInt32 GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(UInt32 argValue);
        UInt32 GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(UInt32 argValue);
        [ return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        [ return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
        [ return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// The three VNext, VPrev and VTail getters come first, then their three setters. Each
        /// exchanges a bare interface pointer, which may be null.
        /// </summary>
        [ return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VNext();
        [ return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VPrev();
        [ return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VTail();
        [ return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        void SetProperty_VPrev([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        void SetProperty_VTail([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        [ return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([In] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
        Int32 GetOperState_UnionIndex();
        void SetOperState_UnionIndex(Int32 argValue);
        UInt32 GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(UInt32 argValue);
        /// <summary>
        /// The keepout restrictions set is passed by value, with no MarshalAs attribute.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// Expression results are stored by an int index and a one-byte bool. Nothing in the
        /// signature bounds the index.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex,[MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        /// <summary>
        /// Out differs from ref here. The caller need not initialise argExpressionResult, and the
        /// callee is expected to write it. The bool return value and the out value are two separate
        /// one-byte flags.
        /// </summary>
        [ return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex,[MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        void Export_ToParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Init([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The modify members take one-byte flags named for pushing or popping state, and EndModify
        /// and CheckEndModify take an untyped IntPtr of event data. The signatures alone do not tie
        /// Begin, End and Cancel calls into pairs.
        /// </summary>
        void BeginModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void EndModify([In] IntPtr argEventData);
        void CancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void EndCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoFinishModify,[In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckBeginModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndOrCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argIsFinishModify,[In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndModify([In] IntPtr argEventData);
        /// <summary>
        /// This is a separate slot from Replicate at the top. It takes the same copy mode but
        /// returns the primitive interface.
        /// </summary>
        [ return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        RT_PCB.TCoordPointWrapper GetState_Location();
        /// <summary>
        /// Getstate_x and Getstate_y, with a lowercase s, sit beside GetState_Location here and
        /// GetProperty_x and GetProperty_y further down. They are five separate slots, and the
        /// contract does not say they return the same coordinates.
        /// </summary>
        int Getstate_x();
        int Getstate_y();
        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(int argx);
        void Setstate_y(int argy);
        /// <summary>
        /// Hit tests take the test point as two by-value ints and return one byte.
        /// </summary>
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX,int argHitY);
        int ViolationCount();
        /// <summary>
        /// These bounding rectangle variants share the four ref int pattern described above, so
        /// each one needs its four variables assigned before the call.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForSelection(ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// Unlike the other rectangle getters, the per-layer form also returns a one-byte flag
        /// beside the four coordinates written back.
        /// </summary>
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [ return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        /// <summary>
        /// The graphical interface argument is an object marshaled as IUnknown. Import_FromUser and
        /// Import_FromUser_Execute both return a TChangeScope enum, while PreProcess and
        /// PostProcess return nothing.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([In] [MarshalAs(UnmanagedType.Interface)] Object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        RT_PCB.TChangeScope Import_FromUser_Execute([In] [MarshalAs(UnmanagedType.Interface)] Object argGraphicalInterface);
        void Import_FromUser_PostProcess();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();
        void RepositionInSpatialTree();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        void SetState_LayersUsed();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        void On_RegisterWithSpatialWarehouse([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        /// <summary>
        /// The coordinates collection is passed by ref as an interface pointer. The callee may
        /// replace it, so the caller's variable can point to a different object after the call. The
        /// bool return value is separate from that reference.
        /// </summary>
        [ return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,[In] RT_PCB.TCoordRectWrapper argRect);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,[In] RT_PCB.TCoordRectWrapper argRect);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The query point goes in by value, and the nearest point comes back through the two ref
        /// ints. As with the rectangles, those ints must be assigned before the call.
        /// </summary>
        [ return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX,int argLocY,ref int argHotSpotX,ref int argHotSpotY);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX,int argLocY,ref int argAnchorX,ref int argAnchorY);
        /// <summary>
        /// The anchor lookups convert in both directions: from a location to an index here, and
        /// from an index back to coordinates in AnchorIndexToCoord. Each returns a one-byte flag
        /// beside its ref results.
        /// </summary>
        [ return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(int argLocX,int argLocY,ref int argAnchorIndex);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(int argAnchorIndex,ref int argAnchorX,ref int argAnchorY);
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        /// <summary>
        /// Both of these parameter-list calls return one byte. The parameter list travels as an
        /// interface pointer, so the callee works on the caller's list object itself.
        /// </summary>
        [ return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void FreeRotate(int argx,int argy);
        void MoveByXY(int argx,int argy);
        void FastMoveByXY(int argx,int argy);
        void MoveToXY(int argx,int argy);
        void SetState_RotateBy(double argRotationAngle);
        void SetState_SwapToOtherSide(int argAxis,RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_Mirror(int argAxis,RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(int argx,int argy,double argRotationAngle);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX,int argPntY);
        [ return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Identifier();
        [ return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorString();
        [ return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DetailString();
        [ return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Handle();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
        void ResetIndex();
        [ return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();
        /// <summary>
        /// The versioned import and export slots are declared in the order 4, 6, 7 and then 3, with
        /// RequiredParamterSpace between them. Only Export_ToParameters_Version3 returns a bool;
        /// the others return nothing.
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
        [ return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// ApplyPadTransformation returns a primitive interface pointer, and its flag crosses as
        /// one byte. RevertPadTransformation on the next line takes no arguments.
        /// </summary>
        [ return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion returns an int for the given layer, and HasMaskExpansion answers for the
        /// same layer argument with a one-byte flag.
        /// </summary>
        int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims,[In] [MarshalAs(UnmanagedType.I1)] bool argIsLastState,[In] [MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
        void GetTouchedPadVia([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck,RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_Board([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        int GetState_Calculated_RoutingMinWidth();
        RT_PCB.TNetTopology GetState_Calculated_Topology();
        int GetState_Calculated_RoutingViaWidth();
        int GetState_Calculated_ReliefConductorWidth();
        int GetState_Calculated_ReliefEntries();
        int GetState_Calculated_ReliefAirGap();
        int GetState_Calculated_PasteMaskExpansion();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Calculated_PasteMaskEnabled();
        int GetState_Calculated_SolderMaskExpansion();
        int GetState_Calculated_PowerPlaneClearance();
        int GetState_Calculated_PowerPlaneReliefExpansion();
        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// This conversion pair goes in opposite directions. A double percentage comes in and an
        /// int expansion comes out, and the next member takes an int and returns a double. A round
        /// trip through both can therefore lose the fractional part.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer,double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer,int argMaskExpansion);
        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField both take one bool and are distinct slots.
        /// Nothing in the contract states that they act the same.
        /// </summary>
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        /// <summary>
        /// From here the flags follow one pattern: a getter returning one byte and a setter taking
        /// argB as one byte. A few getters, such as IsGroup and IsSmartUnion, have no setter.
        /// </summary>
        [ return: MarshalAs(UnmanagedType.I1)]
        bool PrimUsed();
        void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool DRCError();
        void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag1();
        void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag2();
        void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag3();
        void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool EnableDraw();
        void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool Moveable();
        void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetUserRouted();
        void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool TearDrop();
        void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting();
        void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Top();
        void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Bottom();
        void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Top();
        void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();
        void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Top();
        void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Bottom();
        void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();
        void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();
        void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool IsGroup();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool IsKeepout();
        void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool IsSmartUnion();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool AllowGlobalEdit();
        void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool PolygonOutline();
        void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool TempLocked();
        void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool InBoard();
        void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool InPolygon();
        void SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool InComponent();
        void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool InNet();
        void SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool InCoordinate();
        void SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool InDimension();
        void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool InPolygonUnshelving();
        void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool IsElectricalPrim();
        /// <summary>
        /// The file format version is passed as an enum value, and the answer comes back as one
        /// byte.
        /// </summary>
        [ return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        /// <summary>
        /// The highlight colour crosses as an unsigned 32-bit value, like the DRC and preview
        /// colours.
        /// </summary>
        UInt32 GetHighLightColor();
        [ return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalNet();
        [ return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalComponent();
        [ return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalPolygon();
        [ return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetLogicalDifferentialPair();
        int GetBoardOriginX();
        int GetBoardOriginY();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// The eight preview arguments are positional, with types bool, UInt32, Single, int, int
        /// and three Singles. Swapping argZ and argHeight, or two of the scale Singles, still
        /// compiles and is passed through unchanged.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable,UInt32 argColor,Single argOpacity,int argZ,int argHeight,Single argSX,Single argSY,Single argSZ);
        void GatherConnectedNets([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        [ return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// Both TryReplaceLayerByKind forms take a layer kind map and a board primitive and return
        /// one byte. TryReplaceLayerByLayer below takes the board first and the map second and
        /// returns nothing.
        /// </summary>
        [ return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap,RT_PCB.TMechanicalLayerKind argKind,[In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap,[In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard,[In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        /// <summary>
        /// The geometric data-model primitive comes back as an interface pointer. It is a separate
        /// slot from GetProperty_DMPrimitive, which returns the general data-model primitive
        /// interface.
        /// </summary>
        [ return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool IsSplitPlaneRegion();
        void SetKeepoutIfPrimOnKeepOutLayer();
        [ return: MarshalAs(UnmanagedType.BStr)]
        string HelpObjectIDStrings();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool IsData3DDefined();
        void NewSharedUnion();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        /// <summary>
        /// ExpandPrimitive hands an IProcPrimitive interface pointer to the callee. The same
        /// interface type appears in the second ProcessItems overload.
        /// </summary>
        void ExpandPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// These Property coordinate pairs for x, y, lx, ly, hx, hy and the SelLow and SelHigh
        /// corners are plain int getters and setters. The contract does not enforce an order
        /// between the low and high values.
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
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_PrimitiveLock();
        void SetProperty_PrimitiveLock([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        [ return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DGroupDataImplementation GetProperty_GroupData3D();
        [ return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetProperty_Container();
        void RegisterWithGroupWarehouse([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
        void CancelGroupWarehouseRegistration([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
        void CancelPrimitivePrimaryWarehouseRegistrations([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        void CancelAllPrimitivePrimaryWarehouseRegistrations();
        void CancelAllPrimitiveRegistrations();
        void FreePrimitives();
        /// <summary>
        /// GetPrimitiveAt takes an int position together with an object id, while GetPrimitiveCount
        /// below counts by an object set. The contract does not say how the two relate.
        /// </summary>
        [ return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetPrimitiveAt(int argi,RT_PCB.TObjectId argObjectId);
        int GetPrimitiveCount(RT_PCB.TObjectSet argObjSet);
        /// <summary>
        /// The two ProcessItems overloads differ only in the callback interface type. They take two
        /// slots in this order, and type-library export renames the second one with a numeric
        /// suffix.
        /// </summary>
        void ProcessItems([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IItemMethod argProc,RT_PCB.TObjectSet argObjSet);
        void ProcessItems([In] [MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc,RT_PCB.TObjectSet argObjSet);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool Contains([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool FastSetState_XSizeYSize();
        void SetState_Layer(RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_LayersUsedArray();
        void RemoveAutoInsertedConnectionsFromGroup([MarshalAs(UnmanagedType.I1)] bool argHiddenOnly);
        void SetUnionIndexForAll();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetLayerUsed(RT_PCB.TV7_LayerWrapper argL);
        void SetLayerUsed(RT_PCB.TV7_LayerWrapper argL,[MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// ChangeContainerKind takes the new container kind and returns a ContainerKind value.
        /// </summary>
        AbstractContainerDefs.ContainerKind ChangeContainerKind(AbstractContainerDefs.ContainerKind argNewStructure);
        void ClearLayerUsed();
        /// <summary>
        /// AreaSize and Area are separate double pairs, and FAreaValidDirect is a one-byte flag of
        /// its own. The contract does not link them.
        /// </summary>
        double GetProperty_AreaSize();
        void SetProperty_AreaSize([In] double argValue);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Editing();
        void SetProperty_Editing([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The edit and modification modes are PolyObjDefs enums passed by value.
        /// SaveModificationMode and RestoreModificationMode at the end take no arguments, so
        /// anything saved stays on the implementing side.
        /// </summary>
        PolyObjDefs.TPolygonGraphicallyEditMode GetProperty_GraphicallyEditMode();
        void SetProperty_GraphicallyEditMode([In] PolyObjDefs.TPolygonGraphicallyEditMode argValue);
        PolyObjDefs.TPolygonModificationMode GetProperty_ModificationMode();
        void SetProperty_ModificationMode([In] PolyObjDefs.TPolygonModificationMode argValue);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DrawTrackOutline();
        [ return: MarshalAs(UnmanagedType.Interface)]
        PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_Shape();
        [ return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.AbstractPolygon.IPCBDM_AbstractPolygon GetProperty_DMAbstractPolygon();
        double GetProperty_Area();
        void SetProperty_Area([In] double argValue);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_FAreaValidDirect();
        void SetProperty_FAreaValidDirect([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetDrawTrackOutline();
        /// <summary>
        /// GetBorderWidth returns a signed 32-bit int.
        /// </summary>
        Int32 GetBorderWidth();
        void PolyShapeSetState_Default();
        [ return: MarshalAs(UnmanagedType.I1)]
        bool PolyShapePointInPolygon(int argHitX,int argHitY);
        /// <summary>
        /// The shape's bounding rectangle uses the same four ref int pattern as the primitive's
        /// rectangle getters, under shorter parameter names.
        /// </summary>
        void PolyShapeGetState_BoundingRectangle(ref int argLx,ref int argLy,ref int argHx,ref int argHy);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetState_HitTestOutline(int argHitX,int argHitY);
        /// <summary>
        /// Both segment replicators take TPolySegment by value and return a bare IntPtr. The line
        /// form also receives the following segment, and neither signature states who frees the
        /// returned pointer.
        /// </summary>
        IntPtr ReplicateArcSegment(RT_PCB.TPolySegment argSegment);
        IntPtr ReplicateLineSegment(RT_PCB.TPolySegment argSegment,RT_PCB.TPolySegment argNextSegment);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetState_HitPrimitive([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PrimitiveCompletelyInside([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        void MoveVerticesByXY(int argx,int argy);
        void RepositionPrimitiveInSpatialTree([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
        /// <summary>
        /// UpdateShape receives a primitive and a polygonal shape as two interface pointers.
        /// </summary>
        void UpdateShape([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive,[In] [MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape);
        /// <summary>
        /// The flag for freeing primitives crosses as one byte, like the other flags here.
        /// </summary>
        void RemoveAndCancelAllPrimitivePrimaryWarehouseRegistrations([MarshalAs(UnmanagedType.I1)] bool argFreePrimitives);
        void FillSegmentsList([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argSegmentsList);
        [ return: MarshalAs(UnmanagedType.I1)]
        bool AcceptsLayer(RT_PCB.TV7_LayerWrapper argLayer);
        void SaveModificationMode();
        void RestoreModificationMode();
    }
}
