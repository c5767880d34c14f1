/*
 * Declares a COM-visible interface for a clearance-matrix constraint object, combining primitive,
 * rule and clearance operations in one flat contract. Because it is declared with
 * InterfaceIsIUnknown, COM binds each member by its position in the virtual table and not by its
 * name. The slot order therefore follows the declaration order below, starting after the three
 * IUnknown methods. Members inherited from the listed base interfaces are declared again in the
 * body, because CLR COM interop places only the members written in an interface's own body into
 * that interface's table. Reordering, inserting or removing a member shifts every later slot and
 * breaks any native code compiled against the current layout.
 */
using RT_ParameterList;
using RT_PCB;
using PCBDataModel.Interfaces.GeometricPrimitive;
using ContainedObject_intf;
using GenericViolation_intf;
using Rule_Abstract_intf;
using Rule_ClearanceGapByLayer_intf;
using Rule_Clearance_intf;
using System;
using System.Runtime.InteropServices;
using Coordinates_intf;
using GapByLayerRuleEnumProc_intf;
using Datalib0_intf;
using AbstractContainer_intf;
using PCBDataModel.Interfaces.Primitive;
using AdditionalPrimitive3DInformation_intf;
using BaseImplementation_intf;
using PCBRuleSystem.Interfaces.Rule;
using DynObjectClearanceIdArray_intf;
using DynLayerCoordPairArray_intf;
using ClearanceMatrixInfrastructure_intf;
using MatrixRuleEnumProc_intf;

