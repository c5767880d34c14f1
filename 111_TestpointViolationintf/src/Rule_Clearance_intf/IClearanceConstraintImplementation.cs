/*
 * Declares an IUnknown-based COM interface through which callers on either side of the interop
 * boundary reach one object's state and behaviour. The members cover primitive-style state (flags,
 * layers, mask expansion, linked primitives, timestamps, bounding rectangles), modify and push/pop
 * calls, import and export to parameter lists in several versions, rule scope checks and clearance
 * lookups. Native wrappers cross as raw IntPtr values and managed objects cross as interface
 * pointers. Booleans travel as single bytes and strings travel as BSTRs. Callers bind by vtable
 * position, so the declaration order below is the binary contract and must not be reordered.
 */
using System;
using System.Runtime.InteropServices;

namespace Rule_Clearance_intf
{
    /// <summary>
    /// The GUID is the interface ID that callers pass to QueryInterface. InterfaceIsIUnknown gives
    /// a plain vtable with no IDispatch, so callers cannot late-bind by name. ComVisible(true)
    /// exposes the interface even when the assembly default hides types from COM.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("d586b1b4-e09b-5478-9616-f0b59d27d80b")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IClearanceConstraintImplementation : Rule_Abstract_intf.IRuleImplementation
    {
        /// <summary>
        /// QueryInterface, AddRef and Release take slots 0 to 2, so this method is slot 3 and the
        /// next is slot 4. In a 64-bit process each slot is 8 bytes, which puts them at byte
        /// offsets 24 and 32. Inserting a member anywhere shifts every later slot.
        /// </summary>
        System.IntPtr GetOrCreateNativeWrapper();
        /// <summary>
        /// An IntPtr crosses as a bare pointer-sized value. The marshaler does no reference
        /// counting, no freeing and no lifetime tracking, so whoever stores the address keeps it
        /// valid.
        /// </summary>
        void SetNativeWrapper(System.IntPtr argValue);
        /// <summary>
        /// Applied to a System.Object return, UnmanagedType.Interface produces an IUnknown pointer.
        /// The caller must query for any more specific interface it needs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// UnmanagedType.I1 sends the flag as one byte: 0 reads as false and any nonzero byte, for
        /// example 1, reads as true. Without it, bool on a COM interface defaults to a two-byte
        /// VARIANT_BOOL where true is -1, so both sides must agree on the one-byte form used
        /// throughout this interface.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The quad-tree node crosses as a raw address. The getter and setter pass only the pointer
        /// value and never the node it points to.
        /// </summary>
        System.IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] System.IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// [In] on an interface parameter means the caller's reference itself is not replaced on
        /// return. The callee can still change the object it points to, since only the pointer is
        /// copied.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// Each ref int crosses as an int pointer and is copied back on return, so the caller sees
        /// four updated values. C# requires the caller to assign all four first, for example to 0,
        /// 0, 0, 0, before reading low X, low Y, high X and high Y in that order.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// Returns the rectangle as one by-value wrapper struct, where the previous method returns
        /// four separate ref integers.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        void InitAfterCreation();
        /// <summary>
        /// This overload gets its own vtable slot, directly after the parameterless one. When a
        /// type library is exported, overloaded names are decorated with a numeric suffix, so
        /// native headers see a different name from the managed one.
        /// </summary>
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// System.Guid crosses by value as a 16-byte structure in both directions.
        /// </summary>
        System.Guid GetGuid();
        void SetGuid([In] System.Guid argGuid);
        /// <summary>
        /// The three bit-field setters take 16, 8 and 16 bits, and the getters further down return
        /// the same widths. A managed value above 255 must be narrowed before it can be passed to
        /// the 8-bit setter; under an unchecked cast, 256 becomes 0.
        /// </summary>
        void SetBitField1(System.UInt16 argMask);
        void SetBitField2(System.Byte argMask);
        void SetBitField3(System.UInt16 argMask);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(System.Int32 argMemoryIndex);
        void SetProperty_InSelectionMemory(System.Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);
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
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer kind map crosses as an interface pointer, so getter and setter share one
        /// object instead of copying the map.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        /// <summary>
        /// The getter names do not follow one pattern: the first is GetBitField1 and the next two
        /// carry a GetState_ prefix. Managed callers bind by exact name, so the names must stay as
        /// they are.
        /// </summary>
        System.UInt16 GetBitField1();
        System.Byte GetState_BitField2();
        System.UInt16 GetState_BitField3();
        /// <summary>
        /// The save index is signed 32-bit, while vIndex and vTag below are UInt16 and hold 0 to
        /// 65535. Storing 65536 needs a cast, which yields 0 when unchecked.
        /// </summary>
        System.Int32 GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        /// <summary>
        /// The local unique ID is an unsigned 32-bit value, separate from the BSTR unique ID and
        /// the Guid accessors elsewhere in this interface.
        /// </summary>
        System.UInt32 GetState_LocalUniqueID();
        System.UInt16 GetState_vIndex();
        System.UInt16 GetState_vTag();
        void SetState_IndexForSave([In] System.Int32 argValue);
        void SetState_vIndex([In] System.UInt16 argValue);
        void SetState_vTag([In] System.UInt16 argValue);
        void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Paste and solder mask each have a Direct pair of mode and manual-expansion accessors
        /// here and a second set of accessors further down. Both sets occupy slots of their own and
        /// must keep their order.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
        System.Int32 GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([In] System.Int32 argValue);
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
        System.Int32 GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([In] System.Int32 argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// Expansion values are signed Int32, so the signature itself does not rule out a negative
        /// expansion.
        /// </summary>
        System.Int32 GetState_PasteMaskExpansion();
        System.Int32 GetState_PasteMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
        System.Int32 GetState_SolderMaskExpansion();
        System.Int32 GetState_SolderMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
        void SetState_PasteMaskExpansion(System.Int32 argValue);
        void SetState_PasteMaskManualExpansion(System.Int32 argValue);
        void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(System.Int32 argValue);
        void SetState_SolderMaskManualExpansion(System.Int32 argValue);
        void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        /// <summary>
        /// Seven Enabled getters come first and the seven matching setters follow. Each flag
        /// crosses as a single I1 byte.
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
        /// Strings cross as BSTRs. On return the marshaler converts the BSTR to a managed string
        /// and frees it. A null managed string passed to the setter becomes a null BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The propagation delay is a double and crosses by value as 8 bytes without conversion.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        /// <summary>
        /// The pad owner is exchanged as a primitive interface pointer. Passing null to the setter
        /// sends a null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The object ID comes back as an enum value, not as an interface or string. The string
        /// form has its own method further down.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();
        /// <summary>
        /// Parameters without [In] behave the same as [In] for value types such as this bool,
        /// because value types are not copied back unless passed by ref.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer wrapper is a struct passed by value both ways, so the callee cannot change the
        /// caller's copy.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// The colour is returned as a raw unsigned 32-bit value, and the interface does not say
        /// how its bytes are ordered.
        /// </summary>
        System.UInt32 GetDRCErrorColor();
        RT_PCB.TDRCState GetDRCState();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Percentages cross as doubles, while the manual and automatic expansions cross as Int32.
        /// Percentage and length therefore stay in separate accessors.
        /// </summary>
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
        /// All selection memory flags travel together in one byte, while the per-index accessor
        /// near the top of the interface reads and writes one flag at a time.
        /// </summary>
        System.Byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(System.Byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The connective node is a raw pointer, and interop manages no lifetime for it, just as
        /// for the other IntPtr members.
        /// </summary>
        System.IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(System.IntPtr argValue);
        System.UInt32 GetOperState_PreviewColor();
        void SetOperState_PreviewColor(System.UInt32 argValue);
        /// <summary>
        /// Opacity is a 4-byte float here, while the percentages elsewhere are 8-byte doubles.
        /// Native code must use the matching widths.
        /// </summary>
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        /// <summary>
        /// The FPGA pin crosses as a raw pointer, not an interface, so no reference counting
        /// applies to it.
        /// </summary>
        System.IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(System.IntPtr argValue);
        System.Int32 GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(System.Int32 argValue);
        /// <summary>
        /// The timestamps are unsigned 32-bit values from 0 to 4294967295. Unchecked arithmetic
        /// past the top wraps to 0.
        /// </summary>
        System.UInt32 GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(System.UInt32 argValue);
        System.UInt32 GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(System.UInt32 argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The three link getters for next, previous and tail are followed by the 3D data getter,
        /// and only after that by the three link setters. This interleaving is part of the slot
        /// layout.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        System.Int32 GetOperState_UnionIndex();
        void SetOperState_UnionIndex(System.Int32 argValue);
        System.UInt32 GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(System.UInt32 argValue);
        /// <summary>
        /// The keepout restrictions set crosses as a by-value value type in both directions.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// The index is a plain Int32, and the interface does not bound it.
        /// </summary>
        void ExpressionResults_Set(System.Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(System.Int32 argExpressionIndex, [Out, MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        /// <summary>
        /// The custom pad shape export and import take the same parameter list interface as the
        /// versioned import and export methods below.
        /// </summary>
        void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// Each modify-family method takes its control flags as one-byte booleans. EndModify and
        /// CheckEndModify take their event data as a raw pointer whose memory stays owned by the
        /// caller.
        /// </summary>
        void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void EndModify([In] System.IntPtr argEventData);
        void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndModify([In] System.IntPtr argEventData);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        RT_PCB.TCoordPointWrapper GetState_Location();
        /// <summary>
        /// The lower-case "state" in these coordinate accessors is part of the managed name. Native
        /// callers bind by slot, but managed callers bind by name, so renaming would break them.
        /// </summary>
        System.Int32 Getstate_x();
        System.Int32 Getstate_y();
        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(System.Int32 argx);
        void Setstate_y(System.Int32 argy);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(System.Int32 argHitX, System.Int32 argHitY);
        System.Int32 ViolationCount();
        /// <summary>
        /// These bounding-rectangle variants use the same four ref-integer convention as the plain
        /// one: values are copied in, then copied back in low X, low Y, high X, high Y order.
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
        /// The graphical interface is passed as an IUnknown pointer. The result is a TChangeScope
        /// value, not an interface.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        RT_PCB.TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PostProcess();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();
        /// <summary>
        /// The parameterless spatial and layer methods take and return nothing across the boundary,
        /// so all of their effect is on the implementing object.
        /// </summary>
        void RepositionInSpatialTree();
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        void SetState_LayersUsed();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();
        /// <summary>
        /// The spatial warehouse calls take the board as a primitive interface pointer, while the
        /// primary warehouse calls take no argument.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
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
        bool ClosestHotSpot(System.Int32 argLocX, System.Int32 argLocY, ref int argHotSpotX, ref int argHotSpotY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(System.Int32 argLocX, System.Int32 argLocY, ref int argAnchorX, ref int argAnchorY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(System.Int32 argLocX, System.Int32 argLocY, ref int argAnchorIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(System.Int32 argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Move and rotate coordinates are Int32, and angles are double, as in SetState_RotateBy
        /// and SetState_RotateAroundXY.
        /// </summary>
        void FreeRotate(System.Int32 argx, System.Int32 argy);
        void MoveByXY(System.Int32 argx, System.Int32 argy);
        void FastMoveByXY(System.Int32 argx, System.Int32 argy);
        void MoveToXY(System.Int32 argx, System.Int32 argy);
        void SetState_RotateBy(double argRotationAngle);
        /// <summary>
        /// The axis is a plain Int32, and the mirror operation is an enum passed by value.
        /// </summary>
        void SetState_SwapToOtherSide(System.Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_Mirror(System.Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(System.Int32 argx, System.Int32 argy, double argRotationAngle);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(System.Int32 argPntX, System.Int32 argPntY);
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
        /// The import/export pairs run unversioned, 4, 6, 7 and then 3, not in numeric order. Each
        /// pair's slots are fixed by this order, so the Version3 pair must stay after
        /// RequiredParamterSpace.
        /// </summary>
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        System.Int32 RequiredParamterSpace();
        void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Unlike the other export methods, the Version3 export returns a one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// The mask layer is passed by value. The expansion comes back as a signed Int32, and the
        /// companion method returns only whether one exists.
        /// </summary>
        System.Int32 MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        /// <summary>
        /// The container receives its pointer [In], and both flags cross as single bytes. The
        /// return value is a separate one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs(
			[In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims,
			[In, MarshalAs(UnmanagedType.I1)] bool argIsLastState,
			[In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
        /// <summary>
        /// The layer goes in by value alongside the container of primitives to check, and nothing
        /// is returned.
        /// </summary>
        void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The calculated getters return plain values: integer widths, entries, gaps and
        /// expansions, a topology enum, a paste-mask flag and a plane connect style enum.
        /// </summary>
        System.Int32 GetState_Calculated_RoutingMinWidth();
        RT_PCB.TNetTopology GetState_Calculated_Topology();
        System.Int32 GetState_Calculated_RoutingViaWidth();
        System.Int32 GetState_Calculated_ReliefConductorWidth();
        System.Int32 GetState_Calculated_ReliefEntries();
        System.Int32 GetState_Calculated_ReliefAirGap();
        System.Int32 GetState_Calculated_PasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Calculated_PasteMaskEnabled();
        System.Int32 GetState_Calculated_SolderMaskExpansion();
        System.Int32 GetState_Calculated_PowerPlaneClearance();
        System.Int32 GetState_Calculated_PowerPlaneReliefExpansion();
        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// Percentage to expansion returns an Int32, so any fractional part is lost. A percentage
        /// converted to an expansion and back through the next method can come back different,
        /// because the length was whole.
        /// </summary>
        System.Int32 GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, System.Int32 argMaskExpansion);
        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField both take a one-byte flag, and each has its
        /// own slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimUsed();
        void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
        /// <summary>
        /// DRCError is read here, and its setter is named SetRealTimeDRCError. The names do not
        /// mirror each other, so callers must use both exactly.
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
        /// <summary>
        /// The tenting, paste and test-point flags come as getter/setter pairs for the combined,
        /// top and bottom sides. Each value crosses as one byte.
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
        /// <summary>
        /// IsGroup and IsSmartUnion have no setter in this interface, while IsKeepout does.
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
        /// <summary>
        /// The membership flags for board, polygon, component, net, coordinate, dimension and
        /// polygon unshelving are getter/setter pairs of one-byte flags.
        /// </summary>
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
        System.UInt32 GetHighLightColor();
        /// <summary>
        /// Net, component and polygon come back as group interfaces, but the differential pair
        /// comes back as a primitive interface.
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
        /// Board origin X and Y are separate Int32 getters, not one point struct.
        /// </summary>
        System.Int32 GetBoardOriginX();
        System.Int32 GetBoardOriginY();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// Preview parameters in order: a one-byte flag, an unsigned 32-bit colour, a float
        /// opacity, two Int32 values and three floats. Native code must match each width.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, System.UInt32 argColor, float argOpacity, System.Int32 argZ, System.Int32 argHeight, float argSX, float argSY, float argSZ);
        /// <summary>
        /// The net list container is passed by pointer. Its contents can change during the call
        /// even though the pointer itself is [In].
        /// </summary>
        void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// The two bool-returning replacements take the map first and the board last, while
        /// TryReplaceLayerByLayer takes the board first and returns nothing. Swapping the arguments
        /// there would pass the wrong interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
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
        /// The expansion procedure crosses as an interface pointer that the callee receives and the
        /// caller keeps.
        /// </summary>
        void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope1Expression();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope2Expression();
        void SetProperty_Scope1Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetProperty_Scope2Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();
        void SetProperty_RSRule([In, MarshalAs(UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
        /// <summary>
        /// TmpPriority and Priority are both UInt16, limited to 0 to 65535.
        /// </summary>
        System.UInt16 GetProperty_TmpPriority();
        void SetProperty_TmpPriority([In] System.UInt16 argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DRCEnabled();
        void SetProperty_DRCEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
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
        System.Int32 GetProperty_PassedCount();
        void SetProperty_Comment([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetProperty_DefinedByLogicalDocument([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_IsAdvanced([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_LayerKind([In] RT_PCB.TRuleLayerKind argValue);
        void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetProperty_PassedCount([In] System.Int32 argValue);
        /// <summary>
        /// The rule data is exchanged as one BSTR in each direction.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Data();
        void SetState_Data([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_RuleEnabled();
        void SetProperty_RuleEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetId();
        void SetProperty_CustomRuleSetId([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetName_ImportExport();
        void SetProperty_CustomRuleSetName_ImportExport([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The source rule is passed through the base rule interface, not this one, so any object
        /// implementing that base can be given.
        /// </summary>
        void Initialize([In, MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argSourceRule);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindIsValid(RT_PCB.TScopeKind argScopeKind);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindFrameIsValid(RT_PCB.TScopeKind argScopeKind);
        RT_PCB.TUnit GetDisplayUnit();
        System.UInt16 Priority();
        /// <summary>
        /// BeginChange takes the rule set by ref, so the callee may write it back. EndChange marks
        /// it [In], so it is passed by pointer but any change is not copied back to the caller.
        /// </summary>
        void BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
        void EndChange([In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWhatsThisHelpString();
        /// <summary>
        /// Each scope check takes primitive interface pointers and returns a one-byte flag. The
        /// binary and subscope forms take two primitives, the unary form one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope1Includes([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope2Includes([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SubscopeMatches([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckBinaryScope([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckUnaryScope([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        /// <summary>
        /// The collision expansion comes back as a signed Int32.
        /// </summary>
        System.Int32 GetState_CollisionExpansion();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DataSummaryString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorStringEx([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ScopeDescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AttributesDescriptorString([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        /// <summary>
        /// The violation is passed through its own violation interface, not as a primitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ViolationDescriptorString([In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argV);
        /// <summary>
        /// This method takes RT_PCB.IPCB_Primitive pointers, not the primitive implementation type
        /// used by its neighbours, so callers must supply that interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntryValue(System.Int32 argi, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP1, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP2);
        /// <summary>
        /// Adds a one-byte force flag to the graphical interface argument that the plain Execute
        /// method takes.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)] bool argForceDialog);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SameAs([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        /// <summary>
        /// Returns a container interface for the two primitives, so the caller receives a reference
        /// and not a copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation ActualCheck([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        void ResetCache();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSearchKeywords();
        RT_PCB.TNetScope GetProperty_NetScope();
        void SetProperty_NetScope(RT_PCB.TNetScope argValue);
        RT_PCB.TRuleKind GetProperty_RuleKind();
        void SetProperty_RuleKind(RT_PCB.TRuleKind argValue);
        void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitiveIsAllowedByRule([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// The update methods take a signed post index, and the reset methods take nothing.
        /// </summary>
        void ResetScope1Evaluator();
        void ResetScope2Evaluator();
        void UpdateScope1Evaluator(System.Int32 argPostIndex);
        void UpdateScope2Evaluator(System.Int32 argPostIndex);
        /// <summary>
        /// Grid entries 0, 5, 6 and 7 take no arguments, while entries 1 to 4 take two primitives.
        /// Each entry has its own fixed slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry0Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry1Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry2Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry3Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry4Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry5Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry6Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry7Value();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetEnableSameNetFillter();
        RT_PCB.TClearanceConstraintMode GetMode();
        RT_PCB.TV7_LayerWrapper GetState_CheckLayer();
        void SetEnableSameNetFillter([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_CheckLayer([In] RT_PCB.TV7_LayerWrapper argValue);
        /// <summary>
        /// The matrix comes back as a raw pointer. Interop does not copy, free or track the memory
        /// behind it.
        /// </summary>
        System.IntPtr GetObjectClearanceMatrix();
        /// <summary>
        /// int and System.Int32 are the same type, so the gap accessors use the same 32-bit width
        /// as the other Int32 members.
        /// </summary>
        void SetGap(int argValue);
        int GetGap();
        int GetMaxClearance();
        [return: MarshalAs(UnmanagedType.Interface)]
        DynObjectClearanceIdArray_intf.IDynObjectClearanceIdArray GetUsedClearanceRows();
        [return: MarshalAs(UnmanagedType.Interface)]
        DynObjectClearanceIdArray_intf.IDynObjectClearanceIdArray GetUsedClearanceCols();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IgnoreKeepoutClearance([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPrimitivesValidForRule([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPrimitivesValidForRuleInternal([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitivesViolate([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2, [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argViolations);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsMatrix();
        void SetState_IsMatrix([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitivesViolate([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        /// <summary>
        /// C# picks a GetClearance overload by argument types. Two clearance IDs select this one,
        /// adding a layer selects the three-argument ID form, and two primitives with a layer
        /// select the primitive form with layer.
        /// </summary>
        System.Int32 GetClearance(RT_PCB.TObjectClearanceId argClearanceId1, RT_PCB.TObjectClearanceId argClearanceId2);
        void SetClearance(RT_PCB.TObjectClearanceId argClearanceId1, RT_PCB.TObjectClearanceId argClearanceId2, System.Int32 argClearance);
        System.Int32 GetClearance([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
        /// <summary>
        /// SetClearance has only an ID-pair form and a primitive-pair form. There is no per-layer
        /// setter in this interface.
        /// </summary>
        void SetClearance([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2, System.Int32 argClearance);
        System.Int32 GetClearance(RT_PCB.TObjectClearanceId argClearanceId, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        System.Int32 GetClearance(RT_PCB.TObjectClearanceId argClearanceId1, RT_PCB.TObjectClearanceId argClearanceId2, RT_PCB.TV7_LayerWrapper argLayer);
        System.Int32 GetClearance([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2, RT_PCB.TV7_LayerWrapper argLayer);
        System.Int32 GetClearance(RT_PCB.TObjectClearanceId argClearanceId, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, RT_PCB.TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        DynLayerCoordPairArray_intf.IDynLayerCoordPairArray GetClearanceOnLayers([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
        /// <summary>
        /// The primitive with the hole comes first. Swapping the arguments gives the callee each
        /// primitive in the other role.
        /// </summary>
        System.Int32 GetHoleClearance([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitiveWithHole, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        DynLayerCoordPairArray_intf.IDynLayerCoordPairArray GetHoleClearances([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitiveWithHole, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        System.Int32 GetHoleClearanceOnLayer([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitiveWithHole, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, RT_PCB.TV7_LayerWrapper argLayer);
        /// <summary>
        /// MaxGap and MinGap each have a parameterless form and a per-primitive form. Only MaxGap
        /// also accepts an object ID.
        /// </summary>
        System.Int32 MaxGap();
        System.Int32 MinGap();
        System.Int32 MaxGap([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
        System.Int32 MinGap([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
        System.Int32 MaxGap(RT_PCB.TObjectId argObjId);
        void SetDefaultClearanceValues();
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportToParameterString();
        void ImportFromParameterString([In, MarshalAs(UnmanagedType.BStr)] string argParameterString);
        /// <summary>
        /// The hash target is a raw address. The caller owns that memory, and interop does not
        /// check its size.
        /// </summary>
        void GetHash([In] System.IntPtr argHash);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIgnorePadToPadClearanceInFootprint();
        void SetIgnorePadToPadClearanceInFootprint([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The destination is typed as the base rule interface, so any implementation of that base
        /// can receive the copied fields.
        /// </summary>
        void CopyGeneralFieldsTo([In, MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argRule);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSameClearanceScope();
    }

}
