/*
 * Declares the COM vtable contract through which managed code drives a native primitive. Its
 * members cover wrapper handles and disposal, state snapshots and copies, flag bits, mask
 * settings, hole and back-drill data, per-layer stack geometry, thermal and custom reliefs, custom
 * shapes, counter holes and parameter-list import and export. The layout of the vtable is fixed by
 * the order of the declarations, and it is the only thing the managed caller and the native object
 * share. Values cross as one-byte booleans, BSTR strings, raw IntPtr handles and COM interface
 * pointers. Results come back either as return values or through ref and out arguments, and all
 * behavior lives in the object that implements the interface.
 */
namespace BrokenNetAnalyzer.Primitives_intf
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID is the interface identifier passed to QueryInterface, so changing it makes the
    /// native object refuse the cast. InterfaceIsIUnknown gives a pure vtable with no IDispatch, so
    /// late binding and scripting cannot reach these methods, and the first declared member takes
    /// the slot right after the three IUnknown methods. The CLR does not fold the listed base
    /// interfaces into this vtable, so the slots come only from the members declared here.
    /// Inserting, removing or reordering any member shifts every later slot.
    /// </summary>
    [ComVisible(true)]
    [GuidAttribute("3ab8b51a-d955-5511-b7ba-843c799c1990")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISingleLayerPadConnectedToInternalPlaneImplementation : ISingleLayerPadImplementation, global::Padobj_intf.IPadImplementation, global::StackObj_intf.IStackObjectImplementation, global::Datalib0_intf.IPrimitiveImplementation, global::ContainedObject_intf.IContainedObjectImplementation, global::BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// IntPtr is neither reference counted nor tracked by the garbage collector, so holding
        /// this value keeps nothing alive on the managed side.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();

        /// <summary>
        /// The setter takes the same pointer-width IntPtr that the getter returns, and IntPtr.Zero
        /// passes through as a zero pointer.
        /// </summary>
        void SetNativeWrapper(IntPtr argValue);

        /// <summary>
        /// For System.Object, UnmanagedType.Interface marshals a plain IUnknown pointer, so callers
        /// cast the result to the interface they need. A null native pointer arrives as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        /// <summary>
        /// [In] on an interface pointer only means the pointer itself is not copied back. The
        /// callee still works on the caller's object, so any change it makes to that object is
        /// visible afterwards.
        /// </summary>
        void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// UnmanagedType.I1 sends the flag as a single byte, 0 for false and nonzero for true.
        /// Without it, a bool in a COM interface defaults to a two-byte VARIANT_BOOL and would not
        /// match a one-byte native slot. Every bool argument and bool return in this interface
        /// carries the same attribute, and a new one needs it too.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        /// <summary>
        /// A null native pointer surfaces here as null, so any caller that dereferences the result
        /// needs a null check first.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        global::ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// The quad-tree node is exchanged only as a raw IntPtr in both directions, and the
        /// marshaler neither copies nor frees what it points to.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();

        void SetProperty_vQuadTreeNode([In] IntPtr argValue);

        /// <summary>
        /// Replicate and Replicate_IPrimitiveImplementation further down take the same TCopyMode
        /// but declare different result interfaces. They are separate slots, so one cannot stand in
        /// for the other at the binary level.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        global::ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// The target goes in as an interface pointer, so the object it points to is what any copy
        /// lands in. The copy mode follows as a by-value RT_PCB.TCopyMode.
        /// </summary>
        void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] global::ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

        void PushSelfOnly();

        /// <summary>
        /// PushState takes the same TCopyMode as Replicate and CopyTo, while PushSelfOnly, PopState
        /// and ClearLastState take no argument at all.
        /// </summary>
        void PushState(RT_PCB.TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        /// <summary>
        /// The rectangle comes back through four ref ints rather than a struct. Callers must pass
        /// definitely assigned variables, such as int lx = 0, ly = 0, hx = 0, hy = 0, and read them
        /// after the call. The other GetState_BoundingRectangle variants below use the same
        /// four-ref shape.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// This returns the rectangle as a single TCoordRectWrapper value. It is a separate slot,
        /// not an overload of the four-ref form above.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// InitAfterCreation is declared twice, once with no argument and once taking a data-model
        /// primitive. COM binds by slot rather than by name, so each overload keeps its own
        /// position and the order of the two declarations matters.
        /// </summary>
        void InitAfterCreation();

        void InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// The owner board travels as a primitive interface pointer both ways, so a null owner is
        /// representable in the getter and in the setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

        void SetInstance_OwnerBoard([In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// System.Guid crosses by value as the 16-byte GUID structure, both as a return and as an
        /// argument.
        /// </summary>
        Guid GetGuid();

        void SetGuid([In] Guid argGuid);

        /// <summary>
        /// The three bit-field setters take masks of 16, 8 and 16 bits, matching the widths
        /// returned by GetBitField1, GetState_BitField2 and GetState_BitField3 further down.
        /// Passing an int expression needs an explicit narrowing cast in C#.
        /// </summary>
        void SetBitField1(ushort argMask);

        void SetBitField2(byte argMask);

        void SetBitField3(ushort argMask);

        /// <summary>
        /// Selection-memory state is keyed by an int index. The setter takes that same index first
        /// and the one-byte flag second.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);

        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();

        void SetProperty_IsPreRoute([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The dangling-end accessors are ordered as both getters and then both setters, not as
        /// get/set pairs. Adding a member between them moves the setters' slots.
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

        /// <summary>
        /// WasInBoard has a getter and no setter anywhere in this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();

        void SetProperty_InBackground([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The layer-kind map is exchanged as an interface pointer, so the getter and setter share
        /// the object itself rather than a copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

        void SetState_LayerKindMap([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

        ushort GetBitField1();

        byte GetState_BitField2();

        ushort GetState_BitField3();

        int GetState_IndexForSave();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();

        /// <summary>
        /// The local unique ID is a 32-bit unsigned value, separate from the BSTR unique ID exposed
        /// by GetProperty_UniqueID further down.
        /// </summary>
        uint GetState_LocalUniqueID();

        /// <summary>
        /// vIndex and vTag are ushort, so each holds 0 through 65535, and C# needs a cast to pass
        /// an int into their setters.
        /// </summary>
        ushort GetState_vIndex();

        ushort GetState_vTag();

        void SetState_IndexForSave([In] int argValue);

        void SetState_vIndex([In] ushort argValue);

        void SetState_vTag([In] ushort argValue);

        void SetState_InDRCCheck([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The Direct mask accessors have the same value types as the plain GetState_ and SetState_
        /// mask accessors below, but they are distinct slots. The name a caller picks decides which
        /// native entry runs.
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
        /// The data-model primitive is returned as an interface pointer and is also the argument
        /// type taken by Init and by the second InitAfterCreation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

        /// <summary>
        /// Paste and solder mask each have an expansion, a manual expansion and a mode. All six
        /// getters come first, then all six setters in the same order.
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
        /// Enabled has a plain form, a Direct form and five v-prefixed forms. All seven getters
        /// come first and the seven setters follow in the same order, so each group keeps a fixed
        /// relative position.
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

        /// <summary>
        /// Get_DynamicDraw and Set_DynamicDraw use an underscore after Get and Set, unlike the
        /// GetProperty_ accessors. Managed callers must use these names as they stand.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();

        void Set_DynamicDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The marshaler copies the returned BSTR into a managed string and frees the native one.
        /// For the setter it builds a temporary BSTR that lasts only for the call, and a null
        /// string becomes a null BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();

        void SetProperty_UniqueID([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();

        void Set_DrawAsPreview([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Propagation delay is a double here, and a second double pair further down,
        /// GetProperty_FPropagationDelayDirect and its setter, reaches it through separate slots.
        /// </summary>
        double GetState_PropagationDelay();

        void SetState_PropagationDelay([In] double argValue);

        /// <summary>
        /// This flag has a getter only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();

        /// <summary>
        /// The pad owner is typed as a general primitive interface, not a pad interface, so callers
        /// must query for anything more specific.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

        void SetState_PadOwner([In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// The object ID comes back as an RT_PCB.TObjectId value. GetState_ObjectIdUseOwner further
        /// down returns the same type from a different slot.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();

        /// <summary>
        /// QueuedForRedraw's setter has no [In] attribute, but a by-value bool marshals in only
        /// either way, so it behaves like the setters that carry one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();

        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The layer is exchanged as an RT_PCB.TV7_LayerWrapper value. This is the same type used
        /// as the key for every per-layer accessor below.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();

        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();

        /// <summary>
        /// Both the DRC error color here and the highlight color further down are 32-bit unsigned
        /// values.
        /// </summary>
        uint GetDRCErrorColor();

        RT_PCB.TDRCState GetDRCState();

        /// <summary>
        /// Paste mask settings come as bool enable flags, bool use-percent flags and double
        /// percentages, each with a manual counterpart. Each getter sits directly before its
        /// setter.
        /// </summary>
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
        /// Percentages cross as double, so fractional values survive the call, unlike the int
        /// expansion values above.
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
        /// The selection memory flags are a whole byte read and written in one call, which is
        /// separate from the per-index InSelectionMemory accessors.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();

        void SetOperState_SelectionMemoryFlags(byte argValue);

        /// <summary>
        /// The back and forward connected primitives are typed as general primitive interface
        /// pointers, and either may be null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

        void SetOperState_BackConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

        void SetOperState_ForwardConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// The connective node and, further down, the FPGA pin are raw IntPtr values that the
        /// marshaler passes through untouched.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();

        void SetOperState_ConnectiveNode(IntPtr argValue);

        /// <summary>
        /// Preview color and opacity have their own slots and are also among the values that
        /// SetState_Preview further down sets in a single call.
        /// </summary>
        uint GetOperState_PreviewColor();

        void SetOperState_PreviewColor(uint argValue);

        float GetOperState_PreviewOpacity();

        void SetOperState_PreviewOpacity(float argValue);

        /// <summary>
        /// Four group pointers are declared here as get/set pairs. The matching vNet pair appears
        /// much further down, after the V-list accessors, so it does not sit beside them in the
        /// vtable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

        void SetOperState_vPolygon([In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vComponent();

        void SetOperState_vComponent([In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

        void SetOperState_vCoordinate([In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vDimension();

        void SetOperState_vDimension([In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

        void SetOperState_vLibComponent([In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);

        IntPtr GetOperState_FFPGAPin();

        void SetOperState_FFPGAPin(IntPtr argValue);

        /// <summary>
        /// The sub-polygon index is a signed int, so negative values are representable through this
        /// slot.
        /// </summary>
        int GetOperState_SubPolyIndex();

        void SetOperState_SubPolyIndex(int argValue);

        /// <summary>
        /// Deletion, touch and creation timestamps are all uint. They hold 0 through 4294967295 and
        /// cannot carry a negative value.
        /// </summary>
        uint GetOperState_DeletionTimestamp();

        void SetOperState_DeletionTimestamp(uint argValue);

        uint GetOperState_TouchTimestamp();

        void SetOperState_TouchTimestamp(uint argValue);

        /// <summary>
        /// Violations are exchanged as a whole container interface pointer. ViolationCount further
        /// down returns an int count from a separate slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

        void SetOperState_Violations([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

        /// <summary>
        /// The shared union is an interface pointer. Its owner is a separate primitive pointer, and
        /// the union index is a separate int further down.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

        void SetOperState_vSharedUnion([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

        void SetOperState_SharedUnionOwner([In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// The three V-list getters are followed by the 3D data getter, and only then by the three
        /// V-list setters. Keeping that interleaving is part of the slot order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

        [return: MarshalAs(UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

        [return: MarshalAs(UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

        /// <summary>
        /// The 3D data is exposed through a getter only, and IsData3DDefined further down answers
        /// with a one-byte bool from its own slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        global::AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

        void SetProperty_VNext([In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

        void SetProperty_VPrev([In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

        void SetProperty_VTail([In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vNet();

        void SetOperState_vNet([In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);

        int GetOperState_UnionIndex();

        void SetOperState_UnionIndex(int argValue);

        uint GetOperState_CreationTimestamp();

        void SetOperState_CreationTimestamp(uint argValue);

        /// <summary>
        /// The keepout restrictions cross as an RT_PCB.TKeepoutRestrictionsSet value.
        /// InKeepoutRestriction further down takes the same set type as its argument.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        /// <summary>
        /// Expression results are keyed by an int index, and the result flag is the second
        /// argument.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

        /// <summary>
        /// This reports through two channels, the returned one-byte bool and the out flag. Because
        /// the flag is out, the callee must assign it and the caller need not initialize it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

        /// <summary>
        /// Clear also returns a one-byte bool instead of nothing, so the caller gets an answer from
        /// it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();

        void SwapLayerPairsForCustomMaskLayers();

        /// <summary>
        /// The parameter list goes in as an interface pointer, so the export writes into the
        /// caller's list object and the import reads from it. The same holds for every
        /// parameter-list method below.
        /// </summary>
        void Export_ToParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Init([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// The modify calls take their options as separate one-byte flags.
        /// </summary>
        void BeginModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        /// <summary>
        /// The event data is a raw IntPtr, so the marshaler neither copies nor frees what it points
        /// to, and IntPtr.Zero is a value it can carry.
        /// </summary>
        void EndModify([In] IntPtr argEventData);

        void CancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        /// <summary>
        /// EndCancelModify and CheckEndOrCancelModify take two bools, finish first and pop second.
        /// Swapping them still compiles, so the order has to be kept by hand at each call site.
        /// </summary>
        void EndCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckBeginModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        void CheckCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckEndOrCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckEndModify([In] IntPtr argEventData);

        [return: MarshalAs(UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

        RT_PCB.TViewableObjectID GetState_ViewableObjectID();

        void SetState_Default();

        /// <summary>
        /// Location is exposed as one TCoordPointWrapper and as separate int accessors named
        /// Getstate_x, Getstate_y, Setstate_x and Setstate_y in that lowercase spelling. COM binds
        /// by slot, so the spelling matters only to managed callers.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();

        int Getstate_x();

        int Getstate_y();

        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);

        void Setstate_x(int argx);

        void Setstate_y(int argy);

        /// <summary>
        /// The hit test takes the point as two ints by value and answers with a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);

        int ViolationCount();

        /// <summary>
        /// Each of these bounding-rectangle variants uses the four ref int shape described above.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// The on-layer variant adds a layer key first and also returns a one-byte bool alongside
        /// the four ref coordinates.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();

        /// <summary>
        /// The graphical interface is passed as an IUnknown-typed object. Import_FromUser and
        /// Import_FromUser_Execute share both this argument and the TChangeScope result, while the
        /// PreProcess and PostProcess entries take nothing.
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

        /// <summary>
        /// IsRedundent is a one-byte bool query with no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();

        /// <summary>
        /// Primary warehouse registration and its cancellation take no argument, while the spatial
        /// pair takes the board as a primitive interface pointer.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();

        void On_CancelPrimaryWarehouseRegistration();

        void On_RegisterWithSpatialWarehouse([In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);

        void On_CancelSpatialWarehouseRegistration([In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// The coordinate collection is passed by ref as an interface pointer. The callee may hand
        /// back a different collection, so the caller must keep using the variable after the call
        /// rather than an earlier copy of the pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// The query point goes in by value and the result comes back through ref ints. The bool
        /// return reports on the call itself, so the ref values are meaningful only together with
        /// that result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

        /// <summary>
        /// This writes an anchor index, which AnchorIndexToCoord below turns back into an x and y
        /// through its own ref pair.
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
        /// Both of these parameter methods read a parameter-list interface and return a one-byte
        /// bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Moves take int coordinates. FreeRotate, MoveByXY, FastMoveByXY and MoveToXY all share
        /// the same two-int shape, so a call to the wrong one still compiles.
        /// </summary>
        void FreeRotate(int argx, int argy);

        void MoveByXY(int argx, int argy);

        void FastMoveByXY(int argx, int argy);

        void MoveToXY(int argx, int argy);

        /// <summary>
        /// Rotation angles are double. SetState_RotateAroundXY takes the two int coordinates first
        /// and the angle last.
        /// </summary>
        void SetState_RotateBy(double argRotationAngle);

        /// <summary>
        /// SwapToOtherSide and Mirror take the same int axis and RT_PCB.TMirrorOperation pair.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_SwapLayerPairs();

        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);

        /// <summary>
        /// Each of these strings is returned as a BSTR, which the marshaler converts and frees.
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
        /// Parameter import and export come as an unversioned pair, then Version4, 6 and 7 pairs,
        /// then RequiredParamterSpace, then the Version3 pair.
        /// </summary>
        void Import_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// RequiredParamterSpace returns a plain int and takes no argument.
        /// </summary>
        int RequiredParamterSpace();

        void Import_FromParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Export_ToParameters_Version3 is the only export here that returns a value, a one-byte
        /// bool. The other exports return nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// ApplyPadTransformation returns a primitive interface pointer and takes its one-byte flag
        /// as argAplyExtendData. RevertPadTransformation takes no argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

        void RevertPadTransformation();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();

        RT_PCB.TObjectId GetState_ObjectIdUseOwner();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();

        /// <summary>
        /// MaskExpansion returns an int for a given mask layer, and HasMaskExpansion answers the
        /// same per-layer question as a bool.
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
        /// The touching primitives are collected into the container object the caller passes in.
        /// The two flags follow in that order: last state first, vias-as-tracks second.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In] [MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In] [MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

        void GetTouchedPadVia([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

        void SetState_Board([In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// Each calculated value has a getter and no setter in this interface.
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
        /// These two convert between an int expansion and a double percentage on a layer. The int
        /// result holds no fraction, so converting a percentage to an expansion and back need not
        /// give the starting value.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();

        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField both take a single bool but occupy separate
        /// slots.
        /// </summary>
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();

        /// <summary>
        /// These flags mostly pair a bare getter with a Set-prefixed setter. DRCError, however,
        /// pairs with SetRealTimeDRCError, and IsGroup and IsSmartUnion have no setter.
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
        /// Tenting is exposed as a general flag and as separate top and bottom flags, each with its
        /// own getter and setter.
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

        /// <summary>
        /// These paste-enabled flags are distinct from GetProperty_IsTopPasteEnabled and
        /// GetProperty_IsBottomPasteEnabled further down, which are a separate set of slots.
        /// </summary>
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
        /// IsSaveable takes the required file format version by value and answers with a one-byte
        /// bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

        uint GetHighLightColor();

        /// <summary>
        /// Each logical group is returned as a group interface pointer, except the differential
        /// pair, which comes back as a primitive interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetLogicalNet();

        [return: MarshalAs(UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetLogicalComponent();

        [return: MarshalAs(UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetLogicalPolygon();

        [return: MarshalAs(UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();

        /// <summary>
        /// The board origin is returned as two separate int calls, not as one point.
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
        /// SetState_Preview sets eight values in one call, in positional order: enable flag, uint
        /// color, float opacity, int z, int height, and float scales for x, y and z. The three
        /// scales share a type, so swapping two of them still compiles.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

        /// <summary>
        /// Nets are gathered into the container object the caller supplies.
        /// </summary>
        void GatherConnectedNets([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

        void SwapAssemblyTestPoint();

        void SwapFabricationTestPoint();

        void SwapTenting();

        /// <summary>
        /// IsEqualTo compares against another primitive passed as an interface pointer and answers
        /// with a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();

        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap take the layer map before the board.
        /// TryReplaceLayerByLayer takes the board first and the map second, so the argument order
        /// differs between these calls.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);

        void TryReplaceLayerByLayer([In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard, [In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

        /// <summary>
        /// This takes only a layer key and returns nothing.
        /// </summary>
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

        /// <summary>
        /// The keepout test takes a restrictions set by value and answers with a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

        void ApplyPadSpecificProperties([In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPad);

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
        /// ExpandPrimitive takes its callback as an IProcPrimitive interface pointer.
        /// </summary>
        void ExpandPrimitive([In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IProcPrimitive argProc);

        void HandleBeforeClear();

        void HandleClear();

        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.StackObject.IPCBDM_StackObject GetProperty_DMStackObject();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_StackCache GetProperty_Cache();

        /// <summary>
        /// The unused stubs, hole oversize and back-drill source are read-only through these
        /// getters. GetState_TopUnusedStub and GetState_BottomUnusedStub further down also take a
        /// layer.
        /// </summary>
        int GetProperty_BottomUnusedStub();

        int GetProperty_TopUnusedStub();

        int GetProperty_HoleOversize();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_BackDrillSource();

        /// <summary>
        /// The layer stack is exchanged as an interface pointer, so the getter and setter share the
        /// stack object itself.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        global::LayerObj_intf.ILayerStackImplementation GetProperty_LayerStack();

        void SetProperty_LayerStack([In] [MarshalAs(UnmanagedType.Interface)] global::LayerObj_intf.ILayerStackImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        global::BoardRegionObj_intf.IBoardRegionImplementation GetProperty_BoardRegion();

        /// <summary>
        /// Top, bottom and the signal-layer variants come back as layer wrapper values with no
        /// setters.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetProperty_TopLayer();

        RT_PCB.TV7_LayerWrapper GetProperty_BottomLayer();

        RT_PCB.TV7_LayerWrapper GetProperty_TopSignalLayer();

        RT_PCB.TV7_LayerWrapper GetProperty_BottomSignalLayer();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_HasPlaneConnection();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SafeLayerToBoolean GetProperty_RemovedPads();

        /// <summary>
        /// Split planes are keyed by a layer wrapper. The setter takes the key first and the
        /// interface pointer second.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        global::SplitPlaneObj_intf.ISplitPlaneImplementation GetProperty_vSplitPlanes(RT_PCB.TV7_LayerWrapper argIndex);

        void SetProperty_vSplitPlanes(RT_PCB.TV7_LayerWrapper argIndex, [In] [MarshalAs(UnmanagedType.Interface)] global::SplitPlaneObj_intf.ISplitPlaneImplementation argValue);

        /// <summary>
        /// Hole straddling is likewise stored per layer, with the layer first and the one-byte flag
        /// second.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsHoleStraddling(RT_PCB.TV7_LayerWrapper argIndex);

        void SetProperty_IsHoleStraddling(RT_PCB.TV7_LayerWrapper argIndex, [In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_PadViaTemplateLink GetProperty_TemplateLink();

        void SetProperty_TemplateLink([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_PadViaTemplateLink argTemplateLink);

        /// <summary>
        /// Thermal relief type and thermal relief data are separate per-layer pairs. Setting one
        /// does not go through the other's slot.
        /// </summary>
        RT_PCB.TPadViaThermalReliefDataType GetProperty_ThermalReliefDataType([In] RT_PCB.TV7_LayerWrapper argDataForLayer);

        void SetProperty_ThermalReliefDataType([In] RT_PCB.TV7_LayerWrapper argDataForLayer, [In] RT_PCB.TPadViaThermalReliefDataType argValue);

        RT_PCB.TPadViaThermalReliefData GetProperty_ThermalReliefData([In] RT_PCB.TV7_LayerWrapper argDataForLayer);

        void SetProperty_ThermalReliefData([In] RT_PCB.TV7_LayerWrapper argDataForLayer, [In] RT_PCB.TPadViaThermalReliefData argReliefData);

        /// <summary>
        /// The manual relief count is an int, and the full set is reachable through the iterator
        /// interface returned by the next member.
        /// </summary>
        int GetProperty_ManualThermalReliefsCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IStackObjectThermalReliefIterator GetProperty_ThermalReliefsIterator();

        [return: MarshalAs(UnmanagedType.Interface)]
        global::StackObj_intf.IStackObjectImplementationEnumerable GetState_BackDrills();

        /// <summary>
        /// Custom relief info is per layer and exchanged as an interface pointer.
        /// SetEditCustomReliefLayer takes a layer only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        global::PcbCustomRelief_intf.ICustomReliefInfoImplementation GetProperty_CustomReliefInfo([In] RT_PCB.TV7_LayerWrapper argLayer);

        void SetProperty_CustomReliefInfo([In] RT_PCB.TV7_LayerWrapper argLayer, [In] [MarshalAs(UnmanagedType.Interface)] global::PcbCustomRelief_intf.ICustomReliefInfoImplementation argValue);

        void SetEditCustomReliefLayer([In] RT_PCB.TV7_LayerWrapper argValue);

        /// <summary>
        /// Positive and negative hole tolerances are each a signed int with their own getter and
        /// setter.
        /// </summary>
        int GetProperty_HolePositiveTolerance();

        void SetProperty_HolePositiveTolerance([In] int argValue);

        int GetProperty_HoleNegativeTolerance();

        void SetProperty_HoleNegativeTolerance([In] int argValue);

        /// <summary>
        /// These Direct accessors reach fields through slots separate from the non-Direct
        /// properties with similar names.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetProperty_FEditCustomReliefLayerDirect();

        double GetProperty_FPropagationDelayDirect();

        void SetProperty_FPropagationDelayDirect([In] double argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        global::PcbCustomRelief_intf.ILayerToCustomReliefInfoImplementation GetProperty_FCustomReliefLocationDataDirect();

        void SetProperty_FCustomReliefLocationDataDirect([In] [MarshalAs(UnmanagedType.Interface)] global::PcbCustomRelief_intf.ILayerToCustomReliefInfoImplementation argValue);

        RT_PCB.TV7_LayerWrapper GetProperty_BottomBackDrillStopLayer();

        RT_PCB.TV7_LayerWrapper GetProperty_TopBackDrillStopLayer();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Plated();

        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowEditConductorByPadEdge();

        /// <summary>
        /// Pad offsets per layer are read and written as separate x and y ints. The all-layer forms
        /// further down have no layer key.
        /// </summary>
        int GetProperty_XPadOffsetOnLayer(RT_PCB.TV7_LayerWrapper argL);

        int GetProperty_YPadOffsetOnLayer(RT_PCB.TV7_LayerWrapper argL);

        void SetProperty_XPadOffsetOnLayer(RT_PCB.TV7_LayerWrapper argL, [In] int argValue);

        void SetProperty_YPadOffsetOnLayer(RT_PCB.TV7_LayerWrapper argL, [In] int argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_SolderMaskExpansionFromHoleEdge();

        void SetProperty_SolderMaskExpansionFromHoleEdge([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The hole size is an int here. GetState_HoleSize further down returns a BSTR, and
        /// GetProperty_HoleSizeOnLayer returns an int per layer.
        /// </summary>
        int GetProperty_HoleSize();

        void SetProperty_HoleSize(int argValue);

        /// <summary>
        /// Top and bottom layers are passed by value in that order.
        /// </summary>
        void SwapPadParametersOnLayers([In] RT_PCB.TV7_LayerWrapper argTopLayer, [In] RT_PCB.TV7_LayerWrapper argBottomLayer);

        /// <summary>
        /// The external source is a stack-object interface pointer, and the target layer is given
        /// before the source layer.
        /// </summary>
        void UpdateParametersOnLayersFromExternalSource([In] RT_PCB.TV7_LayerWrapper argToLayer, [In] RT_PCB.TV7_LayerWrapper argFromLayer, [In] [MarshalAs(UnmanagedType.Interface)] global::StackObj_intf.IStackObjectImplementation argSource);

        void ReplaceGeneralLayer(RT_PCB.TV7_LayerWrapper argLayerFrom, RT_PCB.TV7_LayerWrapper argLayerTo);

        void AdjustStackObject();

        /// <summary>
        /// This per-layer solder mask getter has its own name and slot, separate from the
        /// no-argument GetState_Calculated_SolderMaskExpansion above.
        /// </summary>
        int GetState_Calculated_SolderMaskExpansion_IStackObjectImplementation(RT_PCB.TV7_LayerWrapper argMaskLayer);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Calculated_IsTentingTop();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Calculated_IsTentingBottom();

        /// <summary>
        /// PadConnectedOnLayer and its Ex variant share one signature, a layer in and a one-byte
        /// bool out, but occupy separate slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PadConnectedOnLayer(RT_PCB.TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PadConnectedOnLayerEx(RT_PCB.TV7_LayerWrapper argLayer);

        void RestoreUnusedPads();

        /// <summary>
        /// Only RemoveUnusedPads takes a flag. RestoreUnusedPads takes none.
        /// </summary>
        void RemoveUnusedPads([MarshalAs(UnmanagedType.I1)] bool argPreserveStartEnd);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IntersectLayer(RT_PCB.TV7_LayerWrapper argLayer);

        void StopCustomEditors();

        void RemoveBackDrills();

        void RegisterBackDrills();

        void UnregisterBackDrills();

        /// <summary>
        /// The copy target is a stack-object interface pointer, followed by the same TCopyMode used
        /// by Replicate and CopyTo.
        /// </summary>
        void CopyBackDrillsTo([In] [MarshalAs(UnmanagedType.Interface)] global::StackObj_intf.IStackObjectImplementation argTargetObject, RT_PCB.TCopyMode argCopyMode);

        void AddBackDrill([In] [MarshalAs(UnmanagedType.Interface)] global::StackObj_intf.IStackObjectImplementation argBackDrill);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasBackDrillVia([In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBackDrill);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsBackDrillLayer([In] RT_PCB.TV7_LayerWrapper argLayer);

        /// <summary>
        /// These return an int and can also write a layer back through argLayer, so the caller must
        /// pass an initialized layer variable.
        /// </summary>
        int GetState_TopUnusedStub(ref RT_PCB.TV7_LayerWrapper argLayer);

        int GetState_BottomUnusedStub(ref RT_PCB.TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsBackDrillsPresent();

        /// <summary>
        /// Thermal reliefs are copied onto a contained-object interface pointer.
        /// RemoveThermalRelief works on one layer at a time.
        /// </summary>
        void CopyThermalReliefTo([In] [MarshalAs(UnmanagedType.Interface)] global::ContainedObject_intf.IContainedObjectImplementation argP);

        void RemoveThermalRelief([In] RT_PCB.TV7_LayerWrapper argDataForLayer);

        void SetAllThermalReliefsToRule();

        [return: MarshalAs(UnmanagedType.I1)]
        bool EqualsThermalReliefs([In] [MarshalAs(UnmanagedType.Interface)] global::StackObj_intf.IStackObjectImplementation argObj);

        /// <summary>
        /// Thermal reliefs and propagation delay each have a Set…AsParamString and a
        /// Get…FromParamString entry, and all four work through a caller-supplied parameter list.
        /// </summary>
        void SetThermalReliefsAsParamString([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void GetThermalReliefsFromParamString([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void SetPropagationDelayAsParamString([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void GetPropagationDelayFromParamString([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Each mode update has a public-named entry and an Internal-named entry, each in its own
        /// slot.
        /// </summary>
        void UpdateSolderMaskExpansionMode();

        void UpdateSolderMaskExpansionModeInternal();

        void UpdatePasteMaskExpansionMode();

        void UpdatePasteMaskExpansionModeInternal();

        /// <summary>
        /// CustomReliefsCount returns an int, while HasCustomReliefs and HasAutoReliefs answer as
        /// one-byte bools.
        /// </summary>
        int CustomReliefsCount();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasCustomReliefs();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasAutoReliefs();

        [return: MarshalAs(UnmanagedType.Interface)]
        global::CalculatedReliefDataEnumerable_intf.ICalculatedReliefDataEnumerable GetCalculated_ReliefList([In] RT_PCB.TV7_LayerWrapper argLayer);

        /// <summary>
        /// The relief found at a location is written into the caller's TCalculatedReliefData
        /// through ref. The bool return reports on the call alongside that struct.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCalculatedReliefAtLocation([In] RT_PCB.TV7_LayerWrapper argLayer, [In] RT_PCB.TCoordPointWrapper argLocation, ref PcbCustomReliefDefs.TCalculatedReliefData argResultRelief);

        void EditCustomReliefOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);

        void ExportCustomReliefToParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void ImportCustomReliefFromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_RegionShape GetShapeForCustomRelief([In] RT_PCB.TV7_LayerWrapper argLayer);

        void ClearCustomRelief([In] RT_PCB.TV7_LayerWrapper argLayer);

        /// <summary>
        /// Custom reliefs can be added or removed in two ways: by region shape and point, or by int
        /// edge index and double parameter along that edge.
        /// </summary>
        void AddCustomReliefAt([In] RT_PCB.TV7_LayerWrapper argLayer, [In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_RegionShape argShape, [In] RT_PCB.TCoordPointWrapper argLocation);

        void RemoveCustomReliefAt([In] RT_PCB.TV7_LayerWrapper argLayer, [In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_RegionShape argShape, [In] RT_PCB.TCoordPointWrapper argLocation);

        void AddCustomRelief([In] RT_PCB.TV7_LayerWrapper argLayer, [In] int argEdgeIndex, [In] double argParameter);

        void RemoveCustomRelief([In] RT_PCB.TV7_LayerWrapper argLayer, [In] int argEdgeIndex, [In] double argParameter);

        /// <summary>
        /// MapToStackLayer takes a layer wrapper and returns another layer wrapper value.
        /// </summary>
        RT_PCB.TV7_LayerWrapper MapToStackLayer(RT_PCB.TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasLayerConnectionEx(RT_PCB.TV7_LayerWrapper argLayer);

        /// <summary>
        /// InvalidateCache and ResetCache take no arguments and return nothing.
        /// </summary>
        void InvalidateCache();

        void ResetCache();

        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Pad.IPCBDM_Pad GetProperty_DMPad();

        /// <summary>
        /// Plane connection is stored per layer, with a bare bool named argB as the setter's value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsConnectedToPlane(RT_PCB.TV7_LayerWrapper argL);

        void SetProperty_IsConnectedToPlane(RT_PCB.TV7_LayerWrapper argL, [MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Stack geometry is keyed per layer: shape, x and y size, and corner radius given as a
        /// byte percentage, a double percentage, an int size and a use-percent flag. The byte form
        /// holds only 0 through 255 in whole steps, so fractional values fit only through the Ex
        /// form.
        /// </summary>
        RT_PCB.TShape GetProperty_StackShape(RT_PCB.TV7_LayerWrapper argL);

        int GetProperty_StackSizeX(RT_PCB.TV7_LayerWrapper argL);

        int GetProperty_StackSizeY(RT_PCB.TV7_LayerWrapper argL);

        byte GetProperty_StackCRPct(RT_PCB.TV7_LayerWrapper argL);

        double GetProperty_StackCRPctEx([In] RT_PCB.TV7_LayerWrapper argL);

        int GetProperty_StackCRSize([In] RT_PCB.TV7_LayerWrapper argL);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_StackCRUsePercent([In] RT_PCB.TV7_LayerWrapper argL);

        void SetProperty_StackShape(RT_PCB.TV7_LayerWrapper argL, [In] RT_PCB.TShape argValue);

        void SetProperty_StackSizeX(RT_PCB.TV7_LayerWrapper argL, [In] int argValue);

        void SetProperty_StackSizeY(RT_PCB.TV7_LayerWrapper argL, [In] int argValue);

        void SetProperty_StackCRPct(RT_PCB.TV7_LayerWrapper argL, [In] byte argValue);

        void SetProperty_StackCRPctEx([In] RT_PCB.TV7_LayerWrapper argL, [In] double argValue);

        void SetProperty_StackCRSize([In] RT_PCB.TV7_LayerWrapper argL, [In] int argValue);

        void SetProperty_StackCRUsePercent([In] RT_PCB.TV7_LayerWrapper argL, [In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// These on-layer getters have no matching setters here. The stack setters above are the
        /// writable per-layer entries.
        /// </summary>
        int GetProperty_XSizeOnLayer(RT_PCB.TV7_LayerWrapper argL);

        int GetProperty_YSizeOnLayer(RT_PCB.TV7_LayerWrapper argL);

        RT_PCB.TShape GetProperty_ShapeOnLayer(RT_PCB.TV7_LayerWrapper argL);

        int GetProperty_CornerRadiusOnLayer(RT_PCB.TV7_LayerWrapper argL);

        byte GetProperty_CRPercentageOnLayer(RT_PCB.TV7_LayerWrapper argL);

        double GetProperty_CRPercentageExOnLayer([In] RT_PCB.TV7_LayerWrapper argL);

        /// <summary>
        /// Top, mid and bottom shape and size are grouped with all nine setters first, in bottom,
        /// mid, top order, and then all nine getters in the same order.
        /// </summary>
        void SetProperty_BotShape([In] RT_PCB.TShape argValue);

        void SetProperty_BotXSize([In] int argValue);

        void SetProperty_BotYSize([In] int argValue);

        void SetProperty_MidShape([In] RT_PCB.TShape argValue);

        void SetProperty_MidXSize([In] int argValue);

        void SetProperty_MidYSize([In] int argValue);

        void SetProperty_TopShape([In] RT_PCB.TShape argValue);

        void SetProperty_TopXSize([In] int argValue);

        void SetProperty_TopYSize([In] int argValue);

        RT_PCB.TShape GetProperty_BotShape();

        int GetProperty_BotXSize();

        int GetProperty_BotYSize();

        RT_PCB.TShape GetProperty_MidShape();

        int GetProperty_MidXSize();

        int GetProperty_MidYSize();

        RT_PCB.TShape GetProperty_TopShape();

        int GetProperty_TopXSize();

        int GetProperty_TopYSize();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CRUsePercentOnLayer([In] RT_PCB.TV7_LayerWrapper argL);

        /// <summary>
        /// The max and min size getters and setters list their members in different orders. The
        /// setters place the two signal-layer minimums before the no-hole maximums, so mirroring
        /// the getter order does not match the setter slots.
        /// </summary>
        int GetProperty_MaxXSize();

        int GetProperty_MaxYSize();

        int GetProperty_MaxXSizeSignalLayers();

        int GetProperty_MaxYSizeSignalLayers();

        int GetProperty_MaxXSizeNoHole();

        int GetProperty_MaxYSizeNoHole();

        int GetProperty_MaxXInternalPlanes();

        int GetProperty_MaxYInternalPlanes();

        int GetProperty_MinXSizeSignalLayers();

        int GetProperty_MinYSizeSignalLayers();

        void SetProperty_MaxXSize([In] int argValue);

        void SetProperty_MaxYSize([In] int argValue);

        void SetProperty_MaxXSizeSignalLayers([In] int argValue);

        void SetProperty_MaxYSizeSignalLayers([In] int argValue);

        void SetProperty_MinXSizeSignalLayers([In] int argValue);

        void SetProperty_MinYSizeSignalLayers([In] int argValue);

        void SetProperty_MaxXSizeNoHole([In] int argValue);

        void SetProperty_MaxYSizeNoHole([In] int argValue);

        void SetProperty_MaxXInternalPlanes([In] int argValue);

        void SetProperty_MaxYInternalPlanes([In] int argValue);

        /// <summary>
        /// The drill type is an RT_PCB.TExtendedDrillType value. GetState_DrillType further down
        /// returns a BSTR from a separate slot.
        /// </summary>
        RT_PCB.TExtendedDrillType GetProperty_DrillType();

        void SetProperty_DrillType([In] RT_PCB.TExtendedDrillType argValue);

        int GetProperty_XPadOffsetAllLayers();

        int GetProperty_YPadOffsetAllLayers();

        void SetProperty_XPadOffsetAllLayers([In] int argValue);

        void SetProperty_YPadOffsetAllLayers([In] int argValue);

        /// <summary>
        /// The per-layer offset test takes a layer, PadHasOffsetOnAny takes none, and the shape
        /// center is returned as a point value per layer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_PadHasOffsetOnLayer(RT_PCB.TV7_LayerWrapper argL);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_PadHasOffsetOnAny();

        RT_PCB.TCoordPointWrapper GetProperty_PadShapeCenterOnLayer(RT_PCB.TV7_LayerWrapper argL);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPadStack();

        void SetProperty_IsPadStack([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        int GetProperty_PinLength();

        void SetProperty_PinLength([In] int argValue);

        /// <summary>
        /// The name and swap IDs are BSTR strings, while the gate ID is an int with its own getter
        /// and setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();

        void SetProperty_Name([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_SwapID_Gate();

        int GetProperty_GateID();

        void SetProperty_SwapID_Gate([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetProperty_GateID(int argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceRectangularHole();

        void SetProperty_ForceRectangularHole([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Hole rotation is a double, unlike the int hole width and size.
        /// </summary>
        double GetProperty_HoleRotation();

        void SetProperty_HoleRotation([In] double argValue);

        /// <summary>
        /// The hole type is an RT_PCB.TExtendedHoleType value, while GetState_HoleType further down
        /// returns a BSTR.
        /// </summary>
        RT_PCB.TExtendedHoleType GetProperty_HoleType();

        void SetProperty_HoleType([In] RT_PCB.TExtendedHoleType argValue);

        int GetProperty_HoleWidth();

        void SetProperty_HoleWidth([In] int argValue);

        int GetProperty_PadJumperID();

        void SetProperty_PadJumperID([In] int argValue);

        /// <summary>
        /// The calculated fields object is exchanged as an interface pointer in both directions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        global::Padobj_intf.ICalculatedPadFieldsImplementation GetProperty_CalculatedFields();

        void SetProperty_CalculatedFields([In] [MarshalAs(UnmanagedType.Interface)] global::Padobj_intf.ICalculatedPadFieldsImplementation argValue);

        RT_PCB.TDaisyChainStyle GetProperty_DaisyChainStyle();

        void SetProperty_DaisyChainStyle([In] RT_PCB.TDaisyChainStyle argValue);

        int GetProperty_HoleSizeOnLayer(RT_PCB.TV7_LayerWrapper argL);

        /// <summary>
        /// The high bits are a ushort, so passing an int needs an explicit cast.
        /// </summary>
        ushort GetProperty_MultiLayerHighBits();

        void SetProperty_MultiLayerHighBits([In] ushort argValue);

        int GetProperty_OwnerPart_ID();

        void SetProperty_OwnerPart_ID([In] int argValue);

        /// <summary>
        /// Rotation is a double here, while MoveByXY and the other move calls take int coordinates.
        /// </summary>
        double GetProperty_Rotation();

        void SetProperty_Rotation([In] double argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_SwapID_Pad();

        void SetProperty_SwapID_Pad([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_SwapID_Part();

        void SetProperty_SwapID_Part([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_SwappedPadName();

        void SetProperty_SwappedPadName([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_SizeShapeValid();

        void SetProperty_SizeShapeValid([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Counter holes are exchanged as a whole list interface pointer. The counter-hole methods
        /// near the end return the first top and first bottom entries separately.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_CounterHoleParamsList GetProperty_CounterHoles();

        void SetProperty_CounterHoles([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_CounterHoleParamsList argValue);

        /// <summary>
        /// A custom shape per layer can be read or set as a primitive interface pointer or as a
        /// polygonal shape interface pointer. The kind and the info object each have their own
        /// per-layer accessors.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetProperty_CustomShape(RT_PCB.TV7_LayerWrapper argLayer);

        void SetProperty_CustomShape(RT_PCB.TV7_LayerWrapper argLayer, [In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argShape);

        [return: MarshalAs(UnmanagedType.Interface)]
        global::PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_CustomPolyShape(RT_PCB.TV7_LayerWrapper argLayer);

        void SetProperty_CustomPolyShape(RT_PCB.TV7_LayerWrapper argLayer, [In] [MarshalAs(UnmanagedType.Interface)] global::PolygonalShapeObj_intf.IPolygonalShapeImplementation argValue);

        RT_PCB.TShapeSubKind GetProperty_CustomShapeKind(RT_PCB.TV7_LayerWrapper argLayer);

        void SetProperty_CustomShapeKind(RT_PCB.TV7_LayerWrapper argLayer, [In] RT_PCB.TShapeSubKind argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        global::CustomShapeInfo_intf.ICustomShapeInfoImplementation GetProperty_CustomShapeInfo(RT_PCB.TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPolyCustomShape(RT_PCB.TV7_LayerWrapper argLayer);

        /// <summary>
        /// The stack corner radius is read per layer as an int, separate from
        /// GetProperty_StackCRSize.
        /// </summary>
        int GetState_StackCornerRadius([In] RT_PCB.TV7_LayerWrapper argL);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsTopPasteEnabled();

        void SetProperty_IsTopPasteEnabled([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsBottomPasteEnabled();

        void SetProperty_IsBottomPasteEnabled([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// These Direct accessors cover the layer being edited and a one-byte compatibility flag.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetProperty_FInEditCustomShapeLayerDirect();

        void SetProperty_FInEditCustomShapeLayerDirect([In] RT_PCB.TV7_LayerWrapper argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_FCustomShapeCompatibilityModeDirect();

        void SetProperty_FCustomShapeCompatibilityModeDirect([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        RT_PCB.TPadMode GetProperty_Mode();

        void SetProperty_Mode([In] RT_PCB.TPadMode argValue);

        /// <summary>
        /// The text lines go into the container object the caller supplies. The width ratio, the
        /// rotation flag and the x and y spacing come back through ref, so all four must be
        /// initialized variables. The rotation flag is a ref bool that still marshals as one byte.
        /// </summary>
        void GetPadDisplayText([In] [MarshalAs(UnmanagedType.Interface)] GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 argViewConfig, [MarshalAs(UnmanagedType.I1)] bool argEditingFromTos, [In] [MarshalAs(UnmanagedType.Interface)] StringListContainer_intf.IStringListContainerImplementation argTextLines, ref int argTextWidthDivHeight, [MarshalAs(UnmanagedType.I1)] ref bool argDrawRotated, ref int argXSpace, ref int argYSpace);

        /// <summary>
        /// The iterator is returned as an interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerIterator DefinitionLayerIterator();

        void ClearStackSizeAndShapes();

        void Get_SlotEquivalentTrack([In] [MarshalAs(UnmanagedType.Interface)] global::Trackobj_intf.ITrackImplementation argTrack);

        /// <summary>
        /// The split-plane pouring rectangle follows the per-layer bounding-rectangle shape: a
        /// layer in, four ref ints out, and a one-byte bool result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_ForSplitPlanePouring(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// The hole bounding rectangle comes back as one TCoordRectWrapper value.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetState_HoleBR();

        /// <summary>
        /// Both pin descriptor strings are BSTR results with no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_PinDescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_PinDescriptorStringIgnoreInCompFlag();

        /// <summary>
        /// The plane connection style is per layer, and the ambiguity check answers for the whole
        /// object with no layer key.
        /// </summary>
        RT_PCB.TPlaneConnectionStyle GetState_PlaneConnectionStyleForLayer(RT_PCB.TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsPlaneConnectionAmbiguous();

        [return: MarshalAs(UnmanagedType.Interface)]
        global::LayerObj_intf.IDrillLayerPairImplementation GenerateDrillLayerPair();

        [return: MarshalAs(UnmanagedType.I1)]
        bool UseSolderMaskFromHole();

        /// <summary>
        /// The offsets are out parameters, so the callee must assign both and the caller need not
        /// initialize them.
        /// </summary>
        void GetState_Calculated_OffsetOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer, out int argOffsetX, out int argOffsetY);

        /// <summary>
        /// The area is returned as a double for a layer and an int expansion.
        /// </summary>
        double GetState_AreaOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argExpansion);

        void RecalculateSplitPlaneConnections();

        void UpdateCache();

        /// <summary>
        /// Size and shape validity has three no-argument calls, Invalidate, Validate and
        /// ReValidate, in addition to the SizeShapeValid accessors.
        /// </summary>
        void InvalidateSizeShape();

        void ValidateSizeShape();

        void ReValidateSizeShape();

        void ResetHoleTolerance();

        /// <summary>
        /// The callback is passed as an IUnknown-typed object together with a
        /// PCBInterfaces.TEnumCustomShapesSet value.
        /// </summary>
        void EnumCustomShapes([In] [MarshalAs(UnmanagedType.Interface)] object argProc, PCBInterfaces.TEnumCustomShapesSet argOptions);

        /// <summary>
        /// Extraction per layer returns a primitive, a polygonal shape or a snap-point list, each
        /// as an interface pointer that may be null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation ExtractPrimitiveOnLayer(RT_PCB.TV7_LayerWrapper argLayer, [MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

        [return: MarshalAs(UnmanagedType.Interface)]
        global::PolygonalShapeObj_intf.IPolygonalShapeImplementation ExtractShapeOnLayer(RT_PCB.TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.Interface)]
        global::PolyRegionObj_intf.ICoordPointListImplementation ExtractSnapPointsOnLayer(RT_PCB.TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.Interface)]
        global::PolyRegionObj_intf.IPolyRegionImplementation GetState_RegionShapeOnLayer(RT_PCB.TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetState_ExtractedPrimitiveOnLayer(RT_PCB.TV7_LayerWrapper argLayer);

        /// <summary>
        /// The source layer and expansion both come back through ref alongside the bool result, so
        /// both must be initialized by the caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetSourceLayerAndExpansion(RT_PCB.TV7_LayerWrapper argLayer, ref RT_PCB.TV7_LayerWrapper argSourceLayer, ref int argExpansion);

        void TransformFingerToCorner(RT_PCB.TV7_LayerWrapper argLayer);

        void ApplyReliefsToNewShape(RT_PCB.TV7_LayerWrapper argLayer);

        /// <summary>
        /// AdjustLayer maps one layer wrapper value to another.
        /// </summary>
        RT_PCB.TV7_LayerWrapper AdjustLayer(RT_PCB.TV7_LayerWrapper argLayer);

        /// <summary>
        /// These six comparisons take no layer and answer with one-byte bools.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SameXSizeOnAllSignalLayers();

        [return: MarshalAs(UnmanagedType.I1)]
        bool SameYSizeOnAllSignalLayers();

        [return: MarshalAs(UnmanagedType.I1)]
        bool SameShapeOnAllSignalLayers();

        [return: MarshalAs(UnmanagedType.I1)]
        bool SameXSizeOnAllMidSignalLayers();

        [return: MarshalAs(UnmanagedType.I1)]
        bool SameYSizeOnAllMidSignalLayers();

        [return: MarshalAs(UnmanagedType.I1)]
        bool SameShapeOnAllMidSignalLayers();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHoleSizeValid();

        /// <summary>
        /// The hole x and y sizes are separate int calls.
        /// </summary>
        int GetHoleXSize();

        int GetHoleYSize();

        /// <summary>
        /// Only StackLayerIterator takes the board. The four per-property iterators that follow
        /// take no argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerIterator StackLayerIterator([In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerIterator StackSizeX_LayerIterator();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerIterator StackSizeY_LayerIterator();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerIterator StackShape_LayerIterator();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerIterator CustomShape_LayerIterator();

        void ConvertV3V4ToV5();

        /// <summary>
        /// These four classification queries take no arguments and answer with one-byte bools.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSurfaceMount();

        [return: MarshalAs(UnmanagedType.I1)]
        bool PadOnGrid();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSMDPad();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsThruHolePad();

        /// <summary>
        /// These four string getters return BSTRs, while the hole type and drill type also have
        /// enum-typed GetProperty_ counterparts above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_HoleType();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DrillType();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_HoleSize();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_HoleString();

        /// <summary>
        /// Each shape query takes no argument and answers for the whole object with a one-byte
        /// bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasRoundedShapes();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOblongShapes();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasRectangularShapes();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSquareShapes();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasRoundedRectangularShapes();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasRoundedRectangularShapes_Strict();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOctagonalShapes();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasCustomShapes();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasCustomEditableShapes();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasCustomChamferedRectangle();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasCustomRoundedRectangle();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasCustomDonut();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasCustomRoundedRectangleShapes_Strict();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasCustomMaskShapes();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasCustomMaskDonutShapes();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasCornerRadiusChamfer();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasCornerRadiusAbsoluteValue();

        /// <summary>
        /// DefinedOnLayer and DefinedOnLayer_Strict share a signature but are separate slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSquarePadShapeOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DefinedOnLayer_Strict([In] RT_PCB.TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwnerPadShape();

        /// <summary>
        /// HasChanged and CacheHasChanged are separate slots with identical no-argument signatures.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasChanged();

        [return: MarshalAs(UnmanagedType.I1)]
        bool CacheHasChanged();

        /// <summary>
        /// The world offset is returned as a point value for the given layer.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetWorldPadOffset(RT_PCB.TV7_LayerWrapper argL);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsVirtualPin();

        /// <summary>
        /// SMD pads found are placed into the caller's container, and a one-byte bool is returned
        /// alongside.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingSMDPads([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argPrims);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsCounterHole();

        /// <summary>
        /// The layer pairs come back as an IUnknown-typed object, so the caller must cast or query
        /// it. GetCounterHoleDiameters returns the same untyped form.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object UpdateCounterHolesAndGetLayerPairs([MarshalAs(UnmanagedType.I1)] bool argUntiePrevious);

        void UpdateCounterHoles([MarshalAs(UnmanagedType.I1)] bool argUntiePrevious);

        void UntieCounterHoles();

        [return: MarshalAs(UnmanagedType.Interface)]
        object GetCounterHoleDiameters();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_CounterHoleParams GetFirstTopCounterHole();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_CounterHoleParams GetFirstBottomCounterHole();

        /// <summary>
        /// The plated setter sits here, far from its getter GetProperty_Plated. Adding members
        /// between them shifts its slot, not the getter's.
        /// </summary>
        void SetProperty_Plated([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The involved primitives are passed as an IUnknown-typed object, and the shape is
        /// returned as a geometric polygon interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_GeometricPolygon ConstructCustomPadShape(RT_PCB.TV7_LayerWrapper argLayer, [In] [MarshalAs(UnmanagedType.Interface)] object argInvolvedPrimitives);

        void EditShapeOnLayer(RT_PCB.TV7_LayerWrapper argLayer);

        void CreateDefaultShape(RT_PCB.TV7_LayerWrapper argLayer);

        void LinkCustomShape([In] [MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void UpdateSizeForRoundedAndChamferedShapes(RT_PCB.TV7_LayerWrapper argSourceLayer);

        void UpdatePadStructureOnLayer(RT_PCB.TV7_LayerWrapper argLayer);

        void ResetMaskShapes();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsLayerForCustomMask([In] RT_PCB.TV7_LayerWrapper argL);

        void AdjustCustomShapeInfo([In] RT_PCB.TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CopperInsideHole(RT_PCB.TV7_LayerWrapper argLayer);

        /// <summary>
        /// The corner-radius-chamfer import and export share one argument list: parameter list,
        /// layer, BSTR prefix, then a one-byte flag for coordinates.
        /// </summary>
        void Import_FromParameters_CornerRadiusChamfer([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In] RT_PCB.TV7_LayerWrapper argLayer, [In] [MarshalAs(UnmanagedType.BStr)] string argPrefix, [MarshalAs(UnmanagedType.I1)] bool argUseCoords);

        void Export_ToParameters_CornerRadiusChamfer([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In] RT_PCB.TV7_LayerWrapper argLayer, [In] [MarshalAs(UnmanagedType.BStr)] string argPrefix, [MarshalAs(UnmanagedType.I1)] bool argUseCoords);

        /// <summary>
        /// A custom pad shape can be written out as a BSTR per layer and set back from a BSTR
        /// through the next member.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCustomPadShapeToString(RT_PCB.TV7_LayerWrapper argLayer);

        void SetCustomPadShapeFromString(RT_PCB.TV7_LayerWrapper argLayer, [In] [MarshalAs(UnmanagedType.BStr)] string argParameters);

        /// <summary>
        /// SetupStackPercent takes a byte, so the value is limited to 0 through 255.
        /// </summary>
        void SetupStackPercent([In] RT_PCB.TV7_LayerWrapper argLayer, byte argValue);

        /// <summary>
        /// GetCornerRadiusInfo and GetCornerRadiusInfoOnLayer return four values through ref: byte
        /// percent, double percent, int radius and a one-byte use-percent flag. SetCornerRadiusInfo
        /// takes the same four by value in the same order.
        /// </summary>
        void GetCornerRadiusInfo([In] RT_PCB.TV7_LayerWrapper argLayer, ref byte argCornerPct, ref double argCornerPctEx, ref int argCornerRadius, [MarshalAs(UnmanagedType.I1)] ref bool argCornerUsePct);

        void SetCornerRadiusInfo([In] RT_PCB.TV7_LayerWrapper argLayer, byte argCornerPct, double argCornerPctEx, int argCornerRadius, [MarshalAs(UnmanagedType.I1)] bool argCornerUsePct);

        void GetCornerRadiusInfoOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer, ref byte argCornerPct, ref double argCornerPctEx, ref int argCornerRadius, [MarshalAs(UnmanagedType.I1)] ref bool argCornerUsePct);

        /// <summary>
        /// The connected point is returned as a point value for the given layer.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetConnectedPointOnLayer(RT_PCB.TV7_LayerWrapper argLayer);

        void SetCustomShapeDefaultsOnLayer(RT_PCB.TV7_LayerWrapper argLayer);

        /// <summary>
        /// The multilayer pad pair is the last declared member, so appending new members after it
        /// leaves every existing slot index unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        global::Padobj_intf.IPadImplementation GetProperty_MultiLayerPad();

        void SetProperty_MultiLayerPad([In] [MarshalAs(UnmanagedType.Interface)] global::Padobj_intf.IPadImplementation argValue);
    }
}
