/*
 * Declares one COM interface for a rule object whose own members are an absolute-values flag, int
 * maximum and minimum limits, and double maximum and minimum percentages. The same vtable also
 * carries wrapper bookkeeping, primitive state and editing, geometry queries, parameter import and
 * export, and rule scope and reporting members. Callers reach each method by its slot position, so
 * the order of declarations below is the binary contract. Values cross the boundary according to
 * the marshaling attributes on each member, which override the COM defaults for bool and for
 * interface pointers.
 */
namespace Rule_MaxMinHoleSize_intf
{
    /// <summary>
    /// ComVisible exposes the interface to COM, and the Guid attribute fixes its IID, the identity
    /// that QueryInterface matches, so changing it stops existing callers from obtaining the
    /// interface. InterfaceIsIUnknown gives a vtable of QueryInterface, AddRef and Release followed
    /// by this interface's own members in declaration order, with no IDispatch slots and therefore
    /// no late binding by name. The four base interfaces listed on the declaration add no slots to
    /// this vtable, so any member a native caller must reach through this IID has to be declared
    /// here.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(true)]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.Guid("d5462b3f-6f97-53c7-969f-e1b2f4e0a3ad")]
    public interface IMaxMinHoleSizeConstraintImplementation : global::Rule_Abstract_intf.IRuleImplementation, global::Datalib0_intf.IPrimitiveImplementation, global::ContainedObject_intf.IContainedObjectImplementation, global::BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// GetOrCreateNativeWrapper takes vtable slot 3, the first after the three IUnknown
        /// methods, and each later member takes the next slot: SetNativeWrapper is 4,
        /// GetOrCreateManagedWrapper 5 and SetManagedWrapper 6. Inserting, removing or reordering
        /// any member shifts every slot after it, so a native caller built against the earlier
        /// layout would invoke the wrong method with mismatched arguments. The nint is
        /// pointer-sized, 4 bytes in a 32-bit process and 8 in a 64-bit one.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        /// <summary>
        /// The pointer-sized value is copied bit for bit with no conversion, and the signature
        /// carries no lifetime or ownership for whatever it addresses, so keeping that target valid
        /// is outside what marshaling does here.
        /// </summary>
        void SetNativeWrapper(nint argValue);
        /// <summary>
        /// UnmanagedType.Interface on an object parameter behaves like IUnknown, so the managed
        /// wrapper crosses as an IUnknown pointer. A returned pointer becomes a runtime callable
        /// wrapper, or the original managed object again if it came from managed code. A null
        /// pointer arrives as null.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        /// <summary>
        /// [In] marks the pointer as input only, so the marshaler passes the object's IUnknown for
        /// the call and copies nothing back. A null object crosses as a null pointer.
        /// </summary>
        void SetManagedWrapper([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The flag is marshaled as one byte (I1) rather than the two-byte VARIANT_BOOL that COM
        /// interface methods use for bool by default; zero reads as false and any nonzero byte as
        /// true. The bools elsewhere in this interface carry the same attribute. Removing it from
        /// one member would change that slot's argument size and leave it out of step with a native
        /// implementation.
        /// </summary>
        void DoDispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// Returns a typed IContainedObjectImplementation pointer. When the implementing object
        /// lives in managed code, the caller gets that same object back; otherwise it gets a
        /// runtime callable wrapper. A null pointer arrives as null. Typed interface returns
        /// throughout this interface follow the same pattern.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The quad-tree node crosses as a raw pointer-sized value through this getter and setter
        /// pair, and nothing in either signature validates or converts it.
        /// </summary>
        nint GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([global::System.Runtime.InteropServices.In] nint argValue);
        /// <summary>
        /// The copy mode enum is passed by value, so its underlying integer width, set by its
        /// RT_PCB definition, must match the native side. The result is typed as
        /// IContainedObjectImplementation. Replicate_IPrimitiveImplementation further down returns
        /// an IPrimitiveImplementation from its own slot under its own name, since a COM vtable has
        /// no overloading.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::ContainedObject_intf.IContainedObjectImplementation Replicate(global::RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// The target object comes first and the copy mode second. Both are input only, and nothing
        /// is returned through this slot.
        /// </summary>
        void CopyTo([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::ContainedObject_intf.IContainedObjectImplementation argP, global::RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// PushSelfOnly, PopState and ClearLastState take no arguments and PushState takes only a
        /// copy mode, so whatever state they handle stays inside the implementing object. Among
        /// these members, only GetProperty_LastState hands such state out as an object.
        /// </summary>
        void PushSelfOnly();
        void PushState(global::RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four coordinates are ref ints, marshaled as pointers to the caller's 32-bit
        /// variables. The callee therefore sees the starting values and writes results straight
        /// into them. The order is low X, low Y, high X, high Y, and since all four share a type,
        /// swapping two at a call site compiles without complaint. Get_BoundingRectangle in the
        /// next slot returns a TCoordRectWrapper value instead of filling variables.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        global::RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// The two InitAfterCreation overloads take consecutive slots, the parameterless one first.
        /// Because COM has no overloading, a native caller tells them apart only by position.
        /// Swapping these two declarations would silently route each call to the other form.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid crosses by value as a 16-byte structure. It is declared separately from the
        /// BSTR exposed by GetProperty_UniqueID and the uint from GetState_LocalUniqueID, and these
        /// signatures do not tie those values together.
        /// </summary>
        global::System.Guid GetGuid();
        void SetGuid([global::System.Runtime.InteropServices.In] global::System.Guid argGuid);
        /// <summary>
        /// The three bit-field setters take masks of 16, 8 and 16 bits, matching the widths of
        /// GetBitField1, GetState_BitField2 and GetState_BitField3 further down. A wider value must
        /// be cast by the caller, and an unchecked cast keeps only the low bits: a mask of 0x1FF
        /// passed to SetBitField2 becomes (byte)0x1FF, which is 0xFF.
        /// </summary>
        void SetBitField1(ushort argMask);
        void SetBitField2(byte argMask);
        void SetBitField3(ushort argMask);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        void SetProperty_InSelectionMemory(int argMemoryIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The two dangling-end getters come before their two setters, so the slot order here is
        /// get, get, set, set rather than alternating. A native table written on an alternating
        /// pattern would not line up.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_DanglingEnd2([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// WasInBoard has only a getter in this interface, unlike its neighbours, so it cannot be
        /// changed through this vtable; SetInBoard further down belongs to the separate InBoard
        /// flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argValue);
        /// <summary>
        /// The getter names do not mirror the setters: GetBitField1 has no GetState_ prefix, while
        /// GetState_BitField2 and GetState_BitField3 do, and the setters are all named
        /// SetBitFieldN. Names must be used exactly as declared.
        /// </summary>
        ushort GetBitField1();
        byte GetState_BitField2();
        ushort GetState_BitField3();
        int GetState_IndexForSave();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        /// <summary>
        /// LocalUniqueID is an unsigned 32-bit value with no setter here. vIndex and vTag are
        /// unsigned 16-bit and settable, so values above 65535 need a caller-side cast that drops
        /// the high bits: 65536 cast to ushort is 0.
        /// </summary>
        uint GetState_LocalUniqueID();
        ushort GetState_vIndex();
        ushort GetState_vTag();
        void SetState_IndexForSave([global::System.Runtime.InteropServices.In] int argValue);
        void SetState_vIndex([global::System.Runtime.InteropServices.In] ushort argValue);
        void SetState_vTag([global::System.Runtime.InteropServices.In] ushort argValue);
        void SetState_InDRCCheck([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Paste and solder mask expansion values are reachable through these Direct getters and
        /// setters, through the plain GetState_ and SetState_ members that follow DMPrimitive, and
        /// through Calculated getters further down. These are distinct slots, and the signatures do
        /// not show how their values relate, so a change through one form says nothing about what
        /// another returns.
        /// </summary>
        global::RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([global::System.Runtime.InteropServices.In] global::RT_PCB.TMaskExpansionMode argValue);
        int GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([global::System.Runtime.InteropServices.In] int argValue);
        global::RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([global::System.Runtime.InteropServices.In] global::RT_PCB.TMaskExpansionMode argValue);
        int GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([global::System.Runtime.InteropServices.In] int argValue);
        /// <summary>
        /// Returns the IPCBDM_Primitive interface type that the second InitAfterCreation overload
        /// and Init take as input.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// The six getters for expansion, manual expansion and mode, paste then solder, come first,
        /// followed by six setters in the same order. Unlike many setters in this interface, these
        /// setters carry no [In] attribute, which makes no difference for by-value arguments
        /// because these are copied in only.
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
        /// <summary>
        /// Enabled has seven getters: a general one, a Direct one, and five suffixed with v and a
        /// group name. Seven setters follow in the same order. Because getters and setters are
        /// grouped apart, adding an eighth variant means inserting one slot in each group, which
        /// shifts every member after each insertion.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_Direct();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vNet();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vPolygon();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vComponent();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vCoordinate();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vDimension();
        void SetProperty_Enabled([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_Direct([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vNet([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vPolygon([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vComponent([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vCoordinate([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vDimension([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The unique ID comes back as a BSTR, which the marshaler converts to a managed string and
        /// then frees. A native implementation must therefore allocate it with the COM BSTR
        /// allocator. A null BSTR arrives as a null string, not an empty one. For the setter, the
        /// marshaler allocates a BSTR for the call only and frees it afterwards, so an
        /// implementation that keeps the text must copy it.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        void SetProperty_UniqueID([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Propagation delay crosses as an 8-byte double in both directions. The signature attaches
        /// no unit or range to it.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([global::System.Runtime.InteropServices.In] double argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        global::RT_PCB.TObjectId GetInstance_ObjectID();
        /// <summary>
        /// SetQueuedForRedraw omits [In] where many neighbouring setters include it. For a by-value
        /// bool the marshaling is the same either way, because by-value arguments are copied in
        /// only.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer crosses by value as a TV7_LayerWrapper. This same type is taken by value in
        /// the layer-specific bounding rectangle, mask expansion and percentage members further
        /// down.
        /// </summary>
        global::RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(global::RT_PCB.TV7_LayerWrapper argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// The DRC error colour is an unsigned 32-bit value, and the DRC state comes back as an
        /// RT_PCB enum. Neither member has a setter in this interface.
        /// </summary>
        uint GetDRCErrorColor();
        global::RT_PCB.TDRCState GetDRCState();
        /// <summary>
        /// Paste mask settings come as separate one-byte enabled and use-percent flags, plus 8-byte
        /// double percentages for the automatic and manual forms. No range is stated for the
        /// percentages, so any double, including negative values or NaN, passes through the
        /// signature.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([global::System.Runtime.InteropServices.In] double argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([global::System.Runtime.InteropServices.In] double argValue);
        /// <summary>
        /// OperState members exchange plain values: a one-byte modifying flag and a byte of
        /// selection memory flags. Eight flag bits fit in that byte, and a larger value must be
        /// cast by the caller, which keeps only the low eight bits.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(byte argValue);
        /// <summary>
        /// The back- and forward-connected primitives cross as IPrimitiveImplementation pointers. A
        /// null argument to either setter is a legal null interface pointer at the marshaling
        /// level.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The connective node is a raw pointer-sized value, exchanged unchanged like the quad-tree
        /// node and native wrapper.
        /// </summary>
        nint GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(nint argValue);
        /// <summary>
        /// Preview colour is an unsigned 32-bit value and opacity a 4-byte float. SetState_Preview
        /// further down takes these same types positionally, straight after its enable flag.
        /// </summary>
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
        /// <summary>
        /// The polygon, component, coordinate, dimension and library-component group pointers are
        /// IGroupImplementation getter and setter pairs. The vNet pair of the same type is declared
        /// later, beside the union index, and slot positions follow that declaration order, not any
        /// grouping by type.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        /// <summary>
        /// FFPGAPin is another pointer-sized raw value. SubPolyIndex is a signed 32-bit int, so
        /// negative indices are representable at this boundary.
        /// </summary>
        nint GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(nint argValue);
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// Deletion, touch and, further down, creation timestamps cross as unsigned 32-bit values.
        /// They hold 0 to 4294967295 and cannot carry a negative value.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(uint argValue);
        uint GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(uint argValue);
        /// <summary>
        /// The violations container crosses as an IContainerImplementation pointer. ViolationCount
        /// further down returns a separate int from its own slot.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argValue);
        /// <summary>
        /// The shared union is an IPCB_SharedUnion pointer, and its owner an
        /// IPrimitiveImplementation. NewSharedUnion and NeedsToProcessSharedUnion further down are
        /// separate slots that take no arguments.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IPCB_SharedUnion argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The VNext, VPrev and VTail getters come first, then GetProperty_3DData, then three
        /// setters for the linked primitives. 3DData has no setter in this interface.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VPrev([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VTail([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        /// <summary>
        /// The union index is a signed 32-bit int exchanged by value.
        /// </summary>
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(int argValue);
        uint GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(uint argValue);
        /// <summary>
        /// The keepout restrictions set crosses by value as an RT_PCB set type.
        /// InKeepoutRestriction further down takes the same type, while Get_KeepoutEnabled returns
        /// a separate one-byte bool.
        /// </summary>
        global::RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([global::System.Runtime.InteropServices.In] global::RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// ExpressionResults_Set takes the index first and the one-byte result second.
        /// ExpressionResults_Get returns two separate bools, the function result and an out value
        /// written through a pointer. A managed implementation must assign the out value before
        /// returning, as C# requires, but nothing enforces that on a native implementation.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool argExpressionResult);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        /// <summary>
        /// The custom pad shape export and import take an IParameterList as input only. Any data
        /// they move goes through that list object, since neither returns a value.
        /// </summary>
        void SwapLayerPairsForCustomMaskLayers();
        void Export_ToParameters_CustomPadShape([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Init takes the same IPCBDM_Primitive type as the second InitAfterCreation overload, but
        /// occupies its own slot under its own name.
        /// </summary>
        void Init([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// Eight modify members follow. Begin and CheckBegin take a push flag, Cancel and
        /// CheckCancel a pop flag, EndCancel and CheckEndOrCancel a finish flag then a pop flag,
        /// and End and CheckEnd a pointer-sized event value. The two-flag forms are easy to call
        /// with the flags swapped, since both are bool and the compiler will not catch it.
        /// </summary>
        void BeginModify([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
        /// <summary>
        /// The event data is passed as a raw nint. Its layout and lifetime are not described by the
        /// signature, so caller and implementation must agree on them outside this interface.
        /// </summary>
        void EndModify([global::System.Runtime.InteropServices.In] nint argEventData);
        void CancelModify([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void EndCancelModify([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void CheckBeginModify([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void CheckEndOrCancelModify([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void CheckEndModify([global::System.Runtime.InteropServices.In] nint argEventData);
        /// <summary>
        /// This slot is named separately from Replicate because COM cannot overload. It takes the
        /// same copy mode but returns the primitive interface type rather than the contained-object
        /// type.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(global::RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// Location is readable as a TCoordPointWrapper and as separate ints through Getstate_x and
        /// Getstate_y, whose lowercase s is part of the declared name. The setters mirror that with
        /// SetState_Location and Setstate_x and Setstate_y.
        /// </summary>
        global::RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        global::RT_PCB.TCoordPointWrapper GetState_Location();
        int Getstate_x();
        int Getstate_y();
        void SetState_Location([global::System.Runtime.InteropServices.In] global::RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(int argx);
        void Setstate_y(int argy);
        /// <summary>
        /// The hit test takes X then Y as 32-bit ints by value and returns a one-byte bool.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        int ViolationCount();
        /// <summary>
        /// Four more bounding-rectangle variants follow, each using four ref ints in the same low
        /// X, low Y, high X, high Y order as GetState_BoundingRectangle. All of them write through
        /// pointers into the caller's variables.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// Unlike the other bounding-rectangle members, this one takes a layer by value first and
        /// also returns a one-byte bool alongside the four ref coordinates.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(global::RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute each take an object marshaled as IUnknown
        /// and return a TChangeScope. Parameterless PreProcess and PostProcess slots sit between
        /// and after them. Import_FromUser_Execute_IRuleImplementation further down adds a one-byte
        /// force-dialog flag in a slot of its own.
        /// </summary>
        global::RT_PCB.TChangeScope Import_FromUser([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        global::RT_PCB.TChangeScope Import_FromUser_Execute([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PostProcess();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsHidden();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsFreePrimitive();
        void RepositionInSpatialTree();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        void SetState_LayersUsed();
        /// <summary>
        /// IsRedundent is used here exactly as declared. Renaming it in managed code would not move
        /// its slot, but it would break managed callers compiled against the name.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRedundent();
        /// <summary>
        /// Registration with the primary warehouse and its cancellation take no arguments. The
        /// spatial pair takes the board as an IPrimitiveImplementation input.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        void On_RegisterWithSpatialWarehouse([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The coordinate collection is passed by ref as an interface pointer. The marshaler sends
        /// a pointer to the caller's reference and copies back whatever the callee leaves there, so
        /// the callee can fill the given collection or replace it with another object or null. The
        /// InRect forms add a TCoordRectWrapper by value after it.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollection([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates, [global::System.Runtime.InteropServices.In] global::RT_PCB.TCoordRectWrapper argRect);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates, [global::System.Runtime.InteropServices.In] global::RT_PCB.TCoordRectWrapper argRect);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// ClosestHotSpot and ClosestAnchor_Coord take the query point by value and write two
        /// coordinates back through ref ints. ClosestAnchor_Index writes one index instead, and
        /// AnchorIndexToCoord maps an index passed by value to two ref coordinates. Each returns a
        /// separate one-byte bool.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        /// <summary>
        /// Both parameter-list members take an IParameterList as input only and return a one-byte
        /// bool from their own slots.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_FromParameters([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrepareForParametricPlacement([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Offsets and positions cross as ints and angles as doubles. SetState_RotateAroundXY takes
        /// x and y first and the angle last. SetState_SwapToOtherSide and SetState_Mirror share the
        /// signature of an int axis followed by a TMirrorOperation, so one can be called with the
        /// other's arguments without a compile error.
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
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);
        /// <summary>
        /// These descriptor and handle strings come back as BSTRs. The marshaler converts each to a
        /// managed string and frees the native copy, so implementations must allocate them with the
        /// COM BSTR allocator.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Identifier();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DescriptorString();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DetailString();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Handle();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([global::System.Runtime.InteropServices.In] global::RT_PCB.TV7_LayerWrapper argLayer);
        void ResetIndex();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();
        /// <summary>
        /// The import and export slots run: the unversioned pair, then the Version4, Version6 and
        /// Version7 pairs, then RequiredParamterSpace, then the Version3 import and a Version3
        /// export that alone returns a one-byte bool. Slot order follows this listing, not the
        /// version numbers, so sorting them into numeric order would move slots.
        /// </summary>
        void Import_FromParameters([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version4([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version6([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version7([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        int RequiredParamterSpace();
        void Import_FromParameters_Version3([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Export_ToParameters_Version3([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// argAplyExtendData is used as declared. The method returns a new IPrimitiveImplementation
        /// reference, while RevertPadTransformation takes no arguments and returns nothing.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRoom();
        /// <summary>
        /// The UseOwner getters return an object ID and a one-byte locked flag. Neither has a
        /// setter here.
        /// </summary>
        global::RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion returns an int for the layer passed by value, and HasMaskExpansion a
        /// one-byte bool for the same kind of layer argument.
        /// </summary>
        int MaskExpansion(global::RT_PCB.TV7_LayerWrapper argMaskLayer);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasMaskExpansion(global::RT_PCB.TV7_LayerWrapper argMaskLayer);
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        /// <summary>
        /// The touching-primitives container is input only, followed by two one-byte flags: last
        /// state, then vias as tracks. Passing them in the wrong order compiles, since both are
        /// bool.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetTouchingTracksArcs([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argTouchingPrims, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);
        /// <summary>
        /// The container of primitives to check comes first and the layer by value second, and
        /// nothing is returned.
        /// </summary>
        void GetTouchedPadVia([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, global::RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_Board([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The Calculated getters are read-only here. Each returns an int, a one-byte bool or an
        /// RT_PCB enum, with no matching setter in this interface.
        /// </summary>
        int GetState_Calculated_RoutingMinWidth();
        global::RT_PCB.TNetTopology GetState_Calculated_Topology();
        int GetState_Calculated_RoutingViaWidth();
        int GetState_Calculated_ReliefConductorWidth();
        int GetState_Calculated_ReliefEntries();
        int GetState_Calculated_ReliefAirGap();
        int GetState_Calculated_PasteMaskExpansion();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_Calculated_PasteMaskEnabled();
        int GetState_Calculated_SolderMaskExpansion();
        int GetState_Calculated_PowerPlaneClearance();
        int GetState_Calculated_PowerPlaneReliefExpansion();
        global::RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// These two take the layer first and convert in opposite directions between a double
        /// percentage and an int expansion. Since the int cannot hold a fraction, a percentage that
        /// maps to 12.5 units must come back as a whole number, so converting there and back need
        /// not return the original percentage.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(global::RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(global::RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField both take a single one-byte bool named
        /// argB, but they are separate slots.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        void SetSelectedBitField([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// From here on, the flag members mostly alternate a getter and its setter, each setter
        /// taking a one-byte bool named argB. DisplayOnHiddenLayers, IsGroup, IsSmartUnion and
        /// IsElectricalPrim have no setter. The setter that follows DRCError is named
        /// SetRealTimeDRCError.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrimUsed();
        void SetPrimUsed([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DRCError();
        void SetRealTimeDRCError([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MiscFlag1();
        void SetMiscFlag1([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MiscFlag2();
        void SetMiscFlag2([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MiscFlag3();
        void SetMiscFlag3([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool EnableDraw();
        void SetEnableDraw([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Moveable();
        void SetMoveable([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetUserRouted();
        void SetUserRouted([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TearDrop();
        void SetTearDrop([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// Tenting, paste-enabled, fabrication test point and assembly test point each have top and
        /// bottom flags. SwapTenting, SwapFabricationTestPoint and SwapAssemblyTestPoint further
        /// down are separate parameterless slots.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTenting();
        void SetIsTenting([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTenting_Top();
        void SetIsTenting_Top([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTenting_Bottom();
        void SetIsTenting_Bottom([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsPasteEnabled_Top();
        void SetIsPasteEnabled_Top([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();
        void SetIsPasteEnabled_Bottom([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTestPoint_Top();
        void SetIsTestPoint_Top([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTestPoint_Bottom();
        void SetIsTestPoint_Bottom([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();
        void SetIsAssyTestPoint_Top([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();
        void SetIsAssyTestPoint_Bottom([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsGroup();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsKeepout();
        void SetIsKeepout([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSmartUnion();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AllowGlobalEdit();
        void SetAllowGlobalEdit([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PolygonOutline();
        void SetPolygonOutline([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TempLocked();
        void SetTempLocked([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InBoard();
        void SetInBoard([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InPolygon();
        void SetInPolygon([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InComponent();
        void SetInComponent([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InNet();
        void SetInNet([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InCoordinate();
        void SetInCoordinate([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InDimension();
        void SetInDimension([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InPolygonUnshelving();
        void SetInPolygonUnshelving([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsElectricalPrim();
        /// <summary>
        /// The required file format version is an RT_PCB enum passed by value, and the result is a
        /// one-byte bool.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSaveable(global::RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        /// <summary>
        /// The highlight colour is an unsigned 32-bit value with no setter here, read separately
        /// from the DRC error colour and the preview colour.
        /// </summary>
        uint GetHighLightColor();
        /// <summary>
        /// The logical net, component and polygon come back as IGroupImplementation pointers, while
        /// the differential pair is typed as IPrimitiveImplementation, so it cannot be handled as a
        /// group through this return type.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetLogicalNet();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetLogicalComponent();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        /// <summary>
        /// The board origin coordinates are read-only signed 32-bit ints exchanged by value.
        /// </summary>
        int GetBoardOriginX();
        int GetBoardOriginY();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        /// <summary>
        /// HandleNeeded returns a one-byte bool. CreateHandle and DestroyHandle take no arguments
        /// and return nothing, so these signatures carry no handle value.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        /// <summary>
        /// ResetUniqueIds and ResetGuids are parameterless slots. Their effects are visible only
        /// through GetProperty_UniqueID, GetGuid and related getters.
        /// </summary>
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// SetState_Preview takes eight positional arguments: a one-byte enable flag, a uint
        /// colour, a float opacity, two ints for Z and height, and three floats SX, SY and SZ. The
        /// three scale floats share a type and can be swapped without a compile error.
        /// </summary>
        void SetState_Preview([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        /// <summary>
        /// The net list container is input only. Any nets gathered reach the caller through that
        /// container, since the method returns nothing.
        /// </summary>
        void GatherConnectedNets([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        /// <summary>
        /// IsEqualTo and, further down, SameAs both take one IPrimitiveImplementation and return a
        /// one-byte bool, but they are distinct slots with distinct names.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsEqualTo([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        /// <summary>
        /// The forbidden layers come back as an IPCB_LayerSet pointer. DefaultLayerForPlacement
        /// returns a TV7_LayerWrapper value.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        global::RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// The three layer-replacement members order their arguments differently.
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap put the map first and the board last
        /// and return a bool, while TryReplaceLayerByLayer takes the board first, then an
        /// ILayersMap, and returns nothing.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKind([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argLayerMap, global::RT_PCB.TMechanicalLayerKind argKind, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argLayerMap, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(global::RT_PCB.TV7_LayerWrapper argLayer);
        /// <summary>
        /// Returns an IPCBDM_GeometricPrimitive, a different interface type from the
        /// IPCBDM_Primitive returned by GetProperty_DMPrimitive.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InKeepoutRestriction(global::RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPad);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSplitPlaneRegion();
        void SetKeepoutIfPrimOnKeepOutLayer();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string HelpObjectIDStrings();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsData3DDefined();
        void NewSharedUnion();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        /// <summary>
        /// ExpandPrimitive takes an IProcPrimitive as input only. HandleBeforeClear and HandleClear
        /// that follow are parameterless.
        /// </summary>
        void ExpandPrimitive([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// Both scope expression getters come before both setters, and the strings cross as BSTRs
        /// with the same allocation and freeing as the other string members. A null string passed
        /// to a setter arrives as a null BSTR.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Scope1Expression();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Scope2Expression();
        void SetProperty_Scope1Expression([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        void SetProperty_Scope2Expression([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The rule system rule crosses as an IPCBDM_Rule pointer, a type distinct from the
        /// IRuleImplementation that Initialize takes further down.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();
        void SetProperty_RSRule([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
        /// <summary>
        /// TmpPriority is an unsigned 16-bit value, as is the result of Priority further down. They
        /// are separate slots, and the signatures do not link them.
        /// </summary>
        ushort GetProperty_TmpPriority();
        void SetProperty_TmpPriority([global::System.Runtime.InteropServices.In] ushort argValue);
        /// <summary>
        /// DRCEnabled, RuleEnabled further down and the Enabled family above are separate one-byte
        /// flags in separate slots.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DRCEnabled();
        void SetProperty_DRCEnabled([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_RestoringPushedState();
        /// <summary>
        /// Six rule property getters (comment, defined by logical document, advanced, layer kind,
        /// name and passed count) are followed by six setters in the same order. PassedCount is a
        /// signed 32-bit int.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Comment();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DefinedByLogicalDocument();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsAdvanced();
        global::RT_PCB.TRuleLayerKind GetProperty_LayerKind();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Name();
        int GetProperty_PassedCount();
        void SetProperty_Comment([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        void SetProperty_DefinedByLogicalDocument([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_IsAdvanced([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_LayerKind([global::System.Runtime.InteropServices.In] global::RT_PCB.TRuleLayerKind argValue);
        void SetProperty_Name([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        void SetProperty_PassedCount([global::System.Runtime.InteropServices.In] int argValue);
        /// <summary>
        /// The rule data string crosses as a BSTR in both directions and is distinct from the
        /// summary string returned by GetState_DataSummaryString.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Data();
        void SetState_Data([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_RuleEnabled();
        void SetProperty_RuleEnabled([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The custom rule set ID and the import-export name are separate BSTR getter and setter
        /// pairs.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetId();
        void SetProperty_CustomRuleSetId([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetName_ImportExport();
        void SetProperty_CustomRuleSetName_ImportExport([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// Initialize takes a source rule typed as IRuleImplementation as input only, distinct from
        /// Init, which takes an IPCBDM_Primitive.
        /// </summary>
        void Initialize([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Rule_Abstract_intf.IRuleImplementation argSourceRule);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ScopeKindIsValid(global::RT_PCB.TScopeKind argScopeKind);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ScopeKindFrameIsValid(global::RT_PCB.TScopeKind argScopeKind);
        global::RT_PCB.TUnit GetDisplayUnit();
        ushort Priority();
        /// <summary>
        /// BeginChange takes the TRuleSet by plain ref, so the marshaler passes a pointer and any
        /// change made by the callee is visible afterwards. EndChange adds [In] to its ref, which
        /// tells the marshaler not to copy the value back for a non-blittable struct. A blittable
        /// struct is pinned and shared either way.
        /// </summary>
        void BeginChange(ref global::RT_PCB.TRuleSet argSavedOnlineDRCSet);
        void EndChange([global::System.Runtime.InteropServices.In] ref global::RT_PCB.TRuleSet argSavedOnlineDRCSet);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetWhatsThisHelpString();
        /// <summary>
        /// Scope1Includes, Scope2Includes and CheckUnaryScope take one primitive, while
        /// SubscopeMatches and CheckBinaryScope take two. Each returns a one-byte bool, and a null
        /// primitive crosses as a null pointer.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Scope1Includes([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Scope2Includes([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SubscopeMatches([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool CheckBinaryScope([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool CheckUnaryScope([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP);
        /// <summary>
        /// The collision expansion is a signed 32-bit int with no setter in this interface.
        /// </summary>
        int GetState_CollisionExpansion();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DataSummaryString();
        /// <summary>
        /// The descriptor strings that take two primitives pass both as input-only
        /// IPrimitiveImplementation pointers. The violation descriptor instead takes an
        /// IViolationImplementation.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DescriptorStringEx([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ScopeDescriptorString();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_AttributesDescriptorString([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ViolationDescriptorString([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::GenericViolation_intf.IViolationImplementation argV);
        /// <summary>
        /// GetGridEntryValue takes an int index and two primitives typed as RT_PCB.IPCB_Primitive,
        /// not the IPrimitiveImplementation used by the other two-primitive members. Callers must
        /// pass objects that expose that interface.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntryValue(int argi, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IPCB_Primitive argP1, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IPCB_Primitive argP2);
        /// <summary>
        /// This slot extends Import_FromUser_Execute with a one-byte force-dialog flag. It has its
        /// own name because COM has no overloading.
        /// </summary>
        global::RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argForceDialog);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SameAs([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP);
        /// <summary>
        /// ActualCheck takes two primitives as input and returns an IContainerImplementation
        /// pointer. A null result arrives as null.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::AbstractContainer_intf.IContainerImplementation ActualCheck([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        void ResetCache();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetSearchKeywords();
        /// <summary>
        /// NetScope and RuleKind are RT_PCB enums exchanged by value. Their setters carry no [In]
        /// attribute, which changes nothing for by-value arguments.
        /// </summary>
        global::RT_PCB.TNetScope GetProperty_NetScope();
        void SetProperty_NetScope(global::RT_PCB.TNetScope argValue);
        global::RT_PCB.TRuleKind GetProperty_RuleKind();
        void SetProperty_RuleKind(global::RT_PCB.TRuleKind argValue);
        /// <summary>
        /// The parameter list comes first, followed by the two primitives, all as input-only
        /// pointers. Any output goes through the list, since nothing is returned.
        /// </summary>
        void FillHighlightParameters([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrimitiveIsAllowedByRule([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// The scope evaluators have parameterless reset slots and update slots taking an int post
        /// index, separately for scope 1 and scope 2.
        /// </summary>
        void ResetScope1Evaluator();
        void ResetScope2Evaluator();
        void UpdateScope1Evaluator(int argPostIndex);
        void UpdateScope2Evaluator(int argPostIndex);
        /// <summary>
        /// Grid entries 0, 5, 6 and 7 take no arguments, while entries 1 to 4 take two input-only
        /// primitives. Each returns a BSTR converted to a managed string.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry0Value();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry1Value([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry2Value([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry3Value([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry4Value([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry5Value();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry6Value();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry7Value();
        /// <summary>
        /// The rule's own values cross by value: a one-byte absolute-values flag, int maximum and
        /// minimum limits, and double maximum and minimum percentages. The getters come before the
        /// setters in the order max limit, max percent, min limit, min percent. These signatures
        /// perform no conversion between a limit and its percentage.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_AbsoluteValues();
        int GetState_MaxLimit();
        double GetState_MaxPercent();
        int GetState_MinLimit();
        double GetState_MinPercent();
        void SetState_AbsoluteValues([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The int limits accept any signed 32-bit value, and the double percentages any double.
        /// Nothing in these signatures requires the minimum to be at or below the maximum.
        /// </summary>
        void SetState_MaxLimit([global::System.Runtime.InteropServices.In] int argValue);
        void SetState_MaxPercent([global::System.Runtime.InteropServices.In] double argValue);
        void SetState_MinLimit([global::System.Runtime.InteropServices.In] int argValue);
        void SetState_MinPercent([global::System.Runtime.InteropServices.In] double argValue);
    }
}
