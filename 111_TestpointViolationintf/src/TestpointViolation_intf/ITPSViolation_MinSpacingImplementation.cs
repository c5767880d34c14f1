/*
 * Declares a COM-visible interface through which managed and native code call one object by way of
 * a single IUnknown-based vtable, identified by the IID below. Each call reaches the object by
 * slot position, in the order the members are declared, so the sequence of declarations is part of
 * the binary contract with native callers. .NET COM interop does not place inherited members in a
 * derived IUnknown vtable, so every slot a caller reaches through this interface has to be
 * declared in its own body. Values cross by explicit marshaling rules: one-byte booleans, BSTR
 * strings, interface pointers wrapped in runtime callable wrappers, unmarshaled pointer-sized
 * integers, by-value structs and enums, and ref variables the callee can write into.
 */
using System;
using System.Runtime.InteropServices;

// This file wraps the following Net Interfaces:

//     TestpointViolation_intf.ITPSViolation_MinSpacingImplementation

namespace TestpointViolation_intf
{
    /// <summary>
    /// QueryInterface matches on this IID, so changing it, or reusing it for a different member
    /// list, leaves existing callers either unable to find the interface or calling the wrong
    /// slots. InterfaceIsIUnknown means the vtable holds the three IUnknown entries and then these
    /// members, with no IDispatch part, so late-bound callers cannot reach the members by name.
    /// </summary>
    [Guid("3BA604AF-4007-5248-BE8D-D7AF3C22C2A0")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITPSViolation_MinSpacingImplementation : TestpointViolation_intf.ITestpointDualObjViolationImplementation,
        TestpointViolation_intf.ITestpointViolation_BaseImplementation,
        BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation,
        BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation,
        GenericViolation_intf.IViolationImplementation,
        AbstractViolation_intf.IAbstractViolationImplementation,
        Datalib0_intf.IPrimitiveImplementation,
        ContainedObject_intf.IContainedObjectImplementation,
        BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// Slot order starts here: the first declared member is the first vtable entry after
        /// IUnknown, and each later member takes the next slot. Inserting, removing or reordering
        /// any member shifts every slot after it and breaks native code built against the old
        /// layout. nint is pointer sized, 4 bytes in a 32-bit process and 8 in a 64-bit one, and
        /// its bits pass through without marshaling.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        /// <summary>
        /// The marshaler copies these pointer-sized bits unchanged and adds no reference count or
        /// other bookkeeping, so this call does nothing to manage the lifetime of whatever the
        /// value refers to.
        /// </summary>
        void SetNativeWrapper(nint argValue);
        /// <summary>
        /// The nullable object return lets the callee hand back a null interface pointer, which
        /// arrives as null. A non-null pointer is wrapped in a runtime callable wrapper before
        /// managed code sees it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object? GetOrCreateManagedWrapper();
        /// <summary>
        /// [In] passes the reference into the callee without copying anything back, and a null
        /// argValue goes across as a null interface pointer.
        /// </summary>
        void SetManagedWrapper(
            [MarshalAs(UnmanagedType.Interface), In] object? argValue);
        /// <summary>
        /// I1 marshals the flag as a single byte. Without it, the default for COM interface methods
        /// would send a two-byte VARIANT_BOOL, and a callee expecting one byte would read the wrong
        /// value. Every bool in this interface, whether parameter or return value, carries the same
        /// I1 marshaling.
        /// </summary>
        void DoDispose(
            [MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// The returned pointer is wrapped in a runtime callable wrapper typed as
        /// IContainedObjectImplementation. A null pointer comes back as null despite the
        /// non-nullable return type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The interface gives this pointer-sized value no structure, so managed code can only hold
        /// it and pass it back through the setter below.
        /// </summary>
        nint GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode(
            [In] nint argValue);
        /// <summary>
        /// TCopyMode crosses as its underlying integer, so the managed and native definitions of
        /// the enum must keep the same numeric values, or each side will read a different mode from
        /// the same call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(
            RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// [In] governs only the reference to argP: the callee cannot swap in a different object
        /// for the caller. Any changes the callee makes through the pointer act on the same COM
        /// object that the caller holds.
        /// </summary>
        void CopyTo(
            [MarshalAs(UnmanagedType.Interface), In] ContainedObject_intf.IContainedObjectImplementation argP,
            RT_PCB.TCopyMode argCopyMode);
        void PushSelfOnly();
        void PushState(
            RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four ref ints travel as pointers to the caller's own variables, and the callee's
        /// writes land in them directly. C# requires them to be definitely assigned before the call
        /// even when only the output matters, so a caller typically starts all four at 0 and reads
        /// the rectangle from them afterwards.
        /// </summary>
        void GetState_BoundingRectangle(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY);
        /// <summary>
        /// This form returns the rectangle as a struct by value rather than through four ref ints.
        /// The managed struct layout must match the native one field for field, or the values shift
        /// between fields.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// COM has no overloading. These two InitAfterCreation declarations occupy two consecutive
        /// slots, and the C# compiler chooses between them by argument list, so swapping their
        /// order would change which native entry each call reaches.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation(
            [MarshalAs(UnmanagedType.Interface), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid crosses as a blittable 16-byte struct in both directions, so no conversion
        /// happens on either side.
        /// </summary>
        Guid GetGuid();
        void SetGuid(
            [In] Guid argGuid);
        /// <summary>
        /// The three mask setters differ in width: 16, 8 and 16 bits. For example, 0x1FF fits the
        /// UInt16 forms, but passing it to SetBitField2 needs an explicit cast to byte, which drops
        /// bit 8 and leaves 0xFF.
        /// </summary>
        void SetBitField1(
            UInt16 argMask);
        void SetBitField2(
            byte argMask);
        void SetBitField3(
            UInt16 argMask);
        /// <summary>
        /// Nothing in the signature restricts argMemoryIndex beyond its 32-bit signed range. Any
        /// bound on the index comes from the implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(
            int argMemoryIndex);
        void SetProperty_InSelectionMemory(
            int argMemoryIndex,
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute(
            [MarshalAs(UnmanagedType.I1), In] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1(
            [MarshalAs(UnmanagedType.I1), In] bool argValue);
        void SetProperty_DanglingEnd2(
            [MarshalAs(UnmanagedType.I1), In] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw(
            [MarshalAs(UnmanagedType.I1), In] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw(
            [MarshalAs(UnmanagedType.I1), In] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground(
            [MarshalAs(UnmanagedType.I1), In] bool argValue);
        /// <summary>
        /// The getter and setter exchange an interface pointer. The setter's [In] means the callee
        /// receives the caller's object and passes no replacement back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap(
            [MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argValue);
        /// <summary>
        /// The getters here return unsigned types, so results above the signed range read correctly
        /// as returned but wrap when cast down. For example, a ushort of 40000 cast to short
        /// becomes -25536.
        /// </summary>
        UInt16 GetBitField1();
        byte GetState_BitField2();
        UInt16 GetState_BitField3();
        int GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        UInt32 GetState_LocalUniqueID();
        ushort GetState_vIndex();
        ushort GetState_vTag();
        void SetState_IndexForSave(
            [In] int argValue);
        void SetState_vIndex(
            [In] ushort argValue);
        void SetState_vTag(
            [In] ushort argValue);
        void SetState_InDRCCheck(
            [MarshalAs(UnmanagedType.I1), In] bool argValue);
        /// <summary>
        /// TMaskExpansionMode crosses as its underlying integer in both the getter and the setter,
        /// so both sides must agree on its numeric values.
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
        /// <summary>
        /// The expansion getters return plain 32-bit ints and the mode getters return the enum,
        /// with each value reached through its own slot. Nothing in the interface ties an expansion
        /// value to its mode.
        /// </summary>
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
        /// <summary>
        /// Each enabled flag has its own getter slot and setter slot, all marshaled as one byte.
        /// The interface states no relation between the plain, Direct and suffixed variants.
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
        void SetProperty_Enabled(
            [MarshalAs(UnmanagedType.I1), In] bool argValue);
        void SetProperty_Enabled_Direct(
            [MarshalAs(UnmanagedType.I1), In] bool argValue);
        void SetProperty_Enabled_vNet(
            [MarshalAs(UnmanagedType.I1), In] bool argValue);
        void SetProperty_Enabled_vPolygon(
            [MarshalAs(UnmanagedType.I1), In] bool argValue);
        void SetProperty_Enabled_vComponent(
            [MarshalAs(UnmanagedType.I1), In] bool argValue);
        void SetProperty_Enabled_vCoordinate(
            [MarshalAs(UnmanagedType.I1), In] bool argValue);
        void SetProperty_Enabled_vDimension(
            [MarshalAs(UnmanagedType.I1), In] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw(
            [MarshalAs(UnmanagedType.I1), In] bool argValue);
        /// <summary>
        /// The callee returns a BSTR, which the marshaler copies into a managed string and then
        /// frees, so the callee must allocate it with the BSTR allocator. A null BSTR comes back as
        /// null even though the return type is non-nullable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        /// <summary>
        /// The managed string is copied into a fresh BSTR for the duration of the call and freed
        /// afterwards, so a callee that keeps the text must copy it.
        /// </summary>
        void SetProperty_UniqueID(
            [MarshalAs(UnmanagedType.BStr), In] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview(
            [MarshalAs(UnmanagedType.I1), In] bool argValue);
        /// <summary>
        /// The value crosses as an 8-byte IEEE double in both directions, with no unit conversion
        /// applied by the marshaler.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay(
            [In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// TObjectId is an enum returned as its underlying integer, so the managed and native
        /// definitions must keep matching values.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer wrapper is a struct passed by value in both directions, so its managed layout
        /// must match the native one.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(
            RT_PCB.TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// The color comes back as an unsigned 32-bit value. The interface defines no channel
        /// layout, so callers must not assume one.
        /// </summary>
        UInt32 GetDRCErrorColor();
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
            [MarshalAs(UnmanagedType.I1), In] bool argValue);
        /// <summary>
        /// The percentages cross as doubles, and the interface does not restrict them to any range.
        /// </summary>
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent(
            [In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent(
            [MarshalAs(UnmanagedType.I1), In] bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent(
            [In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(
            byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// Like the other nint members, this value passes through unmarshaled and
        /// unreference-counted.
        /// </summary>
        nint GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(
            nint argValue);
        UInt32 GetOperState_PreviewColor();
        void SetOperState_PreviewColor(
            UInt32 argValue);
        /// <summary>
        /// The opacity crosses as a 4-byte float, while the preview color beside it crosses as an
        /// unsigned 32-bit value.
        /// </summary>
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(
            float argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
        nint GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(
            nint argValue);
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(
            int argValue);
        /// <summary>
        /// Timestamps are unsigned 32-bit values, so comparisons must stay unsigned. For example,
        /// 4,000,000,000 cast to int becomes -294,967,296, which would sort before much smaller
        /// timestamps.
        /// </summary>
        UInt32 GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(
            UInt32 argValue);
        UInt32 GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(
            UInt32 argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations(
            [MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion(
            [MarshalAs(UnmanagedType.Interface), In] RT_PCB.IPCB_SharedUnion argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// GetProperty_3DData sits between the three getters and their setters. Slot positions
        /// follow declaration order, not the getter and setter grouping, so moving it shifts the
        /// setter slots.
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
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VPrev(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VTail(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(
            int argValue);
        UInt32 GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(
            UInt32 argValue);
        /// <summary>
        /// The restrictions set is a struct passed by value. [In] on a by-value parameter matches
        /// the default direction and adds no copy-back.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions(
            [In] RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// The index is a plain int and the result crosses as one byte.
        /// </summary>
        void ExpressionResults_Set(
            int argExpressionIndex,
            [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        /// <summary>
        /// Two separate bytes come back: the I1 return value and argExpressionResult, which the
        /// marshaler copies out after the call. C# treats the out variable as assigned whatever the
        /// return value is, and the interface does not tie the two together.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(
            int argExpressionIndex,
            [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        void Export_ToParameters_CustomPadShape(
            [MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape(
            [MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        void Init(
            [MarshalAs(UnmanagedType.Interface), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        void BeginModify(
            [MarshalAs(UnmanagedType.I1), In] bool argDoPushState);
        /// <summary>
        /// argEventData is a raw IntPtr. The marshaler passes the address unchanged and neither
        /// reads nor frees what it points to, so the memory must stay valid for the whole call.
        /// </summary>
        void EndModify(
            [In] IntPtr argEventData);
        void CancelModify(
            [MarshalAs(UnmanagedType.I1), In] bool argDoPopState);
        /// <summary>
        /// Both parameters are bool, so swapping argDoFinishModify and argDoPopState at a call site
        /// still compiles. Named arguments keep the order clear.
        /// </summary>
        void EndCancelModify(
            [MarshalAs(UnmanagedType.I1), In] bool argDoFinishModify,
            [MarshalAs(UnmanagedType.I1), In] bool argDoPopState);
        void CheckBeginModify(
            [MarshalAs(UnmanagedType.I1), In] bool argDoPushState);
        void CheckCancelModify(
            [MarshalAs(UnmanagedType.I1), In] bool argDoPopState);
        /// <summary>
        /// This has the same two-bool hazard as EndCancelModify: argIsFinishModify comes first and
        /// argDoPopState second, and a swapped call compiles without error.
        /// </summary>
        void CheckEndOrCancelModify(
            [MarshalAs(UnmanagedType.I1), In] bool argIsFinishModify,
            [MarshalAs(UnmanagedType.I1), In] bool argDoPopState);
        void CheckEndModify(
            [In] IntPtr argEventData);
        /// <summary>
        /// C# cannot declare a second Replicate with the same parameter list, because members
        /// cannot differ by return type alone. The suffixed name gives this slot its own identifier
        /// while keeping the TCopyMode argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(
            RT_PCB.TCopyMode argCopyMode);
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        RT_PCB.TCoordPointWrapper GetState_Location();
        /// <summary>
        /// int and Int32 are the same type, so the x and y getters and setters marshal identically
        /// despite the different spelling.
        /// </summary>
        int Getstate_x();
        Int32 Getstate_y();
        void SetState_Location(
            [In] RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(
            int argx);
        void Setstate_y(
            int argy);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(
            int argHitX,
            int argHitY);
        /// <summary>
        /// The count is returned as a signed 32-bit int.
        /// </summary>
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
        /// Unlike the other rectangle queries, this one also returns a byte flag. The interface
        /// does not say whether the four ref values are written when the flag is false, so callers
        /// should initialize them first.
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
        /// <summary>
        /// argGraphicalInterface crosses as an interface pointer. The result is a TChangeScope enum
        /// value, which must keep the same numbering on both sides.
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
        void On_RegisterWithSpatialWarehouse(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The collection is passed by reference, so the callee may replace the caller's variable
        /// with a different interface pointer, or with null. The variable reflects that replacement
        /// after the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection(
            [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The rectangle is passed by value, so the callee works on its own copy and cannot change
        /// the caller's struct.
        /// </summary>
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
        /// The location goes in by value and the result comes back through the two ref ints,
        /// separately from the byte return. Because the ref variables need values before the call,
        /// a caller can seed them, for example with argLocX and argLocY.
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
        /// <summary>
        /// The anchor index comes back through a ref int, the same type that AnchorIndexToCoord
        /// takes by value, so one result can feed the other directly.
        /// </summary>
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
            [MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement(
            [MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// The movement and rotation members take coordinates as 32-bit signed ints and angles as
        /// doubles. SetState_RotateAroundXY takes x, then y, then the angle.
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
        /// The axis is a plain int and the mirror operation an enum, so the two cannot be swapped
        /// at a call site without a compile error.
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
        /// The versioned import and export pairs each take their own slot. The Version3 pair is
        /// declared after Version7 and RequiredParamterSpace, because slots follow declaration
        /// order, not version number.
        /// </summary>
        void Import_FromParameters(
            [MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters(
            [MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version4(
            [MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4(
            [MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version6(
            [MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6(
            [MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version7(
            [MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7(
            [MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        int RequiredParamterSpace();
        void Import_FromParameters_Version3(
            [MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Only this export returns a byte flag. The other export versions return nothing, so
        /// callers cannot handle every version the same way.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3(
            [MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// The flag crosses as one byte, and the result comes back as an interface pointer that may
        /// be null.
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
        /// <summary>
        /// The layer is passed by value as its wrapper struct. The int result and the flag from
        /// HasMaskExpansion come from separate slots.
        /// </summary>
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
        /// <summary>
        /// The container is passed [In], so the callee cannot replace it, but anything it does
        /// through the pointer affects the caller's object. The two trailing bools can be swapped
        /// without a compile error.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs(
            [MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argTouchingPrims,
            [MarshalAs(UnmanagedType.I1), In] bool argIsLastState,
            [MarshalAs(UnmanagedType.I1), In] bool argTreatViasAsTracks);
        void GetTouchedPadVia(
            [MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck,
            RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_Board(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// Each calculated value comes from its own slot. Results are ints, one byte flag, and the
        /// TNetTopology and TPlaneConnectStyle enums.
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
        /// This conversion and the next go in opposite directions between a double percentage and
        /// an int expansion. Because the int side cannot hold every double, a round trip need not
        /// return the starting percentage.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(
            RT_PCB.TV7_LayerWrapper argLayer,
            double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(
            RT_PCB.TV7_LayerWrapper argLayer,
            int argMaskExpansion);
        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField are separate slots taking the same one-byte
        /// flag. The interface does not say how their effects differ.
        /// </summary>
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
        /// <summary>
        /// The plain, _Top and _Bottom tenting flags each have their own getter and setter slots.
        /// Nothing in the interface links one to the others.
        /// </summary>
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
        /// <summary>
        /// The testpoint flags come in fabrication and assembly pairs for each side. Each is a
        /// separate one-byte slot, so setting one side does not by itself touch the other.
        /// </summary>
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
        /// <summary>
        /// The required version is an enum passed as its underlying integer, so the managed and
        /// native definitions must keep the same numbering.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(
            RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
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
        /// As with x and y, int and Int32 name one type, so the two origin getters marshal
        /// identically.
        /// </summary>
        int GetBoardOriginX();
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
        /// This setter takes eight positional values in a fixed sequence: a byte flag, a uint
        /// color, a float, two ints, then three floats. A swapped float or int argument still
        /// compiles, so named arguments keep the slots straight.
        /// </summary>
        void SetState_Preview(
            [MarshalAs(UnmanagedType.I1)] bool argEnable,
            UInt32 argColor,
            float argOpacity,
            int argZ,
            int argHeight,
            float argSX,
            float argSY,
            float argSZ);
        /// <summary>
        /// The net list container goes in as an [In] interface pointer. Whatever the callee adds
        /// reaches the caller through that same object.
        /// </summary>
        void GatherConnectedNets(
            [MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        /// <summary>
        /// The comparison target crosses as an interface pointer, so it can be any object exposing
        /// IPrimitiveImplementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// Both TryReplaceLayerByKind forms return a byte flag. The first also takes a
        /// TMechanicalLayerKind between the map and the board.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind(
            [MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argLayerMap,
            RT_PCB.TMechanicalLayerKind argKind,
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap(
            [MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argLayerMap,
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// Unlike the two methods above, this one returns nothing and takes the board before the
        /// map. The map type also differs, so a call copied from them fails to compile until its
        /// arguments are changed.
        /// </summary>
        void TryReplaceLayerByLayer(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard,
            [MarshalAs(UnmanagedType.Interface), In] RT_PCB.ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(
            RT_PCB.TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(
            RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPad);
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
        /// The processing object goes in as an [In] interface pointer, and nothing is returned
        /// through this slot.
        /// </summary>
        void ExpandPrimitive(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// The rule is exchanged as a general IPrimitiveImplementation pointer, while GetRuleKind
        /// returns a separate TRuleKind enum value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetRule();
        void SetRule(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argRule);
        RT_PCB.TRuleKind GetRuleKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();
        void SetProperty_Name(
            [MarshalAs(UnmanagedType.BStr), In] string argValue);
        void DoCrossProbe();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsCustomDrawViolation();
        /// <summary>
        /// This slot is distinct from HighLight and DoHighlight, which take no arguments. It
        /// receives a highlight manager pointer and a one-byte masking flag.
        /// </summary>
        void Highlight_IAbstractViolationImplementation(
            [MarshalAs(UnmanagedType.Interface), In] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager,
            [MarshalAs(UnmanagedType.I1), In] bool argMasking);
        void MakeViolationLayerCurrent();
        /// <summary>
        /// The rule set travels by reference, so the callee receives a pointer rather than a copy,
        /// and [In] marks it as input only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForAnyRuleKindInSet(
            [In] ref RT_PCB.TRuleSet argRuleKindSet);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForRuleKind(
            RT_PCB.TRuleKind argRuleKind);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
        void ClearAndRemoveLinkFromRelatedPrimitive(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void UnlinkPrimitive(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void LinkToPrimitive(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void FillHighlightParameters(
            [MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// All three parameters share one interface type, so the compiler cannot catch a call that
        /// swaps the rule and the two primitives.
        /// </summary>
        void InitAfterCreation_IViolationImplementation(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argRule,
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1,
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
        /// <summary>
        /// Each of the two primitive slots has its own getter and setter. GetState_Primitive1 and
        /// GetState_Primitive2 further down are separate slots again, and the interface does not
        /// relate them to these.
        /// </summary>
        void SetPrimitive1(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrim);
        void SetPrimitive2(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrim);
        /// <summary>
        /// The custom rectangle crosses by value in both directions, so the caller gets a copy and
        /// must call SetCustomRect to change it.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetCustomRect();
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
        void SetCustomRect(
            [In] RT_PCB.TCoordRectWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWaiveable();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWaived();
        UInt32 GetViolationColor();
        /// <summary>
        /// The waiver information is an interface pointer that may come back null, and the setter
        /// passes the caller's object in without replacing it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
        void SetWaivedInfo(
            [MarshalAs(UnmanagedType.Interface), In] RT_PCB.IPCB_WaivedViolationInfo argInfo);
        /// <summary>
        /// The description crosses as a BSTR. The setter copies it for the call, and the getter's
        /// result is freed once it has been copied into a managed string.
        /// </summary>
        void SetState_Description(
            [MarshalAs(UnmanagedType.BStr), In] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Description();
        int GetSubPolyIndex1();
        int GetSubPolyIndex2();
        void SetSubPolyIndex1(
            int argValue);
        void SetSubPolyIndex2(
            int argValue);
        void Init_IViolationImplementation();
        void UpdateDisplayForAssociatedPrimitives();
        /// <summary>
        /// Both primitives have the same interface type, so passing them in the wrong order
        /// compiles unnoticed.
        /// </summary>
        void UpdateDisplayForAssociatedPrimitivesWithParams(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive1,
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsViolationUnary();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SpecificDetailsString();
        void DoHighlight();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveDescription(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveKindDescription(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void RemovePrimitiveFromViolation(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValid();
        /// <summary>
        /// The parameter type is the wider IViolationImplementation, which this interface also
        /// lists, so any object exposing that interface can be passed, not only this one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTheSameViolation(
            [MarshalAs(UnmanagedType.Interface), In] GenericViolation_intf.IViolationImplementation argViolation);
        void ReplacePrimitive1(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void ReplacePrimitive2(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void AddInvolvedPrimitive(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDirectlyConnectedPrimitive(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// The bounding rectangle and location cross as by-value structs. The radius is a 32-bit
        /// int.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetBoundingRect();
        void SetBoundingRect(
            [In] RT_PCB.TCoordRectWrapper argValue);
        int GetProperty_CircleRadius();
        RT_PCB.TCoordPointWrapper GetProperty_Location();
        void SetProperty_CircleRadius(
            [In] int argValue);
        void SetProperty_Location(
            [In] RT_PCB.TCoordPointWrapper argValue);
        /// <summary>
        /// Four of the five parameters share the IPrimitiveImplementation type, and only
        /// argViolLayer differs, so the compiler cannot catch a swap among the rule, the two
        /// primitives and the helper.
        /// </summary>
        void InitAfterCreation_ITestpointViolation_BaseImplementation(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argRule,
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrim1,
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrim2,
            RT_PCB.TV7_LayerWrapper argViolLayer,
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argHelperPrim);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_HelperPrim();
        int GetProperty_TextHeight();
        RT_PCB.TCoordPointWrapper GetProperty_TextLocation();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_ViolationText();
        void SetProperty_HelperPrim(
            [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// TCoordLine comes back as a by-value struct, while the VLine getters return IPointArray
        /// interface pointers that may be null.
        /// </summary>
        RT_PCB.TCoordLine GetProperty_1StArrowLine();
        [return: MarshalAs(UnmanagedType.Interface)]
        PointArray_intf.IPointArray GetProperty_1StVLine();
        RT_PCB.TCoordLine GetProperty_2NdArrowLine();
        [return: MarshalAs(UnmanagedType.Interface)]
        PointArray_intf.IPointArray GetProperty_2NdVLine();
        /// <summary>
        /// The angle is returned as a double, and the interface attaches no unit or range to it.
        /// </summary>
        double GetProperty_TextAngle();
    }
}
