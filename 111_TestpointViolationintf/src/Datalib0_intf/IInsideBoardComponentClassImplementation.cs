/*
 * Declares a COM-visible contract for one design object that native code and .NET share. The
 * contract is keyed by a fixed GUID and based on IUnknown. It covers wrapper handles, saved-state
 * and modify calls, flags and bit masks, mask expansion values, geometry and bounding rectangles,
 * parameter import and export, and class-membership operations. Nothing here runs: implementers
 * supply the behavior, and callers reach each member through a vtable slot that follows
 * declaration order. Values cross the boundary as one-byte bools, BSTR strings, COM interface
 * pointers and raw IntPtr addresses, so each marshaling attribute is part of the binary contract.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;
using RT_ParameterList;
using PCBDataModel.Interfaces.Primitive;
using AdditionalPrimitive3DInformation_intf;
using Coordinates_intf;
using PCBDataModel.Interfaces.SafeStringList;
using BaseImplementation_intf;
using AbstractContainer_intf;
using PCBDataModel.Interfaces.GeometricPrimitive;
using ContainedObject_intf;

namespace Datalib0_intf
{
    /// <summary>
    /// InterfaceIsIUnknown gives a vtable of IUnknown's three methods followed by these members in
    /// declaration order, with no IDispatch. Native callers bind by slot position. Inserting,
    /// removing, reordering or retyping a member shifts or changes later slots and breaks binaries
    /// built against this layout. The Guid is the interface identity used by QueryInterface, so
    /// under COM rules a changed layout needs a new one.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("7b5f8d29-327d-5f08-a7ce-641e33d35d2e")]
    public interface IInsideBoardComponentClassImplementation : IComponentSubSetClassImplementation, IObjectClassImplementation, IObjectClassBaseImplementation, IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The value crosses as a raw IntPtr, so the marshaler does no reference counting, copying
        /// or freeing. Lifetime of whatever it addresses stays with the side that created it.
        /// SetNativeWrapper takes the same kind of value.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();

        void SetNativeWrapper(IntPtr argValue);

        /// <summary>
        /// The result comes back as a COM interface pointer wrapped by the runtime as a plain
        /// object. A null pointer arrives as null, so callers test for it before casting.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// The flag crosses as a single byte because of UnmanagedType.I1; the marshaler writes 1
        /// for true and reads any nonzero byte as true. Without I1, a bool in a COM interface
        /// defaults to a two-byte VARIANT_BOOL, so the native side must read exactly one byte. The
        /// same applies to the other I1-marked bools in this interface.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        /// <summary>
        /// The saved state is returned through the same IContainedObjectImplementation type that
        /// Replicate returns and CopyTo takes as its target.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// The node is stored and returned as a bare address. These two calls copy only the pointer
        /// value, so they neither keep the node alive nor free it.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();

        void SetProperty_vQuadTreeNode([In] IntPtr argValue);

        /// <summary>
        /// Replicate hands back a new object, while CopyTo writes into an existing target argP.
        /// Both take a TCopyMode, so the same mode value can drive either form.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// PushSelfOnly takes no copy mode, while PushState takes one. PopState and ClearLastState
        /// take nothing, so any mode chosen at push time is not repeated when the state is popped
        /// or cleared.
        /// </summary>
        void PushSelfOnly();

        void PushState(RT_PCB.TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        /// <summary>
        /// The four ref ints are in-out. C# requires them to be assigned before the call, the
        /// callee sees those starting values, and it writes the low and high corners back into the
        /// caller's variables. Get_BoundingRectangle returns a TCoordRectWrapper value instead of
        /// writing through references.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// The two InitAfterCreation overloads occupy two consecutive slots, the parameterless one
        /// first. Native code tells them apart only by slot, and type library export renames the
        /// second one, so their order must stay fixed.
        /// </summary>
        void InitAfterCreation();

        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetInstance_OwnerBoard();

        void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        /// <summary>
        /// The Guid travels by value as a 16-byte structure in both directions. The object receives
        /// a copy, not a reference to the caller's variable.
        /// </summary>
        Guid GetGuid();

        void SetGuid([In] Guid argGuid);

        /// <summary>
        /// The three masks are 16, 8 and 16 bits wide, and GetBitField1, GetState_BitField2 and
        /// GetState_BitField3 further down return the same widths. SetBitField2's Byte holds bits 0
        /// to 7 only. For example, an int variable holding 0x0100 cast with (byte) in an unchecked
        /// context becomes 0x00, and the flag is lost without any error.
        /// </summary>
        void SetBitField1(UInt16 argMask);

        void SetBitField2(Byte argMask);

        void SetBitField3(UInt16 argMask);

        /// <summary>
        /// This pair addresses one selection memory per call by an int index.
        /// Get/SetOperState_SelectionMemoryFlags further down instead move a whole Byte of flags at
        /// once.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);

        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();

        void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Both DanglingEnd getters come before both setters, unlike most get/set pairs here.
        /// Native code binds to this slot order, so regrouping them into get/set pairs would break
        /// it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();

        void SetProperty_DanglingEnd1([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_DanglingEnd2([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();

        void SetProperty_ForceHollowDashedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();

        void SetProperty_ForceHollowHatchedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// WasInBoard has only a getter in this interface. InBoard, further down, has both a getter
        /// and a setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();

        void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The layer kind map crosses as a COM interface pointer, and a null argument marshals as a
        /// null pointer. TryReplaceLayerByKind and TryReplaceLayerByKindMap take the same
        /// IMechanicalLayerKindMap type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMechanicalLayerKindMap GetState_LayerKindMap();

        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);

        UInt16 GetBitField1();

        Byte GetState_BitField2();

        UInt16 GetState_BitField3();

        /// <summary>
        /// IndexForSave is a signed int, LocalUniqueID is an unsigned 32-bit value with no setter
        /// here, and vIndex and vTag are unsigned 16-bit.
        /// </summary>
        int GetState_IndexForSave();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();

        UInt32 GetState_LocalUniqueID();

        /// <summary>
        /// vIndex and vTag hold 0 to 65535. Storing a C# int in them needs an explicit cast, and in
        /// an unchecked context 65536 becomes 0 and 65537 becomes 1.
        /// </summary>
        UInt16 GetState_vIndex();

        UInt16 GetState_vTag();

        void SetState_IndexForSave([In] int argValue);

        void SetState_vIndex([In] UInt16 argValue);

        void SetState_vTag([In] UInt16 argValue);

        void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The Direct accessors cover only the mode and manual expansion of paste and solder mask.
        /// The non-Direct group further down has the same mode and manual pairs plus
        /// GetState/SetState_PasteMaskExpansion and SolderMaskExpansion. The Direct setters mark
        /// their value [In] and the non-Direct ones do not, which changes nothing for a by-value
        /// int or enum.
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
        /// The returned IPCBDM_Primitive has the same type that InitAfterCreation and Init accept.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Primitive GetProperty_DMPrimitive();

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
        /// There are seven Enabled getters, followed by seven setters in the same order: plain,
        /// Direct, vNet, vPolygon, vComponent, vCoordinate, vDimension. Each one is a separate
        /// slot, so a native caller must pick the matching variant by position.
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

        void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();

        void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Strings cross as BSTRs. For the getter the callee allocates, and the runtime copies the
        /// string into a managed string and frees the BSTR. For the setter the runtime builds a
        /// BSTR only for the duration of the call and frees it afterwards, so native code must copy
        /// the value if it keeps it. A null string marshals as a null BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();

        void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();

        void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The delay is a double passed by value, so fractional values are kept, unlike the int
        /// coordinate and expansion values elsewhere.
        /// </summary>
        double GetState_PropagationDelay();

        void SetState_PropagationDelay([In] double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetState_PadOwner();

        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        /// <summary>
        /// The ID is returned by value as a TObjectId. GetState_ObjectIdUseOwner further down
        /// returns the same type from a different slot.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();

        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

        RT_PCB.TV7_LayerWrapper GetInstance_Layer();

        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();

        /// <summary>
        /// The error color is an unsigned 32-bit value, the same width as PreviewColor and
        /// GetHighLightColor.
        /// </summary>
        UInt32 GetDRCErrorColor();

        RT_PCB.TDRCState GetDRCState();

        /// <summary>
        /// Each percentage is a double paired with its own UsePercent flag, one set for the plain
        /// value and one for the Manual value. The flag and the percentage are separate calls, so a
        /// caller that changes one must set the other itself if both need to change.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();

        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();

        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();

        void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        double GetState_PasteMaskPercent();

        void SetState_PasteMaskPercent([In] double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();

        void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        double GetState_PasteMaskManualPercent();

        void SetState_PasteMaskManualPercent([In] double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();

        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The flags fit one Byte, so at most eight bits can be set, while
        /// GetProperty_InSelectionMemory takes an int index.
        /// </summary>
        Byte GetOperState_SelectionMemoryFlags();

        void SetOperState_SelectionMemoryFlags(Byte argValue);

        /// <summary>
        /// Each connected primitive is stored and returned as a COM interface pointer. A null
        /// argument marshals as a null pointer, and a null result arrives as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_BackConnectedPrim();

        void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

        void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        /// <summary>
        /// ConnectiveNode, and FFPGAPin below, are raw addresses. Like the quad-tree node, only the
        /// pointer value is copied, and the interface does nothing to the memory behind it.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();

        void SetOperState_ConnectiveNode(IntPtr argValue);

        /// <summary>
        /// Color and opacity are set one at a time here as a UInt32 and a float. SetState_Preview
        /// further down sets both in one call together with the other preview values.
        /// </summary>
        UInt32 GetOperState_PreviewColor();

        void SetOperState_PreviewColor(UInt32 argValue);

        float GetOperState_PreviewOpacity();

        void SetOperState_PreviewOpacity(float argValue);

        /// <summary>
        /// Each group reference crosses as an IGroupImplementation pointer. The vNet pair is
        /// declared further down after the VNext/VPrev/VTail accessors, so its slot is not next to
        /// these.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vPolygon();

        void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vComponent();

        void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vCoordinate();

        void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vDimension();

        void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vLibComponent();

        void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        IntPtr GetOperState_FFPGAPin();

        void SetOperState_FFPGAPin(IntPtr argValue);

        int GetOperState_SubPolyIndex();

        void SetOperState_SubPolyIndex(int argValue);

        /// <summary>
        /// The deletion, touch and creation timestamps are unsigned 32-bit values, 0 to 4294967295,
        /// so they cannot hold negative values.
        /// </summary>
        UInt32 GetOperState_DeletionTimestamp();

        void SetOperState_DeletionTimestamp(UInt32 argValue);

        UInt32 GetOperState_TouchTimestamp();

        void SetOperState_TouchTimestamp(UInt32 argValue);

        /// <summary>
        /// The violations are held as a container interface. ViolationCount, further down, returns
        /// an int from its own slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainerImplementation GetOperState_Violations();

        void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);

        /// <summary>
        /// The shared union and its owner are separate slots. NewSharedUnion and
        /// NeedsToProcessSharedUnion, further down, take no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

        void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_SharedUnionOwner();

        void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        /// <summary>
        /// The VNext, VPrev and VTail getters come first, then the 3DData getter, then the three
        /// setters. 3DData has no setter, so this mixed order is part of the slot layout.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VNext();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VPrev();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VTail();

        [return: MarshalAs(UnmanagedType.Interface)]
        I3DDataImplementation GetProperty_3DData();

        void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vNet();

        void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        int GetOperState_UnionIndex();

        void SetOperState_UnionIndex(int argValue);

        UInt32 GetOperState_CreationTimestamp();

        void SetOperState_CreationTimestamp(UInt32 argValue);

        /// <summary>
        /// The restrictions travel as a TKeepoutRestrictionsSet value. InKeepoutRestriction,
        /// further down, takes the same type.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        /// <summary>
        /// Set stores one result per int index. Get returns two separate one-byte bools, the method
        /// result and the out value, so a caller must not read the out value as the method result.
        /// Clear returns a bool of its own.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();

        void SwapLayerPairsForCustomMaskLayers();

        /// <summary>
        /// The custom pad shape is exported into, or imported from, a caller-supplied parameter
        /// list passed as a COM interface pointer. Neither call returns a value.
        /// </summary>
        void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Init takes the same IPCBDM_Primitive parameter as the second InitAfterCreation overload,
        /// but it is a different slot with a different name.
        /// </summary>
        void Init([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// The Check variants below take exactly the arguments of their plain counterparts.
        /// CheckBeginModify matches BeginModify, CheckCancelModify matches CancelModify,
        /// CheckEndOrCancelModify matches EndCancelModify, and CheckEndModify matches EndModify.
        /// EndModify's event data is a raw pointer, and IntPtr.Zero passes as a null address.
        /// </summary>
        void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        void EndModify([In] IntPtr argEventData);

        void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckEndModify([In] IntPtr argEventData);

        /// <summary>
        /// This method takes the same TCopyMode as Replicate but returns IPrimitiveImplementation.
        /// C# cannot overload on return type alone, so it needs its own name and slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);

        TViewableObjectID GetState_ViewableObjectID();

        void SetState_Default();

        /// <summary>
        /// The location can be read as one TCoordPointWrapper or as separate ints, and set the same
        /// two ways. The lower-case s in Getstate_x and Setstate_x matters only to managed callers;
        /// native code binds by slot.
        /// </summary>
        TCoordPointWrapper GetState_Location();

        int Getstate_x();

        int Getstate_y();

        void SetState_Location([In] TCoordPointWrapper argLocation);

        void Setstate_x(int argx);

        void Setstate_y(int argy);

        /// <summary>
        /// The hit point is given as two ints in the same coordinate units as x and y.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);

        int ViolationCount();

        /// <summary>
        /// These four rectangle variants share the in-out shape of GetState_BoundingRectangle. Each
        /// one writes its corners into the caller's four variables through the same ref rules.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// Unlike the other rectangle methods, this one also returns a bool. The four ref values
        /// come back alongside a separate result that the caller can check.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();

        /// <summary>
        /// The graphical interface is passed as an untyped object marshaled as a COM pointer, so
        /// any COM object passes the marshaler. The callee must query it for what it needs.
        /// Import_FromUser_Execute has the same signature, while PreProcess and PostProcess take
        /// and return nothing.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

        void Import_FromUser_PreProcess();

        RT_PCB.TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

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

        /// <summary>
        /// Primary warehouse registration and its cancel take no arguments. The spatial pair takes
        /// the board as an IPrimitiveImplementation.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();

        void On_CancelPrimaryWarehouseRegistration();

        void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        /// <summary>
        /// argCoordinates is a ref interface pointer, so the callee may replace the caller's
        /// collection with another one or with null. Callers should use the variable after the
        /// call, not a copy saved before it. The same applies to the four Fill methods that follow.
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
        /// Each Closest method returns a bool along with in-out ref results. ClosestAnchor_Index
        /// yields an int index, which is the parameter type AnchorIndexToCoord takes before writing
        /// that anchor's X and Y.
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
        /// Both methods take a caller-supplied IParameterList and return a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        /// <summary>
        /// Moves take int offsets or targets, rotations take a double angle, and
        /// SetState_RotateAroundXY combines an int center with a double angle. SwapToOtherSide and
        /// Mirror share the same (int axis, TMirrorOperation) parameters.
        /// </summary>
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

        /// <summary>
        /// The descriptor, detail, identifier and handle texts are returned as BSTRs, which the
        /// runtime frees after copying.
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
        bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);

        void ResetIndex();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();

        /// <summary>
        /// Import and export come in pairs for the unsuffixed form and for Versions 4, 6 and 7,
        /// then RequiredParamterSpace, then Version 3. Only Export_ToParameters_Version3 returns a
        /// bool; every other Export method here is void.
        /// </summary>
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        int RequiredParamterSpace();

        void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// ApplyPadTransformation returns an IPrimitiveImplementation for the caller to use, and
        /// RevertPadTransformation takes no arguments. argAplyExtendData is a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

        void RevertPadTransformation();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();

        TObjectId GetState_ObjectIdUseOwner();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();

        /// <summary>
        /// MaskExpansion returns an int for the given mask layer. HasMaskExpansion answers with a
        /// one-byte bool for the same kind of layer argument.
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
        /// The caller supplies the container to fill, plus two one-byte flags. The bool result is
        /// separate from whatever ends up in the container.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

        void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        /// <summary>
        /// The Calculated getters return ints except for Topology and PowerPlaneConnectStyle, which
        /// return enums, and PasteMaskEnabled, which returns a one-byte bool.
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
        /// These two conversions take a layer plus a value and go in opposite directions between an
        /// int expansion and a double percentage. The expansion side is an int, so it carries no
        /// fractional part.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField take the same one-byte bool but are
        /// separate slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();

        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();

        /// <summary>
        /// Most flags from here on are a getter immediately followed by a setter taking argB, each
        /// pair in two adjacent slots. DRCError pairs with SetRealTimeDRCError, GetUserRouted pairs
        /// with SetUserRouted, and DisplayOnHiddenLayers, IsGroup, IsSmartUnion and
        /// IsElectricalPrim have getters only.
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
        /// Tenting has plain, Top and Bottom variants, each with its own slot pair. SwapTenting,
        /// further down, takes no arguments.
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
        /// The required file format version is passed by value as a TAdvPCBFileFormatVersion, and
        /// the answer is a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);

        /// <summary>
        /// The C# type uint is UInt32, so this color has the same width as GetDRCErrorColor and
        /// PreviewColor.
        /// </summary>
        uint GetHighLightColor();

        /// <summary>
        /// The logical net, component and polygon come back as IGroupImplementation, while the
        /// differential pair comes back as IPrimitiveImplementation.
        /// </summary>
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

        /// <summary>
        /// HandleNeeded returns a one-byte bool, while CreateHandle and DestroyHandle take no
        /// arguments and return nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();

        void CreateHandle();

        void DestroyHandle();

        void ResetUniqueIds();

        void ResetGuids();

        /// <summary>
        /// This call takes the preview settings together, all by value. It passes the enable flag
        /// as one byte, a UInt32 color and a float opacity (the same types as the separate Preview
        /// accessors), an int Z and height, and three float scale values.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

        /// <summary>
        /// The caller supplies the net list container, and this void method puts its results there.
        /// </summary>
        void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNetList);

        void SwapAssemblyTestPoint();

        void SwapFabricationTestPoint();

        void SwapTenting();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();

        /// <summary>
        /// Forbidden layers come back as an IPCB_LayerSet interface. The default placement layer
        /// comes back by value as a TV7_LayerWrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();

        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

        /// <summary>
        /// Two of the layer replacement methods return a one-byte bool and take the board last.
        /// TryReplaceLayerByLayer is void and takes the board first, so argument order differs
        /// across the three.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_GeometricPrimitive DMGeometricPrimitive();

        /// <summary>
        /// The restrictions set has the same TKeepoutRestrictionsSet type as the
        /// KeepoutRestrictions property above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

        void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad);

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
        /// The procedure object is passed as a COM interface pointer, so any calls the
        /// implementation makes into it go back through COM.
        /// </summary>
        void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);

        void HandleBeforeClear();

        void HandleClear();

        /// <summary>
        /// These overloads have a different name from InitAfterCreation, so the two families never
        /// share an overload set. The suffixed pair is itself overloaded on TClassMemberKind, with
        /// the parameterless slot first.
        /// </summary>
        void InitAfterCreation_IObjectClassBaseImplementation();

        void InitAfterCreation_IObjectClassBaseImplementation(RT_PCB.TClassMemberKind argKind);

        /// <summary>
        /// The member kind is a TClassMemberKind enum passed by value, the same type that the
        /// second suffixed initializer takes.
        /// </summary>
        RT_PCB.TClassMemberKind GetProperty_MemberKind();

        void SetProperty_MemberKind([In] RT_PCB.TClassMemberKind argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();

        void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// DisplayName has a getter only, while Name has both a getter and a setter, and both pass
        /// strings as BSTRs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_DisplayName();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_SuperClass();

        void SetProperty_SuperClass([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_SchAutoGeneratedClass();

        void SetProperty_SchAutoGeneratedClass([MarshalAs(UnmanagedType.I1)] bool argAutoGenerated);

        /// <summary>
        /// The count is an int, and membership changes come from the Add and Remove methods that
        /// follow, not from a setter.
        /// </summary>
        int GetProperty_MembersCount();

        /// <summary>
        /// Members can be added or removed by BSTR name, or by IPrimitiveImplementation pointer
        /// through AddMember and RemoveMember. RemoveAllMembers takes nothing.
        /// </summary>
        void AddMemberByName([In, MarshalAs(UnmanagedType.BStr)] string argName);

        void RemoveMemberByName([In, MarshalAs(UnmanagedType.BStr)] string argName);

        void AddMember([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

        void RemoveMember([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

        void RemoveAllMembers();

        /// <summary>
        /// The three IsMember overloads take a name, a primitive, or a primitive plus an
        /// IPredicateFunction. They sit in three consecutive slots, and native code tells them
        /// apart only by position.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMember([In, MarshalAs(UnmanagedType.BStr)] string argS);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMember([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMember([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP, [In, MarshalAs(UnmanagedType.Interface)] IPredicateFunction argPredicateToCheck);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsClusterMember([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

        /// <summary>
        /// Layer membership is tested, added and removed per TV7_LayerWrapper value, separately
        /// from primitive membership.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsLayerMember(RT_PCB.TV7_LayerWrapper argL);

        void AddLayerMember(RT_PCB.TV7_LayerWrapper argL);

        void RemoveLayerMember(RT_PCB.TV7_LayerWrapper argL);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValidObjectKind([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

        /// <summary>
        /// The caller passes a container of primitives and the argnExactMatch flag as one byte, and
        /// gets back one one-byte bool for the whole container.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AreAllMembers([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argPrimitives, [MarshalAs(UnmanagedType.I1)] bool argnExactMatch);

        /// <summary>
        /// The three overloads differ in target and filter. The first fills an IGroupImplementation
        /// using IAddMemberPredicateProcedure, the second fills an IContainerImplementation using
        /// IAddMemberPredicateProcedure2, and the third fills a container using IPredicateFunction
        /// with no members-only flag. Each predicate crosses as a COM interface pointer.
        /// </summary>
        void AddMemberPrimitivesToContainer([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argGroup, [MarshalAs(UnmanagedType.I1)] bool argMembersOnly, [In, MarshalAs(UnmanagedType.Interface)] IAddMemberPredicateProcedure argPredicateToCheck);

        void AddMemberPrimitivesToContainer([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argPrimsList, [MarshalAs(UnmanagedType.I1)] bool argMembersOnly, [In, MarshalAs(UnmanagedType.Interface)] IAddMemberPredicateProcedure2 argPredicateToCheck);

        void AddMemberPrimitivesToContainer([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argPrimsList, [In, MarshalAs(UnmanagedType.Interface)] IPredicateFunction argFilterFunc);

        /// <summary>
        /// The enumerable type is named with its full namespace because that namespace is not
        /// imported. The layer filter is an IPCB_LayerSet interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PrimitiveImplementationEnumerable_intf.IPrimitiveImplementationEnumerable GetClassMembersByLayers([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayers);

        /// <summary>
        /// The members come back as an IPCBDM_SafeStringList interface pointer, not as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_SafeStringList MembersAsList();

        /// <summary>
        /// This is the last declared slot group. The subset kind uses the same
        /// TAutoGeneratedClassKind type as the getter and setter after it. Adding members after the
        /// final one leaves earlier slot positions unchanged, whereas inserting them earlier shifts
        /// every later slot.
        /// </summary>
        void InitAfterCreation_IComponentSubSetClassImplementation(TClassMemberKind argKind, [In] TAutoGeneratedClassKind argCompSubSetKind);

        TAutoGeneratedClassKind GetState_ComponentSubSetKind();

        void SetState_ComponentSubSetKind([In] TAutoGeneratedClassKind argValue);
    }
}
