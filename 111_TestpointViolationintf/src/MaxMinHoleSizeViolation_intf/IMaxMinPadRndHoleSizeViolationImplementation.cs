/*
 * Declares the COM contract through which native code and .NET code call one violation object,
 * with every value's marshaling spelled out. The base interfaces give .NET its casting
 * relationships, but COM interop builds an IUnknown-based interface's vtable only from the methods
 * declared in that interface. Every inherited member is therefore declared again here, in one flat
 * sequence whose order is the binary layout. Most members are getter and setter pairs over object
 * state, plus operations that take or fill rectangles, parameter lists, containers and coordinate
 * collections. The list ends with the initializer named for the hole-size violation interface.
 */
using System;
using System.Runtime.InteropServices;

namespace MaxMinHoleSizeViolation_intf
{
    /// <summary>
    /// ComVisible exposes the interface to COM. InterfaceIsIUnknown produces a vtable of the three
    /// IUnknown slots followed by these members in source order, with no IDispatch slots.
    /// Inserting, removing or reordering any member shifts every later slot and breaks native code
    /// built against the current order. The Guid is the IID that native code passes to
    /// QueryInterface, so changing it makes existing lookups fail.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("8a4a7ff4-8a75-5944-9aa6-7e6163a1d6df")]
    public interface IMaxMinPadRndHoleSizeViolationImplementation : MaxMinHoleSizeViolation_intf.IMaxMinHoleSizeViolationImplementation, ClearanceViolation_intf.IClearanceViolationImplementation, BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation, BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation, GenericViolation_intf.IViolationImplementation, AbstractViolation_intf.IAbstractViolationImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// IntPtr crosses the boundary unchanged: the marshaler neither adds references nor frees
        /// anything. The lifetime of whatever this pointer and the one given to SetNativeWrapper
        /// refer to must be agreed between the two sides.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        /// <summary>
        /// The returned object travels as a COM interface pointer. The runtime wraps a native
        /// object in a runtime callable wrapper, and unwraps a managed object that comes back
        /// across the boundary.
        /// </summary>
        [return : MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([MarshalAs(UnmanagedType.Interface), In] object argValue);
        /// <summary>
        /// The flag is marshaled as a single byte. A nonzero byte from native code reads as true in
        /// .NET.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1), In] bool argDestroyNativeWrapper);
        /// <summary>
        /// Returns a different interface type than the object itself. Callers must use the returned
        /// reference as IContainedObjectImplementation unless a cast to another interface succeeds.
        /// </summary>
        [return : MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The node is a raw pointer in both directions, so no reference counting or conversion
        /// happens on get or set.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);
        [return : MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// argP is marshaled in as an interface pointer only. [In] covers the reference, not the
        /// object, so the callee can still change the target through its methods.
        /// </summary>
        void CopyTo([MarshalAs(UnmanagedType.Interface), In] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// These four state methods return nothing. A caller that needs the saved state reads it
        /// through GetProperty_LastState.
        /// </summary>
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four ref ints become pointers to 32-bit integers that the callee overwrites. Because
        /// they are ref rather than out, C# callers must assign them before the call.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// Returns a rectangle wrapper struct by value instead of through four ref ints. The struct
        /// layout must match on both sides.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// Two methods share this name and occupy consecutive slots, the parameterless one first.
        /// Native code tells them apart only by slot position.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([MarshalAs(UnmanagedType.Interface), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid marshals as a 16-byte GUID by value, so no allocation or ownership transfer
        /// is involved.
        /// </summary>
        Guid GetGuid();
        void SetGuid([In] Guid argGuid);
        /// <summary>
        /// Each mask setter matches the width of its getter: SetBitField1 with GetBitField1 (16
        /// bits), SetBitField2 with GetState_BitField2 (8 bits), and SetBitField3 with
        /// GetState_BitField3 (16 bits). A value read from a getter fits its setter with no
        /// truncation.
        /// </summary>
        void SetBitField1(UInt16 argMask);
        void SetBitField2(Byte argMask);
        void SetBitField3(UInt16 argMask);
        /// <summary>
        /// The memory index is a plain 32-bit int. Its accepted range is set by the implementation,
        /// not by this declaration.
        /// </summary>
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1), In] bool argValue);
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([MarshalAs(UnmanagedType.I1), In] bool argValue);
        /// <summary>
        /// Both dangling-end getters come before both setters. Pairing them by name in source would
        /// move slots, so the interleaving must stay as written.
        /// </summary>
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1([MarshalAs(UnmanagedType.I1), In] bool argValue);
        void SetProperty_DanglingEnd2([MarshalAs(UnmanagedType.I1), In] bool argValue);
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([MarshalAs(UnmanagedType.I1), In] bool argValue);
        /// <summary>
        /// The layer-kind map is passed as an interface in both directions. Setting it hands over a
        /// reference, not a copy.
        /// </summary>
        [return : MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argValue);
        UInt16 GetBitField1();
        Byte GetState_BitField2();
        UInt16 GetState_BitField3();
        /// <summary>
        /// IndexForSave is a signed 32-bit int, while vIndex and vTag are 16-bit unsigned. Values
        /// above 65535 cannot pass through their setters, and C# callers must cast an int
        /// explicitly.
        /// </summary>
        int GetState_IndexForSave();
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        uint GetState_LocalUniqueID();
        UInt16 GetState_vIndex();
        UInt16 GetState_vTag();
        void SetState_IndexForSave([In] int argValue);
        void SetState_vIndex([In] UInt16 argValue);
        void SetState_vTag([In] UInt16 argValue);
        void SetState_InDRCCheck([MarshalAs(UnmanagedType.I1), In] bool argValue);
        /// <summary>
        /// The four "Direct" mask pairs here mark their setter arguments [In], while the same-typed
        /// setters at 96 to 101 do not. For by-value ints and enums, [In] is already the default,
        /// so both sets marshal identically.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
        int GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([In] int argValue);
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
        int GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([In] int argValue);
        [return : MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// Each mask kind has three getters: expansion, manual expansion and expansion mode. These
        /// are separate slots from the Direct accessors above, and the order of the two groups is
        /// fixed by the vtable.
        /// </summary>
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
        /// The seven Enabled getters are followed by seven setters in the same order: plain,
        /// Direct, vNet, vPolygon, vComponent, vCoordinate, vDimension.
        /// </summary>
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled();
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_Direct();
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vNet();
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vPolygon();
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vComponent();
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vCoordinate();
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vDimension();
        void SetProperty_Enabled([MarshalAs(UnmanagedType.I1), In] bool argValue);
        void SetProperty_Enabled_Direct([MarshalAs(UnmanagedType.I1), In] bool argValue);
        void SetProperty_Enabled_vNet([MarshalAs(UnmanagedType.I1), In] bool argValue);
        void SetProperty_Enabled_vPolygon([MarshalAs(UnmanagedType.I1), In] bool argValue);
        void SetProperty_Enabled_vComponent([MarshalAs(UnmanagedType.I1), In] bool argValue);
        void SetProperty_Enabled_vCoordinate([MarshalAs(UnmanagedType.I1), In] bool argValue);
        void SetProperty_Enabled_vDimension([MarshalAs(UnmanagedType.I1), In] bool argValue);
        [return : MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);
        /// <summary>
        /// Strings travel as BSTRs. Under COM rules the caller owns a returned BSTR, and the
        /// marshaler allocates and frees the one passed into the setter around the call. A null
        /// string crosses as a null BSTR.
        /// </summary>
        [return : MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        void SetProperty_UniqueID([MarshalAs(UnmanagedType.BStr), In] string argValue);
        [return : MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([MarshalAs(UnmanagedType.I1), In] bool argValue);
        /// <summary>
        /// The propagation delay is a 64-bit double both ways, so no precision is lost across the
        /// call.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([In] double argValue);
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        /// <summary>
        /// The pad owner is typed IPrimitiveImplementation, so setting it accepts any primitive
        /// implementation, not only a specific kind.
        /// </summary>
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        RT_PCB.TObjectId GetInstance_ObjectID();
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1), In] bool argValue);
        /// <summary>
        /// The layer is a wrapper struct passed by value in both directions. The getter's result is
        /// a copy, so changing that copy does not change the object.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// The color is a raw 32-bit unsigned value. Its channel layout is defined elsewhere, and
        /// callers should pass it through unchanged.
        /// </summary>
        uint GetDRCErrorColor();
        RT_PCB.TDRCState GetDRCState();
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1), In] bool argValue);
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1), In] bool argValue);
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent([MarshalAs(UnmanagedType.I1), In] bool argValue);
        /// <summary>
        /// Percentages are doubles, while each use-percent choice is a separate one-byte flag.
        /// Reading a percent alone does not say whether it applies; the matching UsePercent getter
        /// must also be read.
        /// </summary>
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([In] double argValue);
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([MarshalAs(UnmanagedType.I1), In] bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([In] double argValue);
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1), In] bool argValue);
        /// <summary>
        /// The selection-memory flags fit in one byte. Values wider than 8 bits cannot be set
        /// through this slot.
        /// </summary>
        Byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(Byte argValue);
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The connective node and, further down, the FFPGAPin slot are raw pointers with no
        /// ownership transfer. Whoever sets one must keep the pointed-to memory valid while the
        /// object holds it.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(IntPtr argValue);
        /// <summary>
        /// Preview color (uint) and opacity (float) use the same types as the argColor and
        /// argOpacity parameters of SetState_Preview. A value read here can be passed there without
        /// conversion.
        /// </summary>
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
        /// <summary>
        /// The four group pairs below, and the vLibComponent pair, all use IGroupImplementation. A
        /// wrong kind of group passed to a setter is not caught by the marshaler.
        /// </summary>
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
        IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(IntPtr argValue);
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// Timestamps are 32-bit unsigned. In C#, mixing them with signed ints in arithmetic widens
        /// the result to long.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(uint argValue);
        uint GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(uint argValue);
        /// <summary>
        /// The violation container is passed by interface reference. Setting it shares the caller's
        /// container rather than copying its contents.
        /// </summary>
        [return : MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argValue);
        [return : MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IPCB_SharedUnion argValue);
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The three link getters are followed by GetProperty_3DData, and only then by the three
        /// link setters. That getter occupies a slot between the pairs and must stay there.
        /// </summary>
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        [return : MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VPrev([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VTail([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(int argValue);
        uint GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(uint argValue);
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
        [return : MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// The expression index is a plain int, and the stored result is a one-byte bool.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1), In] bool argExpressionResult);
        /// <summary>
        /// Yields two values: the method's own bool and the out bool. Marking the out parameter I1
        /// makes the callee write exactly one byte into it.
        /// </summary>
        [return : MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        [return : MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        /// <summary>
        /// Both custom pad-shape methods take the same parameter list by interface. The export
        /// writes into the caller's list through its methods, even though the reference itself is
        /// [In].
        /// </summary>
        void Export_ToParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        void Init([MarshalAs(UnmanagedType.Interface), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// BeginModify, CancelModify and their Check variants take one-byte flags. EndModify and
        /// CheckEndModify take a raw pointer to event data, which the caller must keep valid for
        /// the duration of the call.
        /// </summary>
        void BeginModify([MarshalAs(UnmanagedType.I1), In] bool argDoPushState);
        void EndModify([In] IntPtr argEventData);
        void CancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoPopState);
        /// <summary>
        /// Two consecutive bool arguments of the same type can be swapped silently. Pass them in
        /// the declared order: finish first, then pop state.
        /// </summary>
        void EndCancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoFinishModify, [MarshalAs(UnmanagedType.I1), In] bool argDoPopState);
        void CheckBeginModify([MarshalAs(UnmanagedType.I1), In] bool argDoPushState);
        void CheckCancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoPopState);
        void CheckEndOrCancelModify([MarshalAs(UnmanagedType.I1), In] bool argIsFinishModify, [MarshalAs(UnmanagedType.I1), In] bool argDoPopState);
        void CheckEndModify([In] IntPtr argEventData);
        /// <summary>
        /// Has the same copy-mode parameter as Replicate above but a different return type. C#
        /// forbids overloads that differ only by return type, so this slot carries a distinct name.
        /// </summary>
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        /// <summary>
        /// Location is available both as a point wrapper and as separate x and y ints through
        /// Getstate_x and Getstate_y. These are four independent slots, and the setters follow the
        /// same split.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();
        int Getstate_x();
        int Getstate_y();
        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x([In] int argx);
        void Setstate_y([In] int argy);
        /// <summary>
        /// Hit tests take a point as two ints by value and answer with a one-byte bool.
        /// </summary>
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        int ViolationCount();
        /// <summary>
        /// These five rectangle queries use the same four ref-int convention as
        /// GetState_BoundingRectangle. C# callers must initialize all four variables before each
        /// call.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// This is the only one of the seven ref-int rectangle queries that also returns a bool. It
        /// is also the only one that takes a layer, which is passed first by value.
        /// </summary>
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [return : MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        /// <summary>
        /// The graphical interface is typed object but marshaled as a COM interface.
        /// Import_FromUser and Import_FromUser_Execute both return a change scope, while the pre-
        /// and post-process steps return nothing.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([MarshalAs(UnmanagedType.Interface), In] object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        RT_PCB.TChangeScope Import_FromUser_Execute([MarshalAs(UnmanagedType.Interface), In] object argGraphicalInterface);
        void Import_FromUser_PostProcess();
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsHidden();
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();
        void RepositionInSpatialTree();
        /// <summary>
        /// Reports its outcome as a one-byte bool, unlike the void SetState_LayersUsed that
        /// follows.
        /// </summary>
        [return : MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        void SetState_LayersUsed();
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();
        /// <summary>
        /// Registration and cancellation come in two pairs. The spatial pair takes the board as an
        /// interface argument, and the primary pair takes nothing.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        void On_RegisterWithSpatialWarehouse([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The collection is passed by ref, so the callee may replace the caller's reference. After
        /// the call, callers must use whatever their variable holds.
        /// </summary>
        [return : MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The InRect variants take the rectangle wrapper by value after the collection. Their
        /// slots follow their non-rect counterparts in the order written.
        /// </summary>
        [return : MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
        [return : MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return : MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
        [return : MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// Each closest-point query takes the location by value and writes the result into ref
        /// ints. The ref variables must be assigned beforehand in C#.
        /// </summary>
        [return : MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        [return : MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
        [return : MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
        /// <summary>
        /// Converts an anchor index into coordinates using the same ref-int convention. Pair it
        /// with ClosestAnchor_Index to go from a location to an index and then back to a point.
        /// </summary>
        [return : MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        /// <summary>
        /// Both methods read a parameter list passed by interface and answer with a one-byte bool.
        /// </summary>
        [return : MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        [return : MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Coordinates are 32-bit ints and rotation angles are doubles. SetState_RotateAroundXY
        /// takes the centre first and the angle last.
        /// </summary>
        void FreeRotate(int argx, int argy);
        void MoveByXY(int argx, int argy);
        void FastMoveByXY(int argx, int argy);
        void MoveToXY(int argx, int argy);
        void SetState_RotateBy(double argRotationAngle);
        /// <summary>
        /// Both take an int axis followed by an enum mirror operation, passed by value in that
        /// order.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);
        [return : MarshalAs(UnmanagedType.BStr)]
        string GetState_Identifier();
        [return : MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorString();
        [return : MarshalAs(UnmanagedType.BStr)]
        string GetState_DetailString();
        [return : MarshalAs(UnmanagedType.BStr)]
        string GetState_Handle();
        [return : MarshalAs(UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
        void ResetIndex();
        [return : MarshalAs(UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();
        /// <summary>
        /// The unversioned and Version4, 6 and 7 exports return nothing.
        /// Export_ToParameters_Version3 is the only export that returns a bool, and
        /// RequiredParamterSpace sits between the Version7 and Version3 slots.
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
        [return : MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// The flag argument has no [In], but by-value arguments are input-only by default. It is
        /// still marshaled as one byte. The result is returned as a primitive interface.
        /// </summary>
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsRoom();
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion returns an int for one layer, and HasMaskExpansion answers a bool for the
        /// same layer argument. Both take the layer wrapper by value.
        /// </summary>
        int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        [return : MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        [return : MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        [return : MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        /// <summary>
        /// The container reference is [In], yet results can be added to it through its methods. The
        /// two trailing flags are separate one-byte arguments of the same type and must not be
        /// swapped.
        /// </summary>
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [MarshalAs(UnmanagedType.I1), In] bool argIsLastState, [MarshalAs(UnmanagedType.I1), In] bool argTreatViasAsTracks);
        /// <summary>
        /// Returns nothing, so any result can only reach the caller through the container object
        /// passed in.
        /// </summary>
        void GetTouchedPadVia([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_Board([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// Each calculated getter returns by value: ints for widths, gaps, counts and expansions,
        /// and enums for topology and connect style. GetState_Calculated_PasteMaskEnabled is the
        /// only bool among them.
        /// </summary>
        int GetState_Calculated_RoutingMinWidth();
        RT_PCB.TNetTopology GetState_Calculated_Topology();
        int GetState_Calculated_RoutingViaWidth();
        int GetState_Calculated_ReliefConductorWidth();
        int GetState_Calculated_ReliefEntries();
        int GetState_Calculated_ReliefAirGap();
        int GetState_Calculated_PasteMaskExpansion();
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetState_Calculated_PasteMaskEnabled();
        int GetState_Calculated_SolderMaskExpansion();
        int GetState_Calculated_PowerPlaneClearance();
        int GetState_Calculated_PowerPlaneReliefExpansion();
        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// These two are converse in type: one turns a double percentage into an int expansion, and
        /// the other turns an int expansion into a double. Both are evaluated for the given layer.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField have identical signatures and occupy
        /// adjacent slots. Native code distinguishes them only by position.
        /// </summary>
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        [return : MarshalAs(UnmanagedType.I1)]
        bool PrimUsed();
        void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
        /// <summary>
        /// The getter DRCError is paired with a setter named SetRealTimeDRCError, unlike the
        /// matching names used elsewhere.
        /// </summary>
        [return : MarshalAs(UnmanagedType.I1)]
        bool DRCError();
        void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool MiscFlag1();
        void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool MiscFlag2();
        void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool MiscFlag3();
        void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool EnableDraw();
        void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool Moveable();
        void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetUserRouted();
        void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool TearDrop();
        void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsTenting();
        void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Top();
        void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Bottom();
        void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Top();
        void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();
        void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Top();
        void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Bottom();
        void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();
        void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();
        void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        /// <summary>
        /// IsGroup, IsSmartUnion and IsElectricalPrim are read-only here: no setter slot is
        /// declared for any of them.
        /// </summary>
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsGroup();
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsKeepout();
        void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsSmartUnion();
        [return : MarshalAs(UnmanagedType.I1)]
        bool AllowGlobalEdit();
        void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool PolygonOutline();
        void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool TempLocked();
        void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool InBoard();
        void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool InPolygon();
        void SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool InComponent();
        void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool InNet();
        void SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool InCoordinate();
        void SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool InDimension();
        void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool InPolygonUnshelving();
        void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsElectricalPrim();
        /// <summary>
        /// The required file format is an enum passed by value, and the answer is a one-byte bool.
        /// </summary>
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        uint GetHighLightColor();
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalNet();
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalComponent();
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        /// <summary>
        /// Board origin is returned as two separate ints rather than as a point wrapper.
        /// </summary>
        int GetBoardOriginX();
        int GetBoardOriginY();
        [return : MarshalAs(UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        /// <summary>
        /// HandleNeeded, CreateHandle and DestroyHandle sit in consecutive slots. The two handle
        /// operations take no arguments and return nothing.
        /// </summary>
        [return : MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// Eight positional arguments: a one-byte flag, a 32-bit color, a float opacity, two ints
        /// and three floats. Swapping same-typed arguments such as argSX and argSY compiles and
        /// marshals without error but passes the wrong values.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        /// <summary>
        /// The net list is filled through the container's methods. The method itself returns
        /// nothing.
        /// </summary>
        void GatherConnectedNets([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return : MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        [return : MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap take the map first and the board
        /// last, and return a bool. TryReplaceLayerByLayer reverses that order and returns nothing,
        /// so the argument positions must be checked at each call.
        /// </summary>
        [return : MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);
        [return : MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argLayerMap, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard, [MarshalAs(UnmanagedType.Interface), In] RT_PCB.ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        [return : MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return : MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPad);
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsSplitPlaneRegion();
        void SetKeepoutIfPrimOnKeepOutLayer();
        [return : MarshalAs(UnmanagedType.BStr)]
        string HelpObjectIDStrings();
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsData3DDefined();
        void NewSharedUnion();
        [return : MarshalAs(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        /// <summary>
        /// The procedure object is passed as an interface, so the callee can call back into it
        /// during the call.
        /// </summary>
        void ExpandPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// The rule is stored as a primitive interface. GetRuleKind returns the kind as an enum by
        /// value.
        /// </summary>
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetRule();
        void SetRule([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argRule);
        RT_PCB.TRuleKind GetRuleKind();
        [return : MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();
        void SetProperty_Name([MarshalAs(UnmanagedType.BStr), In] string argValue);
        void DoCrossProbe();
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsCustomDrawViolation();
        /// <summary>
        /// Takes the group highlight manager by interface and a one-byte masking flag. The name
        /// differs from the parameterless HighLight slot above, and the two are separate entries.
        /// </summary>
        void Highlight_IAbstractViolationImplementation([MarshalAs(UnmanagedType.Interface), In] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [MarshalAs(UnmanagedType.I1), In] bool argMasking);
        void MakeViolationLayerCurrent();
        /// <summary>
        /// The rule set is passed by reference, so no copy of the struct is made for the call. [In]
        /// marks it as input only.
        /// </summary>
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsForAnyRuleKindInSet([In] ref RT_PCB.TRuleSet argRuleKindSet);
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
        void ClearAndRemoveLinkFromRelatedPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void UnlinkPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void LinkToPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void FillHighlightParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Takes the rule first and then two primitives, each as an interface reference. This is a
        /// separate slot from the parameterless Init_IViolationImplementation further down.
        /// </summary>
        void InitAfterCreation_IViolationImplementation([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argRule, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);
        /// <summary>
        /// Primitive1 and Primitive2 have both getters and setters here. GetState_Primitive1 and
        /// GetState_Primitive2 further down are separate read-only slots with the same return type.
        /// </summary>
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
        void SetPrimitive1([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrim);
        void SetPrimitive2([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrim);
        /// <summary>
        /// GetInvolvedPrims sits between GetCustomRect and SetCustomRect. The rectangle is a
        /// wrapper struct passed by value both ways.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetCustomRect();
        [return : MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
        void SetCustomRect([In] RT_PCB.TCoordRectWrapper argValue);
        /// <summary>
        /// Waived information is exchanged as an interface. Setting it shares the given object
        /// rather than copying it.
        /// </summary>
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetIsWaiveable();
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetIsWaived();
        uint GetViolationColor();
        [return : MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
        void SetWaivedInfo([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IPCB_WaivedViolationInfo argInfo);
        void SetState_Description([MarshalAs(UnmanagedType.BStr), In] string argValue);
        [return : MarshalAs(UnmanagedType.BStr)]
        string GetState_Description();
        /// <summary>
        /// These per-side sub-polygon indices are separate from the single OperState SubPolyIndex
        /// pair above.
        /// </summary>
        int GetSubPolyIndex1();
        int GetSubPolyIndex2();
        void SetSubPolyIndex1(int argValue);
        void SetSubPolyIndex2(int argValue);
        void Init_IViolationImplementation();
        void UpdateDisplayForAssociatedPrimitives();
        /// <summary>
        /// The WithParams variant takes the two primitives explicitly, while the plain variant
        /// takes none.
        /// </summary>
        void UpdateDisplayForAssociatedPrimitivesWithParams([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsViolationUnary();
        [return : MarshalAs(UnmanagedType.BStr)]
        string GetState_SpecificDetailsString();
        void DoHighlight();
        [return : MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveDescription([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return : MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveKindDescription([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void RemovePrimitiveFromViolation([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
        [return : MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsValid();
        /// <summary>
        /// Compares against another violation typed IViolationImplementation, not a primitive, so
        /// any object implementing that interface can be passed.
        /// </summary>
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsTheSameViolation([MarshalAs(UnmanagedType.Interface), In] GenericViolation_intf.IViolationImplementation argViolation);
        /// <summary>
        /// ReplacePrimitive1, ReplacePrimitive2 and AddInvolvedPrimitive each take one primitive by
        /// interface and return nothing.
        /// </summary>
        void ReplacePrimitive1([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void ReplacePrimitive2([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void AddInvolvedPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return : MarshalAs(UnmanagedType.I1)]
        bool IsDirectlyConnectedPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// GetProperty_Location returns the same wrapper type as GetState_Location above but is its
        /// own slot. Callers must pick the slot they mean.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetBoundingRect();
        void SetBoundingRect([In] RT_PCB.TCoordRectWrapper argValue);
        int GetProperty_CircleRadius();
        RT_PCB.TCoordPointWrapper GetProperty_Location();
        void SetProperty_CircleRadius([In] int argValue);
        void SetProperty_Location([In] RT_PCB.TCoordPointWrapper argValue);
        /// <summary>
        /// Two initializers share this name. The second inserts an int gap right after argPrim2, so
        /// every later argument moves by one position. Both end with a one-byte flag that, by its
        /// parameter name, corresponds to the IsHoleClearanceViolation property.
        /// </summary>
        void InitAfterCreation_IClearanceViolationImplementation([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argRule, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrim1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrim2, RT_PCB.TCoordPointWrapper argViolPt1, RT_PCB.TCoordPointWrapper argViolPt2, RT_PCB.TV7_LayerWrapper argViolLayer, [MarshalAs(UnmanagedType.I1)] bool argIsHoleClearanceViolation);
        void InitAfterCreation_IClearanceViolationImplementation([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argRule, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrim1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrim2, int argGap, RT_PCB.TCoordPointWrapper argViolPt1, RT_PCB.TCoordPointWrapper argViolPt2, RT_PCB.TV7_LayerWrapper argViolLayer, [MarshalAs(UnmanagedType.I1)] bool argIsHoleClearanceViolation);
        /// <summary>
        /// Arrow lines are returned as TCoordLine structs by value. The V lines come back as
        /// IPointArray interfaces, so those share the object rather than copying it.
        /// </summary>
        RT_PCB.TCoordLine GetProperty_1StArrowLine();
        [return : MarshalAs(UnmanagedType.Interface)]
        PointArray_intf.IPointArray GetProperty_1StVLine();
        RT_PCB.TCoordLine GetProperty_2NdArrowLine();
        [return : MarshalAs(UnmanagedType.Interface)]
        PointArray_intf.IPointArray GetProperty_2NdVLine();
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsSameNet();
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsShort();
        [return : MarshalAs(UnmanagedType.BStr)]
        string GetProperty_ItemName1();
        [return : MarshalAs(UnmanagedType.BStr)]
        string GetProperty_ItemName2();
        /// <summary>
        /// Item types are enums by value, and the rule value is a 32-bit int.
        /// </summary>
        RT_PCB.TMatrixItemType GetProperty_ItemType1();
        RT_PCB.TMatrixItemType GetProperty_ItemType2();
        int GetProperty_RuleValue();
        double GetProperty_TextAngle();
        RT_PCB.TCoordPointWrapper GetProperty_TextLocation();
        /// <summary>
        /// The ValueIsIntit getter and its setter sit far apart, at this slot and just before
        /// GetProperty_Gap. Both slots must stay where they are.
        /// </summary>
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ValueIsIntit();
        [return : MarshalAs(UnmanagedType.BStr)]
        string GetProperty_ViolationText();
        /// <summary>
        /// The IsHoleClearanceViolation setter comes here and its getter comes later, after the
        /// ItemType, RuleValue and ViolationPt setters.
        /// </summary>
        void SetProperty_IsHoleClearanceViolation([MarshalAs(UnmanagedType.I1), In] bool argValue);
        void SetProperty_IsSameNet([MarshalAs(UnmanagedType.I1), In] bool argValue);
        void SetProperty_ItemName1([MarshalAs(UnmanagedType.BStr), In] string argValue);
        void SetProperty_ItemName2([MarshalAs(UnmanagedType.BStr), In] string argValue);
        void SetProperty_ItemType1([In] RT_PCB.TMatrixItemType argValue);
        void SetProperty_ItemType2([In] RT_PCB.TMatrixItemType argValue);
        void SetProperty_RuleValue([In] int argValue);
        /// <summary>
        /// Both violation points are set here and read back at the two getter slots that follow.
        /// They use the same point wrapper type as the argViolPt arguments of the clearance
        /// initializers.
        /// </summary>
        void SetProperty_ViolationPt1([In] RT_PCB.TCoordPointWrapper argValue);
        void SetProperty_ViolationPt2([In] RT_PCB.TCoordPointWrapper argValue);
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsHoleClearanceViolation();
        RT_PCB.TCoordPointWrapper GetProperty_ViolationPt1();
        RT_PCB.TCoordPointWrapper GetProperty_ViolationPt2();
        void SetProperty_ValueIsIntit([MarshalAs(UnmanagedType.I1), In] bool argValue);
        /// <summary>
        /// The gap is an int, matching argGap in the second clearance initializer.
        /// GetState_ActualClearance returns a double, so convert explicitly when comparing the two
        /// in C#.
        /// </summary>
        int GetProperty_Gap();
        int GetProperty_TextHeight();
        double GetState_ActualClearance();
        /// <summary>
        /// Takes the rule, two primitives and one layer, with no violation points or flag, unlike
        /// the clearance initializers above.
        /// </summary>
        void InitAfterCreation_IMaxMinHoleSizeViolationImplementation([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argRule, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrim1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrim2, RT_PCB.TV7_LayerWrapper argLayer);
    }
}
