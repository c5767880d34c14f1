/*
 * Declares one COM-exposed interface whose only content is a long, ordered list of method
 * signatures: native and managed wrapper handles, copy and state-stack calls, primitive flags and
 * geometry, mask-expansion values, parameter import and export, and rule scope and checking calls.
 * Nothing here runs by itself. An implementing class supplies the bodies, and COM clients reach
 * them through a vtable laid out in declaration order. The same order therefore ties together
 * every caller and implementer on both sides. The System.Runtime.InteropServices attributes on
 * each member decide how arguments cross the boundary: one-byte booleans, BSTR strings, interface
 * pointers, and raw pointer-sized integers.
 */
using System;
using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.GeometricPrimitive;
using PCBDataModel.Interfaces.Primitive;
using PCBRuleSystem.Interfaces.Rule;
using RT_PCB;
using RT_ParameterList;

namespace Rule_SolderMaskExpansion_intf
{
    /// <summary>
    /// ComVisible(true) lets COM clients see this interface. The fixed Guid becomes its IID, so
    /// changing it makes QueryInterface for the old IID fail. InterfaceIsIUnknown gives a pure
    /// vtable with no IDispatch, and callers bind to each method by its slot position. The slots
    /// come only from the members declared in this body, not from the listed base interfaces.
    /// Adding, removing or reordering any member shifts every later slot and breaks binaries built
    /// against the current layout.
    /// </summary>
    [ComVisible(true)]
    [Guid("725c6874-3042-5336-8390-7f871ec96ce0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISolderMaskExpansionRuleImplementation : Rule_Abstract_intf.IRuleImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// Without PreserveSig, each method is a native HRESULT call whose C# return value travels
        /// as a trailing out parameter. A failing HRESULT surfaces in managed code as an exception,
        /// and a managed exception thrown by an implementer goes back to native callers as a
        /// failure HRESULT. A nint is a plain pointer-sized integer: 4 bytes in a 32-bit process, 8
        /// in a 64-bit one. The marshaler neither converts nor tracks the lifetime of whatever it
        /// refers to.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        /// <summary>
        /// The value passes through unchanged as a pointer-sized integer. The runtime does no
        /// reference counting or validation on it.
        /// </summary>
        void SetNativeWrapper(nint argValue);
        /// <summary>
        /// Returning object with UnmanagedType.Interface marshals it as an IUnknown pointer, not as
        /// a VARIANT.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        /// <summary>
        /// The object is passed as an IUnknown pointer, in direction only, so the callee cannot
        /// swap the caller's reference.
        /// </summary>
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)]object argValue);
        /// <summary>
        /// I1 marshals the flag as a single byte instead of the default COM boolean, so the native
        /// side must read exactly one byte.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)]bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        nint GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In]nint argValue);
        /// <summary>
        /// TCopyMode is passed by value. The returned interface is typed as the contained-object
        /// contract, not as this full interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
        /// <summary>
        /// argP crosses in direction only. Any changes the callee makes happen on the target object
        /// itself, not on the caller's reference.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)]ContainedObject_intf.IContainedObjectImplementation argP, TCopyMode argCopyMode);
        void PushSelfOnly();
        void PushState(TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four ref ints are marshaled as pointers to 32-bit integers and copied both ways. C#
        /// requires them to be assigned before the call, and the callee writes the rectangle
        /// corners back through them.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// This overload and the next each take their own vtable slot, in this order. When exported
        /// to a type library, COM renames overloads with a numeric suffix, so native callers see
        /// two different names.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)]IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid is a blittable 16-byte struct, so it crosses as a native GUID by value with
        /// no conversion.
        /// </summary>
        Guid GetGuid();
        void SetGuid([In]Guid argGuid);
        /// <summary>
        /// The setter widths (16, 8 and 16 bits) match the getters GetBitField1, GetState_BitField2
        /// and GetState_BitField3 declared further down. A wider value passed from C# would need an
        /// explicit narrowing cast.
        /// </summary>
        void SetBitField1(ushort argMask);
        void SetBitField2(byte argMask);
        void SetBitField3(ushort argMask);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        /// <summary>
        /// The two dangling-end getters come before their two setters, and each pair occupies
        /// consecutive slots in this order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        void SetProperty_DanglingEnd2([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        /// <summary>
        /// The layer kind map crosses as an interface pointer in both directions, with no copy of
        /// its contents.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)]IMechanicalLayerKindMap argValue);
        /// <summary>
        /// Getter widths here mirror the SetBitField widths above. The save index, the tag and the
        /// vIndex that follow use int, ushort and ushort respectively.
        /// </summary>
        ushort GetBitField1();
        byte GetState_BitField2();
        ushort GetState_BitField3();
        int GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        /// <summary>
        /// The local unique id is an unsigned 32-bit value, range 0 to 4294967295.
        /// </summary>
        uint GetState_LocalUniqueID();
        ushort GetState_vIndex();
        ushort GetState_vTag();
        void SetState_IndexForSave([In]int argValue);
        void SetState_vIndex([In]ushort argValue);
        void SetState_vTag([In]ushort argValue);
        void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        /// <summary>
        /// The Direct paste and solder mask accessors form a separate slot group from the
        /// non-Direct ones below, and the two groups are distinct methods. Expansions are ints and
        /// modes are TMaskExpansionMode values passed by value.
        /// </summary>
        TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([In]TMaskExpansionMode argValue);
        int GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([In]int argValue);
        TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([In]TMaskExpansionMode argValue);
        int GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([In]int argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// The six getters come first, then the six setters, in the same paste-then-solder order.
        /// </summary>
        int GetState_PasteMaskExpansion();
        int GetState_PasteMaskManualExpansion();
        TMaskExpansionMode GetState_PasteMaskExpansionMode();
        int GetState_SolderMaskExpansion();
        int GetState_SolderMaskManualExpansion();
        TMaskExpansionMode GetState_SolderMaskExpansionMode();
        /// <summary>
        /// These setters lack the [In] marker used on most setters here. For by-value ints and
        /// enums that changes nothing in marshaling.
        /// </summary>
        void SetState_PasteMaskExpansion(int argValue);
        void SetState_PasteMaskManualExpansion(int argValue);
        void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(int argValue);
        void SetState_SolderMaskManualExpansion(int argValue);
        void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);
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
        void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        /// <summary>
        /// BStr marshals the return as a BSTR allocated by the callee. The marshaler turns it into
        /// a managed string and frees the BSTR, and a null BSTR becomes null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        /// <summary>
        /// The managed string is converted to a temporary BSTR for the call. A null string crosses
        /// as a null BSTR.
        /// </summary>
        void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)]string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        /// <summary>
        /// The propagation delay is a double in both directions. Getter and setter are adjacent
        /// slots.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([In]double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        /// <summary>
        /// Pad owner accessors take and return the primitive contract as an interface pointer,
        /// which can be null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);
        TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)]bool argValue);
        /// <summary>
        /// TV7_LayerWrapper is passed and returned by value. Its layout must match the native
        /// definition exactly, or every later argument is misread.
        /// </summary>
        TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// The DRC error color is a raw 32-bit unsigned value. Its channel layout is not stated
        /// here.
        /// </summary>
        uint GetDRCErrorColor();
        TDRCState GetDRCState();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        /// <summary>
        /// The paste mask percent is a double. The manual percent below is a separate double with
        /// its own use-percent flag.
        /// </summary>
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([In]double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([In]double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)]bool argValue);
        /// <summary>
        /// Selection memory flags fit in one byte, which is 8 bits.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The connective node crosses as a raw pointer-sized integer, so its meaning and lifetime
        /// are outside the marshaler's control.
        /// </summary>
        nint GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(nint argValue);
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);
        /// <summary>
        /// The preview opacity is a 32-bit float, unlike the double values used elsewhere in this
        /// interface.
        /// </summary>
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation argValue);
        /// <summary>
        /// Like the connective node, this is a raw pointer-sized value with no marshaling.
        /// </summary>
        nint GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(nint argValue);
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// Timestamps are unsigned 32-bit values, and arithmetic on them wraps past 4294967295.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(uint argValue);
        uint GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(uint argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)]AbstractContainer_intf.IContainerImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)]IPCB_SharedUnion argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The VNext, VPrev and VTail getters come first, then the 3D data getter, which has no
        /// setter here, then the three setters. Slot order follows this exact sequence.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation argValue);
        /// <summary>
        /// The union index is a signed int, so a negative value crosses unchanged.
        /// </summary>
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(int argValue);
        uint GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(uint argValue);
        /// <summary>
        /// TKeepoutRestrictionsSet is passed by value in both directions.
        /// </summary>
        TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In]TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// The expression index is a plain int, with no range given in the signature.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)]bool argExpressionResult);
        /// <summary>
        /// The return flag and the out flag are both one-byte booleans. Because the parameter is
        /// out, the caller need not initialize it, and the callee must write it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)]out bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        /// <summary>
        /// The custom pad shape export and import both take the parameter list as an in interface
        /// pointer. Any effect is on that shared list object.
        /// </summary>
        void SwapLayerPairsForCustomMaskLayers();
        void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        void Init([In, MarshalAs(UnmanagedType.Interface)]IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The begin, end, cancel and check calls form a group of eight consecutive slots. The
        /// event data for EndModify and CheckEndModify is a raw pointer-sized integer, not a
        /// marshaled structure.
        /// </summary>
        void BeginModify([In, MarshalAs(UnmanagedType.I1)]bool argDoPushState);
        void EndModify([In]nint argEventData);
        void CancelModify([In, MarshalAs(UnmanagedType.I1)]bool argDoPopState);
        /// <summary>
        /// The two booleans are passed in this order as single bytes. Swapping them at a call site
        /// compiles, but it changes behavior.
        /// </summary>
        void EndCancelModify([In, MarshalAs(UnmanagedType.I1)]bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)]bool argDoPopState);
        void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)]bool argDoPushState);
        void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)]bool argDoPopState);
        void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)]bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)]bool argDoPopState);
        void CheckEndModify([In]nint argEventData);
        /// <summary>
        /// This is a separate slot from Replicate above, even though it takes the same argument. It
        /// returns the primitive contract instead of the contained-object one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);
        TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        /// <summary>
        /// The location crosses as a TCoordPointWrapper by value. Separate int accessors for x and
        /// y follow, named Getstate_x and Setstate_x as written.
        /// </summary>
        TCoordPointWrapper GetState_Location();
        int Getstate_x();
        int Getstate_y();
        void SetState_Location([In]TCoordPointWrapper argLocation);
        void Setstate_x(int argx);
        void Setstate_y(int argy);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        int ViolationCount();
        /// <summary>
        /// Each bounding rectangle variant uses the same four ref ints, in low X, low Y, high X,
        /// high Y order. Callers must keep that order.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// This variant adds a layer and a one-byte boolean result alongside the ref rectangle. The
        /// return flag and the written coordinates are separate outputs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        /// <summary>
        /// The graphical interface argument is an object marshaled as IUnknown. The three staged
        /// calls that follow (PreProcess, Execute, PostProcess) are separate slots, and this
        /// signature does not enforce any order among them.
        /// </summary>
        TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)]object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)]object argGraphicalInterface);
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
        /// <summary>
        /// Registration and cancellation for the spatial warehouse each take the board as an in
        /// interface pointer.
        /// </summary>
        void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// A ref interface parameter crosses as a pointer to an interface pointer. The callee may
        /// release the caller's collection and hand back a different instance, and the caller's
        /// variable then holds that returned instance.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)]ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The rectangle is passed by value alongside the in/out collection pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)]ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In]TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)]ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)]ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In]TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)]ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The location goes in by value, and the closest point comes back through the two ref
        /// ints. The bool result is a separate one-byte value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
        /// <summary>
        /// The anchor index comes back through a ref int. AnchorIndexToCoord below takes an index
        /// by value and returns a coordinate pair through refs.
        /// </summary>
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
        /// The parameter list is an in interface pointer. The bool result is a one-byte value
        /// returned separately from any change made to the list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        /// <summary>
        /// Coordinates are 32-bit ints and rotation angles are doubles. The argument order is fixed
        /// by these signatures.
        /// </summary>
        void FreeRotate(int argx, int argy);
        void MoveByXY(int argx, int argy);
        void FastMoveByXY(int argx, int argy);
        void MoveToXY(int argx, int argy);
        void SetState_RotateBy(double argRotationAngle);
        /// <summary>
        /// The axis is a plain int, and the mirror operation is a TMirrorOperation passed by value.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, TMirrorOperation argMirrorOperation);
        void SetState_Mirror(int argAxis, TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);
        /// <summary>
        /// Each descriptor string below returns a BSTR that the marshaler frees after converting it
        /// to a managed string.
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
        bool MaskIsDefinedOnLayer([In]TV7_LayerWrapper argLayer);
        void ResetIndex();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();
        /// <summary>
        /// Import and export come in unversioned, Version4, Version6 and Version7 pairs. Version3
        /// follows after RequiredParamterSpace, and its export alone returns a one-byte boolean.
        /// Each is its own slot.
        /// </summary>
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        /// <summary>
        /// The required space is returned as a signed int, and its unit is not stated in the
        /// signature.
        /// </summary>
        int RequiredParamterSpace();
        void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        /// <summary>
        /// This returns a primitive interface pointer, which may differ from or be null relative to
        /// this object. The bool argument crosses as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)]bool argAplyExtendData);
        void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();
        TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// The layer is passed by value, and the expansion comes back as a signed int.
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
        /// The container is shared by interface pointer. The two booleans are passed as single
        /// bytes in the order shown.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)]AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)]bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)]bool argTreatViasAsTracks);
        void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)]AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);
        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The calculated values that follow are returned as ints, as TNetTopology, and as
        /// TPlaneConnectStyle. Only the paste mask enabled value is a boolean.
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
        /// These two convert between an int expansion and a double percentage for a given layer.
        /// Any rounding in the int result is decided by the implementation, not by this signature.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);
        /// <summary>
        /// The single-letter parameter argB is the one-byte flag for each setter below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)]bool argB);
        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimUsed();
        void SetPrimUsed([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DRCError();
        void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag1();
        void SetMiscFlag1([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag2();
        void SetMiscFlag2([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag3();
        void SetMiscFlag3([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool EnableDraw();
        void SetEnableDraw([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Moveable();
        void SetMoveable([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUserRouted();
        void SetUserRouted([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TearDrop();
        void SetTearDrop([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting();
        void SetIsTenting([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Top();
        void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Bottom();
        void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Top();
        void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();
        void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)]bool argB);
        /// <summary>
        /// Fabrication and assembly test point flags have top and bottom variants, each as a getter
        /// followed by a setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Top();
        void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Bottom();
        void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();
        void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();
        void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsGroup();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsKeepout();
        void SetIsKeepout([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSmartUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowGlobalEdit();
        void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PolygonOutline();
        void SetPolygonOutline([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TempLocked();
        void SetTempLocked([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InBoard();
        void SetInBoard([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygon();
        void SetInPolygon([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InComponent();
        void SetInComponent([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InNet();
        void SetInNet([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InCoordinate();
        void SetInCoordinate([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InDimension();
        void SetInDimension([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygonUnshelving();
        void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsElectricalPrim();
        /// <summary>
        /// TAdvPCBFileFormatVersion is passed by value to ask whether the primitive can be saved in
        /// that format.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);
        uint GetHighLightColor();
        /// <summary>
        /// The logical net, component and polygon getters return group interfaces. The differential
        /// pair getter returns a primitive interface, and any of them can be null.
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
        /// Board origin coordinates are returned as two separate int calls.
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
        /// The eight arguments cross in this exact order: a one-byte flag, a 32-bit color, a float
        /// opacity, two ints, then three float scale factors. Any mismatch shifts every later value
        /// on the native side.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)]bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        /// <summary>
        /// The net list container is shared by interface pointer and is filled through that shared
        /// object.
        /// </summary>
        void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)]AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        /// <summary>
        /// The forbidden layers come back as an IPCB_LayerSet interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerSet GetForbiddenLayers();
        TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap return a one-byte result.
        /// TryReplaceLayerByLayer returns nothing and takes the board before the map, the reverse
        /// of the other two.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)]IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)]IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)]ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
        /// <summary>
        /// The geometric primitive is returned as an interface pointer from the PCBDataModel
        /// geometric primitive namespace.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPad);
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
        /// The procedure object is passed as an in interface pointer.
        /// </summary>
        void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope1Expression();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope2Expression();
        void SetProperty_Scope1Expression([In, MarshalAs(UnmanagedType.BStr)]string argValue);
        void SetProperty_Scope2Expression([In, MarshalAs(UnmanagedType.BStr)]string argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Rule GetProperty_RSRule();
        void SetProperty_RSRule([In, MarshalAs(UnmanagedType.Interface)]IPCBDM_Rule argValue);
        /// <summary>
        /// The temporary priority is an unsigned 16-bit value. Priority below also returns ushort,
        /// range 0 to 65535.
        /// </summary>
        ushort GetProperty_TmpPriority();
        void SetProperty_TmpPriority([In]ushort argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DRCEnabled();
        void SetProperty_DRCEnabled([In, MarshalAs(UnmanagedType.I1)]bool argValue);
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
        /// <summary>
        /// The passed count is a signed int.
        /// </summary>
        int GetProperty_PassedCount();
        void SetProperty_Comment([In, MarshalAs(UnmanagedType.BStr)]string argValue);
        void SetProperty_DefinedByLogicalDocument([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        void SetProperty_IsAdvanced([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        void SetProperty_LayerKind([In]TRuleLayerKind argValue);
        void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)]string argValue);
        void SetProperty_PassedCount([In]int argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Data();
        void SetState_Data([In, MarshalAs(UnmanagedType.BStr)]string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_RuleEnabled();
        void SetProperty_RuleEnabled([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetId();
        void SetProperty_CustomRuleSetId([In, MarshalAs(UnmanagedType.BStr)]string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetName_ImportExport();
        void SetProperty_CustomRuleSetName_ImportExport([In, MarshalAs(UnmanagedType.BStr)]string argValue);
        /// <summary>
        /// The source rule is passed as the abstract rule contract, not as this interface.
        /// </summary>
        void Initialize([In, MarshalAs(UnmanagedType.Interface)]Rule_Abstract_intf.IRuleImplementation argSourceRule);
        /// <summary>
        /// TScopeKind is passed by value to both validity checks.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindIsValid(TScopeKind argScopeKind);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindFrameIsValid(TScopeKind argScopeKind);
        TUnit GetDisplayUnit();
        ushort Priority();
        /// <summary>
        /// BeginChange passes TRuleSet by reference in both directions. EndChange marks its ref
        /// [In], which limits marshaling to the inbound direction, so callee changes are not copied
        /// back unless the type is blittable and passed pinned.
        /// </summary>
        void BeginChange(ref TRuleSet argSavedOnlineDRCSet);
        void EndChange([In]ref TRuleSet argSavedOnlineDRCSet);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWhatsThisHelpString();
        /// <summary>
        /// Each scope test takes primitives as in interface pointers and returns a one-byte result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope1Includes([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope2Includes([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SubscopeMatches([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckBinaryScope([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckUnaryScope([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP);
        int GetState_CollisionExpansion();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DataSummaryString();
        /// <summary>
        /// The descriptor and attribute strings take two primitives. The violation descriptor takes
        /// the generic violation contract instead.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorStringEx([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ScopeDescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AttributesDescriptorString([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ViolationDescriptorString([In, MarshalAs(UnmanagedType.Interface)]GenericViolation_intf.IViolationImplementation argV);
        /// <summary>
        /// Unlike its neighbors, this method takes the primitives as IPCB_Primitive, not as
        /// Datalib0_intf.IPrimitiveImplementation. The entry index is a plain int.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntryValue(int argi, [In, MarshalAs(UnmanagedType.Interface)]IPCB_Primitive argP1, [In, MarshalAs(UnmanagedType.Interface)]IPCB_Primitive argP2);
        /// <summary>
        /// This is a separate slot from Import_FromUser_Execute above. It adds a one-byte force
        /// flag after the object argument.
        /// </summary>
        TChangeScope Import_FromUser_Execute_IRuleImplementation([In, MarshalAs(UnmanagedType.Interface)]object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)]bool argForceDialog);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SameAs([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP);
        /// <summary>
        /// The result container is returned as an interface pointer and may be null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation ActualCheck([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP2);
        void ResetCache();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSearchKeywords();
        /// <summary>
        /// The net scope and rule kind enums are passed by value.
        /// </summary>
        TNetScope GetProperty_NetScope();
        void SetProperty_NetScope(TNetScope argValue);
        TRuleKind GetProperty_RuleKind();
        void SetProperty_RuleKind(TRuleKind argValue);
        /// <summary>
        /// The parameter list is filled through the shared interface pointer. The two primitives
        /// are passed in only.
        /// </summary>
        void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters, [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitiveIsAllowedByRule([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void ResetScope1Evaluator();
        void ResetScope2Evaluator();
        /// <summary>
        /// The post index is a plain int, and no range is stated.
        /// </summary>
        void UpdateScope1Evaluator(int argPostIndex);
        void UpdateScope2Evaluator(int argPostIndex);
        /// <summary>
        /// Grid entries 0, 5, 6 and 7 take no arguments. Entries 1 to 4 take the two primitives,
        /// and each entry is its own slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry0Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry1Value([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry2Value([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry3Value([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry4Value([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry5Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry6Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry7Value();
        /// <summary>
        /// The expansion getters come first, then the setters in the same order: expansion, bottom
        /// expansion, bottom tenting, top tenting, mask from hole, separate expansions. Expansions
        /// are ints and the rest are one-byte booleans.
        /// </summary>
        int GetState_Expansion();
        int GetState_ExpansionBottom();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTentingBottom();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTentingTop();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SolderMaskFromHole();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseSeparateExpansions();
        void SetState_Expansion([In]int argValue);
        void SetState_ExpansionBottom([In]int argValue);
        void SetState_IsTentingBottom([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        void SetState_IsTentingTop([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        void SetState_SolderMaskFromHole([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        void SetState_UseSeparateExpansions([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        /// <summary>
        /// This takes a primitive interface pointer and a layer by value, and returns the expansion
        /// as a signed int.
        /// </summary>
        int ExpansionByLayer([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPrimitive, TV7_LayerWrapper argLayer);
    }
}
