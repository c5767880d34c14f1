/*
 * Declares a COM-visible, IUnknown-based interface with a fixed interface identifier, through
 * which managed code calls an object that joins six base interfaces. COM interop does not merge
 * base interface vtables into a derived one, so the interface restates its inherited members with
 * new, and its own vtable carries that inherited surface first. The members it adds come last: an
 * initializer taking a rule, two primitives, two coordinate pairs and a flag, then accessors for
 * the four coordinates, two TCoordLine values, two point arrays, the flag, a radius and IsShort.
 * Each method's position, not its name, selects the slot that a call reaches, so declaration order
 * is the contract.
 */
namespace BrokenNetViolation_intf {
    using System;
    using System.Runtime.InteropServices;
    using RT_ParameterList;
    using RT_PCB;

    /// <summary>
    /// The Guid is the interface identifier that QueryInterface compares against, so changing it
    /// makes the cast from a native object fail. InterfaceIsIUnknown gives the vtable the three
    /// IUnknown slots and then these methods in declaration order, with no IDispatch entries.
    /// ComVisible(true) lets the runtime expose the interface to COM when a managed object
    /// implements it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("e8b2d168-5e7a-551d-8d9f-025d56fae905")]
    public interface IDisconnectedSubnetsViolationImplementation : BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation, GenericViolation_intf.IViolationImplementation, AbstractViolation_intf.IAbstractViolationImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation {
        /// <summary>
        /// The runtime lays out only the members declared directly in a COM interface, so each base
        /// member is restated here with new to keep the base slots in the vtable. Renaming a method
        /// in C# changes no binding, because slots are matched by position and signature.
        /// Inserting, removing or moving any declaration shifts every later slot, and calls then
        /// land on different native methods. IntPtr values cross as raw pointers, which the runtime
        /// neither reference-counts nor frees.
        /// </summary>
        new System.IntPtr GetOrCreateNativeWrapper();
        /// <summary>
        /// Takes the same raw pointer type that GetOrCreateNativeWrapper returns, so the caller
        /// keeps responsibility for its lifetime.
        /// </summary>
        new void SetNativeWrapper(System.IntPtr argValue);
        /// <summary>
        /// A returned interface pointer reaches managed code as a runtime-callable wrapper, or as
        /// the managed object itself when the pointer came from managed code. A null pointer
        /// arrives as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new object GetOrCreateManagedWrapper();
        /// <summary>
        /// With UnmanagedType.Interface on an object parameter, the argument goes across as an
        /// IUnknown pointer.
        /// </summary>
        new void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// A by-value bool parameter is already inbound without [In]. I1 sends it as a single byte
        /// instead of the two-byte VARIANT_BOOL that COM interfaces use by default. Any nonzero
        /// byte reads as true.
        /// </summary>
        new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// Returns the contained-object interface rather than this interface, so a caller that
        /// wants violation members on the result has to cast it, and the cast is a QueryInterface
        /// call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The getter and setter exchange an untyped native pointer. Nothing in the signature ties
        /// its lifetime to this object.
        /// </summary>
        new System.IntPtr GetProperty_vQuadTreeNode();
        new void SetProperty_vQuadTreeNode([In] System.IntPtr argValue);
        /// <summary>
        /// Replicate and CopyTo both take TCopyMode by value. Replicate returns a new interface
        /// pointer, while CopyTo writes into the object it is given.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new ContainedObject_intf.IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
        new void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, TCopyMode argCopyMode);
        /// <summary>
        /// These four state members take no result back across the boundary, except that PushState
        /// receives a copy mode. Any pairing between pushes and pops is kept by the implementation,
        /// not by this declaration.
        /// </summary>
        new void PushSelfOnly();
        new void PushState(TCopyMode argCopyMode);
        new void PopState();
        new void ClearLastState();
        /// <summary>
        /// All four coordinates are ref, so the caller must pass initialized int variables. The
        /// runtime copies back any values the callee writes, and it writes through the same
        /// addresses in the other bounding-rectangle methods declared later.
        /// </summary>
        new void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// The same rectangle data is also exposed in this second shape, as a TCoordRectWrapper
        /// value returned by value. Keep both declarations, because each one occupies its own slot.
        /// </summary>
        new TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// The two InitAfterCreation overloads are separate vtable slots that share a name. C#
        /// overload resolution picks between them by argument, and their relative order must stay
        /// as declared.
        /// </summary>
        new void InitAfterCreation();
        new void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        new void SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// Guid is a 16-byte struct, passed and returned by value in both directions.
        /// </summary>
        new Guid GetGuid();
        new void SetGuid([In] Guid argGuid);
        /// <summary>
        /// The three bit-field setters take masks of different widths: ushort, byte and ushort. The
        /// matching getters declared further down return the same widths, so any value read back
        /// fits the setter without truncation.
        /// </summary>
        new void SetBitField1(ushort argMask);
        new void SetBitField2(byte argMask);
        new void SetBitField3(ushort argMask);
        /// <summary>
        /// Selection memory is addressed by an int index. No range is stated in the signature, so
        /// the valid indexes are whatever the implementation accepts.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_InSelectionMemory(int argMemoryIndex);
        new void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_IsPreRoute();
        new void SetProperty_IsPreRoute([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_DanglingEnd1();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_DanglingEnd2();
        new void SetProperty_DanglingEnd1([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        new void SetProperty_DanglingEnd2([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_ForceHollowDashedDraw();
        new void SetProperty_ForceHollowDashedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_ForceHollowHatchedDraw();
        new void SetProperty_ForceHollowHatchedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_InBackground();
        new void SetProperty_InBackground([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer kind map crosses as an interface pointer in both directions, so the getter
        /// hands back a reference, not a copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IMechanicalLayerKindMap GetState_LayerKindMap();
        new void SetState_LayerKindMap([In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);
        /// <summary>
        /// The getters for the first bit field and the later two follow different naming patterns.
        /// The names stand as declared, since only slot position binds them.
        /// </summary>
        new ushort GetBitField1();
        new byte GetState_BitField2();
        new ushort GetState_BitField3();
        new int GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_InDRCCheck();
        /// <summary>
        /// The identifier, index and tag getters return unsigned types (uint and ushort), while the
        /// save index is a signed int. Their setters keep the same widths.
        /// </summary>
        new uint GetState_LocalUniqueID();
        new ushort GetState_vIndex();
        new ushort GetState_vTag();
        new void SetState_IndexForSave([In] int argValue);
        new void SetState_vIndex([In] ushort argValue);
        new void SetState_vTag([In] ushort argValue);
        new void SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Direct accessors for paste and solder mask come before the plain ones. Both groups
        /// are declared with the same value types, TMaskExpansionMode and int, and each occupies
        /// its own slots.
        /// </summary>
        new TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        new void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
        new int GetState_PasteMaskManualExpansionDirect();
        new void SetState_PasteMaskManualExpansionDirect([In] int argValue);
        new TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        new void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
        new int GetState_SolderMaskManualExpansionDirect();
        new void SetState_SolderMaskManualExpansionDirect([In] int argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// Each non-Direct mask group is declared as all its getters, then all its setters, which
        /// differs from the interleaved Direct pairs above.
        /// </summary>
        new int GetState_PasteMaskExpansion();
        new int GetState_PasteMaskManualExpansion();
        new TMaskExpansionMode GetState_PasteMaskExpansionMode();
        new int GetState_SolderMaskExpansion();
        new int GetState_SolderMaskManualExpansion();
        new TMaskExpansionMode GetState_SolderMaskExpansionMode();
        new void SetState_PasteMaskExpansion(int argValue);
        new void SetState_PasteMaskManualExpansion(int argValue);
        new void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);
        new void SetState_SolderMaskExpansion(int argValue);
        new void SetState_SolderMaskManualExpansion(int argValue);
        new void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);
        /// <summary>
        /// The seven Enabled getters (plain, Direct, vNet, vPolygon, vComponent, vCoordinate and
        /// vDimension) come before the seven setters in the same order. Each is a separate boolean
        /// slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Enabled();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Enabled_Direct();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Enabled_vNet();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Enabled_vPolygon();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Enabled_vComponent();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Enabled_vCoordinate();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Enabled_vDimension();
        new void SetProperty_Enabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        new void SetProperty_Enabled_Direct([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        new void SetProperty_Enabled_vNet([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        new void SetProperty_Enabled_vPolygon([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        new void SetProperty_Enabled_vComponent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        new void SetProperty_Enabled_vCoordinate([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        new void SetProperty_Enabled_vDimension([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Get_DynamicDraw();
        new void Set_DynamicDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// BStr makes the runtime copy the returned BSTR into a managed string and then free the
        /// BSTR. The setter allocates a BSTR for the call and releases it afterwards.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_UniqueID();
        new void SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Get_DrawAsPreview();
        new void Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The propagation delay is a double in both directions, so no integer coordinate scaling
        /// applies to it through this interface.
        /// </summary>
        new double GetState_PropagationDelay();
        new void SetState_PropagationDelay([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_IsEmbeddedComponentCavity();
        /// <summary>
        /// The pad owner getter and setter exchange primitive interface pointers. A null return
        /// reaches managed code as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        new void SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        new TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetQueuedForRedraw();
        new void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// TV7_LayerWrapper is passed and returned by value here and in the other layer-taking
        /// members.
        /// </summary>
        new TV7_LayerWrapper GetInstance_Layer();
        new void SetInstance_Layer(TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetIsModified();
        /// <summary>
        /// The colour getters in this interface return uint, and the runtime passes those values
        /// through unchanged.
        /// </summary>
        new uint GetDRCErrorColor();
        new TDRCState GetDRCState();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_PasteMaskEnabled();
        new void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_PasteMaskManualEnabled();
        new void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_PasteMaskUsePercent();
        new void SetState_PasteMaskUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The paste mask percent members use double, and the flags that go with them are separate
        /// bool slots for the percent and manual-percent forms.
        /// </summary>
        new double GetState_PasteMaskPercent();
        new void SetState_PasteMaskPercent([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_PasteMaskManualUsePercent();
        new void SetState_PasteMaskManualUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        new double GetState_PasteMaskManualPercent();
        new void SetState_PasteMaskManualPercent([In] double argValue);
        /// <summary>
        /// The OperState members read and write per-operation values of several types: bool, byte,
        /// interface pointers, raw IntPtr, uint, float and int.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetOperState_IsModifying();
        new void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
        new byte GetOperState_SelectionMemoryFlags();
        new void SetOperState_SelectionMemoryFlags(byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        new void SetOperState_BackConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        new void SetOperState_ForwardConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The connective node and FFPGAPin members are untyped IntPtr values that the runtime does
        /// not manage.
        /// </summary>
        new System.IntPtr GetOperState_ConnectiveNode();
        new void SetOperState_ConnectiveNode(System.IntPtr argValue);
        new uint GetOperState_PreviewColor();
        new void SetOperState_PreviewColor(uint argValue);
        new float GetOperState_PreviewOpacity();
        new void SetOperState_PreviewOpacity(float argValue);
        /// <summary>
        /// The vPolygon, vComponent, vCoordinate, vDimension and vLibComponent accessors use the
        /// group interface, not the primitive interface, so their values cannot be swapped with the
        /// primitive-typed members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        new void SetOperState_vPolygon([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        new void SetOperState_vComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        new void SetOperState_vCoordinate([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        new void SetOperState_vDimension([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        new void SetOperState_vLibComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        new System.IntPtr GetOperState_FFPGAPin();
        new void SetOperState_FFPGAPin(System.IntPtr argValue);
        new int GetOperState_SubPolyIndex();
        new void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// The deletion, touch and creation timestamps are all uint. Comparing them in managed code
        /// uses unsigned arithmetic, so a subtraction that would go negative wraps around instead.
        /// </summary>
        new uint GetOperState_DeletionTimestamp();
        new void SetOperState_DeletionTimestamp(uint argValue);
        new uint GetOperState_TouchTimestamp();
        new void SetOperState_TouchTimestamp(uint argValue);
        /// <summary>
        /// The violations container is exchanged by interface pointer, so the getter returns a live
        /// reference, not a snapshot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        new void SetOperState_Violations([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        new void SetOperState_vSharedUnion([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        new void SetOperState_SharedUnionOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The VNext, VPrev and VTail getters and the 3DData getter are declared before the three V
        /// setters, and that mixed order has to stay as it is.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        [return: MarshalAs(UnmanagedType.Interface)]
        new AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        new void SetProperty_VNext([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        new void SetProperty_VPrev([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        new void SetProperty_VTail([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The vNet accessors are declared here rather than next to the other group accessors
        /// above, and their position is part of the layout.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetOperState_vNet();
        new void SetOperState_vNet([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        new int GetOperState_UnionIndex();
        new void SetOperState_UnionIndex(int argValue);
        new uint GetOperState_CreationTimestamp();
        new void SetOperState_CreationTimestamp(uint argValue);
        new TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        new void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Get_KeepoutEnabled();
        /// <summary>
        /// The expression results are keyed by an int index. The getter returns a bool status and
        /// writes the stored value through an out parameter, also as a single byte.
        /// </summary>
        new void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        /// <summary>
        /// The out argument is written only on return, so the caller does not have to initialize
        /// it. Whether it holds a meaningful value is signalled by the returned bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ExpressionResults_Clear();
        new void SwapLayerPairsForCustomMaskLayers();
        new void Export_ToParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        new void Import_FromParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        /// <summary>
        /// Init takes the data-model primitive, as does the second InitAfterCreation overload
        /// above, but it is a distinct slot under a distinct name.
        /// </summary>
        new void Init([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The modify members take bool flags that choose whether state is pushed or popped, and
        /// the end variants take an IntPtr for event data, which the runtime passes through as a
        /// raw pointer.
        /// </summary>
        new void BeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        new void EndModify([In] System.IntPtr argEventData);
        new void CancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        new void EndCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        new void CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        new void CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        new void CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        new void CheckEndModify([In] System.IntPtr argEventData);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);
        new TViewableObjectID GetState_ViewableObjectID();
        new void SetState_Default();
        new TCoordPointWrapper GetState_Location();
        /// <summary>
        /// The lowercase names Getstate_x, Getstate_y, Setstate_x and Setstate_y stand as declared.
        /// The separate x and y accessors sit beside the TCoordPointWrapper location pair.
        /// </summary>
        new int Getstate_x();
        new int Getstate_y();
        new void SetState_Location([In] TCoordPointWrapper argLocation);
        new void Setstate_x(int argx);
        new void Setstate_y(int argy);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_StrictHitTest(int argHitX, int argHitY);
        new int ViolationCount();
        /// <summary>
        /// The four variant bounding-rectangle methods share the same ref four-int shape as
        /// GetState_BoundingRectangle. The caller supplies initialized variables, and the runtime
        /// copies written values back.
        /// </summary>
        new void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        new void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        new void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        new void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        new void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// Unlike the other rectangle methods, this one also returns a bool alongside the four ref
        /// coordinates. The caller should check that result before relying on the values written
        /// back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_ObjectIDString();
        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute each take the graphical interface as an
        /// IUnknown pointer and return a TChangeScope. The PreProcess and PostProcess slots take
        /// nothing.
        /// </summary>
        new TChangeScope Import_FromUser([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
        new void Import_FromUser_PreProcess();
        new TChangeScope Import_FromUser_Execute([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
        new void Import_FromUser_PostProcess();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsHidden();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsFreePrimitive();
        new void RepositionInSpatialTree();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool SetState_XSizeYSize();
        new void SetState_LayersUsed();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsRedundent();
        new void On_RegisterWithPrimaryWarehouse();
        new void On_CancelPrimaryWarehouseRegistration();
        new void On_RegisterWithSpatialWarehouse([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        new void On_CancelSpatialWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The coordinate collection is passed by ref as an interface pointer, so the callee can
        /// hand back a different collection. The runtime then stores the new wrapper in the
        /// caller's variable, and each Fill method also returns a bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The closest-hotspot and closest-anchor methods take a location by value and write their
        /// answer through ref ints. The bool result accompanies those written values, and
        /// AnchorIndexToCoord follows the same pattern.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
        new void HighLight();
        new void ConnectivelyInValidate();
        new void HideNetConnects();
        new void ShowNetConnects();
        new void HideNetJumpers();
        new void ShowNetJumpers();
        /// <summary>
        /// Both parameter-list methods return a bool, unlike the void Import_FromParameters and
        /// Export_ToParameters declared further down.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        /// <summary>
        /// Moves and rotations take integer coordinates. Angles are passed as double, and mirror
        /// and swap operations take an int axis plus a TMirrorOperation.
        /// </summary>
        new void FreeRotate(int argx, int argy);
        new void MoveByXY(int argx, int argy);
        new void FastMoveByXY(int argx, int argy);
        new void MoveToXY(int argx, int argy);
        new void SetState_RotateBy(double argRotationAngle);
        new void SetState_SwapToOtherSide(int argAxis, TMirrorOperation argMirrorOperation);
        new void SetState_Mirror(int argAxis, TMirrorOperation argMirrorOperation);
        new void SetState_SwapLayerPairs();
        new void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_DragTest(int argPntX, int argPntY);
        /// <summary>
        /// The identifier, descriptor, detail and handle getters each return a BSTR that the
        /// runtime frees after copying it into a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_Identifier();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_DescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_DetailString();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_Handle();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool MaskIsDefinedOnLayer([In] TV7_LayerWrapper argLayer);
        new void ResetIndex();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_ShortDescriptorString();
        /// <summary>
        /// The versioned parameter members are declared in the order unversioned, 4, 6 and 7, then
        /// RequiredParamterSpace, then version 3. The Version3 export alone returns a bool. That
        /// order and those return types are fixed by the slot layout.
        /// </summary>
        new void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        new void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        new void Import_FromParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        new void Export_ToParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        new void Import_FromParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        new void Export_ToParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        new void Import_FromParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        new void Export_ToParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        new int RequiredParamterSpace();
        new void Import_FromParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Export_ToParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        /// <summary>
        /// The pad transformation returns a primitive interface pointer. RevertPadTransformation is
        /// a separate parameterless slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
        new void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsRoom();
        new TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion returns an int for a given mask layer. HasMaskExpansion answers the
        /// yes-or-no form for the same layer argument.
        /// </summary>
        new int MaskExpansion(TV7_LayerWrapper argMaskLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool HasMaskExpansion(TV7_LayerWrapper argMaskLayer);
        new void NormalizeComponentRotation();
        new void RemoveFromGraphicalView();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool HasPasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool HasSolderMaskExpansion();
        /// <summary>
        /// The touching primitives are added to a caller-supplied container passed by interface
        /// pointer. The two flags choose the last-state view and whether vias are treated as
        /// tracks.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In][MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
        new void GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);
        new void SetState_Board([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The Calculated getters return ints, except for topology, paste-mask enabled and plane
        /// connect style, which return TNetTopology, a bool and TPlaneConnectStyle.
        /// </summary>
        new int GetState_Calculated_RoutingMinWidth();
        new TNetTopology GetState_Calculated_Topology();
        new int GetState_Calculated_RoutingViaWidth();
        new int GetState_Calculated_ReliefConductorWidth();
        new int GetState_Calculated_ReliefEntries();
        new int GetState_Calculated_ReliefAirGap();
        new int GetState_Calculated_PasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Calculated_PasteMaskEnabled();
        new int GetState_Calculated_SolderMaskExpansion();
        new int GetState_Calculated_PowerPlaneClearance();
        new int GetState_Calculated_PowerPlaneReliefExpansion();
        new TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// These two conversions mirror each other. One takes a layer and a double percentage and
        /// returns an int expansion, and the other takes an int expansion and returns a double
        /// percentage.
        /// </summary>
        new int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);
        new double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);
        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField are separate slots with the same bool
        /// parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Selected();
        new void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
        new void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DisplayOnHiddenLayers();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool PrimUsed();
        new void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DRCError();
        new void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);
        /// <summary>
        /// The three MiscFlag members are generic get/set bool pairs, and no meaning is attached to
        /// them in the signatures.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool MiscFlag1();
        new void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool MiscFlag2();
        new void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool MiscFlag3();
        new void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool EnableDraw();
        new void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Moveable();
        new void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetUserRouted();
        new void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool TearDrop();
        new void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);
        /// <summary>
        /// The tenting, paste and test-point members each come as a getter and setter pair, with
        /// separate Top and Bottom forms. The plain IsTenting pair is declared first.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsTenting();
        new void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsTenting_Top();
        new void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsTenting_Bottom();
        new void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsPasteEnabled_Top();
        new void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsPasteEnabled_Bottom();
        new void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsTestPoint_Top();
        new void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsTestPoint_Bottom();
        new void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsAssyTestPoint_Top();
        new void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsAssyTestPoint_Bottom();
        new void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsGroup();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsKeepout();
        new void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsSmartUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool AllowGlobalEdit();
        new void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool PolygonOutline();
        new void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool TempLocked();
        new void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InBoard();
        new void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InPolygon();
        new void SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InComponent();
        new void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InNet();
        new void SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InCoordinate();
        new void SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InDimension();
        new void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InPolygonUnshelving();
        new void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsElectricalPrim();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);
        new uint GetHighLightColor();
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetLogicalNet();
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetLogicalComponent();
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        new int GetBoardOriginX();
        new int GetBoardOriginY();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DrawUsingViolationColor();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool HandleNeeded();
        new void CreateHandle();
        new void DestroyHandle();
        new void ResetUniqueIds();
        new void ResetGuids();
        /// <summary>
        /// The preview setter takes eight values in one call: an enable flag, a uint colour, a
        /// float opacity, two ints and three float scale factors. Their order must match the native
        /// signature.
        /// </summary>
        new void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        new void GatherConnectedNets([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        new void SwapAssemblyTestPoint();
        new void SwapFabricationTestPoint();
        new void SwapTenting();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool HasOwnPropertiesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_LayerSet GetForbiddenLayers();
        new TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// The two TryReplaceLayerByKind methods return a bool, while TryReplaceLayerByLayer
        /// returns nothing and takes its board and map arguments in the reverse order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool TryReplaceLayerByKind([In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool TryReplaceLayerByKindMap([In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        new void TryReplaceLayerByLayer([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);
        new void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        new PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        new void ApplyPadSpecificProperties([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsSplitPlaneRegion();
        new void SetKeepoutIfPrimOnKeepOutLayer();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string HelpObjectIDStrings();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsData3DDefined();
        new void NewSharedUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool NeedsToProcessSharedUnion();
        new void ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        new void HandleBeforeClear();
        new void HandleClear();
        /// <summary>
        /// The rule accessors exchange the rule as a primitive interface pointer. GetRuleKind
        /// returns the TRuleKind value directly.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetRule();
        new void SetRule([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);
        new TRuleKind GetRuleKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_Name();
        new void SetProperty_Name([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        new void DoCrossProbe();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsCustomDrawViolation();
        /// <summary>
        /// This highlight member is distinct from the parameterless HighLight declared earlier. It
        /// takes a group highlight manager and a masking flag.
        /// </summary>
        new void Highlight_IAbstractViolationImplementation([In][MarshalAs(UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [In][MarshalAs(UnmanagedType.I1)] bool argMasking);
        new void MakeViolationLayerCurrent();
        /// <summary>
        /// The rule set is passed by reference with [In], so the argument goes by address and the
        /// runtime marshals it only inbound.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsForAnyRuleKindInSet([In] ref TRuleSet argRuleKindSet);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsForRuleKind(TRuleKind argRuleKind);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
        new void ClearAndRemoveLinkFromRelatedPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new void UnlinkPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new void LinkToPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new void FillHighlightParameters([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        /// <summary>
        /// This initializer takes a rule and two primitives. It differs from the subnet initializer
        /// at the end of the interface, which also takes coordinates and a flag.
        /// </summary>
        new void InitAfterCreation_IViolationImplementation([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
        /// <summary>
        /// Primitive one and two each have getters and setters here. GetState_Primitive1,
        /// GetState_Primitive2 and the Replace methods below are further separate slots for the
        /// same pair.
        /// </summary>
        new void SetPrimitive1([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
        new void SetPrimitive2([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
        /// <summary>
        /// The custom rect and bounding rect are TCoordRectWrapper values passed by value in both
        /// directions.
        /// </summary>
        new TCoordRectWrapper GetCustomRect();
        [return: MarshalAs(UnmanagedType.Interface)]
        new AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
        new void SetCustomRect([In] TCoordRectWrapper argValue);
        /// <summary>
        /// The waiver members report whether a violation can be waived and whether it is waived,
        /// and they carry the waived info as an interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetIsWaiveable();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetIsWaived();
        new uint GetViolationColor();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_WaivedViolationInfo GetWaivedInfo();
        new void SetWaivedInfo([In][MarshalAs(UnmanagedType.Interface)] IPCB_WaivedViolationInfo argInfo);
        new void SetState_Description([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_Description();
        /// <summary>
        /// The two sub-polygon indexes are plain ints with separate getters and setters. The
        /// signatures place no range on them.
        /// </summary>
        new int GetSubPolyIndex1();
        new int GetSubPolyIndex2();
        new void SetSubPolyIndex1(int argValue);
        new void SetSubPolyIndex2(int argValue);
        new void Init_IViolationImplementation();
        new void UpdateDisplayForAssociatedPrimitives();
        new void UpdateDisplayForAssociatedPrimitivesWithParams([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsViolationUnary();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_SpecificDetailsString();
        new void DoHighlight();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetPrimitiveDescription([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetPrimitiveKindDescription([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new void RemovePrimitiveFromViolation([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsValid();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsTheSameViolation([In][MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);
        new void ReplacePrimitive1([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new void ReplacePrimitive2([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new void AddInvolvedPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsDirectlyConnectedPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new TCoordRectWrapper GetBoundingRect();
        new void SetBoundingRect([In] TCoordRectWrapper argValue);
        /// <summary>
        /// This is the first member not restated from a base interface, and with the ones below it
        /// fills the last vtable slots. Its coordinates arrive as x1, y1, x2, y2, while the
        /// accessors below are declared x1, x2, y1, y2. The order of the parameters and the order
        /// of the accessor slots are independent of each other.
        /// </summary>
        void InitAfterCreation_IDisconnectedSubnetsViolationImplementation([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2, int argx1, int argy1, int argx2, int argy2, [MarshalAs(UnmanagedType.I1)] bool argIsBadConnection);
        /// <summary>
        /// Each half line is returned as a TCoordLine value. The matching SLine getters return a
        /// point array through an interface pointer instead.
        /// </summary>
        TCoordLine GetProperty_1stHalfLine();
        [return: MarshalAs(UnmanagedType.Interface)]
        PointArray_intf.IPointArray GetProperty_1stSLine();
        TCoordLine GetProperty_2ndHalfLine();
        [return: MarshalAs(UnmanagedType.Interface)]
        PointArray_intf.IPointArray GetProperty_2ndSLine();
        /// <summary>
        /// Only a getter is declared for this flag. The only member here that takes a matching
        /// value is the initializer's argIsBadConnection parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsBadConnection();
        /// <summary>
        /// Each coordinate has its own int getter and setter. Writing one of them does not change
        /// the TCoordLine or point-array values through this interface.
        /// </summary>
        int GetProperty_x1();
        void SetProperty_x1([In] int argValue);
        int GetProperty_x2();
        void SetProperty_x2([In] int argValue);
        int GetProperty_y1();
        void SetProperty_y1([In] int argValue);
        int GetProperty_y2();
        void SetProperty_y2([In] int argValue);
        /// <summary>
        /// Returns an int radius and takes no arguments. IsShort, declared next, is the last slot
        /// in the vtable.
        /// </summary>
        int GetRadiusForShortViolation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsShort();
    }
}
