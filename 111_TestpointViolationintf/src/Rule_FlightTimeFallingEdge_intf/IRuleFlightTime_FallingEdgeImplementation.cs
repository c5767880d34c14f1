/*
 * Declares IRuleFlightTime_FallingEdgeImplementation, a COM-exposed interface that lets native
 * code call into a managed implementation through a fixed table of method slots. Its members cover
 * pointer-sized wrapper handles, primitive flags, geometry and layers, mask-expansion settings,
 * modify and state-stack calls, and parameter import and export. It also covers rule scope checks,
 * descriptor and grid text, and a double-valued maximum flight time. The interface carries no
 * code. Its marshaling attributes fix the native shape of every argument, and declaration order
 * fixes every slot's position, so the body is in effect a binary layout shared with the other side
 * of the boundary.
 */
namespace Rule_FlightTimeFallingEdge_intf
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;


    /// <summary>
    /// ComVisible(true) exposes the interface to COM even where the assembly default hides types.
    /// The runtime then builds a COM-callable wrapper around any managed object that implements it,
    /// so native callers reach the managed methods through these slots.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("FDD7A5A9-96DF-52DE-ABAD-4D62DDCC9E6B")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRuleFlightTime_FallingEdgeImplementation : Rule_Abstract_intf.IRuleImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// nint is pointer-sized: four bytes in a 32-bit process and eight in a 64-bit one. It
        /// crosses the boundary as a raw number with no conversion, and the interface attaches no
        /// type or ownership to it, so managed callers should treat it as an opaque value.
        /// </summary>
        nint GetOrCreateNativeWrapper();

        /// <summary>
        /// The setter takes the same pointer-sized value by value. The marshaler copies the number
        /// and nothing else, so no lifetime or release duty is expressed by this signature.
        /// </summary>
        void SetNativeWrapper(
            nint argValue);

        /// <summary>
        /// MarshalAs Interface on an object return sends a COM interface pointer instead of the
        /// VARIANT an object would otherwise become. Under COM rules the callee adds a reference to
        /// a returned pointer and a native caller must release it; managed callers receive a
        /// runtime callable wrapper that handles this.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        /// <summary>
        /// The incoming object also arrives as an interface pointer rather than a VARIANT. Under
        /// COM rules the caller keeps its own reference for the duration of the call, so a native
        /// implementation that stores the pointer must add its own reference first.
        /// </summary>
        void SetManagedWrapper(
            [In, MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// UnmanagedType.I1 makes the bool a single byte, zero for false and nonzero for true.
        /// Without it, COM interface marshaling uses a two-byte VARIANT_BOOL in which true is -1.
        /// Dropping this attribute here, or on any other bool in the file, changes the native
        /// signature, and the other side then reads the wrong width.
        /// </summary>
        void DoDispose(
            [MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        nint GetProperty_vQuadTreeNode();

        void SetProperty_vQuadTreeNode(
            [In] nint argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(
            RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// [In] on an interface argument governs only the pointer, which is not copied back. The
        /// object it points to can still be changed through that pointer, so CopyTo can alter the
        /// target argP even though nothing flows back through the parameter itself.
        /// </summary>
        void CopyTo(
            [In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP,
            RT_PCB.TCopyMode argCopyMode);

        void PushSelfOnly();

        /// <summary>
        /// PushState and PopState are separate slots with no shared argument. Nothing in the
        /// signatures ties a pop to a particular push, and any pairing rule lives in the
        /// implementation.
        /// </summary>
        void PushState(
            RT_PCB.TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        /// <summary>
        /// Each ref int is marshaled in both directions. C# requires every variable to be assigned
        /// before the call, and after the call each holds whatever the implementation wrote. For
        /// example, passing 0 for argLowX does not mean 0 comes back.
        /// </summary>
        void GetState_BoundingRectangle(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY);

        /// <summary>
        /// This slot returns the rectangle as one value of the wrapper struct, whereas
        /// GetState_BoundingRectangle fills four separate integers. They are distinct entries in
        /// the vtable, each implemented on its own.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// The two InitAfterCreation overloads each take their own slot, in declaration order. COM
        /// has no overloading, so exporting to a type library gives the later overload a decorated
        /// name, and native callers must use that name.
        /// </summary>
        void InitAfterCreation();

        void InitAfterCreation(
            [In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

        void SetInstance_OwnerBoard(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// System.Guid maps directly to the 16-byte GUID structure. It is returned and accepted by
        /// value without conversion.
        /// </summary>
        System.Guid GetGuid();

        void SetGuid(
            [In] System.Guid argGuid);

        /// <summary>
        /// The three bit-field setters take different widths: 16 bits, 8 bits and 16 bits. The
        /// getters further down return the same widths. A caller holding a wider value must cast it
        /// down first, and the cast keeps only the low bits: 0x1FF cast to byte for SetBitField2
        /// becomes 0xFF.
        /// </summary>
        void SetBitField1(
            ushort argMask);

        void SetBitField2(
            byte argMask);

        void SetBitField3(
            ushort argMask);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(
            int argMemoryIndex);

        void SetProperty_InSelectionMemory(
            int argMemoryIndex,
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

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

        void SetState_LayerKindMap(
            [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

        ushort GetBitField1();

        byte GetState_BitField2();

        ushort GetState_BitField3();

        /// <summary>
        /// IndexForSave is a signed 32-bit int, while vIndex and vTag are unsigned 16-bit values
        /// limited to 0 through 65535. A caller storing a larger count in vIndex must cast it, and
        /// the cast wraps: 65536 becomes 0.
        /// </summary>
        int GetState_IndexForSave();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();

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
        /// Each mask setting has a separate pair of Direct slots alongside the plain GetState and
        /// SetState slots further down. They are different vtable entries, so a caller must pick
        /// the one whose behaviour it needs; the signatures alone do not make them equivalent.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

        void SetState_PasteMaskExpansionModeDirect(
            [In] RT_PCB.TMaskExpansionMode argValue);

        int GetState_PasteMaskManualExpansionDirect();

        void SetState_PasteMaskManualExpansionDirect(
            [In] int argValue);

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

        void SetState_SolderMaskExpansionModeDirect(
            [In] RT_PCB.TMaskExpansionMode argValue);

        int GetState_SolderMaskManualExpansionDirect();

        void SetState_SolderMaskManualExpansionDirect(
            [In] int argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

        int GetState_PasteMaskExpansion();

        int GetState_PasteMaskManualExpansion();

        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();

        int GetState_SolderMaskExpansion();

        int GetState_SolderMaskManualExpansion();

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

        void SetState_PasteMaskExpansion(
            int argValue);

        void SetState_PasteMaskManualExpansion(
            int argValue);

        void SetState_PasteMaskExpansionMode(
            RT_PCB.TMaskExpansionMode argValue);

        void SetState_SolderMaskExpansion(
            int argValue);

        void SetState_SolderMaskManualExpansion(
            int argValue);

        void SetState_SolderMaskExpansionMode(
            RT_PCB.TMaskExpansionMode argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled();

        /// <summary>
        /// Enabled has a general slot plus separate Direct, vNet, vPolygon, vComponent, vCoordinate
        /// and vDimension slots, all one-byte bools. Each is an independent method, so any
        /// combining of these flags into the general value is up to the implementation.
        /// </summary>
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

        void SetProperty_Enabled(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_Direct(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vNet(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vPolygon(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vComponent(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vCoordinate(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vDimension(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();

        void Set_DynamicDraw(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// A BStr return is allocated by the callee, and a native caller must free it with
        /// SysFreeString. A managed caller instead receives a string, and the marshaler frees the
        /// BSTR after copying it. A null string crosses as a null BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();

        /// <summary>
        /// For an incoming BStr the marshaler allocates the BSTR before the call and frees it
        /// afterwards. A native implementation that needs to keep the text must therefore copy it
        /// rather than hold the pointer.
        /// </summary>
        void SetProperty_UniqueID(
            [In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();

        void Set_DrawAsPreview(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The propagation delay crosses as a 64-bit IEEE double with no conversion. The signature
        /// states no unit, so callers and implementation must agree on one elsewhere.
        /// </summary>
        double GetState_PropagationDelay();

        void SetState_PropagationDelay(
            [In] double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

        void SetState_PadOwner(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        RT_PCB.TObjectId GetInstance_ObjectID();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();

        void SetQueuedForRedraw(
            [MarshalAs(UnmanagedType.I1)] bool argValue);

        RT_PCB.TV7_LayerWrapper GetInstance_Layer();

        void SetInstance_Layer(
            RT_PCB.TV7_LayerWrapper argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();

        /// <summary>
        /// Colours here are unsigned 32-bit values passed unchanged. The signature fixes no channel
        /// order, so any packing is a matter between caller and implementation.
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

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();

        void SetOperState_IsModifying(
            [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Selection-memory flags travel as a single byte, so at most eight separate flags fit in
        /// one value.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();

        void SetOperState_SelectionMemoryFlags(
            byte argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

        void SetOperState_BackConnectedPrim(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

        void SetOperState_ForwardConnectedPrim(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// The connective node, like the FFPGAPin value below, is a pointer-sized integer the
        /// marshaler copies without interpretation. Its width follows the process bitness.
        /// </summary>
        nint GetOperState_ConnectiveNode();

        void SetOperState_ConnectiveNode(
            nint argValue);

        uint GetOperState_PreviewColor();

        void SetOperState_PreviewColor(
            uint argValue);

        /// <summary>
        /// Opacity is a 32-bit float here and in SetState_Preview. Feeding it from a double narrows
        /// it and may round the value.
        /// </summary>
        float GetOperState_PreviewOpacity();

        void SetOperState_PreviewOpacity(
            float argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

        void SetOperState_vPolygon(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();

        void SetOperState_vComponent(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

        void SetOperState_vCoordinate(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();

        void SetOperState_vDimension(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

        void SetOperState_vLibComponent(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        nint GetOperState_FFPGAPin();

        void SetOperState_FFPGAPin(
            nint argValue);

        int GetOperState_SubPolyIndex();

        void SetOperState_SubPolyIndex(
            int argValue);

        /// <summary>
        /// Timestamps are unsigned 32-bit. Any counter kept in this type wraps from 4294967295 back
        /// to 0, so ordering two such values by plain comparison gives the wrong answer across a
        /// wrap.
        /// </summary>
        uint GetOperState_DeletionTimestamp();

        void SetOperState_DeletionTimestamp(
            uint argValue);

        uint GetOperState_TouchTimestamp();

        void SetOperState_TouchTimestamp(
            uint argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

        void SetOperState_Violations(
            [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

        void SetOperState_vSharedUnion(
            [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

        void SetOperState_SharedUnionOwner(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// VNext, VPrev and VTail getters come before their setters, each in its own slot. Each
        /// setter passes an interface pointer that a native implementation must add a reference to
        /// if it stores it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

        void SetProperty_VNext(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        void SetProperty_VPrev(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        void SetProperty_VTail(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();

        void SetOperState_vNet(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        int GetOperState_UnionIndex();

        void SetOperState_UnionIndex(
            int argValue);

        uint GetOperState_CreationTimestamp();

        void SetOperState_CreationTimestamp(
            uint argValue);

        /// <summary>
        /// The keepout restrictions set crosses by value in whatever layout its type defines. The
        /// same type is taken by InKeepoutRestriction further down.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        void SetProperty_KeepoutRestrictions(
            [In] RT_PCB.TKeepoutRestrictionsSet argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        /// <summary>
        /// The expression index is a plain int with no range stated. The result is written as a
        /// one-byte bool.
        /// </summary>
        void ExpressionResults_Set(
            int argExpressionIndex,
            [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

        /// <summary>
        /// The returned bool and the out bool are two separate one-byte values, and the out value
        /// is written back to the caller when the call returns. The signature does not say what the
        /// return reports, so callers need to read both.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(
            int argExpressionIndex,
            [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();

        void SwapLayerPairsForCustomMaskLayers();

        void Export_ToParameters_CustomPadShape(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_CustomPadShape(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Init(
            [In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// The begin, end and cancel modify members and their Check variants are all separate
        /// slots, and they take separate flags for pushing or popping state. The signatures
        /// themselves impose no calling order.
        /// </summary>
        void BeginModify(
            [In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        /// <summary>
        /// The event data is a raw IntPtr passed through unchanged. The interface attaches no type
        /// or ownership to whatever it addresses.
        /// </summary>
        void EndModify(
            [In] System.IntPtr argEventData);

        void CancelModify(
            [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void EndCancelModify(
            [In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify,
            [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckBeginModify(
            [In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        void CheckCancelModify(
            [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckEndOrCancelModify(
            [In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify,
            [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckEndModify(
            [In] System.IntPtr argEventData);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(
            RT_PCB.TCopyMode argCopyMode);

        RT_PCB.TViewableObjectID GetState_ViewableObjectID();

        void SetState_Default();

        /// <summary>
        /// Location can be read or written as one point struct, or as separate x and y ints in
        /// their own slots.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();

        int Getstate_x();

        int Getstate_y();

        void SetState_Location(
            [In] RT_PCB.TCoordPointWrapper argLocation);

        void Setstate_x(
            int argx);

        void Setstate_y(
            int argy);

        /// <summary>
        /// The hit test takes a point as two plain ints by value and answers with a one-byte bool.
        /// No out values are involved.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(
            int argHitX,
            int argHitY);

        int ViolationCount();

        void GetState_BoundingRectangle_ForJumping(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY);

        void GetState_BoundingRectangleForSelection(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY);

        void GetState_BoundingRectangleChildren(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY);

        void GetState_BoundingRectangleForPainting(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY);

        void GetState_BoundingRectangleWithSolderMask(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY);

        /// <summary>
        /// This rectangle getter also returns a bool. The four ref ints are copied back whatever
        /// that result is, so a caller should check the return before trusting them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(
            RT_PCB.TV7_LayerWrapper argL,
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();

        RT_PCB.TChangeScope Import_FromUser(
            [In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

        void Import_FromUser_PreProcess();

        RT_PCB.TChangeScope Import_FromUser_Execute(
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

        void On_RegisterWithPrimaryWarehouse();

        void On_CancelPrimaryWarehouseRegistration();

        void On_RegisterWithSpatialWarehouse(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void On_CancelSpatialWarehouseRegistration(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// The coordinates collection is passed as a ref interface pointer, so the callee may
        /// replace it. Under COM rules the callee releases the old pointer if it swaps in a new
        /// one. The caller should use the variable's value after the call rather than a copy taken
        /// before it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection(
            [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect(
            [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
            [In] RT_PCB.TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection(
            [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect(
            [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
            [In] RT_PCB.TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot(
            [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// The closest-point queries take the query point by value and write results through ref
        /// ints. The anchor-index form returns an index rather than coordinates. The bool return is
        /// separate from what the ref values hold.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(
            int argLocX,
            int argLocY,
            ref int argHotSpotX,
            ref int argHotSpotY);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(
            int argLocX,
            int argLocY,
            ref int argAnchorX,
            ref int argAnchorY);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(
            int argLocX,
            int argLocY,
            ref int argAnchorIndex);

        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(
            int argAnchorIndex,
            ref int argAnchorX,
            ref int argAnchorY);

        void HighLight();

        void ConnectivelyInValidate();

        void HideNetConnects();

        void ShowNetConnects();

        void HideNetJumpers();

        void ShowNetJumpers();

        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Movement and rotation members take integer coordinates. Rotation angles are doubles, so
        /// only angles carry fractional values across this boundary.
        /// </summary>
        void FreeRotate(
            int argx,
            int argy);

        void MoveByXY(
            int argx,
            int argy);

        void FastMoveByXY(
            int argx,
            int argy);

        void MoveToXY(
            int argx,
            int argy);

        void SetState_RotateBy(
            double argRotationAngle);

        /// <summary>
        /// The axis is a plain int paired with a mirror-operation value. Nothing in the signature
        /// restricts which int values count as valid axes.
        /// </summary>
        void SetState_SwapToOtherSide(
            int argAxis,
            RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_Mirror(
            int argAxis,
            RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_SwapLayerPairs();

        void SetState_RotateAroundXY(
            int argx,
            int argy,
            double argRotationAngle);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(
            int argPntX,
            int argPntY);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Identifier();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DetailString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Handle();

        [return: MarshalAs(UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer(
            [In] RT_PCB.TV7_LayerWrapper argLayer);

        void ResetIndex();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();

        /// <summary>
        /// Parameter import and export have a plain pair plus versioned pairs for 3, 4, 6 and 7,
        /// each a separate slot. Only the version 3 export returns a bool, so callers of that
        /// variant get a result the others do not.
        /// </summary>
        void Import_FromParameters(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version4(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version4(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version6(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version6(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version7(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version7(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        int RequiredParamterSpace();

        void Import_FromParameters_Version3(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// The pad transformation takes a one-byte bool and returns a new interface reference,
        /// which a native caller must release. RevertPadTransformation is a separate slot with no
        /// argument linking it to that result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation(
            [MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

        void RevertPadTransformation();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();

        RT_PCB.TObjectId GetState_ObjectIdUseOwner();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();

        int MaskExpansion(
            RT_PCB.TV7_LayerWrapper argMaskLayer);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(
            RT_PCB.TV7_LayerWrapper argMaskLayer);

        void NormalizeComponentRotation();

        void RemoveFromGraphicalView();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs(
            [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims,
            [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState,
            [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

        void GetTouchedPadVia(
            [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck,
            RT_PCB.TV7_LayerWrapper argLayer);

        void SetState_Board(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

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
        /// Converting a percentage to an expansion returns an int, while the reverse returns a
        /// double. A fractional result cannot survive the int form, so 12.7 cannot come back as
        /// 12.7 from the first call, and a round trip may not reproduce the starting percentage.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(
            RT_PCB.TV7_LayerWrapper argLayer,
            double argMaskPercentage);

        double GetState_MaskPercentageFromExpansionOnLayer(
            RT_PCB.TV7_LayerWrapper argLayer,
            int argMaskExpansion);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();

        void SetProperty_Selected(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        void SetSelectedBitField(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimUsed();

        void SetPrimUsed(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DRCError();

        void SetRealTimeDRCError(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag1();

        void SetMiscFlag1(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag2();

        void SetMiscFlag2(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag3();

        void SetMiscFlag3(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool EnableDraw();

        void SetEnableDraw(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Moveable();

        void SetMoveable(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUserRouted();

        void SetUserRouted(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TearDrop();

        void SetTearDrop(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting();

        void SetIsTenting(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Top();

        void SetIsTenting_Top(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Bottom();

        void SetIsTenting_Bottom(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Top();

        void SetIsPasteEnabled_Top(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();

        void SetIsPasteEnabled_Bottom(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Top();

        void SetIsTestPoint_Top(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Bottom();

        void SetIsTestPoint_Bottom(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();

        void SetIsAssyTestPoint_Top(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();

        void SetIsAssyTestPoint_Bottom(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsGroup();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsKeepout();

        void SetIsKeepout(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSmartUnion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowGlobalEdit();

        void SetAllowGlobalEdit(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PolygonOutline();

        void SetPolygonOutline(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TempLocked();

        void SetTempLocked(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InBoard();

        void SetInBoard(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygon();

        void SetInPolygon(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InComponent();

        void SetInComponent(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InNet();

        void SetInNet(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InCoordinate();

        void SetInCoordinate(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InDimension();

        void SetInDimension(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygonUnshelving();

        void SetInPolygonUnshelving(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsElectricalPrim();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(
            RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

        uint GetHighLightColor();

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
        /// SetState_Preview takes eight positional values, several of the same types: two ints and
        /// three floats in a row. Swapping arguments of one type still compiles, so call sites must
        /// keep the declared order.
        /// </summary>
        void SetState_Preview(
            [MarshalAs(UnmanagedType.I1)] bool argEnable,
            uint argColor,
            float argOpacity,
            int argZ,
            int argHeight,
            float argSX,
            float argSY,
            float argSZ);

        void GatherConnectedNets(
            [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

        void SwapAssemblyTestPoint();

        void SwapFabricationTestPoint();

        void SwapTenting();

        /// <summary>
        /// Identity and comparison members take an [In] interface pointer and return a one-byte
        /// bool. The object behind the pointer is only lent for the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();

        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

        /// <summary>
        /// The kind-based layer replacement members return a one-byte bool, while
        /// TryReplaceLayerByLayer returns nothing. That variant takes the board first and the map
        /// second, the reverse of the other two.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind(
            [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap,
            RT_PCB.TMechanicalLayerKind argKind,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap(
            [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void TryReplaceLayerByLayer(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

        void SwitchOnManualExpansionMode(
            RT_PCB.TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(
            RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

        void ApplyPadSpecificProperties(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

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

        void ExpandPrimitive(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

        void HandleBeforeClear();

        void HandleClear();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope1Expression();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope2Expression();

        void SetProperty_Scope1Expression(
            [In, MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetProperty_Scope2Expression(
            [In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();

        void SetProperty_RSRule(
            [In, MarshalAs(UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);

        /// <summary>
        /// The temporary priority is an unsigned 16-bit value, the same width that Priority returns
        /// further down. Values range from 0 to 65535.
        /// </summary>
        ushort GetProperty_TmpPriority();

        void SetProperty_TmpPriority(
            [In] ushort argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DRCEnabled();

        void SetProperty_DRCEnabled(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_RestoringPushedState();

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

        void SetProperty_Comment(
            [In, MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetProperty_DefinedByLogicalDocument(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_IsAdvanced(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_LayerKind(
            [In] RT_PCB.TRuleLayerKind argValue);

        void SetProperty_Name(
            [In, MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetProperty_PassedCount(
            [In] int argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Data();

        void SetState_Data(
            [In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_RuleEnabled();

        void SetProperty_RuleEnabled(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetId();

        void SetProperty_CustomRuleSetId(
            [In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetName_ImportExport();

        void SetProperty_CustomRuleSetName_ImportExport(
            [In, MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// Initialize receives a source rule as an interface pointer typed by the abstract rule
        /// interface, not by this interface. Any object exposing that interface can be passed.
        /// </summary>
        void Initialize(
            [In, MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argSourceRule);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindIsValid(
            RT_PCB.TScopeKind argScopeKind);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindFrameIsValid(
            RT_PCB.TScopeKind argScopeKind);

        RT_PCB.TUnit GetDisplayUnit();

        ushort Priority();

        /// <summary>
        /// BeginChange takes the rule set by ref without [In], so it is marshaled both ways and the
        /// callee's writes come back. EndChange passes the same struct type by ref but marked [In],
        /// which asks the marshaler to copy it only toward the callee.
        /// </summary>
        void BeginChange(
            ref RT_PCB.TRuleSet argSavedOnlineDRCSet);

        void EndChange(
            [In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWhatsThisHelpString();

        /// <summary>
        /// The scope checks take one or two primitives as [In] interface pointers and return
        /// one-byte bools. The binary forms use argument order, so swapping argP1 and argP2 is a
        /// different call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope1Includes(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope2Includes(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SubscopeMatches(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckBinaryScope(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckUnaryScope(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

        int GetState_CollisionExpansion();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DataSummaryString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorStringEx(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ScopeDescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AttributesDescriptorString(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ViolationDescriptorString(
            [In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argV);

        /// <summary>
        /// GetGridEntryValue takes arguments of the RT_PCB primitive interface type, while the
        /// numbered grid-entry slots take Datalib0_intf primitives. A caller holding one kind must
        /// obtain the other interface before calling the other group.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntryValue(
            int argi,
            [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP1,
            [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP2);

        /// <summary>
        /// This slot is separate from Import_FromUser_Execute and adds a force flag. The two are
        /// distinct vtable entries, and a caller reaches the flag only through this one.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation(
            [In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface,
            [MarshalAs(UnmanagedType.I1)] bool argForceDialog);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SameAs(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

        /// <summary>
        /// ActualCheck returns a container interface pointer built from two primitive arguments. A
        /// native caller owns one reference to whatever is returned and must release it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation ActualCheck(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        void ResetCache();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSearchKeywords();

        RT_PCB.TNetScope GetProperty_NetScope();

        void SetProperty_NetScope(
            RT_PCB.TNetScope argValue);

        RT_PCB.TRuleKind GetProperty_RuleKind();

        void SetProperty_RuleKind(
            RT_PCB.TRuleKind argValue);

        void FillHighlightParameters(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitiveIsAllowedByRule(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void ResetScope1Evaluator();

        void ResetScope2Evaluator();

        /// <summary>
        /// The scope evaluator updates take a plain int index with no stated range. The Reset slots
        /// for scope 1 and scope 2 take no arguments.
        /// </summary>
        void UpdateScope1Evaluator(
            int argPostIndex);

        void UpdateScope2Evaluator(
            int argPostIndex);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry0Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry1Value(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry2Value(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry3Value(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry4Value(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry5Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry6Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry7Value();

        /// <summary>
        /// The maximum flight time is read and written as a 64-bit double with no unit in the
        /// signature. It occupies the last two slots, so new members appended after it keep every
        /// earlier slot in place.
        /// </summary>
        double GetState_MaximumFlightTime();

        void SetState_MaximumFlightTime(
            [In] double argValue);
    }
}
