/*
 * Defines a COM vtable contract for one polygonal region primitive that both native and managed
 * code can drive, with each side able to hold a wrapper for the other through the native and
 * managed wrapper slots. Every call goes through the interop marshaler: bools cross as single
 * bytes, strings as BSTRs, objects as COM interface pointers, and handles as raw IntPtr values.
 * Most slots are state accessors. The rest form edit brackets, parameter-list import and export,
 * spatial and hit-test queries, and contour, hole and triangle-strip handling. Native and managed
 * sides are bound only by slot order and signature.
 */
namespace TilePolyRegionObj_intf
{
    /// <summary>
    /// ComVisible(true) exposes the interface to COM even when the assembly default hides types.
    /// InterfaceIsIUnknown gives a vtable-only layout with no IDispatch, so late binding cannot
    /// reach these members, and each method's slot is fixed by declaration order after the three
    /// IUnknown slots. The Guid is the IID that native callers request through QueryInterface.
    /// Changing it, inserting a member anywhere but the end, or reordering members breaks compiled
    /// native callers, even though C# callers still build.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(true)]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.Guid("7bf58f53-bef3-59b2-91e4-903f7826ac11")]
    public interface ITilePolyRegionImplementation : global::PolyRegionObj_intf.IPolyRegionImplementation, global::Datalib0_intf.IKeepoutPrimitiveImplementation, global::Datalib0_intf.IPrimitiveImplementation, global::ContainedObject_intf.IContainedObjectImplementation, global::BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// For an IUnknown-based interface, .NET interop builds the vtable only from members
        /// declared in this body, so the base interfaces named in the declaration add no slots
        /// here. Anything native code calls through this IID has to appear below. The wrapper comes
        /// back as a bare pointer-sized integer, and the marshaler does no reference counting on an
        /// IntPtr, so whoever keeps it must keep the target alive by other means.
        /// </summary>
        global::System.IntPtr GetOrCreateNativeWrapper();
        /// <summary>
        /// Takes the same raw pointer-sized value that GetOrCreateNativeWrapper returns. Because it
        /// is not an interface pointer, the marshaler passes it through unchanged and never calls
        /// AddRef or Release on it.
        /// </summary>
        void SetNativeWrapper( global::System.IntPtr argValue);
        /// <summary>
        /// MarshalAs Interface on an object return behaves like UnmanagedType.IUnknown. The native
        /// side hands back an IUnknown pointer, and the runtime either wraps it or, if the pointer
        /// came from a managed object, returns that object itself. The caller must cast or query it
        /// to a known type before use.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        /// <summary>
        /// With [In] and Interface marshaling, argValue crosses as an IUnknown pointer, and a C#
        /// null crosses as a null pointer. Together with GetOrCreateManagedWrapper this forms the
        /// managed half of the wrapper pairing, mirroring the IntPtr half just above.
        /// </summary>
        void SetManagedWrapper([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// MarshalAs I1 makes the bool a one-byte value holding 0 or 1. Without it, a bool in a COM
        /// interface method defaults to a two-byte VARIANT_BOOL where true is -1, so a native side
        /// reading one byte would see the wrong layout. Every bool in this interface, parameter or
        /// return, carries I1 for that reason, and any bool slot added later needs it too.
        /// </summary>
        void DoDispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// The contained-object view crosses as an interface pointer. A null native pointer would
        /// arrive as C# null, so a caller that dereferences the result without a check depends on
        /// the implementation never returning null.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// vQuadTreeNode crosses as a raw IntPtr, like the native wrapper. This interface therefore
        /// cannot tell a live node pointer from a stale one: the getter and setter only move the
        /// pointer-sized value.
        /// </summary>
        global::System.IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([global::System.Runtime.InteropServices.In] global::System.IntPtr argValue);
        /// <summary>
        /// Returns the copy typed as the contained-object interface, with a TCopyMode choosing how
        /// it is made. Replicate_IPrimitiveImplementation further down takes the same parameter but
        /// returns the primitive interface. The two are separate slots, so a native caller reaches
        /// one or the other by position, never both through one call.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::ContainedObject_intf.IContainedObjectImplementation Replicate(global::RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// CopyTo works in the opposite direction to Replicate: the caller supplies the destination
        /// argP, marshaled [In] as an interface pointer, and the same TCopyMode choice applies.
        /// </summary>
        void CopyTo([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::ContainedObject_intf.IContainedObjectImplementation argP, global::RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// PushSelfOnly takes no argument, while PushState takes the same TCopyMode as Replicate.
        /// PopState and ClearLastState take nothing. These four sit next to GetProperty_LastState,
        /// and BeginModify and CancelModify later carry flags whose names match push and pop, so a
        /// caller editing state through both routes should keep pushes and pops matched.
        /// </summary>
        void PushSelfOnly();
        void PushState(global::RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four coordinates are ref int, so the callee writes into the caller's own variables,
        /// and C# requires each to be assigned before the call. They arrive as LowX, LowY, HighX,
        /// HighY. Because all four are int, swapping two arguments at a call site, say HighX and
        /// LowY, compiles without any warning.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// Returns a TCoordRectWrapper value instead of filling four ref ints. The FLowX, FLowY,
        /// FHighX and FHighY accessors near the end expose four individual int bounds, each with
        /// its own setter.
        /// </summary>
        global::RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// InitAfterCreation is overloaded. The parameterless form and the IPCBDM_Primitive form
        /// take two consecutive vtable slots in declaration order, and a native caller chooses by
        /// slot, not by argument list. Init further down takes the same IPCBDM_Primitive type in
        /// yet another slot.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid crosses by value as a 16-byte structure. ResetGuids, later in the list, is a
        /// separate parameterless slot.
        /// </summary>
        global::System.Guid GetGuid();
        void SetGuid([global::System.Runtime.InteropServices.In] global::System.Guid argGuid);
        /// <summary>
        /// The three bit-field setters take masks of different widths: ushort (16 bits, 0 to
        /// 65535), byte (8 bits, 0 to 255), and ushort again. Passing an int such as 0x1FF to
        /// SetBitField2 needs an explicit cast in C#, which keeps only the low 8 bits, 0xFF. The
        /// readers GetBitField1, GetState_BitField2 and GetState_BitField3 return matching widths
        /// under differently prefixed names.
        /// </summary>
        void SetBitField1(ushort argMask);
        void SetBitField2(byte argMask);
        void SetBitField3(ushort argMask);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        void SetProperty_InSelectionMemory(int argMemoryIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// IsPreRoute has an adjacent getter and setter. For the two dangling ends, however, both
        /// getters come first and both setters follow, and that grouping is part of the slot
        /// layout.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_DanglingEnd2([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The dashed and hatched hollow-draw flags are independent bool pairs. The signatures do
        /// not stop both being set at once.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// WasInBoard is exposed read-only here. InBackground, by contrast, has both a getter and a
        /// setter, as does the later InBoard flag.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer-kind map crosses as an IMechanicalLayerKindMap interface pointer.
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap later take a map of the same type as
        /// an explicit argument.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argValue);
        /// <summary>
        /// These readers return the widths that SetBitField1, SetBitField2 and SetBitField3 accept.
        /// Reading after a set gives a value of the same width, so a 16-bit result needs no
        /// narrowing.
        /// </summary>
        ushort GetBitField1();
        byte GetState_BitField2();
        ushort GetState_BitField3();
        /// <summary>
        /// IndexForSave is an int, while vIndex and vTag are ushort, so the latter two cannot
        /// exceed 65535. LocalUniqueID is a uint exposed read-only. IndexForSave, vIndex, vTag and
        /// InDRCCheck each get a setter just below.
        /// </summary>
        int GetState_IndexForSave();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        uint GetState_LocalUniqueID();
        ushort GetState_vIndex();
        ushort GetState_vTag();
        void SetState_IndexForSave([global::System.Runtime.InteropServices.In] int argValue);
        void SetState_vIndex([global::System.Runtime.InteropServices.In] ushort argValue);
        void SetState_vTag([global::System.Runtime.InteropServices.In] ushort argValue);
        void SetState_InDRCCheck([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Direct accessors for paste and solder mask (mode and manual expansion) are distinct
        /// slots from the plain GetState_/SetState_ mask accessors further down and from the
        /// GetState_Calculated_ values. A caller that switches families reaches different slots, so
        /// their results should not be assumed equal without checking the implementation.
        /// </summary>
        global::RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([global::System.Runtime.InteropServices.In] global::RT_PCB.TMaskExpansionMode argValue);
        int GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([global::System.Runtime.InteropServices.In] int argValue);
        global::RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([global::System.Runtime.InteropServices.In] global::RT_PCB.TMaskExpansionMode argValue);
        int GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([global::System.Runtime.InteropServices.In] int argValue);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// Mask expansions here are plain int values with a TMaskExpansionMode alongside.
        /// GetState_MaskExpansionFromPercentageOnLayer and
        /// GetState_MaskPercentageFromExpansionOnLayer further down convert, per layer, between an
        /// int expansion and a double percentage.
        /// </summary>
        int GetState_PasteMaskExpansion();
        int GetState_PasteMaskManualExpansion();
        global::RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
        int GetState_SolderMaskExpansion();
        int GetState_SolderMaskManualExpansion();
        global::RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
        void SetState_PasteMaskExpansion(int argValue);
        void SetState_PasteMaskManualExpansion(int argValue);
        void SetState_PasteMaskExpansionMode(global::RT_PCB.TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(int argValue);
        void SetState_SolderMaskManualExpansion(int argValue);
        void SetState_SolderMaskExpansionMode(global::RT_PCB.TMaskExpansionMode argValue);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_Direct();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vNet();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vPolygon();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vComponent();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vCoordinate();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vDimension();
        void SetProperty_Enabled([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_Direct([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vNet([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vPolygon([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vComponent([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vCoordinate([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vDimension([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// UniqueID crosses as a BSTR. On return, the marshaler converts the native BSTR to a .NET
        /// string and frees it. On the setter, a C# null becomes a null BSTR pointer.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        void SetProperty_UniqueID([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// PropagationDelay is an 8-byte double. The signature states no unit.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([global::System.Runtime.InteropServices.In] double argValue);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        /// <summary>
        /// GetState_PadOwner, SetState_PadOwner and the later GetProperty_PadOwner all use
        /// IPrimitiveImplementation but are distinct slots. Whether the two getters return the same
        /// object depends on the implementation.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The object ID comes back as a TObjectId value. GetState_ObjectIdUseOwner returns the
        /// same type in another slot, and GetState_ObjectIDString returns a BSTR.
        /// </summary>
        global::RT_PCB.TObjectId GetInstance_ObjectID();
        /// <summary>
        /// The setter here lacks [In]. For a by-value parameter, [In] is already the default
        /// direction, so by-value setters with and without it marshal identically.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer crosses as a TV7_LayerWrapper by value, the same type taken by MaskExpansion,
        /// HasMaskExpansion and the other per-layer queries later on.
        /// </summary>
        global::RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(global::RT_PCB.TV7_LayerWrapper argValue);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// The DRC color is a 32-bit uint, and the state is a TDRCState. DRCError and
        /// SetRealTimeDRCError further down are a distinct bool pair.
        /// </summary>
        uint GetDRCErrorColor();
        global::RT_PCB.TDRCState GetDRCState();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([global::System.Runtime.InteropServices.In] double argValue);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([global::System.Runtime.InteropServices.In] double argValue);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(byte argValue);
        /// <summary>
        /// The back-connected and forward-connected primitives each cross as an
        /// IPrimitiveImplementation pointer. A C# null passes as a null pointer, which the
        /// signature permits.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// ConnectiveNode, like FFPGAPin further on, is a raw IntPtr, so the marshaler neither
        /// validates nor reference-counts it.
        /// </summary>
        global::System.IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(global::System.IntPtr argValue);
        /// <summary>
        /// PreviewColor is a 32-bit uint and PreviewOpacity a 4-byte float. SetState_Preview later
        /// takes the same two types together with Z, height and three float scales, so both routes
        /// carry values of the same width.
        /// </summary>
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
        /// <summary>
        /// Five group references (vPolygon, vComponent, vCoordinate, vDimension, vLibComponent)
        /// each pair a getter with a setter of IGroupImplementation. vNet appears later, after the
        /// VNext/VPrev/VTail block, so its slots sit apart from these.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        global::System.IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(global::System.IntPtr argValue);
        /// <summary>
        /// SubPolyIndex is a signed int, as is UnionIndex later. Negative values therefore pass
        /// through the interface unchanged.
        /// </summary>
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// DeletionTimestamp, TouchTimestamp and the later CreationTimestamp are uint, with range 0
        /// to 4,294,967,295. In unchecked C# arithmetic, adding 1 to the maximum wraps to 0.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(uint argValue);
        uint GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(uint argValue);
        /// <summary>
        /// Violations is exposed as an IContainerImplementation with its own setter. ViolationCount
        /// further down returns an int from a separate slot.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argValue);
        /// <summary>
        /// The shared union and its owner have separate setters. The other slots named for it are
        /// NewSharedUnion and NeedsToProcessSharedUnion, both parameterless.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IPCB_SharedUnion argValue);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The three getters VNext, VPrev and VTail come first, then GetProperty_3DData, then the
        /// three setters. This interleaving is part of the slot order: moving GetProperty_3DData,
        /// for example beside GetProperty_RegionData3D, would shift every slot between its old and
        /// new places.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VPrev([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VTail([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        /// <summary>
        /// UnionIndex is a signed int and CreationTimestamp an unsigned 32-bit value, matching the
        /// other timestamps above.
        /// </summary>
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(int argValue);
        uint GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(uint argValue);
        /// <summary>
        /// KeepoutRestrictions is a TKeepoutRestrictionsSet value. Get_KeepoutEnabled is exposed
        /// read-only. InKeepoutRestriction and SetKeepoutPrimDefaultValues later take the same set
        /// type, while Import_/Export_KeepoutRestrictions move restrictions through an
        /// IParameterList.
        /// </summary>
        global::RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([global::System.Runtime.InteropServices.In] global::RT_PCB.TKeepoutRestrictionsSet argValue);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// ExpressionResults is keyed by an int index. Set stores a bool, Clear returns a bool, and
        /// Get returns two values: a bool result plus the stored bool through argExpressionResult.
        /// Out tells the marshaler nothing flows in, and a managed implementation must assign it on
        /// every path. The signature does not say what Get returning false means for that out
        /// value.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1), global::System.Runtime.InteropServices.Out] out bool argExpressionResult);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        /// <summary>
        /// This is a distinct slot from SetState_SwapLayerPairs further down, and both are
        /// parameterless.
        /// </summary>
        void SwapLayerPairsForCustomMaskLayers();
        /// <summary>
        /// The custom pad shape import and export take an IParameterList, the same container type
        /// used by every Import_/Export_ pair here. By type, one list object filled by an export
        /// can be handed to the matching import.
        /// </summary>
        void Export_ToParameters_CustomPadShape([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Init takes the data-model primitive in its own slot, separate from both
        /// InitAfterCreation overloads above.
        /// </summary>
        void Init([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The modify bracket takes four kinds of argument. BeginModify and CheckBeginModify take a
        /// push flag; CancelModify and CheckCancelModify a pop flag. EndModify and CheckEndModify
        /// take a raw IntPtr of event data, and EndCancelModify and CheckEndOrCancelModify take a
        /// finish flag and a pop flag. argEventData's layout is fixed by whoever builds it; the
        /// marshaler neither inspects nor frees it.
        /// </summary>
        void BeginModify([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
        void EndModify([global::System.Runtime.InteropServices.In] global::System.IntPtr argEventData);
        void CancelModify([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void EndCancelModify([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void CheckBeginModify([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void CheckEndOrCancelModify([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void CheckEndModify([global::System.Runtime.InteropServices.In] global::System.IntPtr argEventData);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(global::RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// The viewable object ID is returned by value as a TViewableObjectID, separate from the
        /// TObjectId readers above.
        /// </summary>
        global::RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        /// <summary>
        /// Location is available as one TCoordPointWrapper and as separate x and y ints, each with
        /// a setter. MoveToXY, MoveByXY and FastMoveByXY later also take x and y as int.
        /// </summary>
        global::RT_PCB.TCoordPointWrapper GetState_Location();
        int Getstate_x();
        int Getstate_y();
        void SetState_Location([global::System.Runtime.InteropServices.In] global::RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(int argx);
        void Setstate_y(int argy);
        /// <summary>
        /// The strict hit test and GetState_DragTest both take a point as two ints and answer with
        /// a one-byte bool.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        int ViolationCount();
        /// <summary>
        /// Four more readers share the four-ref-int pattern (for jumping, selection, children,
        /// painting), and GetState_BoundingRectangleWithSolderMask follows them. The OnLayer form
        /// adds a layer argument and returns a bool. Since the signature does not say whether its
        /// refs are written when it returns false, a caller should assign them values it can
        /// recognise.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(global::RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        /// <summary>
        /// Import_FromUser is offered both whole and in three phases: PreProcess, Execute,
        /// PostProcess. Only the whole form and Execute take the graphical interface, passed as an
        /// IUnknown pointer, and only those two return a TChangeScope. PreProcess and PostProcess
        /// take and return nothing.
        /// </summary>
        global::RT_PCB.TChangeScope Import_FromUser([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        global::RT_PCB.TChangeScope Import_FromUser_Execute([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PostProcess();
        /// <summary>
        /// IsHidden and IsFreePrimitive are parameterless bool queries. RepositionInSpatialTree,
        /// just after them, takes and returns nothing.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsHidden();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsFreePrimitive();
        void RepositionInSpatialTree();
        /// <summary>
        /// SetState_XSizeYSize returns a bool even though it takes no arguments.
        /// SetState_LayersUsed returns nothing.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        void SetState_LayersUsed();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRedundent();
        /// <summary>
        /// Registration comes in pairs. Primary warehouse register and cancel take no arguments,
        /// while spatial warehouse register and cancel each take the board as
        /// IPrimitiveImplementation.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        void On_RegisterWithSpatialWarehouse([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The coordinate-collection fillers take the ICoordinatesImplementation by ref, so the
        /// callee may replace the caller's reference. A caller should use the variable's value
        /// after the call, not a copy of it saved before. Each filler returns a bool, and the
        /// InRect forms add a TCoordRectWrapper marked [In].
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollection([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates, [global::System.Runtime.InteropServices.In] global::RT_PCB.TCoordRectWrapper argRect);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates, [global::System.Runtime.InteropServices.In] global::RT_PCB.TCoordRectWrapper argRect);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// ClosestHotSpot, ClosestAnchor_Coord, ClosestAnchor_Index and AnchorIndexToCoord each
        /// return a bool beside ref outputs. As with the bounding rectangles, C# requires the ref
        /// variables to be assigned before the call.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
        /// <summary>
        /// HighLight and ConnectivelyInValidate take nothing. The Hide/Show pairs for net connects
        /// and net jumpers are likewise parameterless.
        /// </summary>
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        /// <summary>
        /// SetState_FromParameters and PrepareForParametricPlacement both take an IParameterList
        /// and return a bool, unlike most Import_ slots, which return nothing.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_FromParameters([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrepareForParametricPlacement([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Points are passed as int coordinates and angles as double. FreeRotate takes a point,
        /// SetState_RotateBy an angle, and SetState_RotateAroundXY both. SwapToOtherSide and Mirror
        /// take an int axis plus a TMirrorOperation.
        /// </summary>
        void FreeRotate(int argx, int argy);
        void MoveByXY(int argx, int argy);
        void FastMoveByXY(int argx, int argy);
        void MoveToXY(int argx, int argy);
        void SetState_RotateBy(double argRotationAngle);
        void SetState_SwapToOtherSide(int argAxis, global::RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_Mirror(int argAxis, global::RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);
        /// <summary>
        /// Identifier, DescriptorString, DetailString, Handle and ShortDescriptorString all come
        /// back as BSTRs. The marshaler frees each native BSTR after building the .NET string.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Identifier();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DescriptorString();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DetailString();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Handle();
        /// <summary>
        /// MaskIsDefinedOnLayer takes its layer marked [In], which is the default for a by-value
        /// argument. ResetIndex, just after it, is parameterless.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([global::System.Runtime.InteropServices.In] global::RT_PCB.TV7_LayerWrapper argLayer);
        void ResetIndex();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();
        /// <summary>
        /// Parameter serialization comes as a general pair and as versioned pairs 4, 6 and 7, all
        /// taking an IParameterList and returning nothing. Version 3 differs: its export returns a
        /// bool. RequiredParamterSpace returns an int, and Import_/Export_ToParameters_General near
        /// the end is yet another pair.
        /// </summary>
        void Import_FromParameters([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version4([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version6([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version7([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        int RequiredParamterSpace();
        void Import_FromParameters_Version3([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Export_ToParameters_Version3([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// ApplyPadTransformation returns a primitive through the interface and takes a one-byte
        /// flag. RevertPadTransformation takes and returns nothing.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRoom();
        global::RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion returns an int for one layer, and HasMaskExpansion answers a bool for the
        /// same layer type. HasPasteMaskExpansion and HasSolderMaskExpansion just below ask without
        /// a layer.
        /// </summary>
        int MaskExpansion(global::RT_PCB.TV7_LayerWrapper argMaskLayer);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasMaskExpansion(global::RT_PCB.TV7_LayerWrapper argMaskLayer);
        /// <summary>
        /// NormalizeComponentRotation and RemoveFromGraphicalView are parameterless slots that
        /// return nothing.
        /// </summary>
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        /// <summary>
        /// The caller supplies the result container. Two one-byte flags, named for last state and
        /// for treating vias as tracks, shape the call, and the bool return is separate from
        /// whatever ends up in the container. GetTouchedPadVia also takes a caller-supplied
        /// container, plus a layer, and returns nothing.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetTouchingTracksArcs([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argTouchingPrims, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);
        void GetTouchedPadVia([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, global::RT_PCB.TV7_LayerWrapper argLayer);
        /// <summary>
        /// SetState_Board takes the board as IPrimitiveImplementation, matching
        /// SetInstance_OwnerBoard's parameter type, but in a distinct slot.
        /// </summary>
        void SetState_Board([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The GetState_Calculated_ readers return ints (widths, entries, gaps, expansions,
        /// clearances), a TNetTopology, a bool for paste mask enabled and a TPlaneConnectStyle. All
        /// are read-only here.
        /// </summary>
        int GetState_Calculated_RoutingMinWidth();
        global::RT_PCB.TNetTopology GetState_Calculated_Topology();
        int GetState_Calculated_RoutingViaWidth();
        int GetState_Calculated_ReliefConductorWidth();
        int GetState_Calculated_ReliefEntries();
        int GetState_Calculated_ReliefAirGap();
        int GetState_Calculated_PasteMaskExpansion();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_Calculated_PasteMaskEnabled();
        int GetState_Calculated_SolderMaskExpansion();
        int GetState_Calculated_PowerPlaneClearance();
        int GetState_Calculated_PowerPlaneReliefExpansion();
        global::RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// The percentage-to-expansion conversion returns an int, so any fraction is dropped.
        /// Converting that int back with GetState_MaskPercentageFromExpansionOnLayer need not
        /// return the original percentage. For example, a percentage whose exact expansion would be
        /// 12.7 comes back from the second call as the percentage for a whole number.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(global::RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(global::RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
        /// <summary>
        /// Selected has two writers: SetProperty_Selected and SetSelectedBitField, both taking a
        /// bool named argB, in separate slots.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        void SetSelectedBitField([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// DisplayOnHiddenLayers is read-only. PrimUsed pairs with SetPrimUsed.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrimUsed();
        void SetPrimUsed([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// DRCError's setter is named SetRealTimeDRCError. The flag accessors that follow
        /// (MiscFlag1 to 3, EnableDraw, Moveable, UserRouted, TearDrop) each pair a bool getter
        /// with a one-argument bool setter.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DRCError();
        void SetRealTimeDRCError([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MiscFlag1();
        void SetMiscFlag1([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MiscFlag2();
        void SetMiscFlag2([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MiscFlag3();
        void SetMiscFlag3([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool EnableDraw();
        void SetEnableDraw([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Moveable();
        void SetMoveable([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetUserRouted();
        void SetUserRouted([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TearDrop();
        void SetTearDrop([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// Tenting has a combined flag plus top and bottom flags. Paste enable, test point and
        /// assembly test point come only as top and bottom flags. SwapTenting,
        /// SwapFabricationTestPoint and SwapAssemblyTestPoint later take no arguments.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTenting();
        void SetIsTenting([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTenting_Top();
        void SetIsTenting_Top([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTenting_Bottom();
        void SetIsTenting_Bottom([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsPasteEnabled_Top();
        void SetIsPasteEnabled_Top([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();
        void SetIsPasteEnabled_Bottom([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTestPoint_Top();
        void SetIsTestPoint_Top([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTestPoint_Bottom();
        void SetIsTestPoint_Bottom([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();
        void SetIsAssyTestPoint_Top([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();
        void SetIsAssyTestPoint_Bottom([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// IsGroup and IsSmartUnion are read-only. IsKeepout pairs with SetIsKeepout, and
        /// ConvertToKeepoutPrim and ConvertKeepoutToPrim further down are separate slots.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsGroup();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsKeepout();
        void SetIsKeepout([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSmartUnion();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AllowGlobalEdit();
        void SetAllowGlobalEdit([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PolygonOutline();
        void SetPolygonOutline([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TempLocked();
        void SetTempLocked([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// The membership flags InBoard, InPolygon, InComponent, InNet, InCoordinate and
        /// InDimension each have a setter. They are separate slots from the OperState group
        /// references such as GetOperState_vPolygon, so setting a flag supplies no group object.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InBoard();
        void SetInBoard([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InPolygon();
        void SetInPolygon([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InComponent();
        void SetInComponent([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InNet();
        void SetInNet([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InCoordinate();
        void SetInCoordinate([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InDimension();
        void SetInDimension([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InPolygonUnshelving();
        void SetInPolygonUnshelving([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// IsSaveable takes a TAdvPCBFileFormatVersion by value and answers with one byte.
        /// IsElectricalPrim takes nothing.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsElectricalPrim();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSaveable(global::RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        /// <summary>
        /// The highlight color is a 32-bit uint, like GetDRCErrorColor. The logical net, component
        /// and polygon come back as IGroupImplementation, but the differential pair comes back as
        /// IPrimitiveImplementation.
        /// </summary>
        uint GetHighLightColor();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetLogicalNet();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetLogicalComponent();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        /// <summary>
        /// The board origin is read as two separate ints, with no combined point form.
        /// </summary>
        int GetBoardOriginX();
        int GetBoardOriginY();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        /// <summary>
        /// HandleNeeded answers a bool, and CreateHandle and DestroyHandle take nothing. The handle
        /// string itself comes from GetState_Handle above.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        /// <summary>
        /// ResetUniqueIds and ResetGuids are parameterless and separate from SetProperty_UniqueID
        /// and SetGuid, which take explicit values.
        /// </summary>
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// The eight arguments come in fixed order: enable (one byte), color (uint), opacity
        /// (float), Z and height (int), then three float scales. Because the scales share a type,
        /// passing (…, 2f, 1f, 1f) where (…, 1f, 1f, 2f) was meant compiles silently and swaps the
        /// first and third scales.
        /// </summary>
        void SetState_Preview([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        /// <summary>
        /// GatherConnectedNets takes the caller's container as IContainerImplementation and returns
        /// nothing.
        /// </summary>
        void GatherConnectedNets([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        /// <summary>
        /// IsEqualTo takes the other primitive as an interface pointer and returns a one-byte bool.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsEqualTo([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// HasOwnPropertiesDialog is a bool query, GetForbiddenLayers returns an IPCB_LayerSet, and
        /// DefaultLayerForPlacement returns a layer by value.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        global::RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap return a bool and take the map first
        /// and the board last. TryReplaceLayerByLayer returns nothing and takes the board first,
        /// then an ILayersMap. Passing arguments by position from one form to another will not
        /// compile, because the types differ.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKind([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argLayerMap, global::RT_PCB.TMechanicalLayerKind argKind, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argLayerMap, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.ILayersMap argLayerMap);
        /// <summary>
        /// SwitchOnManualExpansionMode takes a layer by value and returns nothing.
        /// </summary>
        void SwitchOnManualExpansionMode(global::RT_PCB.TV7_LayerWrapper argLayer);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        /// <summary>
        /// IsSplitPlaneRegion and the later IsSplitplaneRegion_IPolyRegionImplementation are two
        /// distinct slots, both parameterless bool queries.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InKeepoutRestriction(global::RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPad);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSplitPlaneRegion();
        void SetKeepoutIfPrimOnKeepOutLayer();
        /// <summary>
        /// HelpObjectIDStrings returns one BSTR, and IsData3DDefined is a bool query.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string HelpObjectIDStrings();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsData3DDefined();
        void NewSharedUnion();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        /// <summary>
        /// ExpandPrimitive takes an IProcPrimitive from the caller. HandleBeforeClear and
        /// HandleClear follow as parameterless slots.
        /// </summary>
        void ExpandPrimitive([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        void Import_KeepoutRestrictions([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Export_KeepoutRestrictions([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// ConvertToKeepoutPrim and ConvertKeepoutToPrim each return a bool.
        /// SetKeepoutPrimDefaultValues takes the restrictions set by value, marked [In].
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ConvertToKeepoutPrim();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ConvertKeepoutToPrim();
        void SetKeepoutPrimDefaultValues([global::System.Runtime.InteropServices.In] global::RT_PCB.TKeepoutRestrictionsSet argRestrictions);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsPrimitiveInKeepoutRestriction([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// Returns the data-model poly-region interface, a separate slot from
        /// GetProperty_DMPrimitive and DMGeometricPrimitive.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PCBDataModel.Interfaces.PolyRegion.IPCBDM_PolyRegion GetState_DMPolyRegion();
        /// <summary>
        /// Four bounds each have an int getter and setter, and nothing in these signatures ties a
        /// low value to its high value. Moving x from 0..10 to 20..30 by setting FLowX to 20 first
        /// passes through low 20, high 10 until FHighX is set. Setting FHighX first avoids that.
        /// </summary>
        int GetProperty_FLowX();
        void SetProperty_FLowX(int argValue);
        int GetProperty_FLowY();
        void SetProperty_FLowY(int argValue);
        int GetProperty_FHighX();
        void SetProperty_FHighX(int argValue);
        int GetProperty_FHighY();
        void SetProperty_FHighY(int argValue);
        /// <summary>
        /// The tristrip validity and moved flags are plain one-byte bool pairs.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_FTristripTreeValid();
        void SetProperty_FTristripTreeValid([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_FTristripDataMoved();
        void SetProperty_FTristripDataMoved([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Contour holes are counted by an int and fetched one at a time as IContour by an int
        /// index, while the main contour has its own reader. The signature sets no index range.
        /// </summary>
        int GetProperty_HoleCount();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PolygonClipper_intf.IContour GetProperty_Holes(int argIndex);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PolygonClipper_intf.IContour GetProperty_MainContour();
        /// <summary>
        /// The ArcApproximation getter and its setter SetProperty_ArcApproximation are not adjacent
        /// slots, so the setter's position must be kept separately.
        /// </summary>
        int GetProperty_ArcApproximation();
        /// <summary>
        /// Area is a long. A 100,000 by 100,000 region gives 10,000,000,000 square units, beyond
        /// int's 2,147,483,647, so values of this size fit. GetTrisArea near the end also returns a
        /// long.
        /// </summary>
        long GetProperty_Area();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_PolyShape();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PolygonClipper_intf.IPolygon GetProperty_GeometricPolygon();
        void SetProperty_GeometricPolygon([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::PolygonClipper_intf.IPolygon argValue);
        void SetProperty_ArcApproximation(int argArcAprox);
        /// <summary>
        /// Tristrip is a raw IntPtr, and IPoly crosses as an IUnknown-style object that the caller
        /// must cast to a known type.
        /// </summary>
        global::System.IntPtr GetProperty_Tristrip();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetProperty_IPoly();
        /// <summary>
        /// CavityHeight is an int. Kind is a TRegionKind, and SetDefaultKind later resets it
        /// without an argument.
        /// </summary>
        int GetProperty_CavityHeight();
        void SetProperty_CavityHeight([global::System.Runtime.InteropServices.In] int argValue);
        global::RT_PCB.TRegionKind GetProperty_Kind();
        void SetProperty_Kind([global::System.Runtime.InteropServices.In] global::RT_PCB.TRegionKind argValue);
        /// <summary>
        /// The name crosses as a BSTR in both directions, with null passing as a null pointer.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Name();
        void SetProperty_Name([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::AdditionalPrimitive3DInformation_intf.I3DRegionDataImplementation GetProperty_RegionData3D();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetProperty_PadOwner();
        /// <summary>
        /// SnapPoints returns the whole ICoordPointListImplementation. GetState_SnapPoint,
        /// SetState_SnapPoint and DeleteSnapPoint later work on one point by int index.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PolyRegionObj_intf.ICoordPointListImplementation GetProperty_SnapPoints();
        /// <summary>
        /// TristripID is a BSTR pair, separate from the raw Tristrip pointer above.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_TristripID();
        void SetProperty_TristripID([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// VirtualCutout is a one-byte bool pair.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_VirtualCutout();
        void SetProperty_VirtualCutout([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// SetDefaultKind and ValidateSpatialData take and return nothing.
        /// </summary>
        void SetDefaultKind();
        void ValidateSpatialData();
        /// <summary>
        /// True-arc holes are a separate hole family from the contour holes. They are counted by
        /// their own int and fetched by index as IPolygonalShapeImplementation, and AddTrueArcHole,
        /// DeleteTrueArcHole and ClearTrueArcHoles work on that family alone.
        /// </summary>
        int GetProperty_TrueArcHoleCount();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_TrueArcHoles(int argIndex);
        /// <summary>
        /// IsSimpleRegion is a parameterless bool query.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSimpleRegion();
        /// <summary>
        /// SetOutlineContour and AddVoidContour take IContour values. BeginContoursBatch takes an
        /// int count and EndContoursBatch nothing. The interface does not itself require that the
        /// contour calls fall between the two batch calls.
        /// </summary>
        void SetOutlineContour([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::PolygonClipper_intf.IContour argContour);
        void AddVoidContour([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::PolygonClipper_intf.IContour argContour);
        void BeginContoursBatch(int argContoursCount);
        void EndContoursBatch();
        /// <summary>
        /// The general export and import form another IParameterList pair, distinct from the
        /// versioned and custom-pad-shape pairs.
        /// </summary>
        void Export_ToParameters_General([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_General([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// The total vertex count is returned as an int. CheckNonCopper takes and returns nothing.
        /// </summary>
        int GetState_TotalVertexCount();
        void CheckNonCopper();
        /// <summary>
        /// The area is given as two corner points, each coordinate marked [In]. The names do not
        /// say which corner is lower, so (10, 10, 0, 0) and (0, 0, 10, 10) describe the same box
        /// with the corners reversed, and the implementation decides whether that matters.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::DynCoordTriangleArray_intf.IDynCoordTriangleArray GetTrianglesInArea([global::System.Runtime.InteropServices.In] int argx1, [global::System.Runtime.InteropServices.In] int argy1, [global::System.Runtime.InteropServices.In] int argx2, [global::System.Runtime.InteropServices.In] int argy2);
        /// <summary>
        /// Invalidate and UpdateArea take and return nothing.
        /// </summary>
        void Invalidate();
        void UpdateArea();
        /// <summary>
        /// The shape-to-contour direction carries a conserve-existing-holes flag:
        /// SetState_RegionShape, SynchronizeGPCPolyFromShape and UpdateContourFromShape all take
        /// one. UpdateShapeFromContour, going the other way, takes none.
        /// </summary>
        void SetState_RegionShape([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argConserveExistingHoles);
        void SynchronizeGPCPolyFromShape([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argConserveExistingHoles);
        void UpdateContourFromShape([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argConserveExistingHoles);
        void UpdateShapeFromContour();
        /// <summary>
        /// UpdateShape takes a primitive and a shape together, both as interface pointers marked
        /// [In].
        /// </summary>
        void UpdateShape([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape);
        /// <summary>
        /// IsShapeBased and IsSplitPlanePourable follow this split-plane query as further
        /// parameterless bool slots.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSplitplaneRegion_IPolyRegionImplementation();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsShapeBased();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSplitPlanePourable();
        /// <summary>
        /// The self-intersection count is an int. GetSelfIntersections returns an IUnknown-style
        /// object that the caller must cast to a known type.
        /// </summary>
        int GetSelfIntersectionsCount();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetSelfIntersections();
        /// <summary>
        /// GetTrisArea returns a 64-bit long, like GetProperty_Area.
        /// </summary>
        long GetTrisArea();
        /// <summary>
        /// Snap points are read and written one at a time by an int index as TCoordPointWrapper
        /// values.
        /// </summary>
        global::RT_PCB.TCoordPointWrapper GetState_SnapPoint(int argIndex);
        void SetState_SnapPoint(int argIndex, global::RT_PCB.TCoordPointWrapper argPoint);
        void DeleteSnapPoint(int argIndex);
        /// <summary>
        /// ShapeAfterTransformation and SnapPointsAfterTransformation return a shape and a point
        /// list through separate slots from GetProperty_PolyShape and GetProperty_SnapPoints.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PolygonalShapeObj_intf.IPolygonalShapeImplementation ShapeAfterTransformation();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PolyRegionObj_intf.ICoordPointListImplementation SnapPointsAfterTransformation();
        /// <summary>
        /// The three cache slots take a directory path as a BSTR, and a C# null path crosses as a
        /// null pointer. WriteTriStripToCacheInBackground has the same signature as
        /// WriteTriStripToCache, so nothing in the types tells a caller when the background write
        /// has finished.
        /// </summary>
        void WriteTriStripToCache([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argDirectoryPath);
        void ReadTriStripFromCache([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argDirectoryPath);
        void WriteTriStripToCacheInBackground([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argDirectoryPath);
        /// <summary>
        /// AddTrueArcHole returns the shape it adds as an interface pointer. DeleteTrueArcHole
        /// takes an int index, and ClearTrueArcHoles takes nothing.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PolygonalShapeObj_intf.IPolygonalShapeImplementation AddTrueArcHole();
        void DeleteTrueArcHole(int argIndex);
        void ClearTrueArcHoles();
        /// <summary>
        /// TrueArcsHoleIsPresent answers a bool, separate from GetProperty_TrueArcHoleCount, which
        /// returns the count itself.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TrueArcsHoleIsPresent();
        /// <summary>
        /// Fixed geometry is a third view, after contour holes and true-arc holes. It has its own
        /// shape, hole count and indexed hole reader, each in a distinct slot.
        /// </summary>
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PolygonalShapeObj_intf.IPolygonalShapeImplementation GetFixedGeometryShape();
        int GetFixedGeometryHoleCount();
        [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PolygonalShapeObj_intf.IPolygonalShapeImplementation GetFixedGeometryHoles(int argIndex);
    }
}
