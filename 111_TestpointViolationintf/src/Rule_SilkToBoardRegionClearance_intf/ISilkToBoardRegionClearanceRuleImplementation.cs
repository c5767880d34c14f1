/*
 * Declares a COM-callable contract, fixed by an interface ID, for an object that bundles
 * board-primitive state (geometry, layers, mask expansions, flags, links to owner groups), an edit
 * lifecycle, parameter-list import and export, rule scope checks and one integer clearance value.
 * A caller on either side of the COM boundary reaches each method through a vtable slot whose
 * position follows declaration order. The MarshalAs attributes fix how each argument crosses:
 * booleans as one byte, strings as BSTR, objects as interface pointers, and IntPtr values as raw
 * addresses. No method uses PreserveSig, so failures travel as HRESULTs: a managed caller sees
 * them as exceptions, and a managed implementation's exceptions reach native callers as HRESULTs.
 * The declarations hold no state and enforce no call order; those belong to whatever class
 * implements them.
 */
using System;
using System.Runtime.InteropServices;

namespace Rule_SilkToBoardRegionClearance_intf
{
    /// <summary>
    /// ComVisible exposes the interface to COM, and the Guid is its interface ID.
    /// InterfaceIsIUnknown makes it derive only from IUnknown, with no IDispatch, so it can only be
    /// called early-bound through the vtable and not late-bound by name. For COM callers the vtable
    /// holds only the methods declared in this body; the listed base interfaces add no slots, so
    /// any member a COM caller needs must be declared here. Changing the Guid, or adding, removing
    /// or reordering methods under the same Guid, breaks native callers built against the old
    /// layout.
    /// </summary>
    [ComVisible (true), 
    Guid ("96ba8771-32d4-503a-b06f-d16b23c2b032"), 
    InterfaceType (ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISilkToBoardRegionClearanceRuleImplementation : Rule_Abstract_intf.IRuleImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// As the first declared method, this takes the first slot after IUnknown's QueryInterface,
        /// AddRef and Release. The returned IntPtr crosses unchanged: the marshaler neither
        /// reference-counts nor frees it, so its lifetime is settled between the two sides.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();

        /// <summary>
        /// The raw pointer is passed by value. Nothing in the signature ties it to the pointer
        /// GetOrCreateNativeWrapper returns, and the marshaler does not reject IntPtr.Zero.
        /// </summary>
        void SetNativeWrapper(IntPtr argValue);

        /// <summary>
        /// UnmanagedType.Interface on the object type behaves like UnmanagedType.IUnknown. A
        /// managed caller therefore receives either the original managed object or a
        /// runtime-callable wrapper around a native one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        /// <summary>
        /// [In] makes the interface pointer one-way. Under COM rules the callee must AddRef it if
        /// it keeps the pointer beyond the call.
        /// </summary>
        void SetManagedWrapper([MarshalAs(UnmanagedType.Interface), In] object argValue);

        /// <summary>
        /// The flag crosses as a single byte (UnmanagedType.I1) rather than the two-byte
        /// VARIANT_BOOL that COM interface methods get by default. The native side must read one
        /// byte, where zero means false and any other value true; the other bool parameters and
        /// returns marked I1 follow the same rule.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        /// <summary>
        /// The result is typed as the base contained-object interface rather than this one, so a
        /// caller that needs this interface must cast it, which triggers QueryInterface on a native
        /// object. A null native pointer arrives as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// This is a raw pointer like the native wrapper. [In] on the setter adds nothing for a
        /// blittable IntPtr, which is copied either way.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();

        void SetProperty_vQuadTreeNode([In] IntPtr argValue);

        /// <summary>
        /// TCopyMode crosses by value. The copy is typed as a contained object, whereas
        /// Replicate_IPrimitiveImplementation further down returns the primitive interface for the
        /// same kind of argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// argP is [In], which only keeps the pointer itself from being replaced; the callee can
        /// still change the object behind it.
        /// </summary>
        void CopyTo([MarshalAs(UnmanagedType.Interface), In] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

        void PushSelfOnly();

        /// <summary>
        /// PushState, PopState, PushSelfOnly and ClearLastState return nothing. A failure in them,
        /// for example a pop with nothing pushed, can only surface as an HRESULT, and so as an
        /// exception in managed code.
        /// </summary>
        void PushState(RT_PCB.TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        /// <summary>
        /// Each corner coordinate comes back through a ref int. C# requires the variables to be
        /// assigned before the call even though the callee writes them. Get_BoundingRectangle below
        /// returns one TCoordRectWrapper value instead of four separate ints.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// COM has no overloading, so the parameterless and one-argument InitAfterCreation
        /// overloads take two adjacent slots in this order, and type-library export gives the
        /// second a decorated name.
        /// </summary>
        void InitAfterCreation();

        /// <summary>
        /// The argument has the same IPCBDM_Primitive type that Init takes and that
        /// GetProperty_DMPrimitive returns.
        /// </summary>
        void InitAfterCreation([MarshalAs(UnmanagedType.Interface), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

        void SetInstance_OwnerBoard([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// Guid is a 16-byte blittable struct, so it is copied by value in both directions; the
        /// [In] on SetGuid changes nothing.
        /// </summary>
        Guid GetGuid();

        void SetGuid([In] Guid argGuid);

        /// <summary>
        /// The three setters take masks of different widths. Fields 1 and 3 are UInt16 (0 to 65535)
        /// and field 2 is a byte (0 to 255), matching GetBitField1, GetState_BitField2 and
        /// GetState_BitField3 below. An int variable holding 0x1FF, cast to byte in an unchecked
        /// context, keeps only the low eight bits, 0xFF.
        /// </summary>
        void SetBitField1(UInt16 argMask);

        void SetBitField2(byte argMask);

        void SetBitField3(UInt16 argMask);

        /// <summary>
        /// The memory index is a plain int with no range in the signature, and the marshaler passes
        /// negative or large values through unchecked.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);

        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();

        void SetProperty_IsPreRoute([MarshalAs(UnmanagedType.I1), In] bool argValue);

        /// <summary>
        /// Both DanglingEnd getters come before both setters, unlike the get-then-set pairs around
        /// them. Because slot order is the binary contract, that order has to stay.
        /// </summary>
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

        /// <summary>
        /// Only a getter is declared for WasInBoard, so COM callers cannot set it through this
        /// interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();

        void SetProperty_InBackground([MarshalAs(UnmanagedType.I1), In] bool argValue);

        /// <summary>
        /// The layer-kind map crosses as an interface pointer in both directions, so the getter
        /// hands out a reference to an object rather than a snapshot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

        void SetState_LayerKindMap([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argValue);

        UInt16 GetBitField1();

        byte GetState_BitField2();

        UInt16 GetState_BitField3();

        int GetState_IndexForSave();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();

        /// <summary>
        /// The local unique ID is unsigned 32-bit. GetProperty_UniqueID further down returns a
        /// string, a separate value of a different type.
        /// </summary>
        UInt32 GetState_LocalUniqueID();

        /// <summary>
        /// vIndex and vTag are unsigned 16-bit values from 0 to 65535. An int must be narrowed
        /// before it is passed, and 65536 cast unchecked to UInt16 becomes 0.
        /// </summary>
        UInt16 GetState_vIndex();

        UInt16 GetState_vTag();

        void SetState_IndexForSave([In] int argValue);

        void SetState_vIndex([In] UInt16 argValue);

        void SetState_vTag([In] UInt16 argValue);

        void SetState_InDRCCheck([MarshalAs(UnmanagedType.I1), In] bool argValue);

        /// <summary>
        /// These Direct accessors use the same int and TMaskExpansionMode types as the plain ones
        /// that start at GetState_PasteMaskExpansion. The signatures do not say how the two sets
        /// relate.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

        void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

        int GetState_PasteMaskManualExpansionDirect();

        void SetState_PasteMaskManualExpansionDirect([In] int argValue);

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

        void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

        int GetState_SolderMaskManualExpansionDirect();

        void SetState_SolderMaskManualExpansionDirect([In] int argValue);

        /// <summary>
        /// The data-model primitive is returned as an interface pointer. A managed caller holds it
        /// through a runtime-callable wrapper whose reference is released when that wrapper is
        /// collected or released explicitly.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

        int GetState_PasteMaskExpansion();

        int GetState_PasteMaskManualExpansion();

        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();

        int GetState_SolderMaskExpansion();

        int GetState_SolderMaskManualExpansion();

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

        /// <summary>
        /// Unlike the Direct setters, these omit [In]. For int and enum values passed by value this
        /// makes no difference to marshaling.
        /// </summary>
        void SetState_PasteMaskExpansion(int argValue);

        void SetState_PasteMaskManualExpansion(int argValue);

        void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

        void SetState_SolderMaskExpansion(int argValue);

        void SetState_SolderMaskManualExpansion(int argValue);

        void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

        /// <summary>
        /// Seven Enabled getters come first, then seven setters in the same order: plain, Direct,
        /// vNet, vPolygon, vComponent, vCoordinate and vDimension.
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
        /// Strings cross as BSTR. For a returned string the callee allocates the BSTR, and the
        /// marshaler copies it into a managed string and frees it. For an [In] string the marshaler
        /// supplies a temporary BSTR that the callee must neither free nor keep. A null managed
        /// string becomes a null BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();

        void SetProperty_UniqueID([MarshalAs(UnmanagedType.BStr), In] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();

        void Set_DrawAsPreview([MarshalAs(UnmanagedType.I1), In] bool argValue);

        /// <summary>
        /// The propagation delay is a double passed by value, with no unit fixed by the signature.
        /// </summary>
        double GetState_PropagationDelay();

        void SetState_PropagationDelay([In] double argValue);

        /// <summary>
        /// Like WasInBoard, this flag has no setter here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

        void SetState_PadOwner([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

        RT_PCB.TObjectId GetInstance_ObjectID();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();

        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// TV7_LayerWrapper carries no MarshalAs and crosses by value. Each getter or setter call
        /// copies it, so changing a returned copy does not change the object's layer.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();

        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();

        /// <summary>
        /// The color is an unsigned 32-bit value. The signature fixes only its width, not how
        /// channels are packed into it.
        /// </summary>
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

        /// <summary>
        /// The percentage is an unbounded double. GetState_MaskExpansionFromPercentageOnLayer and
        /// its inverse below also pair a double percentage with an int expansion.
        /// </summary>
        double GetState_PasteMaskPercent();

        void SetState_PasteMaskPercent([In] double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();

        void SetState_PasteMaskManualUsePercent([MarshalAs(UnmanagedType.I1), In] bool argValue);

        double GetState_PasteMaskManualPercent();

        void SetState_PasteMaskManualPercent([In] double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();

        /// <summary>
        /// The flag setters in this OperState run omit [In]. For one-byte booleans and other values
        /// passed by value, the result is the same.
        /// </summary>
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
        /// ConnectiveNode, like FFPGAPin below, is a raw IntPtr that the marshaler neither tracks
        /// nor frees.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();

        void SetOperState_ConnectiveNode(IntPtr argValue);

        UInt32 GetOperState_PreviewColor();

        void SetOperState_PreviewColor(UInt32 argValue);

        /// <summary>
        /// Opacity is a 4-byte float, unlike the double percentages above, so a C# double must be
        /// cast explicitly before SetOperState_PreviewOpacity accepts it.
        /// </summary>
        float GetOperState_PreviewOpacity();

        void SetOperState_PreviewOpacity(float argValue);

        /// <summary>
        /// Each group accessor passes a Datalib0_intf.IGroupImplementation pointer. Setting null
        /// clears the reference as far as the marshaler is concerned, because a null managed
        /// reference becomes a null interface pointer.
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
        /// Deletion, touch and creation timestamps are unsigned 32-bit values from 0 to
        /// 4,294,967,295. No method here compares them or handles wraparound.
        /// </summary>
        UInt32 GetOperState_DeletionTimestamp();

        void SetOperState_DeletionTimestamp(UInt32 argValue);

        UInt32 GetOperState_TouchTimestamp();

        void SetOperState_TouchTimestamp(UInt32 argValue);

        /// <summary>
        /// The violations container crosses as an interface pointer, so a caller that adds to it
        /// changes the object's own container. ViolationCount further down returns an int
        /// separately.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

        void SetOperState_Violations([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

        void SetOperState_vSharedUnion([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IPCB_SharedUnion argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

        void SetOperState_SharedUnionOwner([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

        /// <summary>
        /// The 3D data getter sits between the VNext, VPrev and VTail getters and their setters.
        /// Moving it to group the link accessors would shift every later slot.
        /// </summary>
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

        UInt32 GetOperState_CreationTimestamp();

        void SetOperState_CreationTimestamp(UInt32 argValue);

        /// <summary>
        /// The keepout restriction set is passed by value. Get_KeepoutEnabled below reports a
        /// separate flag.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        /// <summary>
        /// The expression index is a plain int. Set takes the result as a one-byte flag, and Get
        /// returns it through an out parameter.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

        /// <summary>
        /// Get returns a one-byte bool and also writes one through out. C# treats
        /// argExpressionResult as assigned after the call whatever the return value, so the
        /// compiler will not flag reading it when the method returns false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();

        void SwapLayerPairsForCustomMaskLayers();

        void Export_ToParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        void Init([MarshalAs(UnmanagedType.Interface), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// BeginModify, CancelModify, EndCancelModify and the Check variants carry their choices as
        /// one-byte flags. Nothing in the signatures stops EndModify from being called without
        /// BeginModify; such misuse can only show up as an HRESULT.
        /// </summary>
        void BeginModify([MarshalAs(UnmanagedType.I1), In] bool argDoPushState);

        /// <summary>
        /// The event data is a raw IntPtr passed unchanged. Its layout and lifetime are not
        /// described by the signature, and IntPtr.Zero is not rejected.
        /// </summary>
        void EndModify([In] IntPtr argEventData);

        void CancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoPopState);

        void EndCancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoFinishModify, [MarshalAs(UnmanagedType.I1), In] bool argDoPopState);

        void CheckBeginModify([MarshalAs(UnmanagedType.I1), In] bool argDoPushState);

        void CheckCancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoPopState);

        void CheckEndOrCancelModify([MarshalAs(UnmanagedType.I1), In] bool argIsFinishModify, [MarshalAs(UnmanagedType.I1), In] bool argDoPopState);

        void CheckEndModify([In] IntPtr argEventData);

        /// <summary>
        /// This mirrors Replicate with the same TCopyMode argument, but types the copy as a
        /// primitive implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

        RT_PCB.TViewableObjectID GetState_ViewableObjectID();

        void SetState_Default();

        /// <summary>
        /// Location is a single TCoordPointWrapper value. Getstate_x, Getstate_y and their setters
        /// read and write the two int coordinates one at a time.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();

        int Getstate_x();

        int Getstate_y();

        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);

        void Setstate_x(int argx);

        void Setstate_y(int argy);

        /// <summary>
        /// The hit point is two ints by value. StrictHitTest and GetState_DragTest below each
        /// return a one-byte result for one point.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);

        int ViolationCount();

        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// Unlike the other rectangle methods, the per-layer form returns a bool besides the four
        /// ref ints. The signature does not say whether the ints are written when it returns false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();

        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute take the same object argument and return
        /// TChangeScope. PreProcess and PostProcess take nothing, so those steps can reach the
        /// object only if the implementation keeps it.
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

        /// <summary>
        /// SetState_XSizeYSize takes no input yet returns a one-byte result, while
        /// SetState_LayersUsed returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();

        void SetState_LayersUsed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();

        void On_RegisterWithPrimaryWarehouse();

        void On_CancelPrimaryWarehouseRegistration();

        /// <summary>
        /// Spatial registration and its cancellation each take the board as an interface pointer.
        /// The primary-warehouse pair above takes no argument.
        /// </summary>
        void On_RegisterWithSpatialWarehouse([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);

        void On_CancelSpatialWarehouseRegistration([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// argCoordinates is passed by ref as an interface pointer, an in-out pointer to a pointer.
        /// The callee may replace the collection object itself, not just fill it, so the caller's
        /// variable can come back pointing at a different object or null.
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
        /// The query point goes in as two ints, and the result comes back through ref ints beside a
        /// one-byte success flag. ClosestAnchor_Index returns an int index through ref instead of
        /// coordinates.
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
        bool SetState_FromParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Moves take integer offsets or targets by value. SetState_RotateBy and
        /// SetState_RotateAroundXY take the angle as a double, and no unit is fixed by the
        /// signatures.
        /// </summary>
        void FreeRotate(int argx, int argy);

        void MoveByXY(int argx, int argy);

        void FastMoveByXY(int argx, int argy);

        void MoveToXY(int argx, int argy);

        void SetState_RotateBy(double argRotationAngle);

        /// <summary>
        /// The axis is a plain int paired with a TMirrorOperation value. Mirror and
        /// swap-to-other-side share this exact signature, so calling the wrong one still compiles.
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
        /// Versions 4, 6 and 7 import and export in matched pairs. Export_ToParameters_Version3
        /// alone returns a bool, and the Version3 pair sits after RequiredParamterSpace rather than
        /// with the others, a slot position that has to stay.
        /// </summary>
        void Import_FromParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version4([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version4([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version6([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version6([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version7([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version7([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        int RequiredParamterSpace();

        void Import_FromParameters_Version3([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// The flag crosses as one byte without [In]. The result is a separate primitive interface
        /// pointer, and RevertPadTransformation takes nothing back.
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
        /// MaskExpansion returns an int per mask layer, and HasMaskExpansion answers for the same
        /// layer argument with a one-byte flag.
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
        /// The container is [In], but only the pointer is one-way. The callee can add to the
        /// container through it, so results land in the caller's object while the bool reports the
        /// outcome.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [MarshalAs(UnmanagedType.I1), In] bool argIsLastState, [MarshalAs(UnmanagedType.I1), In] bool argTreatViasAsTracks);

        void GetTouchedPadVia([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

        void SetState_Board([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// The Calculated getters are read-only here. Each returns a plain int, enum or one-byte
        /// flag with no argument.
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
        /// The two conversions are inverses in shape only. One direction yields an int, so a
        /// fractional result is lost, and a round trip is not guaranteed to return the starting
        /// percentage.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();

        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField take the same one-byte argument. The
        /// interface does not show how their effects differ.
        /// </summary>
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();

        /// <summary>
        /// From PrimUsed through SetIsAssyTestPoint_Bottom, each flag is a getter followed by its
        /// setter, and each setter takes argB as one byte. DRCError's setter is named
        /// SetRealTimeDRCError.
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

        /// <summary>
        /// IsGroup, IsSmartUnion and IsElectricalPrim are read-only through this interface. The
        /// other flags in this run are get/set pairs.
        /// </summary>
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
        /// Saveability is asked for one TAdvPCBFileFormatVersion value at a time.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

        UInt32 GetHighLightColor();

        /// <summary>
        /// The net, component and polygon lookups return group implementations, but
        /// GetLogicalDifferentialPair returns a primitive implementation, so a caller cannot treat
        /// the four results alike.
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
        /// Eight arguments cross by value: the enable flag as one byte, a UInt32 color and float
        /// opacity like PreviewColor and PreviewOpacity above, two ints, then three floats. Because
        /// both argZ and argHeight are ints, swapping them compiles silently, and the same holds
        /// for argSX, argSY and argSZ.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, UInt32 argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

        void GatherConnectedNets([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argNetList);

        /// <summary>
        /// SwapAssemblyTestPoint, SwapFabricationTestPoint and SwapTenting take no arguments, so
        /// each acts only on state the object already holds.
        /// </summary>
        void SwapAssemblyTestPoint();

        void SwapFabricationTestPoint();

        void SwapTenting();

        /// <summary>
        /// IsEqualTo has the same shape as SameAs further down: one primitive pointer in and one
        /// byte out.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();

        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

        /// <summary>
        /// Both TryReplaceLayerByKind methods take the map before the board and return a bool.
        /// TryReplaceLayerByLayer takes the board first and returns nothing. Its two arguments have
        /// different interface types, so swapping them fails to compile rather than passing
        /// silently.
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
        string HelpObjectIDStrings();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsData3DDefined();

        void NewSharedUnion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();

        /// <summary>
        /// The processor object is passed [In] as an interface pointer; the callee may call back
        /// into it during the call.
        /// </summary>
        void ExpandPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IProcPrimitive argProc);

        void HandleBeforeClear();

        void HandleClear();

        /// <summary>
        /// Scope expressions are BSTR strings. An empty string and a null string cross differently,
        /// since null becomes a null BSTR rather than a zero-length one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope1Expression();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope2Expression();

        void SetProperty_Scope1Expression([MarshalAs(UnmanagedType.BStr), In] string argValue);

        void SetProperty_Scope2Expression([MarshalAs(UnmanagedType.BStr), In] string argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();

        void SetProperty_RSRule([MarshalAs(UnmanagedType.Interface), In] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);

        /// <summary>
        /// TmpPriority is an unsigned 16-bit value, the same width as the value Priority() returns
        /// further down.
        /// </summary>
        UInt16 GetProperty_TmpPriority();

        void SetProperty_TmpPriority([In] UInt16 argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DRCEnabled();

        /// <summary>
        /// The order of [In] and MarshalAs does not matter; the parameter still crosses as a
        /// one-byte input.
        /// </summary>
        void SetProperty_DRCEnabled([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_RestoringPushedState();

        /// <summary>
        /// Comment, DefinedByLogicalDocument, IsAdvanced, LayerKind, Name and PassedCount are
        /// declared as a run of getters followed by a run of setters in the same order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Comment();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DefinedByLogicalDocument();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsAdvanced();

        RT_PCB.TRuleLayerKind GetProperty_LayerKind();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();

        int GetProperty_PassedCount();

        void SetProperty_Comment([MarshalAs(UnmanagedType.BStr), In] string argValue);

        void SetProperty_DefinedByLogicalDocument([MarshalAs(UnmanagedType.I1), In] bool argValue);

        void SetProperty_IsAdvanced([MarshalAs(UnmanagedType.I1), In] bool argValue);

        void SetProperty_LayerKind([In] RT_PCB.TRuleLayerKind argValue);

        void SetProperty_Name([MarshalAs(UnmanagedType.BStr), In] string argValue);

        void SetProperty_PassedCount([In] int argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Data();

        void SetState_Data([MarshalAs(UnmanagedType.BStr), In] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_RuleEnabled();

        void SetProperty_RuleEnabled([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetId();

        void SetProperty_CustomRuleSetId([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetName_ImportExport();

        void SetProperty_CustomRuleSetName_ImportExport([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// The source rule is passed as the base rule interface, so a rule of another kind can be
        /// passed and the type system will not object.
        /// </summary>
        void Initialize([MarshalAs(UnmanagedType.Interface), In] Rule_Abstract_intf.IRuleImplementation argSourceRule);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindIsValid(RT_PCB.TScopeKind argScopeKind);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindFrameIsValid(RT_PCB.TScopeKind argScopeKind);

        RT_PCB.TUnit GetDisplayUnit();

        UInt16 Priority();

        /// <summary>
        /// BeginChange takes the rule set by plain ref, so the callee can write to it. EndChange
        /// takes the same type as [In] ref, passed by reference but marked input-only, so changes
        /// the callee makes are not marshaled back.
        /// </summary>
        void BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);

        void EndChange([In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWhatsThisHelpString();

        /// <summary>
        /// Scope1Includes and Scope2Includes each test one primitive. SubscopeMatches and
        /// CheckBinaryScope take a pair, and CheckUnaryScope takes one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope1Includes([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope2Includes([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SubscopeMatches([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckBinaryScope([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckUnaryScope([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP);

        int GetState_CollisionExpansion();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DataSummaryString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorStringEx([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ScopeDescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AttributesDescriptorString([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ViolationDescriptorString([MarshalAs(UnmanagedType.Interface), In] GenericViolation_intf.IViolationImplementation argV);

        /// <summary>
        /// GetGridEntryValue takes RT_PCB.IPCB_Primitive arguments, not the
        /// Datalib0_intf.IPrimitiveImplementation used by its neighbours, so a caller holding the
        /// latter must obtain the former first. argi is a plain int index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntryValue(int argi, [MarshalAs(UnmanagedType.Interface), In] RT_PCB.IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface), In] RT_PCB.IPCB_Primitive argP2);

        /// <summary>
        /// This adds a one-byte argForceDialog to the Import_FromUser_Execute shape and returns the
        /// same TChangeScope.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation([MarshalAs(UnmanagedType.Interface), In] object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)] bool argForceDialog);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SameAs([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP);

        /// <summary>
        /// The check result comes back as a container interface pointer, and a null native pointer
        /// arrives as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation ActualCheck([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);

        void ResetCache();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSearchKeywords();

        /// <summary>
        /// NetScope and RuleKind setters take their enums by value without [In], which marshals the
        /// same way.
        /// </summary>
        RT_PCB.TNetScope GetProperty_NetScope();

        void SetProperty_NetScope(RT_PCB.TNetScope argValue);

        RT_PCB.TRuleKind GetProperty_RuleKind();

        void SetProperty_RuleKind(RT_PCB.TRuleKind argValue);

        void FillHighlightParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitiveIsAllowedByRule([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// The Reset evaluators take nothing, while the Update evaluators take a plain int
        /// argPostIndex with no range in the signature.
        /// </summary>
        void ResetScope1Evaluator();

        void ResetScope2Evaluator();

        void UpdateScope1Evaluator(int argPostIndex);

        void UpdateScope2Evaluator(int argPostIndex);

        /// <summary>
        /// GetGridEntry0Value and entries 5 to 7 take no arguments. Entries 1 to 4 take a pair of
        /// primitives, so the entries cannot be called through one shared signature.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry0Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry1Value([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry2Value([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry3Value([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry4Value([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry5Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry6Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry7Value();

        /// <summary>
        /// The clearance is a plain int passed by value. The signature sets no unit or range, so
        /// negative values are not rejected at the boundary. As the last declared members, these
        /// occupy the final vtable slots, and a new member added after them changes the layout
        /// under the same Guid.
        /// </summary>
        int GetState_SilkToBoardRegionClearance();

        void SetState_SilkToBoardRegionClearance([In] int argValue);
    }
}
