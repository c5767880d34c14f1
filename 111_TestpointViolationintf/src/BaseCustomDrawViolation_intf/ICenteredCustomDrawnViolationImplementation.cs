/*
 * Declares a COM-visible, IUnknown-based interface through which native and managed code call one
 * object that carries custom-drawn violation, violation, primitive, contained-object and
 * base-implementation members. The interface has no state or bodies of its own: every member is
 * implemented by a class elsewhere and reached through the interface pointer identified by the
 * GUID below. Native callers see a method table made from the members in this body, in the order
 * they are declared, so that order is part of the binary contract. Arguments and results cross as
 * marshaled types: Booleans marked I1 as single bytes, strings as BSTRs, object references as
 * interface pointers, and pointer-sized values as nint.
 */
using System;
using System.Runtime.InteropServices;

using GenericViolation_intf;
using RT_PCB;
using AbstractViolation_intf;
using Datalib0_intf;
using ContainedObject_intf;
using BaseImplementation_intf;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.GeometricPrimitive;
using AbstractContainer_intf;
using AdditionalPrimitive3DInformation_intf;
using RT_ParameterList;
using Coordinates_intf;
using HighlightManager_intf;
using BaseCustomDrawViolation_intf;

namespace BaseCustomDrawViolation_intf
{
    /// <summary>
    /// With InterfaceIsIUnknown, the method table starts after IUnknown's three slots and takes its
    /// slots only from the members written in this body, one per member, in declaration order.
    /// Listing the base interfaces gives managed code their type compatibility but adds no slots.
    /// Inserting, removing or reordering a member shifts every later slot and breaks callers built
    /// against the old layout. Changing the GUID makes QueryInterface from existing callers fail.
    /// Without PreserveSig, each method crosses as an HRESULT call with its return value as a
    /// trailing out parameter. Managed exceptions become failing HRESULTs, and failing HRESULTs
    /// become exceptions.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0a01cf41-d971-578e-a4d7-5876d35b12b7")]
    public interface ICenteredCustomDrawnViolationImplementation
        : IBaseCustomDrawnViolationImplementation, IViolationImplementation, IAbstractViolationImplementation, IPrimitiveImplementation, IContainedObjectImplementation, IBaseImplementation
    {
        /// <summary>
        /// nint is as wide as a pointer in the current process, so this value is four bytes in a
        /// 32-bit host and eight in a 64-bit one. Code on both sides must be built for the same
        /// bitness.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        /// <summary>
        /// The value goes in as a plain pointer-sized integer. The marshaler does no reference
        /// counting on it, so whatever it refers to is not kept alive by this call.
        /// </summary>
        void SetNativeWrapper(nint argValue);
        /// <summary>
        /// UnmanagedType.Interface on an Object result marshals it as an IUnknown pointer. A null
        /// native pointer comes back as null, and any non-null pointer is wrapped in a runtime
        /// callable wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Object GetOrCreateManagedWrapper();
        /// <summary>
        /// The argument goes out as an IUnknown pointer. A managed object with no COM identity gets
        /// a COM-callable wrapper for the call.
        /// </summary>
        void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] Object argValue);
        /// <summary>
        /// I1 makes the flag a single byte, where 0 is false and any nonzero byte reads as true.
        /// Without it the default Boolean marshaling for COM interfaces would use a two-byte
        /// VARIANT_BOOL and misread the native argument.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] Boolean argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The getter and setter below exchange the same pointer-sized integer. A value read in one
        /// process bitness cannot be carried into the other.
        /// </summary>
        nint GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] nint argValue);
        /// <summary>
        /// The TCopyMode argument is passed by value. The returned object arrives as an interface
        /// pointer, and a null result surfaces as null rather than as an exception.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
        /// <summary>
        /// [In] marks the target as input only. The reference itself is not copied back, though the
        /// callee may change the object it points to through its own methods.
        /// </summary>
        void CopyTo([In][MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, TCopyMode argCopyMode);
        void PushSelfOnly();
        void PushState(TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four coordinates are passed by reference as 32-bit integers owned by the caller. The
        /// callee writes through them, and the callee can also read whatever the caller stored in
        /// them first.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// The rectangle struct is returned by value across the interface, so its managed field
        /// layout must line up with the native one or the coordinates come back shifted.
        /// </summary>
        TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// These two InitAfterCreation overloads take two consecutive, separate slots, in this
        /// order. COM has no overloading, so only slot position tells them apart for native
        /// callers.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// Guid is a 16-byte struct passed by value in both directions. The getter and setter
        /// exchange the whole value, not a reference to stored data.
        /// </summary>
        Guid GetGuid();
        void SetGuid([In] Guid argGuid);
        /// <summary>
        /// The three mask setters take different widths: 16-bit, 8-bit and 16-bit. The matching
        /// getters further down return the same widths, and a mask that needs more bits than its
        /// width allows cannot be passed without a signature change.
        /// </summary>
        void SetBitField1(UInt16 argMask);
        void SetBitField2(Byte argMask);
        void SetBitField3(UInt16 argMask);
        /// <summary>
        /// The memory index is an unmarked 32-bit integer. Its valid range is decided by the
        /// implementation, not by this declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_InSelectionMemory(Int32 argMemoryIndex);
        /// <summary>
        /// The flag has no [In] marking, but a value-type argument is passed in only anyway, so it
        /// behaves like the [In]-marked setters around it.
        /// </summary>
        void SetProperty_InSelectionMemory(Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([In][MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_DanglingEnd1();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1([In][MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void SetProperty_DanglingEnd2([In][MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw([In][MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([In][MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_InBackground();
        void SetProperty_InBackground([In][MarshalAs(UnmanagedType.I1)] Boolean argValue);
        /// <summary>
        /// The layer-kind map travels as an interface pointer, so the getter and setter hand over a
        /// reference to one shared map rather than a copy of it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);
        /// <summary>
        /// Each of these three getters mirrors the width of its setter above: UInt16, Byte and
        /// UInt16. Widening one side only would break the pairing.
        /// </summary>
        UInt16 GetBitField1();
        Byte GetState_BitField2();
        UInt16 GetState_BitField3();
        Int32 GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_InDRCCheck();
        /// <summary>
        /// The identifier is an unsigned 32-bit value, so native code must treat it as unsigned
        /// when it compares or stores it.
        /// </summary>
        UInt32 GetState_LocalUniqueID();
        UInt16 GetState_vIndex();
        UInt16 GetState_vTag();
        void SetState_IndexForSave([In] Int32 argValue);
        void SetState_vIndex([In] UInt16 argValue);
        void SetState_vTag([In] UInt16 argValue);
        void SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] Boolean argValue);
        /// <summary>
        /// TMaskExpansionMode crosses as its underlying integer value. The enum's underlying type
        /// must therefore match the native type for both the Direct and non-Direct accessor pairs.
        /// </summary>
        TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
        Int32 GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([In] Int32 argValue);
        TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
        Int32 GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([In] Int32 argValue);
        /// <summary>
        /// The returned data-model primitive is the same interface type that one InitAfterCreation
        /// overload and Init take as an argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Primitive GetProperty_DMPrimitive();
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
        /// Each of these seven Enabled getters returns a one-byte Boolean. The setters that follow
        /// take their argument in the same one-byte form, in the same order of variants.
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
        void SetProperty_Enabled([In][MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void SetProperty_Enabled_Direct([In][MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void SetProperty_Enabled_vNet([In][MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void SetProperty_Enabled_vPolygon([In][MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void SetProperty_Enabled_vComponent([In][MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void SetProperty_Enabled_vCoordinate([In][MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void SetProperty_Enabled_vDimension([In][MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Get_DynamicDraw();
        void Set_DynamicDraw([In][MarshalAs(UnmanagedType.I1)] Boolean argValue);
        /// <summary>
        /// A BStr result is a BSTR allocated by the callee. The marshaler turns it into a String
        /// and frees the BSTR, so native implementations must allocate with SysAllocString-family
        /// functions. A null BSTR becomes null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_UniqueID();
        /// <summary>
        /// For an [In] BStr argument the marshaler allocates a BSTR from the String and frees it
        /// after the call. The callee must copy it if it needs the text afterwards.
        /// </summary>
        void SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] String argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Get_DrawAsPreview();
        void Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] Boolean argValue);
        /// <summary>
        /// The delay crosses as an eight-byte IEEE double.
        /// </summary>
        Double GetState_PropagationDelay();
        void SetState_PropagationDelay([In] Double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_IsEmbeddedComponentCavity();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// TObjectId is returned by value. If it is an enum, its underlying integer type sets how
        /// many bytes cross.
        /// </summary>
        TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        /// <summary>
        /// TV7_LayerWrapper crosses by value in both the getter and the setter, so the callee works
        /// on its own copy of the layer value.
        /// </summary>
        TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetIsModified();
        /// <summary>
        /// The color is returned as an unsigned 32-bit value. Its bit layout is defined by the
        /// implementation, not by this signature.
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
        void SetState_PasteMaskUsePercent([In][MarshalAs(UnmanagedType.I1)] Boolean argValue);
        Double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([In] Double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([In][MarshalAs(UnmanagedType.I1)] Boolean argValue);
        Double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([In] Double argValue);
        /// <summary>
        /// The modify-state getter and setter exchange one-byte Booleans, like the other flag pairs
        /// in this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        Byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(Byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// These accessors pass a pointer-sized integer, not an interface. The runtime does no
        /// AddRef or Release for it.
        /// </summary>
        nint GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(nint argValue);
        UInt32 GetOperState_PreviewColor();
        void SetOperState_PreviewColor(UInt32 argValue);
        /// <summary>
        /// Opacity crosses as a four-byte single-precision float, while angles elsewhere in this
        /// interface use eight-byte doubles.
        /// </summary>
        Single GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(Single argValue);
        /// <summary>
        /// Each of these group accessors passes an IGroupImplementation interface pointer. A null
        /// argument clears nothing on its own: the meaning of null is up to the implementation.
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
        /// <summary>
        /// This is another pointer-sized integer with no reference counting, so its width follows
        /// process bitness.
        /// </summary>
        nint GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(nint argValue);
        Int32 GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(Int32 argValue);
        /// <summary>
        /// The timestamps are unsigned 32-bit values. Comparisons done in signed arithmetic on the
        /// native side would read values above 2147483647 as negative.
        /// </summary>
        UInt32 GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(UInt32 argValue);
        UInt32 GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(UInt32 argValue);
        /// <summary>
        /// The violations container is exchanged by interface pointer, so the caller and the
        /// primitive share the same container object.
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
        /// The VNext, VPrev and VTail getters come before their setters in the slot order, with the
        /// 3D data getter placed between them. The slot layout follows that interleaving.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VNext();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VPrev();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VTail();
        [return: MarshalAs(UnmanagedType.Interface)]
        I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        void SetProperty_VPrev([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        void SetProperty_VTail([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
        Int32 GetOperState_UnionIndex();
        void SetOperState_UnionIndex(Int32 argValue);
        UInt32 GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(UInt32 argValue);
        /// <summary>
        /// TKeepoutRestrictionsSet crosses by value as one blittable value.
        /// </summary>
        TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Get_KeepoutEnabled();
        /// <summary>
        /// The index and the result cross as a 32-bit integer and a one-byte Boolean.
        /// </summary>
        void ExpressionResults_Set(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] Boolean argExpressionResult);
        /// <summary>
        /// The method reports two separate bytes. The returned Boolean is one, and the out Boolean
        /// is written through a pointer. Both use I1, so a native side writing a four-byte BOOL
        /// into the out slot would overrun it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ExpressionResults_Get(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out Boolean argExpressionResult);
        /// <summary>
        /// The result comes back as a one-byte Boolean in the HRESULT's out slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        void Export_ToParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        /// <summary>
        /// Init takes the same data-model primitive interface as the second InitAfterCreation
        /// overload, but it sits in its own, later slot.
        /// </summary>
        void Init([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);
        void BeginModify([In][MarshalAs(UnmanagedType.I1)] Boolean argDoPushState);
        /// <summary>
        /// The event data is an opaque pointer-sized integer. Nothing here ties it to a type, so
        /// both sides must agree on what it addresses.
        /// </summary>
        void EndModify([In] nint argEventData);
        void CancelModify([In][MarshalAs(UnmanagedType.I1)] Boolean argDoPopState);
        /// <summary>
        /// The two flags are positional one-byte values. Swapping the argument order at a call site
        /// compiles silently but swaps their meanings.
        /// </summary>
        void EndCancelModify([In][MarshalAs(UnmanagedType.I1)] Boolean argDoFinishModify, [In][MarshalAs(UnmanagedType.I1)] Boolean argDoPopState);
        void CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] Boolean argDoPushState);
        void CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] Boolean argDoPopState);
        /// <summary>
        /// This is the same two-flag shape as EndCancelModify, with its own first-parameter name.
        /// Here too, only position tells the flags apart.
        /// </summary>
        void CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] Boolean argIsFinishModify, [In][MarshalAs(UnmanagedType.I1)] Boolean argDoPopState);
        void CheckEndModify([In] nint argEventData);
        /// <summary>
        /// This method returns the replica typed as IPrimitiveImplementation. The Replicate near
        /// the top returns IContainedObjectImplementation, and each occupies its own slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);
        TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        /// <summary>
        /// The location struct is returned by value. The Getstate_x and Getstate_y accessors that
        /// follow exchange its parts as separate 32-bit integers.
        /// </summary>
        TCoordPointWrapper GetState_Location();
        Int32 Getstate_x();
        Int32 Getstate_y();
        void SetState_Location([In] TCoordPointWrapper argLocation);
        void Setstate_x(Int32 argx);
        void Setstate_y(Int32 argy);
        /// <summary>
        /// The hit point crosses as two 32-bit integers, with a one-byte Boolean result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_StrictHitTest(Int32 argHitX, Int32 argHitY);
        Int32 ViolationCount();
        /// <summary>
        /// Each bounding-rectangle variant uses the same four by-reference 32-bit outputs as
        /// GetState_BoundingRectangle. They differ only in which slot they occupy.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleForSelection(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleChildren(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleForPainting(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        /// <summary>
        /// This variant returns a one-byte Boolean as well as writing the four by-reference
        /// coordinates. The layer argument is passed first, by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_ObjectIDString();
        /// <summary>
        /// The graphical interface argument is an Object marshaled as IUnknown, and the
        /// TChangeScope result comes back by value in the out slot.
        /// </summary>
        TChangeScope Import_FromUser([In][MarshalAs(UnmanagedType.Interface)] Object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        TChangeScope Import_FromUser_Execute([In][MarshalAs(UnmanagedType.Interface)] Object argGraphicalInterface);
        void Import_FromUser_PostProcess();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsHidden();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsFreePrimitive();
        /// <summary>
        /// This method has no arguments and no result, so only an HRESULT crosses the boundary.
        /// </summary>
        void RepositionInSpatialTree();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean SetState_XSizeYSize();
        void SetState_LayersUsed();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsRedundent();
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        void On_RegisterWithSpatialWarehouse([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        /// <summary>
        /// The coordinates interface is passed by reference. The callee can replace the caller's
        /// reference with a different object or null, and the marshaler handles the AddRef and
        /// Release on the swap.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The rectangle is an [In] by-value struct, while the coordinates collection stays by
        /// reference as in FillCoordinateCollection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The probe location goes in by value, and the two hotspot coordinates come back through
        /// by-reference 32-bit integers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ClosestHotSpot(Int32 argLocX, Int32 argLocY, ref Int32 argHotSpotX, ref Int32 argHotSpotY);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ClosestAnchor_Coord(Int32 argLocX, Int32 argLocY, ref Int32 argAnchorX, ref Int32 argAnchorY);
        /// <summary>
        /// Only the anchor index is by reference here. The closest-anchor variant above returns
        /// coordinates instead.
        /// </summary>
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
        /// <summary>
        /// The parameter list goes in as an interface pointer, and success comes back as a one-byte
        /// Boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void FreeRotate(Int32 argx, Int32 argy);
        void MoveByXY(Int32 argx, Int32 argy);
        void FastMoveByXY(Int32 argx, Int32 argy);
        void MoveToXY(Int32 argx, Int32 argy);
        /// <summary>
        /// The rotation angle crosses as an eight-byte double.
        /// </summary>
        void SetState_RotateBy(Double argRotationAngle);
        /// <summary>
        /// The axis is a 32-bit integer and the mirror operation is passed by value.
        /// SetState_Mirror below has the same two-argument shape in its own slot.
        /// </summary>
        void SetState_SwapToOtherSide(Int32 argAxis, TMirrorOperation argMirrorOperation);
        void SetState_Mirror(Int32 argAxis, TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        /// <summary>
        /// The pivot point comes first as two 32-bit integers, followed by the double angle.
        /// </summary>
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
        /// The import and export pairs for Version4, Version6 and Version7 each take the same
        /// parameter-list interface. Version3 appears later, and its export returns a one-byte
        /// Boolean where the others return nothing.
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
        /// The space requirement is returned as a signed 32-bit integer.
        /// </summary>
        Int32 RequiredParamterSpace();
        void Import_FromParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Export_ToParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        /// <summary>
        /// The argAplyExtendData flag crosses as one byte, and the returned primitive comes back as
        /// an interface pointer that may be null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] Boolean argAplyExtendData);
        void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsRoom();
        TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_LockedUseOwner();
        /// <summary>
        /// The layer goes in by value, and the expansion comes back as a signed 32-bit integer.
        /// </summary>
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
        /// The container interface comes first, then two one-byte Boolean flags whose order must
        /// match the native signature.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argTouchingPrims, [In][MarshalAs(UnmanagedType.I1)] Boolean argIsLastState, [In][MarshalAs(UnmanagedType.I1)] Boolean argTreatViasAsTracks);
        /// <summary>
        /// The container is passed as an input interface pointer, and the layer is passed by value
        /// after it.
        /// </summary>
        void GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);
        void SetState_Board([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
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
        /// The conversion pair runs in opposite directions. The first takes a double percentage and
        /// returns a 32-bit expansion, and the second takes a 32-bit expansion and returns a
        /// double.
        /// </summary>
        Int32 GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, Double argMaskPercentage);
        Double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, Int32 argMaskExpansion);
        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField have the same one-byte Boolean signature.
        /// Each has its own slot, and callers must invoke the one they mean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_Selected();
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] Boolean argB);
        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean DisplayOnHiddenLayers();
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
        /// The required file format version crosses by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);
        /// <summary>
        /// The highlight color is an unsigned 32-bit value, like the other color getters here.
        /// </summary>
        UInt32 GetHighLightColor();
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalNet();
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalComponent();
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalPolygon();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetLogicalDifferentialPair();
        /// <summary>
        /// The board origin crosses as two separate 32-bit getters, not as one point struct.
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
        /// Eight arguments cross in this exact order: a one-byte flag, an unsigned 32-bit color, a
        /// float opacity, two 32-bit integers and three floats. A mismatch in count or width on the
        /// native side corrupts every argument after it.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] Boolean argEnable, UInt32 argColor, Single argOpacity, Int32 argZ, Int32 argHeight, Single argSX, Single argSY, Single argSZ);
        void GatherConnectedNets([In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean HasOwnPropertiesDialog();
        /// <summary>
        /// The forbidden layers come back as an IPCB_LayerSet interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerSet GetForbiddenLayers();
        TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// The two layer-replacement methods that return one-byte Booleans take the map first and
        /// the board last. TryReplaceLayerByLayer reverses that order and returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean TryReplaceLayerByKind([In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean TryReplaceLayerByKindMap([In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad);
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
        /// <summary>
        /// The procedure argument is an IProcPrimitive interface pointer that the callee receives
        /// as input only.
        /// </summary>
        void ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetRule();
        void SetRule([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRule);
        /// <summary>
        /// The rule kind is returned by value.
        /// </summary>
        TRuleKind GetRuleKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_Name();
        void SetProperty_Name([In][MarshalAs(UnmanagedType.BStr)] String argValue);
        void DoCrossProbe();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsCustomDrawViolation();
        /// <summary>
        /// The highlight manager and the masking flag cross as an interface pointer and a one-byte
        /// Boolean.
        /// </summary>
        void Highlight_IAbstractViolationImplementation([In][MarshalAs(UnmanagedType.Interface)] IGroupHighlightManagerImplementation argHighlightManager, [In][MarshalAs(UnmanagedType.I1)] Boolean argMasking);
        void MakeViolationLayerCurrent();
        /// <summary>
        /// The rule set is passed by reference with [In], so the callee receives its address. The
        /// marshaler does not copy changes back for a non-blittable layout.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsForAnyRuleKindInSet([In] ref TRuleSet argRuleKindSet);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsForRuleKind(TRuleKind argRuleKind);
        /// <summary>
        /// The parameter name argRelatedPRimitive is kept as declared. The name has no effect on
        /// the slot or on marshaling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOriginalPrimitive([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRelatedPRimitive);
        void ClearAndRemoveLinkFromRelatedPrimitive([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        void UnlinkPrimitive([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        void LinkToPrimitive([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        void FillHighlightParameters([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        /// <summary>
        /// Three interface pointers cross in order: rule, first primitive, second primitive. A
        /// swapped call site still compiles.
        /// </summary>
        void InitAfterCreation_IViolationImplementation([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRule, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetPrimitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetPrimitive2();
        void SetPrimitive1([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim);
        void SetPrimitive2([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim);
        /// <summary>
        /// The custom rectangle is exchanged by value through GetCustomRect and SetCustomRect.
        /// Those two are separated in the slot order by GetInvolvedPrims.
        /// </summary>
        TCoordRectWrapper GetCustomRect();
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainerImplementation GetInvolvedPrims();
        void SetCustomRect([In] TCoordRectWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetIsWaiveable();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetIsWaived();
        UInt32 GetViolationColor();
        /// <summary>
        /// The waiver info travels as an interface pointer in both the getter and the setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_WaivedViolationInfo GetWaivedInfo();
        void SetWaivedInfo([In][MarshalAs(UnmanagedType.Interface)] IPCB_WaivedViolationInfo argInfo);
        /// <summary>
        /// Unlike the other string members, the description setter comes before its getter in slot
        /// order.
        /// </summary>
        void SetState_Description([In][MarshalAs(UnmanagedType.BStr)] String argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Description();
        /// <summary>
        /// The two sub-polygon indexes are signed 32-bit integers, with both getters listed before
        /// both setters.
        /// </summary>
        Int32 GetSubPolyIndex1();
        Int32 GetSubPolyIndex2();
        void SetSubPolyIndex1(Int32 argValue);
        void SetSubPolyIndex2(Int32 argValue);
        void Init_IViolationImplementation();
        void UpdateDisplayForAssociatedPrimitives();
        /// <summary>
        /// Both primitives are passed as input interface pointers in a fixed order.
        /// </summary>
        void UpdateDisplayForAssociatedPrimitivesWithParams([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive1, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive2);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsViolationUnary();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_SpecificDetailsString();
        void DoHighlight();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetPrimitiveDescription([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetPrimitiveKindDescription([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        void RemovePrimitiveFromViolation([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetState_Primitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetState_Primitive2();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsValid();
        /// <summary>
        /// The fully qualified type name pins this parameter to
        /// GenericViolation_intf.IViolationImplementation, whatever similarly named types the other
        /// imported namespaces declare.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsTheSameViolation([In][MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);
        void ReplacePrimitive1([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        void ReplacePrimitive2([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        void AddInvolvedPrimitive([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsDirectlyConnectedPrimitive([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// The bounding rectangle is exchanged by value, like the custom rectangle above.
        /// </summary>
        TCoordRectWrapper GetBoundingRect();
        void SetBoundingRect([In] TCoordRectWrapper argValue);
        /// <summary>
        /// The radius crosses as a signed 32-bit integer and the location as a by-value point
        /// struct. These are the last four slots in the table.
        /// </summary>
        Int32 GetProperty_CircleRadius();
        TCoordPointWrapper GetProperty_Location();
        void SetProperty_CircleRadius([In] Int32 argValue);
        void SetProperty_Location([In] TCoordPointWrapper argValue);
    }
}
