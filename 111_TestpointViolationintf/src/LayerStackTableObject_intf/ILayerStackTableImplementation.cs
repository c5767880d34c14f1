/*
 * Declares the COM contract, under a fixed IID, through which native code drives a layer stack
 * table object. The contract derives from seven implementation interfaces but declares the members
 * it exposes itself, because the COM vtable for an IUnknown-based interface is built only from the
 * members declared on that interface. It ends with members for columns, a board map, total
 * thickness and rows. Native callers reach each method by its vtable slot, so declaration order,
 * including the order of overloads, is the binary layout. Interface arguments cross as COM
 * interface pointers, strings as BSTRs, bool values as single bytes, and IntPtr values as raw
 * pointers whose targets are never marshaled.
 */
using System;
using System.Runtime.InteropServices;

namespace LayerStackTableObject_intf
{
    /// <summary>
    /// ComVisible exposes the interface to COM whatever the assembly default is.
    /// InterfaceIsIUnknown gives it a pure vtable with no IDispatch, so native code cannot
    /// late-bind by name and reaches each method only by slot, counted after the three IUnknown
    /// methods. The Guid is the IID native code queries for, so changing it breaks existing
    /// callers.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("d3a93ea3-34aa-5e55-8b40-661629aae870")]
    public interface ILayerStackTableImplementation : SmartUnionCustomTableObject_intf.ISmartUnionCustomTableObjectImplementation, SmartUnionObject_intf.ISmartUnionObjectImplementation, RectObj_intf.IRectangularPrimitiveImplementation, Datalib0_intf.IKeepoutPrimitiveImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The wrapper comes back as a raw IntPtr. The marshaler neither AddRefs nor releases
        /// anything for it, so nothing on the managed side keeps the pointed-to object alive.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        /// <summary>
        /// The pointer value crosses unchanged. [In] is absent here, but a by-value IntPtr marshals
        /// exactly as it does in the setters that carry it.
        /// </summary>
        void SetNativeWrapper(IntPtr argValue);
        /// <summary>
        /// UnmanagedType.Interface applied to object behaves like UnmanagedType.IUnknown, so the
        /// result arrives as a plain IUnknown pointer, and a null pointer comes back as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        /// <summary>
        /// The managed object is handed over as an IUnknown pointer. [In] means no replacement
        /// reference travels back to the caller.
        /// </summary>
        void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// UnmanagedType.I1 makes the flag a single byte instead of the two-byte VARIANT_BOOL COM
        /// would otherwise use. Any nonzero byte reads as true, so native values of 1 and 255 both
        /// arrive as true, and 0 arrives as false.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// This getter and the setter below carry a pointer-sized value, so it round-trips at full
        /// width on both 32-bit and 64-bit processes.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// Both arguments are input only, so no replacement reference for the target can come back
        /// through this slot.
        /// </summary>
        void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four ref ints are in/out pointers to 32-bit integers: the caller's current values go
        /// in and the callee's values are written back. A caller starts with four locals, for
        /// example all 0, and reads low X, low Y, high X and high Y from them after the call.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// Returns the rectangle as a struct by value, where the slot above writes it through four
        /// ref arguments.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// These two overloads occupy two consecutive vtable slots in this order. COM has no
        /// overloading, so native code tells them apart only by slot position, and swapping them
        /// would silently route calls to the wrong one.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid crosses by value as a 16-byte structure; SetGuid takes the same layout.
        /// </summary>
        System.Guid GetGuid();
        void SetGuid([In] System.Guid argGuid);
        /// <summary>
        /// The three bit-field setters take masks 16, 8 and 16 bits wide. These widths match
        /// GetBitField1, GetState_BitField2 and GetState_BitField3 further down, so a value read
        /// from one getter can go straight back to its setter without conversion.
        /// </summary>
        void SetBitField1(UInt16 argMask);
        void SetBitField2(byte argMask);
        void SetBitField3(UInt16 argMask);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(Int32 argMemoryIndex);
        void SetProperty_InSelectionMemory(Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Unlike most pairs here, both DanglingEnd getters come before both setters. Slot order
        /// follows this listing, not the pairing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_DanglingEnd2([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        /// <summary>
        /// The first bit-field getter has no State_ prefix while the other two do. Managed callers
        /// must use each exact name, since each is a separate slot.
        /// </summary>
        UInt16 GetBitField1();
        byte GetState_BitField2();
        UInt16 GetState_BitField3();
        /// <summary>
        /// IndexForSave is a signed Int32, while vIndex and vTag are unsigned 16-bit. A save index
        /// such as 70000 fits here but exceeds the 65535 maximum of the UInt16 slots.
        /// </summary>
        Int32 GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        /// <summary>
        /// This numeric id is a UInt32 in its own slot, separate from the BSTR UniqueID property
        /// further down.
        /// </summary>
        UInt32 GetState_LocalUniqueID();
        UInt16 GetState_vIndex();
        UInt16 GetState_vTag();
        void SetState_IndexForSave([In] Int32 argValue);
        void SetState_vIndex([In] UInt16 argValue);
        void SetState_vTag([In] UInt16 argValue);
        void SetState_InDRCCheck([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The paste and solder mask mode and manual expansion accessors appear twice: as the
        /// Direct forms here and as plain forms below, with identical types. Callers choose between
        /// them only by slot.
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
        Int32 GetState_PasteMaskExpansion();
        Int32 GetState_PasteMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
        Int32 GetState_SolderMaskExpansion();
        Int32 GetState_SolderMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
        /// <summary>
        /// These setters omit [In]. For by-value Int32 and enum arguments that makes no difference
        /// to marshaling compared with the setters that carry it.
        /// </summary>
        void SetState_PasteMaskExpansion(Int32 argValue);
        void SetState_PasteMaskManualExpansion(Int32 argValue);
        void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(Int32 argValue);
        void SetState_SolderMaskManualExpansion(Int32 argValue);
        void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        /// <summary>
        /// Seven read slots and, from SetProperty_Enabled on, seven write slots cover the plain,
        /// _Direct and five v-suffixed flags, each crossing as one byte.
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
        void SetProperty_Enabled([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_Direct([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vNet([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vPolygon([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vComponent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vCoordinate([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vDimension([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The string comes back as a BSTR, which the marshaler converts to a managed string and
        /// then frees. A null BSTR becomes null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        /// <summary>
        /// For an [In] BSTR the marshaler allocates a copy for the call and frees it afterwards, so
        /// native code that keeps the value must copy it.
        /// </summary>
        void SetProperty_UniqueID([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The delay crosses as an eight-byte double in both directions.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        RT_PCB.TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer wrapper crosses by value in both slots, so each call receives or hands over
        /// its own copy.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// The DRC error color is a UInt32, the same type as GetHighLightColor and the preview
        /// color accessors, so these values can be passed between them without conversion.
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
        void SetState_PasteMaskUsePercent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Percentages are doubles while expansions are Int32.
        /// GetState_MaskExpansionFromPercentageOnLayer and
        /// GetState_MaskPercentageFromExpansionOnLayer take and return these two types in opposite
        /// directions for a given layer.
        /// </summary>
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The selection memory flags cross as a single unsigned byte, separate from the
        /// Int32-indexed InSelectionMemory accessors.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The connective node and, further down, the FFPGAPin value are raw pointer-sized values.
        /// Nothing they point to is marshaled.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(IntPtr argValue);
        /// <summary>
        /// The color and opacity types, UInt32 and float, match the corresponding arguments of
        /// SetState_Preview.
        /// </summary>
        UInt32 GetOperState_PreviewColor();
        void SetOperState_PreviewColor(UInt32 argValue);
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
        /// <summary>
        /// Each v-group getter and setter pair passes an IGroupImplementation interface pointer;
        /// the setters are input only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(IntPtr argValue);
        Int32 GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(Int32 argValue);
        /// <summary>
        /// Deletion, touch and, below, creation timestamps all use UInt32, so they can be compared
        /// with one another without conversion.
        /// </summary>
        UInt32 GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(UInt32 argValue);
        UInt32 GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(UInt32 argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The three link getters come first, and their setters follow GetProperty_3DData, so these
        /// slots are not laid out as getter and setter pairs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VPrev([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VTail([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        Int32 GetOperState_UnionIndex();
        void SetOperState_UnionIndex(Int32 argValue);
        UInt32 GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(UInt32 argValue);
        /// <summary>
        /// The restrictions set crosses by value in both directions; InKeepoutRestriction and
        /// SetKeepoutPrimDefaultValues take the same type.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// The expression index is a signed Int32 and the result a single byte.
        /// </summary>
        void ExpressionResults_Set(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        /// <summary>
        /// [Out] means nothing is sent in for argExpressionResult. The callee writes one byte,
        /// which the marshaler turns into the out bool, and the method's own return value is a
        /// second, separate one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(Int32 argExpressionIndex, [Out] [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        void Export_ToParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Init([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// Begin, End, Cancel and EndCancel come in plain and Check-prefixed forms with matching
        /// one-byte flag arguments. EndModify and CheckEndModify take the event data as a raw
        /// pointer, so nothing behind it is marshaled.
        /// </summary>
        void BeginModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void EndModify([In] IntPtr argEventData);
        void CancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void EndCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckBeginModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndOrCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndModify([In] IntPtr argEventData);
        /// <summary>
        /// Separate name and slot from Replicate, because the parameter list is identical and only
        /// the return type differs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        /// <summary>
        /// Location is exposed both as a TCoordPointWrapper struct and as separate Int32 x and y
        /// slots. The lower-case Getstate_ and Setstate_ names are distinct members and must be
        /// called with that exact spelling from C#.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();
        Int32 Getstate_x();
        Int32 Getstate_y();
        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(Int32 argx);
        void Setstate_y(Int32 argy);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(Int32 argHitX, Int32 argHitY);
        Int32 ViolationCount();
        /// <summary>
        /// These bounding rectangle variants use the same in/out four-int protocol as
        /// GetState_BoundingRectangle.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// The layer variant takes the layer by value before the four ref ints and also returns a
        /// one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute share a signature: the graphical interface
        /// crosses as an IUnknown pointer and a TChangeScope comes back by value.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([In] [MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        RT_PCB.TChangeScope Import_FromUser_Execute([In] [MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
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
        void On_RegisterWithSpatialWarehouse([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The collection is passed by ref as an interface pointer, so the callee can hand back a
        /// different or null collection through the same argument; the one-byte return is a
        /// separate result.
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
        /// ClosestHotSpot and ClosestAnchor_Coord take a location by value and write a point
        /// through two ref ints. ClosestAnchor_Index writes an Int32 index instead, and
        /// AnchorIndexToCoord takes such an index and writes a point. Each returns a one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(Int32 argLocX, Int32 argLocY, ref int argHotSpotX, ref int argHotSpotY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(Int32 argLocX, Int32 argLocY, ref int argAnchorX, ref int argAnchorY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(Int32 argLocX, Int32 argLocY, ref int argAnchorIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(Int32 argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Moves and rotation centers use Int32 coordinates, and rotation angles are doubles.
        /// Mirror and swap take an Int32 axis together with a TMirrorOperation.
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
        /// <summary>
        /// The identifier and descriptor strings each return a BSTR that the marshaler converts and
        /// frees.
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
        /// The versioned import and export pairs for 4, 6 and 7 are void. The version 3 export
        /// returns a one-byte flag, unlike its import, and both version 3 slots sit after
        /// RequiredParamterSpace in the layout.
        /// </summary>
        void Import_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        Int32 RequiredParamterSpace();
        void Import_FromParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// The flag name argAplyExtendData is spelled as declared; the result is an
        /// IPrimitiveImplementation pointer.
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
        /// Both mask queries take the layer by value: one returns an Int32 expansion, the other a
        /// one-byte flag.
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
        /// <summary>
        /// The container is input only as a reference, followed by two one-byte flags; the one-byte
        /// return is separate from whatever ends up in the container.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In] [MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In] [MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
        void GetTouchedPadVia([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_Board([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The calculated values come back as Int32 or as RT_PCB enums by value; the paste mask
        /// enabled result is a one-byte flag.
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
        Int32 GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, Int32 argMaskExpansion);
        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField take the same one-byte argument but are
        /// separate slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
        /// <summary>
        /// A long run of one-byte flag getters, most followed by a setter, starts here.
        /// DisplayOnHiddenLayers, IsGroup, IsSmartUnion and IsElectricalPrim have no setter, and
        /// DRCError's setter is named SetRealTimeDRCError.
        /// </summary>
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
        /// The file format version enum crosses by value; the answer is a one-byte flag.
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
        /// The board origin comes back as two separate Int32 slots rather than a point struct.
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
        /// Eight arguments are passed by value in this order: a one-byte flag, a UInt32 color, a
        /// float opacity, two Int32 values argZ and argHeight, then three floats argSX, argSY and
        /// argSZ.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, UInt32 argColor, float argOpacity, Int32 argZ, Int32 argHeight, float argSX, float argSY, float argSZ);
        void GatherConnectedNets([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap return a one-byte flag and take the
        /// board last. TryReplaceLayerByLayer is void and takes the board first and the map second.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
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
        /// The callback object crosses as an input-only interface pointer of type IProcPrimitive.
        /// </summary>
        void ExpandPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// Keepout restrictions have their own import and export pair on a parameter list, separate
        /// from the general Import_FromParameters and Export_ToParameters slots.
        /// </summary>
        void Import_KeepoutRestrictions([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_KeepoutRestrictions([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ConvertToKeepoutPrim();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ConvertKeepoutToPrim();
        void SetKeepoutPrimDefaultValues([In] RT_PCB.TKeepoutRestrictionsSet argRestrictions);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPrimitiveInKeepoutRestriction([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// The four corner values are exposed one Int32 at a time, as X1, X2, Y1 and Y2, each with
        /// its own getter and setter.
        /// </summary>
        Int32 GetProperty_X1();
        void SetProperty_X1([In] Int32 argValue);
        Int32 GetProperty_X2();
        void SetProperty_X2([In] Int32 argValue);
        Int32 GetProperty_Y1();
        void SetProperty_Y1([In] Int32 argValue);
        Int32 GetProperty_Y2();
        void SetProperty_Y2([In] Int32 argValue);
        /// <summary>
        /// Area and rotation are doubles, while RectHeight and RectWidth below are read-only Int32
        /// slots.
        /// </summary>
        double GetProperty_Area();
        void SetProperty_Area([In] double argValue);
        double GetProperty_Rotation();
        void SetProperty_Rotation([In] double argValue);
        Int32 GetProperty_RectHeight();
        Int32 GetProperty_RectWidth();
        /// <summary>
        /// The setter takes the four values by value. The getter writes them back through ref in
        /// the same low X, low Y, high X, high Y order.
        /// </summary>
        void SetState_NativeRectangle(Int32 argLowX, Int32 argLowY, Int32 argHighX, Int32 argHighY);
        void GetState_NativeRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        RT_PCB.TSmartUnionObjectType GetProperty_UnionType();
        void SetProperty_UnionType([In] RT_PCB.TSmartUnionObjectType argValue);
        /// <summary>
        /// Size crosses as a point wrapper struct by value, the same type used for locations.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetProperty_Size();
        void SetProperty_Size([In] RT_PCB.TCoordPointWrapper argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetProperty_Primitives();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ShowUnionShape();
        void SetProperty_ShowUnionShape([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The alignment getter uses the GetProperty_ prefix, but its setter further down is
        /// SetState_Alignment.
        /// </summary>
        RT_PCB.TSmartUnionAlignmentType GetProperty_Alignment();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ExpansionEnabled();
        void SetProperty_ExpansionEnabled([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_RotationHandleEnabled();
        void SetProperty_RotationHandleEnabled([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_UseMiddleHandles();
        void SetProperty_UseMiddleHandles([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        Int32 GetProperty_RotationHandleOffset();
        void SetProperty_RotationHandleOffset([In] Int32 argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_AutoDeregisterable();
        void SetProperty_AutoDeregisterable([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        RT_PCB.TCoordPointWrapper GetProperty_PlaceHolderLocation();
        void SetProperty_PlaceHolderLocation([In] RT_PCB.TCoordPointWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Mirror();
        void SetProperty_Mirror([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The rotation center is also available through the ref int form GetState_RotationCenter
        /// further down, in its own slot.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_RotationCenter();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SharedPrimitives();
        void DoDraw([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void Invalidate();
        void Refresh();
        /// <summary>
        /// Takes two endpoints and a width as Int32 plus a one-byte flag argRelative, and returns
        /// an ITrackImplementation pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Trackobj_intf.ITrackImplementation AddLine(Int32 argx1, Int32 argy1, Int32 argx2, Int32 argy2, Int32 argLineWidth, [MarshalAs(UnmanagedType.I1)] bool argRelative);
        /// <summary>
        /// Takes center, radius and width as Int32 and the two angle arguments, spelled argngle1
        /// and argngle2, as doubles.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Arcobj_intf.IArcImplementation AddArc(Int32 argCx, Int32 argCy, Int32 argRadius, Int32 argLineWidth, double argngle1, double argngle2);
        /// <summary>
        /// Three AddText overloads follow in three consecutive slots: one with a rectangle and an
        /// alignment, and two with an x/y start point.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation AddText([In] RT_PCB.TCoordRectWrapper argRect, [In] [MarshalAs(UnmanagedType.BStr)] string argValue, [In] [MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate, RT_PCB.TTextAlignment argAlignment);
        /// <summary>
        /// argTextSize is a ref struct, so the caller's size goes in and the callee's value is
        /// copied back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation AddText(Int32 argx1, Int32 argy1, [In] [MarshalAs(UnmanagedType.BStr)] string argString, [In] [MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTextSettings, Int32 argTextWidth, Int32 argTextHeight, ref RT_PCB.TCoordPointWrapper argTextSize, [MarshalAs(UnmanagedType.I1)] bool argDoNotDraw);
        [return: MarshalAs(UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation AddText(Int32 argx1, Int32 argy1, [In] [MarshalAs(UnmanagedType.BStr)] string argString, [In] [MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTextSettings, ref RT_PCB.TCoordPointWrapper argTextSize, [MarshalAs(UnmanagedType.I1)] bool argDoNotDraw, [MarshalAs(UnmanagedType.I1)] bool argIsBold);
        /// <summary>
        /// The two CalculateTextRect overloads occupy two slots. One takes an existing text object;
        /// the other takes a location, a string and a template.
        /// </summary>
        RT_PCB.TCoordRectWrapper CalculateTextRect([In] [MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText);
        RT_PCB.TCoordRectWrapper CalculateTextRect([In] RT_PCB.TCoordPointWrapper argLocation, [In] [MarshalAs(UnmanagedType.BStr)] string argText, [In] [MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate);
        [return: MarshalAs(UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation CreateText([In] RT_PCB.TCoordPointWrapper argLocation, [In] [MarshalAs(UnmanagedType.BStr)] string argValue, [In] [MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate);
        void FreePrimitives();
        void RegisterWithGroupWarehouse([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void CancelGroupWarehouseRegistration([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        void RegisterOnBoard([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void UnRegisterFromBoard([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        RT_PCB.TCoordPointWrapper GetState_BasePoint();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Placeholder();
        void NotifyPrimitiveMove(Int32 argx, Int32 argy, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// Here the setter precedes its getter in slot order.
        /// </summary>
        void SetState_PrimitivesLocked([MarshalAs(UnmanagedType.I1)] bool argLocked);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PrimitivesLocked();
        /// <summary>
        /// Three GetState_RotationHandle overloads take three consecutive slots: a struct return,
        /// one point through two ref ints, and two points through four ref ints.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_RotationHandle();
        void GetState_RotationHandle(ref int argPntX, ref int argPntY);
        void GetState_RotationHandle(ref int argPntX, ref int argPntY, ref int argPnt1X, ref int argPnt1Y);
        void GetState_RotationCenter(ref int argPntX, ref int argPntY);
        void FromString([In] [MarshalAs(UnmanagedType.BStr)] string argStr);
        void UpdateDynamicDrawPrimitives();
        void MoveByPlaceHolder();
        void UpdateBoundingRect();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Valid();
        void SetState_Alignment([In] RT_PCB.TSmartUnionAlignmentType argValue);
        Int32 GetState_MaxHeight();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAccessible(RT_PCB.TEditingAction argAction);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsClearAllowedFor([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRigid();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Owns([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void RebuildAfterLoad();
        /// <summary>
        /// The callback crosses as an input-only interface pointer; the one-byte flag comes first
        /// in the argument order.
        /// </summary>
        void EnumObjects([MarshalAs(UnmanagedType.I1)] bool argAddSmartUnions, [In] [MarshalAs(UnmanagedType.Interface)] PrimitiveEnumCallBack_intf.IPrimitiveEnumCallBack argCallback);
        void DeleteObjectsFromUnion();
        void CollectObjectsToUnionFromBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowSelectPrimsInUnion();
        /// <summary>
        /// The method name ExplodeToPrimtives is spelled as declared and must be called that way.
        /// </summary>
        void ExplodeToPrimtives([MarshalAs(UnmanagedType.I1)] bool argResetUnion);
        /// <summary>
        /// The two PlaceInSelection overloads occupy separate slots; RemoveFromSelection has only
        /// the IGroupImplementation form.
        /// </summary>
        void PlaceInSelection([In] [MarshalAs(UnmanagedType.Interface)] TSelectedObjectsClass_intf.ISelectedObjectsImplementation argSelectionGroup);
        void PlaceInSelection([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argSelectionGroup);
        void RemoveFromSelection([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argSelectionGroup);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPrimitiveValidForUnion([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool EditingHandlesEnabled();
        /// <summary>
        /// Returns the smart union columns type. The layer stack columns getter below has no
        /// parameters either, so it needs its own name because C# cannot overload on return type
        /// alone.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnsImplementation GetProperty_Columns();
        void OnResizeFinish();
        void OnResizeStart();
        /// <summary>
        /// The scale is a double, and the base point crosses by value as a point wrapper.
        /// </summary>
        void Resize(double argScale, [In] RT_PCB.TCoordPointWrapper argBasePnt);
        RT_PCB.TUnit GetProperty_Units();
        void SetProperty_Units([In] RT_PCB.TUnit argValue);
        Int32 GetProperty_LineWidth();
        void SetProperty_LineWidth([In] Int32 argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation GetProperty_UsedFont();
        void SetProperty_UsedFont([In] [MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argValue);
        /// <summary>
        /// ILayerStackTableColumnsImplementation is referenced unqualified, so it resolves within
        /// this namespace.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerStackTableColumnsImplementation GetProperty_Columns_ILayerStackTableImplementation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsDrawMap();
        void SetProperty_IsDrawMap([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The board map scale and total thickness are Int32 values, and the thickness title is a
        /// BSTR.
        /// </summary>
        Int32 GetProperty_BoardMapScale();
        void SetProperty_BoardMapScale([In] Int32 argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ShowTotalThickness();
        void SetProperty_ShowTotalThickness([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        Int32 GetProperty_TotalThickness();
        void SetProperty_TotalThickness([In] Int32 argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_TotalThicknessTitle();
        void SetProperty_TotalThicknessTitle([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
        void Reset();
        void ClearRows();
        /// <summary>
        /// The row crosses as a raw pointer, so nothing it points to is marshaled and its layout
        /// must already match on both sides.
        /// </summary>
        void AddRow([In] IntPtr argRow);
    }
}
