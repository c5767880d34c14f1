/*
 * Declares a COM-visible, IUnknown-based interface with a fixed GUID, covering one board object's
 * wrapper handles, state copying, geometry and bounding-rectangle queries, edit begin/end calls,
 * mask and paste settings, many one-byte boolean flags, parameter-list import and export, and
 * class-membership operations. Native code binds to it by vtable slot, and the runtime lays those
 * slots out from this interface's own members in declaration order after IUnknown's three. The
 * order of the member lines is therefore part of the binary contract, even though the interface
 * also lists several base interfaces. Every bool crosses as one byte and every string as a BSTR,
 * so both sides must declare matching widths.
 */
namespace Datalib0_intf
{
    /// <summary>
    /// ComVisible(true) exposes this interface to COM regardless of the assembly default. The Guid
    /// below is the interface ID that QueryInterface callers must request, so changing it stops
    /// existing native callers from obtaining the interface. InterfaceIsIUnknown gives a plain
    /// IUnknown vtable with no IDispatch. Callers therefore bind by slot position rather than by
    /// name, and late-bound scripting clients cannot invoke these members by name.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("2641a55a-efc6-5b90-93ee-34dab7f2bf0f")]
    public interface IOutsideBoardComponentClassImplementation : IComponentSubSetClassImplementation, IObjectClassImplementation, IObjectClassBaseImplementation, IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The declared members start right after IUnknown's QueryInterface, AddRef and Release, so
        /// this getter is slot 3 and SetNativeWrapper is slot 4. Each later line, overloads
        /// included, takes the next slot. Inserting, removing or reordering a line shifts every
        /// slot after it. nint is pointer-sized (4 bytes in a 32-bit process, 8 in a 64-bit one)
        /// and passes through as a plain integer, so the runtime neither reference-counts nor frees
        /// it.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        void SetNativeWrapper(nint argValue);
        /// <summary>
        /// A managed object marshaled with UnmanagedType.Interface travels as an IUnknown pointer.
        /// The runtime wraps an incoming native pointer in a runtime callable wrapper and exposes
        /// an outgoing managed object through a COM callable wrapper. The declared type is object,
        /// so callers must cast to the interface they need, and a failed cast throws
        /// InvalidCastException.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        /// <summary>
        /// [In] with interface marshaling passes the reference one way only. The callee can act on
        /// the object but cannot make the caller's variable point elsewhere, unlike the ref
        /// interface parameters of the coordinate-collection methods further down.
        /// </summary>
        void SetManagedWrapper([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// UnmanagedType.I1 sends the bool as a single byte: 0 for false, 1 for true. Without the
        /// attribute the runtime would use a four-byte Win32 BOOL, and the two sides would disagree
        /// on the value's width. The same agreement is needed for every I1 bool in this interface,
        /// both parameters and returns.
        /// </summary>
        void DoDispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// The return type here is the same interface type that Replicate yields and that CopyTo
        /// accepts as its target. The compiler therefore allows the result of either getter to be
        /// handed straight to CopyTo without a cast.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// vQuadTreeNode crosses as a pointer-sized nint with no conversion in either direction.
        /// Managed code can store and hand it back, but cannot follow it without unsafe code.
        /// RepositionInSpatialTree further down takes no arguments at all.
        /// </summary>
        nint GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([System.Runtime.InteropServices.In] nint argValue);
        /// <summary>
        /// No method carries PreserveSig, so COM sees each one as returning an HRESULT, with the
        /// declared return value as a trailing out parameter. A failing HRESULT reaches managed
        /// callers as a COMException or a mapped exception. A managed exception thrown by an
        /// implementation reaches native callers as a failing HRESULT.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// argP is an [In] interface pointer, so the caller's reference is never replaced. Any
        /// effect of the call shows up only in the state of the object argP refers to. argCopyMode
        /// is the same type that Replicate and PushState take.
        /// </summary>
        void CopyTo([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// PushSelfOnly, PushState, PopState and ClearLastState all return void. No success or
        /// failure value comes back through the signature; failures can only appear as exceptions
        /// from the COM call. Only PushState carries a TCopyMode.
        /// </summary>
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four ref ints cross in both directions. C# requires each variable to be definitely
        /// assigned before the call, so initialize them (for example to 0) and read them
        /// afterwards. Get_BoundingRectangle on the next line returns a TCoordRectWrapper by value
        /// instead. The two are separate slots and may be implemented separately.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// The two InitAfterCreation overloads differ only in parameter count. Managed callers pick
        /// one by argument count; native callers pick by slot, the no-argument one first. The
        /// one-argument form takes the same IPCBDM_Primitive type as Init further down and as the
        /// return of GetProperty_DMPrimitive.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// OwnerBoard is typed IPrimitiveImplementation, the same type taken by SetState_Board and
        /// the spatial-warehouse registration calls. A value read here can be passed to them
        /// without casting.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid is a 16-byte value type passed by value, so SetGuid receives a copy and
        /// cannot alter the caller's Guid. GetGuid returns a copy, so changing the returned value
        /// does not change the object.
        /// </summary>
        System.Guid GetGuid();
        void SetGuid([System.Runtime.InteropServices.In] System.Guid argGuid);
        /// <summary>
        /// The three bit-field setters take 16-, 8- and 16-bit masks, matched by the ushort, byte
        /// and ushort getters further down. An int mask must be narrowed with a cast. In an
        /// unchecked context, (ushort)65537 keeps only the low 16 bits and becomes 1, so wider
        /// masks silently lose their upper bits.
        /// </summary>
        void SetBitField1(ushort argMask);
        void SetBitField2(byte argMask);
        void SetBitField3(ushort argMask);
        /// <summary>
        /// The selection-memory getter and setter take a plain int index, and the signature puts no
        /// bound on it. The range of valid indexes, and what happens outside it, are left to the
        /// implementation.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        void SetProperty_InSelectionMemory(int argMemoryIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// From here on, most boolean properties come as a getter returning an I1 bool plus a
        /// setter taking an [In] I1 bool. For a by-value parameter [In] is already the default, so
        /// setters with and without it marshal identically.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_DanglingEnd2([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// WasInBoard has only a getter in this interface. The setter-backed InBoard flag is a
        /// separate pair declared much further down.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer-kind map crosses as an interface pointer in both directions. The getter hands
        /// back a reference to a map object, not a copy of its contents, so changes made through
        /// that reference act on whatever object the implementation returns.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        /// <summary>
        /// These getters match the three bit-field setters above by width (ushort, byte, ushort).
        /// The first lacks the State_ prefix the other two carry, so search by both spellings when
        /// tracing them.
        /// </summary>
        ushort GetBitField1();
        byte GetState_BitField2();
        ushort GetState_BitField3();
        /// <summary>
        /// IndexForSave is a 32-bit int, while vIndex and vTag are 16-bit ushorts limited to
        /// 0–65535. A caller holding an int must narrow it explicitly before calling
        /// SetState_vIndex or SetState_vTag. LocalUniqueID is a uint with no setter here.
        /// </summary>
        int GetState_IndexForSave();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        uint GetState_LocalUniqueID();
        ushort GetState_vIndex();
        ushort GetState_vTag();
        void SetState_IndexForSave([System.Runtime.InteropServices.In] int argValue);
        void SetState_vIndex([System.Runtime.InteropServices.In] ushort argValue);
        void SetState_vTag([System.Runtime.InteropServices.In] ushort argValue);
        void SetState_InDRCCheck([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Direct mask members (mode plus manual int, for paste and solder) and the plain mask
        /// members further down use the same TMaskExpansionMode and int types but occupy separate
        /// slots. The signatures do not say whether the two families share storage, so do not
        /// assume a write through one is visible through the other.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);
        int GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([System.Runtime.InteropServices.In] int argValue);
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);
        int GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([System.Runtime.InteropServices.In] int argValue);
        /// <summary>
        /// GetProperty_DMPrimitive returns the same IPCBDM_Primitive type that Init and the
        /// one-argument InitAfterCreation accept.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// The plain mask family adds an overall expansion int for paste and for solder, next to
        /// the manual int and the mode. Getters come first and setters follow in the same order,
        /// which fixes their slot positions.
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
        /// Seven Enabled variants are declared, each with a one-byte getter here and a matching
        /// [In] one-byte setter below. The plain, Direct, vNet, vPolygon, vComponent, vCoordinate
        /// and vDimension forms are separate slots, and nothing in the signatures ties them
        /// together.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_Direct();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vNet();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vPolygon();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vComponent();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vCoordinate();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vDimension();
        void SetProperty_Enabled([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_Direct([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vNet([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vPolygon([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vComponent([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vCoordinate([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vDimension([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// DynamicDraw and DrawAsPreview use Get_/Set_ names rather than GetProperty_/SetProperty_.
        /// They still marshal the same way as the other one-byte bool pairs.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// BStr marshaling allocates a length-prefixed BSTR for strings going out and copies
        /// incoming BSTRs into managed strings, releasing the native buffer as COM ownership rules
        /// require. Because the length travels with the data, embedded NUL characters survive the
        /// crossing.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        void SetProperty_UniqueID([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// PropagationDelay is an 8-byte IEEE-754 double with no unit stated in the signature.
        /// Values such as NaN or infinity pass through marshaling unchanged.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([System.Runtime.InteropServices.In] double argValue);
        /// <summary>
        /// IsEmbeddedComponentCavity has only a getter here. PadOwner crosses as an interface
        /// pointer, and the setter's [In] keeps the caller's own reference unchanged.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// GetInstance_ObjectID returns the same TObjectId type as GetState_ObjectIdUseOwner
        /// further down. They are separate slots and may yield different values.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();
        /// <summary>
        /// SetQueuedForRedraw omits [In] where neighbouring setters include it. For a by-value bool
        /// the runtime marshals both forms identically.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer travels by value as a TV7_LayerWrapper, so the getter returns a copy and the
        /// setter keeps its own copy.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// GetDRCErrorColor returns a raw 32-bit uint; how its bytes map to color channels is not
        /// defined in this interface. GetIsModified and GetDRCState are getters only.
        /// </summary>
        uint GetDRCErrorColor();
        RT_PCB.TDRCState GetDRCState();
        /// <summary>
        /// The paste mask has an enabled flag and a use-percent flag with a double percent, and a
        /// manual counterpart of each. Layer-aware conversions between percent and expansion are
        /// declared further down as GetState_MaskExpansionFromPercentageOnLayer and its inverse.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([System.Runtime.InteropServices.In] double argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([System.Runtime.InteropServices.In] double argValue);
        /// <summary>
        /// IsModifying is a one-byte operational flag with a matching setter. It sits beside the
        /// BeginModify/EndModify family further down, but the signatures do not link the two.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// SelectionMemoryFlags is a single byte, so it holds at most eight one-bit values.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(byte argValue);
        /// <summary>
        /// The back- and forward-connected primitives cross as interface pointers typed
        /// IPrimitiveImplementation. The getters return references to live objects, not snapshots.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// ConnectiveNode, like the wrapper and quad-tree handles, is a pointer-sized nint passed
        /// without conversion or lifetime management.
        /// </summary>
        nint GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(nint argValue);
        /// <summary>
        /// PreviewColor is a 32-bit uint and PreviewOpacity a 4-byte float. SetState_Preview
        /// further down takes the same two types, in that order, as its second and third arguments.
        /// </summary>
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
        /// <summary>
        /// The vPolygon, vComponent, vCoordinate, vDimension and vLibComponent getters and setters
        /// are all typed IGroupImplementation, as are vNet below and the GetLogical* getters
        /// further down.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IGroupImplementation argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IGroupImplementation argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IGroupImplementation argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IGroupImplementation argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IGroupImplementation argValue);
        /// <summary>
        /// FFPGAPin is another opaque pointer-sized nint; SubPolyIndex is a signed 32-bit int.
        /// </summary>
        nint GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(nint argValue);
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// The deletion, touch and creation timestamps are uint. C# uint arithmetic is unsigned, so
        /// subtracting a larger value from a smaller one wraps in an unchecked context (3 − 5 gives
        /// 4294967294). Compare the values before subtracting.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(uint argValue);
        uint GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(uint argValue);
        /// <summary>
        /// Violations crosses as a container interface pointer. ViolationCount further down returns
        /// an int from its own slot, and the signatures do not say that it reads this container.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        /// <summary>
        /// The shared-union object and its owner are separate interface-pointer properties.
        /// NewSharedUnion and NeedsToProcessSharedUnion further down take no arguments.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// The VNext, VPrev and VTail getters are followed by GetProperty_3DData and only then by
        /// the three setters. This interleaving fixes the slot of each, so keep the order exactly
        /// as declared.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VNext();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VPrev();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VTail();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        void SetProperty_VPrev([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        void SetProperty_VTail([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IGroupImplementation argValue);
        /// <summary>
        /// UnionIndex is a signed int and CreationTimestamp a uint, with the same wraparound rule
        /// as the other timestamps.
        /// </summary>
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(int argValue);
        uint GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(uint argValue);
        /// <summary>
        /// KeepoutRestrictions is passed by value as a TKeepoutRestrictionsSet.
        /// InKeepoutRestriction further down takes the same type. Get_KeepoutEnabled is a getter
        /// only.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([System.Runtime.InteropServices.In] RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// ExpressionResults_Get returns a one-byte bool and also writes a separate one-byte bool
        /// through its out parameter. In C# the caller need not initialize the out variable, and
        /// the callee must assign it. The return value and the out value are distinct, so read
        /// both.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool argExpressionResult);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        /// <summary>
        /// SwapLayerPairsForCustomMaskLayers takes no arguments. The custom pad-shape export and
        /// import each take an IParameterList by [In] reference, so they act on the list object
        /// rather than replacing the caller's reference.
        /// </summary>
        void SwapLayerPairsForCustomMaskLayers();
        void Export_ToParameters_CustomPadShape([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Init takes the same IPCBDM_Primitive type as the one-argument InitAfterCreation overload
        /// but occupies its own slot.
        /// </summary>
        void Init([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The modify family takes one-byte bools for push/pop choices and a pointer-sized nint for
        /// event data. EndCancelModify and CheckEndOrCancelModify each take two adjacent bools, so
        /// a positional call can swap them without a compiler error. Named arguments
        /// (argDoFinishModify:, argIsFinishModify:, argDoPopState:) prevent that.
        /// </summary>
        void BeginModify([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
        void EndModify([System.Runtime.InteropServices.In] nint argEventData);
        void CancelModify([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void EndCancelModify([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void CheckBeginModify([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void CheckEndOrCancelModify([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void CheckEndModify([System.Runtime.InteropServices.In] nint argEventData);
        /// <summary>
        /// C# cannot overload on return type alone, so this copy of Replicate, returning
        /// IPrimitiveImplementation instead of IContainedObjectImplementation, carries a distinct
        /// name. The two are separate slots and both take TCopyMode.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// Location is readable both as a TCoordPointWrapper and as separate int x and y getters,
        /// and settable the same two ways. Each form has its own slot. The lowercase "state"
        /// spelling in Getstate_x, Getstate_y, Setstate_x and Setstate_y is part of the member
        /// names.
        /// </summary>
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        RT_PCB.TCoordPointWrapper GetState_Location();
        int Getstate_x();
        int Getstate_y();
        void SetState_Location([System.Runtime.InteropServices.In] RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(int argx);
        void Setstate_y(int argy);
        /// <summary>
        /// The hit test takes x and y as by-value ints and returns a one-byte bool.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        /// <summary>
        /// The remaining bounding-rectangle variants share the four ref-int shape, so each needs
        /// four assigned variables and writes results back through them.
        /// </summary>
        int ViolationCount();
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// This variant also returns a one-byte bool. The signature does not promise the four ints
        /// are written when it returns false, so initialize them before the call and do not trust
        /// them blindly after a false result.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute have the same signature: an object marshaled
        /// as IUnknown, returning TChangeScope. The PreProcess and PostProcess members take and
        /// return nothing and sit on either side of Execute in slot order.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        RT_PCB.TChangeScope Import_FromUser_Execute([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PostProcess();
        /// <summary>
        /// IsHidden and IsFreePrimitive are getters only. SetState_XSizeYSize and IsRedundent below
        /// also return one-byte bools, and SetState_LayersUsed returns nothing.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsHidden();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsFreePrimitive();
        void RepositionInSpatialTree();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        void SetState_LayersUsed();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRedundent();
        /// <summary>
        /// The primary-warehouse registration pair takes no arguments, while the spatial pair takes
        /// the board as an [In] interface pointer. Callers must supply a board reference for the
        /// spatial calls only.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        void On_RegisterWithSpatialWarehouse([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        /// <summary>
        /// These coordinate-collection methods take the collection by ref. The interface pointer
        /// crosses in both directions, so the callee may replace the caller's reference, and a null
        /// passed in may come back non-null. After the call, use the variable itself; any other
        /// copy of the old reference may be stale.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argRect);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argRect);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// Closest-point queries take the probe location by value and write results through ref
        /// ints, while also returning a one-byte bool. The ref variables must be assigned before
        /// the call, for example to 0 or to the probe point.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
        /// <summary>
        /// AnchorIndexToCoord takes the index by value and writes the coordinates through two ref
        /// ints. It returns a bool like the closest-point queries above.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
        /// <summary>
        /// The highlight, connectivity and net-connect/jumper show/hide members take no arguments
        /// and return void. Any failure can surface only as an exception from the COM call.
        /// </summary>
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        /// <summary>
        /// SetState_FromParameters and PrepareForParametricPlacement return a one-byte bool, unlike
        /// the void Import_FromParameters overloads further down. Callers relying on a result must
        /// use these two.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_FromParameters([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrepareForParametricPlacement([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// FreeRotate, MoveByXY, FastMoveByXY and MoveToXY all take two by-value ints, so the
        /// compiler cannot catch a call to the By form where the To form was meant. Rotation angles
        /// below are doubles with no unit stated in the signature.
        /// </summary>
        void FreeRotate(int argx, int argy);
        void MoveByXY(int argx, int argy);
        void FastMoveByXY(int argx, int argy);
        void MoveToXY(int argx, int argy);
        void SetState_RotateBy(double argRotationAngle);
        /// <summary>
        /// SwapToOtherSide and Mirror share the same (int axis, TMirrorOperation) parameter list.
        /// The axis is a plain int whose valid values are not constrained by the signature.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        /// <summary>
        /// DragTest has the same by-value point in, one-byte bool out shape as StrictHitTest.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);
        /// <summary>
        /// The identifier, descriptor, detail and handle strings all come back as BSTRs copied into
        /// managed strings. Changing the returned string does not affect the object.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Identifier();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DescriptorString();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DetailString();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Handle();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argLayer);
        void ResetIndex();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();
        /// <summary>
        /// Parameter import and export come as an unversioned pair followed by Version4, Version6
        /// and Version7 pairs. RequiredParamterSpace comes next, and then Version3, whose export
        /// alone returns a one-byte bool. Each entry is its own slot, so the interleaved order must
        /// be preserved.
        /// </summary>
        void Import_FromParameters([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version4([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version6([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version7([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        int RequiredParamterSpace();
        void Import_FromParameters_Version3([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Export_ToParameters_Version3([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// ApplyPadTransformation returns an IPrimitiveImplementation and takes a one-byte bool.
        /// RevertPadTransformation takes nothing, so nothing in the signature connects a revert to
        /// a particular earlier result.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPrimitiveImplementation ApplyPadTransformation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        /// <summary>
        /// IsRoom and the two UseOwner getters take no arguments. GetState_ObjectIdUseOwner returns
        /// the same TObjectId type as GetInstance_ObjectID.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRoom();
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion and HasMaskExpansion both take the mask layer by value. One returns the
        /// expansion as an int, the other a one-byte bool, from separate slots.
        /// </summary>
        int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        /// <summary>
        /// GetTouchingTracksArcs takes a container followed by two adjacent bools. The bools can be
        /// swapped silently in a positional call, so name argIsLastState and argTreatViasAsTracks
        /// explicitly. The container crosses as an [In] reference, so any results land in that
        /// object, not in a new one.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetTouchingTracksArcs([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);
        /// <summary>
        /// GetTouchedPadVia takes the container to check and a layer by value. SetState_Board takes
        /// the board as an [In] interface pointer of the same type as GetInstance_OwnerBoard.
        /// </summary>
        void GetTouchedPadVia([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_Board([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        /// <summary>
        /// The Calculated getters take no arguments and have no setters here. Most return ints; the
        /// topology, the paste-mask enabled bool and the plane connect style use their own types.
        /// </summary>
        int GetState_Calculated_RoutingMinWidth();
        RT_PCB.TNetTopology GetState_Calculated_Topology();
        int GetState_Calculated_RoutingViaWidth();
        int GetState_Calculated_ReliefConductorWidth();
        int GetState_Calculated_ReliefEntries();
        int GetState_Calculated_ReliefAirGap();
        int GetState_Calculated_PasteMaskExpansion();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_Calculated_PasteMaskEnabled();
        int GetState_Calculated_SolderMaskExpansion();
        int GetState_Calculated_PowerPlaneClearance();
        int GetState_Calculated_PowerPlaneReliefExpansion();
        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// These two convert between a double percentage and an int expansion on a given layer.
        /// Because the expansion is an int, a round trip from percentage to expansion and back need
        /// not return the starting double.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
        /// <summary>
        /// Selection has a property setter and a separate SetSelectedBitField setter, both one-byte
        /// bools in their own slots. The signatures do not say whether they have the same effect.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        void SetSelectedBitField([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// The flags from here down mostly pair a one-byte getter with a setter named Set plus the
        /// flag name, each taking argB. Setters with no [In] marshal the same as those with it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrimUsed();
        void SetPrimUsed([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DRCError();
        void SetRealTimeDRCError([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MiscFlag1();
        void SetMiscFlag1([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MiscFlag2();
        void SetMiscFlag2([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MiscFlag3();
        void SetMiscFlag3([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool EnableDraw();
        void SetEnableDraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Moveable();
        void SetMoveable([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetUserRouted();
        void SetUserRouted([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TearDrop();
        void SetTearDrop([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// Tenting, paste enable and both test-point kinds come in plain or Top/Bottom forms, each
        /// with its own slot. SwapAssemblyTestPoint, SwapFabricationTestPoint and SwapTenting
        /// further down take no arguments.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTenting();
        void SetIsTenting([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTenting_Top();
        void SetIsTenting_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTenting_Bottom();
        void SetIsTenting_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsPasteEnabled_Top();
        void SetIsPasteEnabled_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();
        void SetIsPasteEnabled_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTestPoint_Top();
        void SetIsTestPoint_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTestPoint_Bottom();
        void SetIsTestPoint_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();
        void SetIsAssyTestPoint_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();
        void SetIsAssyTestPoint_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// IsGroup and IsSmartUnion have getters only, while IsKeepout between them has a setter.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsGroup();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsKeepout();
        void SetIsKeepout([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSmartUnion();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AllowGlobalEdit();
        void SetAllowGlobalEdit([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PolygonOutline();
        void SetPolygonOutline([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TempLocked();
        void SetTempLocked([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// The In* membership flags (board, polygon, component, net, coordinate, dimension, polygon
        /// unshelving) each pair a one-byte getter with a setter. The signatures do not tie them to
        /// the group references held in the OperState properties above.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InBoard();
        void SetInBoard([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InPolygon();
        void SetInPolygon([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InComponent();
        void SetInComponent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InNet();
        void SetInNet([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InCoordinate();
        void SetInCoordinate([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InDimension();
        void SetInDimension([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InPolygonUnshelving();
        void SetInPolygonUnshelving([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// IsSaveable takes the target file format version by value and returns a one-byte bool.
        /// IsElectricalPrim takes nothing.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsElectricalPrim();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        /// <summary>
        /// GetHighLightColor returns a raw uint like the DRC error color. The GetLogical* getters
        /// below return group and primitive references typed like the OperState group properties.
        /// </summary>
        uint GetHighLightColor();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IGroupImplementation GetLogicalNet();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IGroupImplementation GetLogicalComponent();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IGroupImplementation GetLogicalPolygon();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPrimitiveImplementation GetLogicalDifferentialPair();
        /// <summary>
        /// The board origin comes back as two separate ints, not as a TCoordPointWrapper.
        /// </summary>
        int GetBoardOriginX();
        int GetBoardOriginY();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        /// <summary>
        /// HandleNeeded returns a one-byte bool, while CreateHandle and DestroyHandle take and
        /// return nothing. Nothing in the signatures enforces an order between them.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        /// <summary>
        /// ResetUniqueIds and ResetGuids take no arguments. GetGuid and GetProperty_UniqueID above
        /// read the corresponding values.
        /// </summary>
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// SetState_Preview takes eight positional arguments: a one-byte bool, a uint color, a
        /// float opacity, two ints and three floats. Swapping any of the three trailing floats
        /// still compiles, so name argSX, argSY and argSZ explicitly at call sites.
        /// </summary>
        void SetState_Preview([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        /// <summary>
        /// GatherConnectedNets takes its output container as an [In] reference, so results go into
        /// that object and the caller keeps the same reference.
        /// </summary>
        void GatherConnectedNets([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        /// <summary>
        /// IsEqualTo compares against another IPrimitiveImplementation passed [In].
        /// HasOwnPropertiesDialog and GetForbiddenLayers take nothing.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsEqualTo([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        /// <summary>
        /// DefaultLayerForPlacement returns a TV7_LayerWrapper by value.
        /// </summary>
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap take the map first and the board
        /// last, and return a one-byte bool. TryReplaceLayerByLayer takes the board first and a
        /// different map type, and returns nothing. Mind the reversed order when switching between
        /// them.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKind([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
        /// <summary>
        /// SwitchOnManualExpansionMode takes the layer by value. DMGeometricPrimitive returns a
        /// separate data-model interface from GetProperty_DMPrimitive.
        /// </summary>
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        /// <summary>
        /// InKeepoutRestriction takes the same TKeepoutRestrictionsSet type that the
        /// KeepoutRestrictions property uses.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        /// <summary>
        /// ApplyPadSpecificProperties takes the pad as an [In] IPrimitiveImplementation.
        /// IsSplitPlaneRegion and SetKeepoutIfPrimOnKeepOutLayer take nothing.
        /// </summary>
        void ApplyPadSpecificProperties([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argPad);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSplitPlaneRegion();
        void SetKeepoutIfPrimOnKeepOutLayer();
        /// <summary>
        /// HelpObjectIDStrings returns a single BSTR. IsData3DDefined is a getter only, while
        /// GetProperty_3DData above returns the 3D data object itself.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string HelpObjectIDStrings();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsData3DDefined();
        /// <summary>
        /// NewSharedUnion returns nothing and NeedsToProcessSharedUnion returns a one-byte bool.
        /// The shared-union object is read and written through the OperState properties above.
        /// </summary>
        void NewSharedUnion();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        /// <summary>
        /// ExpandPrimitive takes an IProcPrimitive by [In] reference. HandleBeforeClear and
        /// HandleClear take nothing and are declared in that order.
        /// </summary>
        void ExpandPrimitive([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// The class-base section starts here. The two
        /// InitAfterCreation_IObjectClassBaseImplementation overloads differ by a TClassMemberKind
        /// argument, the same type that the MemberKind property reads and writes.
        /// </summary>
        void InitAfterCreation_IObjectClassBaseImplementation();
        void InitAfterCreation_IObjectClassBaseImplementation(RT_PCB.TClassMemberKind argKind);
        RT_PCB.TClassMemberKind GetProperty_MemberKind();
        void SetProperty_MemberKind([System.Runtime.InteropServices.In] RT_PCB.TClassMemberKind argValue);
        /// <summary>
        /// Name is a read-write BSTR, while DisplayName has only a getter.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Name();
        void SetProperty_Name([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_DisplayName();
        /// <summary>
        /// SuperClass and SchAutoGeneratedClass are one-byte bool pairs; the latter's setter
        /// parameter is named argAutoGenerated.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_SuperClass();
        void SetProperty_SuperClass([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_SchAutoGeneratedClass();
        void SetProperty_SchAutoGeneratedClass([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argAutoGenerated);
        /// <summary>
        /// MembersCount returns an int. Members can be added or removed by BSTR name or by
        /// IPrimitiveImplementation reference, each through its own slot. RemoveAllMembers takes
        /// nothing.
        /// </summary>
        int GetProperty_MembersCount();
        void AddMemberByName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName);
        void RemoveMemberByName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName);
        void AddMember([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argP);
        void RemoveMember([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argP);
        void RemoveAllMembers();
        /// <summary>
        /// The three IsMember overloads take a string, a primitive, or a primitive plus an
        /// IPredicateFunction. IsMember(null) does not compile, because null converts to both the
        /// string and the interface parameter. Cast it, as in IsMember((string)null), to pick one.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsMember([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argS);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsMember([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argP);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsMember([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argP, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPredicateFunction argPredicateToCheck);
        /// <summary>
        /// IsClusterMember takes a primitive like the IsMember overloads but has its own slot and
        /// name.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsClusterMember([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argP);
        /// <summary>
        /// The layer-membership members take the layer by value as a TV7_LayerWrapper.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsLayerMember(RT_PCB.TV7_LayerWrapper argL);
        void AddLayerMember(RT_PCB.TV7_LayerWrapper argL);
        void RemoveLayerMember(RT_PCB.TV7_LayerWrapper argL);
        /// <summary>
        /// IsValidObjectKind takes a primitive and returns a one-byte bool.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsValidObjectKind([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argP);
        /// <summary>
        /// AreAllMembers takes a container and a one-byte bool named argnExactMatch, which stands
        /// as spelled in the code.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AreAllMembers([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argPrimitives, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argnExactMatch);
        /// <summary>
        /// The three AddMemberPrimitivesToContainer overloads differ in the target (group or
        /// container), in the presence of the bool, and in the predicate type. A call passing null
        /// for both the target and the predicate can be ambiguous, so cast those arguments to pick
        /// an overload.
        /// </summary>
        void AddMemberPrimitivesToContainer([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IGroupImplementation argGroup, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argMembersOnly, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAddMemberPredicateProcedure argPredicateToCheck);
        void AddMemberPrimitivesToContainer([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argPrimsList, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argMembersOnly, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAddMemberPredicateProcedure2 argPredicateToCheck);
        void AddMemberPrimitivesToContainer([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argPrimsList, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPredicateFunction argFilterFunc);
        /// <summary>
        /// GetClassMembersByLayers takes a layer set and returns an enumerable interface.
        /// MembersAsList returns a string-list interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PrimitiveImplementationEnumerable_intf.IPrimitiveImplementationEnumerable GetClassMembersByLayers([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayers);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.SafeStringList.IPCBDM_SafeStringList MembersAsList();
        /// <summary>
        /// The final slots belong to the component-subset section: an initializer taking a member
        /// kind and a subset kind, then a getter and setter for the subset kind using the same
        /// TAutoGeneratedClassKind type.
        /// </summary>
        void InitAfterCreation_IComponentSubSetClassImplementation(RT_PCB.TClassMemberKind argKind, [System.Runtime.InteropServices.In] RT_PCB.TAutoGeneratedClassKind argCompSubSetKind);
        RT_PCB.TAutoGeneratedClassKind GetState_ComponentSubSetKind();
        void SetState_ComponentSubSetKind([System.Runtime.InteropServices.In] RT_PCB.TAutoGeneratedClassKind argValue);
    }
}