namespace Rule_ClearanceMatrix_intf
{
    /// <summary>
    /// ComVisible exposes the interface to COM, and the Guid attribute gives the IID that
    /// QueryInterface must be asked for. Changing the Guid makes existing callers fail to obtain
    /// the interface. InterfaceIsIUnknown means no IDispatch slots exist, so late-bound callers
    /// such as scripting engines cannot reach these members through Invoke. The base list shown on
    /// the declaration does not make the base members callable through this interface's table; only
    /// the redeclarations below do that.
    /// </summary>
    [ComVisible(true)]
    [Guid("7694eeb7-ff2c-5fe9-92ce-1fb0f2c7ff76")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IClearanceMatrixConstraintImplementation : IClearanceGapByLayerConstraintImplementation, IClearanceConstraintImplementation, IRuleImplementation, Datalib0_intf.IPrimitiveImplementation, IContainedObjectImplementation, IBaseImplementation
    {
        /// <summary>
        /// The IntPtr crosses the boundary as a raw address with no marshalling and no reference
        /// counting, so whoever receives it must know the lifetime and owner of the object it
        /// points to.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();

        /// <summary>
        /// Setter paired with the getter above. Because the value is an unmarshalled IntPtr, the
        /// interface itself does not copy or release what it points to.
        /// </summary>
        void SetNativeWrapper(IntPtr argValue);

        /// <summary>
        /// With UnmanagedType.Interface an object return travels as an IUnknown pointer; the
        /// runtime wraps it for managed callers, so the caller usually casts the result to a
        /// specific interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        /// <summary>
        /// The managed object handed in is passed to native code as an IUnknown pointer. The
        /// explicit In only restates the default direction for this by-value argument.
        /// </summary>
        void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// UnmanagedType.I1 makes the flag a single byte, where zero is false and any other value
        /// is true. Without it the default bool marshalling would use a four-byte Win32 BOOL and
        /// misread the native argument.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        /// <summary>
        /// The returned reference crosses as a COM interface pointer of type
        /// IContainedObjectImplementation, so a null result arrives as null in managed code.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// vQuadTreeNode is exchanged as a bare IntPtr, like the wrapper pointers above, so no type
        /// checking happens at the boundary.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();

        void SetProperty_vQuadTreeNode([In] IntPtr argValue);

        /// <summary>
        /// This method and Replicate_IPrimitiveImplementation further down take the same single
        /// TCopyMode argument and differ only in return type. C# cannot overload on return type
        /// alone, so the second must carry a different name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation Replicate(TCopyMode argCopyMode);

        /// <summary>
        /// The target is passed as an interface pointer. Any copying of state happens inside the
        /// implementation, not in the marshaller.
        /// </summary>
        void CopyTo([In][MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, TCopyMode argCopyMode);

        void PushSelfOnly();

        /// <summary>
        /// This takes a TCopyMode like Replicate and CopyTo, while PushSelfOnly takes none. The two
        /// occupy separate, adjacent slots.
        /// </summary>
        void PushState(TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        /// <summary>
        /// The four coordinates come back through ref ints, which the native side sees as four int
        /// pointers. C# requires each variable to be assigned before the call, so callers usually
        /// pass zeros that the implementation overwrites.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// Returns the same rectangle as a single TCoordRectWrapper value instead of four ref ints.
        /// The two forms sit in separate slots.
        /// </summary>
        TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// The parameterless form and the overload that takes an IPCBDM_Primitive are two separate
        /// table slots. COM has no overloading, so native code distinguishes them only by position,
        /// and the order of these two declarations matters.
        /// </summary>
        void InitAfterCreation();

        void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// The owner board is typed as Datalib0_intf.IPrimitiveImplementation, the same interface
        /// used for primitives throughout this contract, so the board and ordinary primitives share
        /// one pointer type at the boundary.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

        void SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// A Guid is a 16-byte value type, so it is copied across by value. The In attribute on
        /// SetGuid's parameter has no added effect on a by-value struct.
        /// </summary>
        Guid GetGuid();

        void SetGuid([In] Guid argGuid);

        /// <summary>
        /// The three bit-field setters take masks of different widths: ushort, byte and ushort. The
        /// getters further down return matching types. A native implementation must use the same
        /// 16-bit and 8-bit widths, or the arguments will be misread.
        /// </summary>
        void SetBitField1(ushort argMask);

        void SetBitField2(byte argMask);

        void SetBitField3(ushort argMask);

        /// <summary>
        /// The memory index is a plain int. Nothing in this declaration limits its range; any limit
        /// is enforced by the implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);

        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Each boolean getter in this run returns a one-byte value through I1, and the matching
        /// setters accept one byte, so both directions agree on width.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();

        void SetProperty_IsPreRoute([In][MarshalAs(UnmanagedType.I1)] bool argValue);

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

        /// <summary>
        /// GetProperty_WasInBoard above has no setter in this interface, while InBackground has
        /// both a getter and a setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();

        void SetProperty_InBackground([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// IMechanicalLayerKindMap travels as an interface pointer in both the getter and the
        /// setter. The setter receives a shared reference, not a copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMechanicalLayerKindMap GetState_LayerKindMap();

        void SetState_LayerKindMap([In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);

        ushort GetBitField1();

        byte GetState_BitField2();

        ushort GetState_BitField3();

        /// <summary>
        /// The index-for-save, vIndex and vTag state use different widths: int for the index,
        /// ushort for vIndex and vTag. Setters below use the same types.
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

        void SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The Direct variants of the mask-expansion accessors are declared as separate slots from
        /// the non-Direct accessors that follow GetProperty_DMPrimitive. Both groups read and write
        /// TMaskExpansionMode and int values.
        /// </summary>
        TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

        void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);

        int GetState_PasteMaskManualExpansionDirect();

        void SetState_PasteMaskManualExpansionDirect([In] int argValue);

        TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

        void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);

        int GetState_SolderMaskManualExpansionDirect();

        void SetState_SolderMaskManualExpansionDirect([In] int argValue);

        /// <summary>
        /// Returns the IPCBDM_Primitive interface, the same type passed to InitAfterCreation and
        /// Init.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Primitive GetProperty_DMPrimitive();

        int GetState_PasteMaskExpansion();

        int GetState_PasteMaskManualExpansion();

        TMaskExpansionMode GetState_PasteMaskExpansionMode();

        int GetState_SolderMaskExpansion();

        int GetState_SolderMaskManualExpansion();

        TMaskExpansionMode GetState_SolderMaskExpansionMode();

        /// <summary>
        /// Unlike the Direct setters above, these non-Direct setters carry no In attribute. For
        /// by-value int and TMaskExpansionMode arguments this changes nothing in marshalling.
        /// </summary>
        void SetState_PasteMaskExpansion(int argValue);

        void SetState_PasteMaskManualExpansion(int argValue);

        void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);

        void SetState_SolderMaskExpansion(int argValue);

        void SetState_SolderMaskManualExpansion(int argValue);

        void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);

        /// <summary>
        /// GetProperty_Enabled is followed by one getter per v-suffixed owner kind: vNet, vPolygon,
        /// vComponent, vCoordinate and vDimension. The setters repeat that order, so each flag has
        /// its own pair of slots.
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
        /// Get_DynamicDraw and Set_DynamicDraw use a Get_/Set_ prefix instead of GetProperty_. Only
        /// managed callers see the names; native callers bind by slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();

        void Set_DynamicDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// UnmanagedType.BStr returns the string as a COM BSTR. The marshaller converts it to a
        /// managed string and frees the native copy, so managed callers never handle the BSTR
        /// directly.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();

        /// <summary>
        /// The input string is passed as a BSTR that the marshaller allocates for the call and
        /// frees afterward, so a native implementation must copy it if it keeps the value.
        /// </summary>
        void SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();

        void Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Propagation delay is exchanged as a double, an eight-byte floating-point value, unlike
        /// the integer coordinate and expansion values elsewhere.
        /// </summary>
        double GetState_PropagationDelay();

        void SetState_PropagationDelay([In] double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

        void SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// TObjectId is returned by value; GetState_ObjectIdUseOwner further down returns the same
        /// type from a separate slot.
        /// </summary>
        TObjectId GetInstance_ObjectID();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();

        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The layer is exchanged as a TV7_LayerWrapper value in both directions, the same type
        /// used by every layer-taking method later in the interface.
        /// </summary>
        TV7_LayerWrapper GetInstance_Layer();

        void SetInstance_Layer(TV7_LayerWrapper argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();

        /// <summary>
        /// The DRC error color comes back as a uint, as do the highlight color and preview color
        /// elsewhere, so the caller receives the packed color value unchanged.
        /// </summary>
        uint GetDRCErrorColor();

        TDRCState GetDRCState();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();

        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();

        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();

        void SetState_PasteMaskUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Percentages are doubles while the manual expansion values above are ints, so a
        /// percentage and an absolute expansion cannot share one accessor.
        /// </summary>
        double GetState_PasteMaskPercent();

        void SetState_PasteMaskPercent([In] double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();

        void SetState_PasteMaskManualUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        double GetState_PasteMaskManualPercent();

        void SetState_PasteMaskManualPercent([In] double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();

        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Selection-memory flags come back as a single byte, while GetProperty_InSelectionMemory
        /// reads one flag by int index; the two describe the same concept at different granularity.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();

        void SetOperState_SelectionMemoryFlags(byte argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

        void SetOperState_BackConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

        void SetOperState_ForwardConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// The connective node, like the FFPGAPin state below, is a raw IntPtr with no marshalling,
        /// so the interface neither keeps nor releases what it points to.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();

        void SetOperState_ConnectiveNode(IntPtr argValue);

        uint GetOperState_PreviewColor();

        void SetOperState_PreviewColor(uint argValue);

        /// <summary>
        /// Preview opacity is a four-byte float, unlike the double used for percentages.
        /// SetState_Preview further down also takes float opacity and scale arguments.
        /// </summary>
        float GetOperState_PreviewOpacity();

        void SetOperState_PreviewOpacity(float argValue);

        /// <summary>
        /// The vPolygon, vComponent, vCoordinate, vDimension and vLibComponent group links are
        /// IGroupImplementation pointers. Each setter shares the caller's reference.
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

        IntPtr GetOperState_FFPGAPin();

        void SetOperState_FFPGAPin(IntPtr argValue);

        int GetOperState_SubPolyIndex();

        void SetOperState_SubPolyIndex(int argValue);

        /// <summary>
        /// Deletion, touch and creation timestamps are uint values; the interface does not say what
        /// unit or clock they use.
        /// </summary>
        uint GetOperState_DeletionTimestamp();

        void SetOperState_DeletionTimestamp(uint argValue);

        uint GetOperState_TouchTimestamp();

        void SetOperState_TouchTimestamp(uint argValue);

        /// <summary>
        /// The violations store is exposed as an IContainerImplementation pointer, the same
        /// container type that PrimitivesViolate and ActualCheck below use for violations.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainerImplementation GetOperState_Violations();

        void SetOperState_Violations([In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_SharedUnion GetOperState_vSharedUnion();

        void SetOperState_vSharedUnion([In][MarshalAs(UnmanagedType.Interface)] IPCB_SharedUnion argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

        void SetOperState_SharedUnionOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// VNext, VPrev and VTail are read and written as primitive interface pointers. A null
        /// pointer on either side maps to null on the other.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

        /// <summary>
        /// Returns the 3D data as an I3DDataImplementation pointer; IsData3DDefined further down is
        /// a separate boolean query.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        I3DDataImplementation GetProperty_3DData();

        void SetProperty_VNext([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        void SetProperty_VPrev([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        void SetProperty_VTail([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vNet();

        void SetOperState_vNet([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        int GetOperState_UnionIndex();

        void SetOperState_UnionIndex(int argValue);

        uint GetOperState_CreationTimestamp();

        void SetOperState_CreationTimestamp(uint argValue);

        /// <summary>
        /// TKeepoutRestrictionsSet is passed by value to the setter and to InKeepoutRestriction
        /// below.
        /// </summary>
        TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        /// <summary>
        /// The expression index is an int and the result a one-byte bool. ExpressionResults_Get
        /// reads a value back by the same index.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

        /// <summary>
        /// Two booleans come back from one call: the method's own return value and the out
        /// parameter, each marshalled as one byte. A caller has to look at both, because the return
        /// value and the stored result are separate outputs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();

        void SwapLayerPairsForCustomMaskLayers();

        /// <summary>
        /// The custom-pad-shape export and import take the same IParameterList type as the general
        /// and versioned parameter methods further down.
        /// </summary>
        void Export_ToParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        void Import_FromParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        /// <summary>
        /// Init takes the same IPCBDM_Primitive argument as the second InitAfterCreation overload
        /// but lives in its own slot.
        /// </summary>
        void Init([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// The modify methods take one-byte flags for pushing or popping state, and EndModify and
        /// CheckEndModify take a raw IntPtr of event data. The interface does not fix the layout of
        /// the data behind that pointer, so producer and consumer must agree on it.
        /// </summary>
        void BeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        void EndModify([In] IntPtr argEventData);

        void CancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        /// <summary>
        /// EndCancelModify and CheckEndOrCancelModify each take two one-byte flags in a fixed
        /// order. Swapping the arguments would swap their meaning without any compile-time or
        /// runtime error.
        /// </summary>
        void EndCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        void CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckEndModify([In] IntPtr argEventData);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);

        /// <summary>
        /// TViewableObjectID is returned by value, a different type from the TObjectId returned by
        /// GetInstance_ObjectID.
        /// </summary>
        TViewableObjectID GetState_ViewableObjectID();

        void SetState_Default();

        /// <summary>
        /// The location is available both as one TCoordPointWrapper value and as separate x and y
        /// ints. The lowercase Getstate_ and Setstate_ spellings are the member names as declared,
        /// and managed callers must use them exactly.
        /// </summary>
        TCoordPointWrapper GetState_Location();

        int Getstate_x();

        int Getstate_y();

        void SetState_Location([In] TCoordPointWrapper argLocation);

        void Setstate_x(int argx);

        void Setstate_y(int argy);

        /// <summary>
        /// The hit point is given as two ints; the one-byte result says whether the hit test
        /// succeeded.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);

        /// <summary>
        /// Returns the count as an int; zero is a valid result.
        /// </summary>
        int ViolationCount();

        /// <summary>
        /// Each bounding-rectangle variant in this run uses the same four ref int outputs as
        /// GetState_BoundingRectangle. Callers must pass assigned variables, and the values are
        /// written through the pointers.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// Adds a layer argument and a one-byte result to the four ref outputs. The result and the
        /// rectangle are separate values, so a caller can check the result to decide whether to use
        /// the coordinates.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// The object ID string, like the identifier, descriptor and handle strings below, arrives
        /// as a BSTR converted to a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();

        /// <summary>
        /// The graphical interface argument is an untyped object marshalled as IUnknown.
        /// Import_FromUser_PreProcess, Import_FromUser_Execute and Import_FromUser_PostProcess are
        /// separate slots declared after it.
        /// </summary>
        TChangeScope Import_FromUser([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

        void Import_FromUser_PreProcess();

        TChangeScope Import_FromUser_Execute([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

        void Import_FromUser_PostProcess();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();

        /// <summary>
        /// RepositionInSpatialTree and the register and cancel methods for the primary and spatial
        /// warehouses take no return value, so nothing in their signatures reports failure other
        /// than the HRESULT or exception.
        /// </summary>
        void RepositionInSpatialTree();

        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();

        void SetState_LayersUsed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();

        void On_RegisterWithPrimaryWarehouse();

        void On_CancelPrimaryWarehouseRegistration();

        void On_RegisterWithSpatialWarehouse([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void On_CancelSpatialWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// The coordinates collection is passed by ref as an interface pointer. The implementation
        /// can replace the caller's reference with a different object, so callers should read the
        /// variable again after the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// The InRect variants add a TCoordRectWrapper to the same ref collection argument; their
        /// one-byte result is separate from what is written into the collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// The hot-spot and anchor lookups take a location as two ints and write the answer through
        /// ref ints. ClosestAnchor_Index writes an index while the others write coordinates, and
        /// AnchorIndexToCoord converts an index back to coordinates.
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
        /// Setting state from parameters returns a one-byte result, while Import_FromParameters
        /// below returns nothing, even though both take an IParameterList.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        /// <summary>
        /// The move and rotate operations take int coordinates. SetState_RotateBy and
        /// SetState_RotateAroundXY take the angle as a double.
        /// </summary>
        void FreeRotate(int argx, int argy);

        void MoveByXY(int argx, int argy);

        void FastMoveByXY(int argx, int argy);

        void MoveToXY(int argx, int argy);

        void SetState_RotateBy(double argRotationAngle);

        /// <summary>
        /// Both the swap and mirror operations take an int axis and a TMirrorOperation; their
        /// identical signatures mean only slot position tells them apart natively.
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
        /// Import_FromParameters and Export_ToParameters are followed by per-version pairs for
        /// versions 4, 6 and 7, then RequiredParamterSpace, then a version 3 pair. Only
        /// Export_ToParameters_Version3 returns a value, a one-byte bool, so its native signature
        /// differs from the other exports.
        /// </summary>
        void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        void Import_FromParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        void Export_ToParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        void Import_FromParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        void Export_ToParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        void Import_FromParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        void Export_ToParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        /// <summary>
        /// Returns an int that the interface does not further constrain.
        /// </summary>
        int RequiredParamterSpace();

        void Import_FromParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        /// <summary>
        /// The flag is marshalled as one byte. The result is a new primitive interface pointer that
        /// the caller receives with its own reference, while RevertPadTransformation below takes no
        /// arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

        void RevertPadTransformation();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();

        TObjectId GetState_ObjectIdUseOwner();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();

        /// <summary>
        /// Mask expansion on a layer comes back as an int, and HasMaskExpansion reports a one-byte
        /// bool for the same layer argument; these are separate calls.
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
        /// Touching tracks and arcs are gathered into a caller-supplied container. Two one-byte
        /// flags choose between last state and current state, and whether vias count as tracks.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argTouchingPrims, [In][MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

        void GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);

        void SetState_Board([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// The Calculated getters each return one value: ints for widths, gaps and expansions, and
        /// enum values for topology and plane-connect style.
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
        /// These two methods convert in opposite directions: a double percentage to an int
        /// expansion, and an int expansion to a double percentage. Both take a layer argument.
        /// Rounding in the int direction means the two may not round-trip exactly.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);

        double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();

        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField are distinct slots with the same one-byte
        /// argument. The interface does not say how they differ.
        /// </summary>
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimUsed();

        void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// The flag queries from here to InPolygonUnshelving each return one byte, and where a
        /// setter exists it takes one byte. IsGroup, IsSmartUnion and IsElectricalPrim have no
        /// setter in this interface.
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

        /// <summary>
        /// The required file-format version is passed by value as a TAdvPCBFileFormatVersion, and
        /// the answer comes back as a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);

        uint GetHighLightColor();

        /// <summary>
        /// The logical net, component and polygon come back as IGroupImplementation pointers, while
        /// the differential pair comes back as a primitive pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalNet();

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalComponent();

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalPolygon();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();

        /// <summary>
        /// The board origin is split into two int getters, not returned as one point.
        /// </summary>
        int GetBoardOriginX();

        int GetBoardOriginY();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DrawUsingViolationColor();

        /// <summary>
        /// HandleNeeded, CreateHandle and DestroyHandle sit in adjacent slots; only HandleNeeded
        /// returns a value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();

        void CreateHandle();

        void DestroyHandle();

        void ResetUniqueIds();

        void ResetGuids();

        /// <summary>
        /// The eight preview arguments cross in this exact order and these widths: one byte, uint
        /// color, float opacity, two ints for z and height, and three floats for scale. A native
        /// implementation must match the layout exactly.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

        /// <summary>
        /// Connected nets are added to a container that the caller supplies, not returned as a new
        /// container.
        /// </summary>
        void GatherConnectedNets([In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNetList);

        void SwapAssemblyTestPoint();

        void SwapFabricationTestPoint();

        void SwapTenting();

        /// <summary>
        /// The comparison primitive is passed in as an interface pointer and the result comes back
        /// as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();

        /// <summary>
        /// Returns an IPCB_LayerSet pointer, a different type from the TV7_LayerWrapper values used
        /// for single layers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerSet GetForbiddenLayers();

        TV7_LayerWrapper DefaultLayerForPlacement();

        /// <summary>
        /// The layer-replacement methods take an IMechanicalLayerKindMap or an ILayersMap plus a
        /// board primitive. TryReplaceLayerByLayer reports nothing back, while the other two return
        /// a one-byte result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void TryReplaceLayerByLayer([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);

        void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);

        /// <summary>
        /// Returns an IPCBDM_GeometricPrimitive, a different interface from the IPCBDM_Primitive
        /// returned by GetProperty_DMPrimitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_GeometricPrimitive DMGeometricPrimitive();

        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

        void ApplyPadSpecificProperties([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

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
        /// A callback object of type IProcPrimitive is passed in as an interface pointer; any calls
        /// back into it happen inside the implementation.
        /// </summary>
        void ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

        void HandleBeforeClear();

        void HandleClear();

        /// <summary>
        /// The two scope expressions are exchanged as BSTRs. Scope1Includes and Scope2Includes
        /// further down test primitives against the scopes that these strings set.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope1Expression();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope2Expression();

        void SetProperty_Scope1Expression([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetProperty_Scope2Expression([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// The rule object behind this constraint is exposed as an IPCBDM_Rule pointer with a
        /// matching setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Rule GetProperty_RSRule();

        void SetProperty_RSRule([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_Rule argValue);

        /// <summary>
        /// The temporary priority is a ushort, the same width returned by Priority further down.
        /// </summary>
        ushort GetProperty_TmpPriority();

        void SetProperty_TmpPriority([In] ushort argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DRCEnabled();

        void SetProperty_DRCEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_RestoringPushedState();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Comment();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DefinedByLogicalDocument();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsAdvanced();

        TRuleLayerKind GetProperty_LayerKind();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();

        int GetProperty_PassedCount();

        void SetProperty_Comment([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetProperty_DefinedByLogicalDocument([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_IsAdvanced([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_LayerKind([In] TRuleLayerKind argValue);

        void SetProperty_Name([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetProperty_PassedCount([In] int argValue);

        /// <summary>
        /// State data travels as a BSTR in both directions; ExportToParameterString and
        /// ImportFromParameterString near the end use the same string marshalling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Data();

        void SetState_Data([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_RuleEnabled();

        void SetProperty_RuleEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetId();

        void SetProperty_CustomRuleSetId([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetName_ImportExport();

        void SetProperty_CustomRuleSetName_ImportExport([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// The source rule is passed as an IRuleImplementation pointer, which this interface
        /// inherits from.
        /// </summary>
        void Initialize([In][MarshalAs(UnmanagedType.Interface)] IRuleImplementation argSourceRule);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindIsValid(TScopeKind argScopeKind);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindFrameIsValid(TScopeKind argScopeKind);

        /// <summary>
        /// TUnit, TScopeKind and the other enum-like parameters and results are passed by value.
        /// </summary>
        TUnit GetDisplayUnit();

        ushort Priority();

        /// <summary>
        /// BeginChange passes the rule set by plain ref, so the callee's changes are copied back.
        /// EndChange marks the same argument In, so for a type that needs marshalling, changes made
        /// by the callee are not copied back to the caller.
        /// </summary>
        void BeginChange(ref TRuleSet argSavedOnlineDRCSet);

        void EndChange([In] ref TRuleSet argSavedOnlineDRCSet);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWhatsThisHelpString();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope1Includes([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope2Includes([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

        /// <summary>
        /// The pair checks take two primitive pointers in a fixed order. For the binary-scope
        /// checks the first argument is matched against scope 1 and the second against scope 2 by
        /// name only, so argument order should follow that pairing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SubscopeMatches([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckBinaryScope([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckUnaryScope([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

        int GetState_CollisionExpansion();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DataSummaryString();

        /// <summary>
        /// The descriptor-string methods return BSTRs built from zero, one or two primitives, or
        /// from a violation, depending on the overload-free name used.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorStringEx([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ScopeDescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AttributesDescriptorString([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ViolationDescriptorString([In][MarshalAs(UnmanagedType.Interface)] IViolationImplementation argV);

        /// <summary>
        /// GetGridEntryValue takes IPCB_Primitive arguments, unlike GetGridEntry1Value through
        /// GetGridEntry4Value, which take Datalib0_intf.IPrimitiveImplementation. Callers must pass
        /// the interface type each one declares.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntryValue(int argi, [In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);

        /// <summary>
        /// This variant adds a one-byte force-dialog flag to the graphical-interface argument of
        /// Import_FromUser_Execute, so the two cannot share a slot.
        /// </summary>
        TChangeScope Import_FromUser_Execute_IRuleImplementation([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)] bool argForceDialog);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SameAs([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

        /// <summary>
        /// The violations found for the pair come back as a container pointer, and a caller
        /// receiving null must handle it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainerImplementation ActualCheck([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        void ResetCache();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSearchKeywords();

        /// <summary>
        /// Net scope and rule kind are read and written by value.
        /// </summary>
        TNetScope GetProperty_NetScope();

        void SetProperty_NetScope(TNetScope argValue);

        TRuleKind GetProperty_RuleKind();

        void SetProperty_RuleKind(TRuleKind argValue);

        /// <summary>
        /// Highlight parameters are written into a caller-supplied IParameterList for the given
        /// pair of primitives.
        /// </summary>
        void FillHighlightParameters([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitiveIsAllowedByRule([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void ResetScope1Evaluator();

        void ResetScope2Evaluator();

        /// <summary>
        /// The evaluator update methods take an int post index; the reset methods take nothing.
        /// </summary>
        void UpdateScope1Evaluator(int argPostIndex);

        void UpdateScope2Evaluator(int argPostIndex);

        /// <summary>
        /// Grid entries 0, 5, 6 and 7 take no arguments, while entries 1 to 4 take the pair of
        /// primitives, so only entries 1 to 4 can vary per pair.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry0Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry1Value([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry2Value([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry3Value([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry4Value([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry5Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry6Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry7Value();

        /// <summary>
        /// GetEnableSameNetFillter and SetEnableSameNetFillter are the names as declared; managed
        /// callers must spell them this way, while native callers bind only by slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetEnableSameNetFillter();

        TClearanceConstraintMode GetMode();

        TV7_LayerWrapper GetState_CheckLayer();

        void SetEnableSameNetFillter([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_CheckLayer([In] TV7_LayerWrapper argValue);

        /// <summary>
        /// The clearance matrix itself is exposed only as a raw IntPtr. The interface gives no type
        /// for the memory behind it, and the marshaller manages neither its lifetime nor its
        /// release.
        /// </summary>
        IntPtr GetObjectClearanceMatrix();

        /// <summary>
        /// The gap is an int in both the setter and the getter; GetMaxClearance below is a separate
        /// int query.
        /// </summary>
        void SetGap(int argValue);

        int GetGap();

        int GetMaxClearance();

        /// <summary>
        /// The used rows and columns are returned as two separate IDynObjectClearanceIdArray
        /// pointers, one per axis of the matrix.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDynObjectClearanceIdArray GetUsedClearanceRows();

        [return: MarshalAs(UnmanagedType.Interface)]
        IDynObjectClearanceIdArray GetUsedClearanceCols();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IgnoreKeepoutClearance([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        /// <summary>
        /// IsPrimitivesValidForRule and IsPrimitivesValidForRuleInternal have identical signatures,
        /// so only their slot positions distinguish them for native callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPrimitivesValidForRule([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPrimitivesValidForRuleInternal([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);

        /// <summary>
        /// This three-argument PrimitivesViolate writes findings into a caller-supplied container.
        /// The two-argument overload declared further down gives only the one-byte answer. The two
        /// overloads are separated by the IsMatrix accessors, and their slots follow that
        /// separation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitivesViolate([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2, [In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argViolations);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsMatrix();

        void SetState_IsMatrix([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitivesViolate([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        /// <summary>
        /// GetClearance has six overloads: id pair, primitive pair, id with primitive, and each of
        /// those three again with a layer. SetClearance's two overloads sit between them. Each
        /// overload takes its own slot in exactly the order written here, so moving any one shifts
        /// all slots after it.
        /// </summary>
        int GetClearance(TObjectClearanceId argClearanceId1, TObjectClearanceId argClearanceId2);

        void SetClearance(TObjectClearanceId argClearanceId1, TObjectClearanceId argClearanceId2, int argClearance);

        int GetClearance([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);

        void SetClearance([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2, int argClearance);

        int GetClearance(TObjectClearanceId argClearanceId, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        int GetClearance(TObjectClearanceId argClearanceId1, TObjectClearanceId argClearanceId2, TV7_LayerWrapper argLayer);

        int GetClearance([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2, TV7_LayerWrapper argLayer);

        int GetClearance(TObjectClearanceId argClearanceId, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, TV7_LayerWrapper argLayer);

        /// <summary>
        /// Returns the clearances for a pair as an IDynLayerCoordPairArray pointer, a per-layer
        /// result where GetClearance returns a single int.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDynLayerCoordPairArray GetClearanceOnLayers([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);

        /// <summary>
        /// The primitive with the hole comes first and the other primitive second. Swapping them
        /// passes different objects in each role, because nothing in the signature enforces which
        /// primitive has the hole.
        /// </summary>
        int GetHoleClearance([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitiveWithHole, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        IDynLayerCoordPairArray GetHoleClearances([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitiveWithHole, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        int GetHoleClearanceOnLayer([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitiveWithHole, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, TV7_LayerWrapper argLayer);

        /// <summary>
        /// MaxGap has three overloads: none, a primitive, or a TObjectId. MinGap has two. Their
        /// interleaved order fixes their slots.
        /// </summary>
        int MaxGap();

        int MinGap();

        int MaxGap([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);

        int MinGap([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);

        int MaxGap(TObjectId argObjId);

        void SetDefaultClearanceValues();

        /// <summary>
        /// The export returns a BSTR and the import takes one, so the string form can be passed
        /// back into ImportFromParameterString.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportToParameterString();

        void ImportFromParameterString([In][MarshalAs(UnmanagedType.BStr)] string argParameterString);

        /// <summary>
        /// The hash target is a raw IntPtr. The caller must supply memory whose layout the
        /// implementation expects, because this declaration does not describe it.
        /// </summary>
        void GetHash([In] IntPtr argHash);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIgnorePadToPadClearanceInFootprint();

        void SetIgnorePadToPadClearanceInFootprint([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// General fields are copied onto another rule passed as an IRuleImplementation pointer.
        /// </summary>
        void CopyGeneralFieldsTo([In][MarshalAs(UnmanagedType.Interface)] IRuleImplementation argRule);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSameClearanceScope();

        /// <summary>
        /// Per-layer rules are looked up and stored by a TGapByLayerInfoKey passed by value.
        /// CreateKey below builds such a key from a layer kind and a layer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IClearanceConstraintImplementation GetState_RuleOnLayer([In] TGapByLayerInfoKey argLayerInfo);

        void SetState_RuleOnLayer([In] TGapByLayerInfoKey argLayerInfo, [In][MarshalAs(UnmanagedType.Interface)] IClearanceConstraintImplementation argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CheckConditions();

        void SetState_CheckConditions([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        TGapByLayerInfoKey CreateKey(TGapByLayerLayerEnum argLayerType, TV7_LayerWrapper argLayer);

        /// <summary>
        /// The enumeration callback is passed as an IGapByLayerRuleEnumProc pointer. The
        /// matrix-level enumeration further down takes an IMatrixRuleEnumProc, so each has a
        /// distinct parameter type and slot.
        /// </summary>
        void EnumerateRules([In][MarshalAs(UnmanagedType.Interface)] IGapByLayerRuleEnumProc argProc);

        [return: MarshalAs(UnmanagedType.I1)]
        bool LayerRulesIsPresent();

        void ClearItems();

        void InternalCopyTo([In][MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP);

        /// <summary>
        /// The default same-clearance rule is exchanged as an
        /// IClearanceGapByLayerConstraintImplementation pointer, the base interface of this one.
        /// </summary>
        void SetState_DefaultSameClearanceRule([In][MarshalAs(UnmanagedType.Interface)] IClearanceGapByLayerConstraintImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IClearanceGapByLayerConstraintImplementation GetState_DefaultSameClearanceRule();

        /// <summary>
        /// The clearance rules and same-clearance rules are returned as two separate
        /// IClearanceMatrixInfrastructureImplementation pointers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IClearanceMatrixInfrastructureImplementation GetState_ClearanceRules();

        [return: MarshalAs(UnmanagedType.Interface)]
        IClearanceMatrixInfrastructureImplementation GetState_SameClearanceRules();

        void EnumerateRules_IClearanceMatrixConstraintImplementation([In][MarshalAs(UnmanagedType.Interface)] IMatrixRuleEnumProc argProc);

        /// <summary>
        /// Clear, IsEmpty and MatrixIsPresent occupy the last slots. Members added after them leave
        /// every existing slot number unchanged, while members inserted earlier would not.
        /// </summary>
        void Clear();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEmpty();

        [return: MarshalAs(UnmanagedType.I1)]
        bool MatrixIsPresent();
    }
}
