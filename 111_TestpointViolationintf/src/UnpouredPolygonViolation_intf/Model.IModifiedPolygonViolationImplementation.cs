/*
 * Declares a COM-visible contract that native code and .NET code both use to call one object. Its
 * members cover board-primitive state, such as layers, masks, selection, movement and parameter
 * import and export, and also violation data, such as the rule, the involved primitives, waiver
 * information, the description and a signal-layer polygon. Values cross the boundary through the
 * marshaling attributes on each member: booleans as single bytes, strings as BSTRs, object
 * references as COM interface pointers and raw native values as nint. Native callers reach each
 * member by its vtable slot, so the declaration order below is part of the contract on both sides.
 */
namespace UnpouredPolygonViolation_intf {

    /// <summary>
    /// InterfaceIsIUnknown gives native callers a vtable that starts with QueryInterface, AddRef
    /// and Release, followed by this interface's members in declaration order, with no IDispatch.
    /// Clients that bind late by name cannot use it. The Guid is the interface ID that
    /// QueryInterface matches, so changing it stops callers that ask for the old ID from getting
    /// this interface. COM interop does not carry the base interface's members into this vtable.
    /// Because no member sets PreserveSig, native code sees each method as returning an HRESULT
    /// with the managed result as a trailing out value. An exception thrown by a managed
    /// implementer reaches native code as a failure HRESULT.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("d4b2784c-5f67-574a-a3c5-91128120df3f")]
    public interface IModifiedPolygonViolationImplementation : BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation {

        /// <summary>
        /// nint is pointer-sized: 8 bytes in a 64-bit process and 4 bytes in a 32-bit one. The
        /// marshaler passes it as a plain number and does no AddRef or Release. The lifetime of
        /// whatever it refers to is therefore left to the two sides, and a zero value arrives as
        /// IntPtr.Zero.
        /// </summary>
        nint GetOrCreateNativeWrapper();

        /// <summary>
        /// Takes the same raw pointer-sized value that GetOrCreateNativeWrapper returns. Nothing in
        /// the signature ties the two, so a value set here is not checked or reference-counted by
        /// the marshaler.
        /// </summary>
        void SetNativeWrapper(nint argValue);

        /// <summary>
        /// An object marked UnmanagedType.Interface crosses as an IUnknown pointer, so, unlike the
        /// nint wrapper above, the runtime manages the reference count of the returned reference. A
        /// null result reaches native code as a null pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        /// <summary>
        /// [In] with an interface-marshaled object passes the reference toward the callee only. The
        /// callee cannot replace the caller's variable, but it can call into the object it
        /// receives.
        /// </summary>
        void SetManagedWrapper([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// UnmanagedType.I1 makes the flag a single byte instead of the 4-byte Win32 BOOL. A native
        /// caller must push exactly one byte: only the low byte is read, so a 4-byte value 0x100
        /// would arrive as 0, which is false. Any nonzero byte reads as true.
        /// </summary>
        void DoDispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// The quad-tree node travels as a raw pointer-sized value. The marshaler neither validates
        /// it nor keeps it alive, so its lifetime depends on whoever stores it.
        /// </summary>
        nint GetProperty_vQuadTreeNode();

        /// <summary>
        /// Sets the raw value that GetProperty_vQuadTreeNode returns. [In] has no marshaling effect
        /// on a by-value nint, because such values are only ever copied inward.
        /// </summary>
        void SetProperty_vQuadTreeNode([System.Runtime.InteropServices.In] nint argValue);

        /// <summary>
        /// Returns a new reference typed as the contained-object interface.
        /// Replicate_IPrimitiveImplementation, declared further down, takes the same TCopyMode but
        /// returns the primitive interface. The two occupy separate vtable slots, and native code
        /// tells them apart only by position, not by name.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// The target argP is passed in only: the callee cannot swap the caller's reference but can
        /// change the object through calls on it. TCopyMode is passed by value beside it.
        /// </summary>
        void CopyTo(
                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP,
                RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// This member and the three after it take at most a TCopyMode and return nothing. A caller
        /// therefore learns only from a failure HRESULT that one of them did not complete, and
        /// GetProperty_LastState is the getter here that hands out a saved-state object.
        /// </summary>
        void PushSelfOnly();

        void PushState(RT_PCB.TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        /// <summary>
        /// The four corners are ref ints, so C# callers must assign them before the call and the
        /// callee writes results back into the same variables. They are 32-bit values. Width
        /// computed as HighX - LowX in unchecked arithmetic wraps when the box is huge: LowX =
        /// -2,000,000,000 and HighX = 2,000,000,000 give 4,000,000,000, which wraps to
        /// -294,967,296.
        /// </summary>
        void GetState_BoundingRectangle(
                ref int argLowX,
                ref int argLowY,
                ref int argHighX,
                ref int argHighY);

        /// <summary>
        /// Returns a rectangle as one wrapper value rather than through four ref ints. Callers that
        /// already use the ref-int form should not assume both forms are computed the same way.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// The two InitAfterCreation overloads take consecutive vtable slots, the parameterless one
        /// first. Managed callers pick between them by argument list, while native callers pick by
        /// slot. Type library export renames the second overload, because COM does not allow
        /// overloads.
        /// </summary>
        void InitAfterCreation();

        /// <summary>
        /// Takes the data-model primitive as an interface pointer passed in only. Init, declared
        /// further down, has the same parameter but its own slot, so the two are separate entry
        /// points.
        /// </summary>
        void InitAfterCreation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

        void SetInstance_OwnerBoard([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// System.Guid is a 16-byte value that is returned by copy. Changes a caller makes to the
        /// returned value do not reach the object until SetGuid is called.
        /// </summary>
        System.Guid GetGuid();

        /// <summary>
        /// Stores a 16-byte Guid passed by value. No uniqueness is enforced by the signature, so
        /// duplicates are up to the caller.
        /// </summary>
        void SetGuid([System.Runtime.InteropServices.In] System.Guid argGuid);

        /// <summary>
        /// The three bit-field setters differ in width: field 1 and field 3 take 16 bits and field
        /// 2 takes 8. A C# caller narrowing an int must cast explicitly, and unchecked casting
        /// keeps only the low bits, so 0x1FF passed to SetBitField2 as (byte) becomes 0xFF. The
        /// getters, GetBitField1, GetState_BitField2 and GetState_BitField3, return the same
        /// widths.
        /// </summary>
        void SetBitField1(ushort argMask);

        void SetBitField2(byte argMask);

        void SetBitField3(ushort argMask);

        /// <summary>
        /// Takes an int index. The valid range is not expressed in the signature, so
        /// implementations decide what happens for a negative or too-large index.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);

        /// <summary>
        /// Pairs an int index with a one-byte flag. Nothing in the signature limits which indexes
        /// are accepted.
        /// </summary>
        void SetProperty_InSelectionMemory(
                int argMemoryIndex,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// From here, many properties come as a getter followed by a setter, both marshaling the
        /// bool as one byte. A setter's vtable slot sits right after its getter only where the pair
        /// is declared that way; for example, DanglingEnd1 and DanglingEnd2 list both getters
        /// before either setter.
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
        /// Only a getter is declared for WasInBoard, so this interface offers no way to set it
        /// directly.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_WasInBoard();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InBackground();

        void SetProperty_InBackground([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

        void SetState_LayerKindMap([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

        ushort GetBitField1();

        byte GetState_BitField2();

        ushort GetState_BitField3();

        /// <summary>
        /// IndexForSave is a signed 32-bit int, while vIndex and vTag below are 16-bit ushorts
        /// limited to 0..65535. Storing an int above 65535 into them with an unchecked cast keeps
        /// only the low 16 bits: for example, 65536 becomes 0.
        /// </summary>
        int GetState_IndexForSave();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_InDRCCheck();

        /// <summary>
        /// The local unique ID is an unsigned 32-bit value, 0..4,294,967,295, and only a getter is
        /// declared for it here.
        /// </summary>
        uint GetState_LocalUniqueID();

        ushort GetState_vIndex();

        ushort GetState_vTag();

        void SetState_IndexForSave([System.Runtime.InteropServices.In] int argValue);

        void SetState_vIndex([System.Runtime.InteropServices.In] ushort argValue);

        void SetState_vTag([System.Runtime.InteropServices.In] ushort argValue);

        void SetState_InDRCCheck([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Two sets of paste and solder mask accessors exist: the Direct ones here and the plain
        /// ones starting at GetState_PasteMaskExpansion. They have the same types but separate
        /// slots, and their signatures say nothing about whether they read the same storage.
        /// Expansions are ints and modes are TMaskExpansionMode values.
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
        /// Returns the data-model primitive that the Init and InitAfterCreation overloads accept as
        /// an argument. The signatures do not show whether it is the same instance.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

        /// <summary>
        /// The plain mask setters below omit [In]. For by-value ints and enums that attribute
        /// changes nothing, so they marshal exactly like the Direct setters.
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
        /// Seven Enabled getters come first, the general one plus Direct, vNet, vPolygon,
        /// vComponent, vCoordinate and vDimension. The seven setters follow in the same order, so
        /// getter and setter slots are seven apart.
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
        /// DynamicDraw is a one-byte flag with a plain get and set pair.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DynamicDraw();

        void Set_DynamicDraw([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The unique ID crosses as a BSTR, which is length-prefixed, so embedded null characters
        /// survive. A null managed string becomes a null BSTR. For a returned string, the marshaler
        /// allocates the BSTR and the native caller must free it; for an incoming one, the
        /// marshaler frees its temporary after the call.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_UniqueID();

        /// <summary>
        /// Takes the ID as a BSTR passed in only. The implementer gets a managed copy, and changing
        /// that string does not reach the caller.
        /// </summary>
        void SetProperty_UniqueID([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DrawAsPreview();

        void Set_DrawAsPreview([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The propagation delay is an 8-byte double. The signature sets no unit or range, so NaN
        /// and infinities can pass through.
        /// </summary>
        double GetState_PropagationDelay();

        void SetState_PropagationDelay([System.Runtime.InteropServices.In] double argValue);

        /// <summary>
        /// Only a getter is declared for the embedded-component-cavity flag.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

        void SetState_PadOwner([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// The object ID comes back as a TObjectId value. GetState_ObjectIdUseOwner, further down,
        /// returns the same type from a separate slot.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();

        /// <summary>
        /// QueuedForRedraw is a one-byte flag. Its setter has no [In], which for a by-value bool
        /// changes nothing.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetQueuedForRedraw();

        void SetQueuedForRedraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The layer is exchanged as a TV7_LayerWrapper by value, both here and in many later
        /// members that take a layer argument.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();

        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsModified();

        /// <summary>
        /// The DRC error color is an unsigned 32-bit value. Its channel layout is not stated here,
        /// so callers should pass it on unchanged.
        /// </summary>
        uint GetDRCErrorColor();

        RT_PCB.TDRCState GetDRCState();

        /// <summary>
        /// The paste-mask settings combine one-byte flags with doubles for percentages. A
        /// percentage and its use-percent flag are set by separate calls, so a caller changing both
        /// makes two calls, and between them the object holds one new value and one old.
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
        /// IsModifying is a one-byte flag with a setter. The BeginModify, EndModify and
        /// CancelModify family further down carries its own flags.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetOperState_IsModifying();

        void SetOperState_IsModifying([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The selection-memory flags are one byte, so eight bits at most.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();

        void SetOperState_SelectionMemoryFlags(byte argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

        void SetOperState_BackConnectedPrim([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

        void SetOperState_ForwardConnectedPrim([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// The connective node is a raw pointer-sized value with no reference counting by the
        /// marshaler.
        /// </summary>
        nint GetOperState_ConnectiveNode();

        void SetOperState_ConnectiveNode(nint argValue);

        /// <summary>
        /// The preview color is an unsigned 32-bit value and the opacity a 4-byte float.
        /// SetState_Preview, further down, takes the same types among its eight arguments.
        /// </summary>
        uint GetOperState_PreviewColor();

        void SetOperState_PreviewColor(uint argValue);

        float GetOperState_PreviewOpacity();

        void SetOperState_PreviewOpacity(float argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

        void SetOperState_vPolygon([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();

        void SetOperState_vComponent([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

        void SetOperState_vCoordinate([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();

        void SetOperState_vDimension([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

        void SetOperState_vLibComponent([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        /// <summary>
        /// The FPGA pin is a raw pointer-sized value that is not managed by the marshaler.
        /// </summary>
        nint GetOperState_FFPGAPin();

        void SetOperState_FFPGAPin(nint argValue);

        /// <summary>
        /// The sub-polygon index is a signed int, so negative values can be passed. Later members
        /// declare separate SubPolyIndex1 and SubPolyIndex2 accessors with their own slots.
        /// </summary>
        int GetOperState_SubPolyIndex();

        void SetOperState_SubPolyIndex(int argValue);

        /// <summary>
        /// The deletion, touch and creation timestamps are unsigned 32-bit values. If they are
        /// compared by subtraction in unchecked uint arithmetic, the result wraps: 5 - 10 gives
        /// 4,294,967,291 rather than -5.
        /// </summary>
        uint GetOperState_DeletionTimestamp();

        void SetOperState_DeletionTimestamp(uint argValue);

        uint GetOperState_TouchTimestamp();

        void SetOperState_TouchTimestamp(uint argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

        void SetOperState_Violations([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

        void SetOperState_vSharedUnion([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

        void SetOperState_SharedUnionOwner([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

        void SetProperty_VNext([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        void SetProperty_VPrev([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        void SetProperty_VTail([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();

        void SetOperState_vNet([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        /// <summary>
        /// UnionIndex is a signed int with a get and set pair.
        /// </summary>
        int GetOperState_UnionIndex();

        void SetOperState_UnionIndex(int argValue);

        uint GetOperState_CreationTimestamp();

        void SetOperState_CreationTimestamp(uint argValue);

        /// <summary>
        /// Keepout restrictions are passed as a TKeepoutRestrictionsSet by value, so the caller's
        /// copy stays unchanged. InKeepoutRestriction, further down, takes the same set type.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        void SetProperty_KeepoutRestrictions([System.Runtime.InteropServices.In] RT_PCB.TKeepoutRestrictionsSet argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        /// <summary>
        /// Stores a one-byte result under an int index. The accepted index range is left to the
        /// implementation.
        /// </summary>
        void ExpressionResults_Set(
                int argExpressionIndex,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);

        /// <summary>
        /// Returns two separate booleans: the method's own result, and the out value it writes. A
        /// managed implementation must assign the out parameter on every path, and native callers
        /// receive both as single bytes.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Get(
                int argExpressionIndex,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool argExpressionResult);

        /// <summary>
        /// Takes no index, and its result is a single one-byte flag.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Clear();

        void SwapLayerPairsForCustomMaskLayers();

        /// <summary>
        /// Both custom-pad-shape methods pass the parameter list in only. Export fills the caller's
        /// list through calls on it; import reads from it.
        /// </summary>
        void Export_ToParameters_CustomPadShape([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_CustomPadShape([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Init takes the data-model primitive like the second InitAfterCreation overload, but from
        /// a separate slot.
        /// </summary>
        void Init([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// BeginModify takes a push flag and CancelModify a pop flag. EndModify instead takes a raw
        /// pointer-sized event argument that is passed without marshaling, so its meaning and
        /// lifetime rest with the caller.
        /// </summary>
        void BeginModify([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);

        void EndModify([System.Runtime.InteropServices.In] nint argEventData);

        void CancelModify([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

        /// <summary>
        /// EndCancelModify takes two one-byte flags, finish and pop, in that order. Swapping the
        /// arguments still compiles, because both are bool.
        /// </summary>
        void EndCancelModify(
                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify,
                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

        /// <summary>
        /// Each Check variant mirrors a plain modify call with the same argument types but has its
        /// own slot, so native callers must use the right position.
        /// </summary>
        void CheckBeginModify([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);

        void CheckCancelModify([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

        void CheckEndOrCancelModify(
                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify,
                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

        /// <summary>
        /// Passes the same raw event value type as EndModify.
        /// </summary>
        void CheckEndModify([System.Runtime.InteropServices.In] nint argEventData);

        /// <summary>
        /// Replicate_IPrimitiveImplementation returns the primitive interface where Replicate
        /// returns the contained-object one. Callers that need primitive members can use this slot
        /// and skip a QueryInterface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

        RT_PCB.TViewableObjectID GetState_ViewableObjectID();

        /// <summary>
        /// Takes nothing and returns nothing. A failure shows only as an HRESULT.
        /// </summary>
        void SetState_Default();

        /// <summary>
        /// The location can be read as one point or as the separate ints from Getstate_x and
        /// Getstate_y, and written either way. GetProperty_Location and SetProperty_Location near
        /// the end are further, separate slots of the same point type.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();

        int Getstate_x();

        int Getstate_y();

        void SetState_Location([System.Runtime.InteropServices.In] RT_PCB.TCoordPointWrapper argLocation);

        void Setstate_x(int argx);

        void Setstate_y(int argy);

        /// <summary>
        /// Takes a hit point as two ints and returns the result as one byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_StrictHitTest(
                int argHitX,
                int argHitY);

        /// <summary>
        /// Returns a signed int count.
        /// </summary>
        int ViolationCount();

        /// <summary>
        /// The ForJumping, ForSelection, Children, ForPainting and WithSolderMask variants share
        /// the four ref-int shape of GetState_BoundingRectangle. Callers must initialise all four,
        /// and the same int overflow limits apply when computing width or height.
        /// </summary>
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
        /// Unlike the other rectangle getters, this one returns a flag alongside the ref ints.
        /// Because they are ref and not out, a callee that does not write them leaves the caller's
        /// starting values, such as four zeros, unchanged.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(
                RT_PCB.TV7_LayerWrapper argL,
                ref int argLowX,
                ref int argLowY,
                ref int argHighX,
                ref int argHighY);

        /// <summary>
        /// The ID string comes back as a BSTR that the marshaler converts. For native callers, the
        /// returned BSTR is theirs to free.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ObjectIDString();

        /// <summary>
        /// The graphical interface is an object crossing as an IUnknown pointer, passed in only.
        /// Import_FromUser_Execute has the same signature and result type in a separate slot, with
        /// PreProcess and PostProcess declared around it.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);

        void Import_FromUser_PreProcess();

        RT_PCB.TChangeScope Import_FromUser_Execute([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);

        void Import_FromUser_PostProcess();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsHidden();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsFreePrimitive();

        void RepositionInSpatialTree();

        /// <summary>
        /// Returns a one-byte flag instead of void, unlike most SetState methods here.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_XSizeYSize();

        void SetState_LayersUsed();

        /// <summary>
        /// IsRedundent is spelled as declared; native callers bind by slot, so renaming it would
        /// not change the vtable, but managed callers would need updating.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRedundent();

        /// <summary>
        /// Primary-warehouse registration takes no argument, while spatial-warehouse registration
        /// and its cancel take the board as a primitive reference passed in only.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();

        void On_CancelPrimaryWarehouseRegistration();

        void On_RegisterWithSpatialWarehouse([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void On_CancelSpatialWarehouseRegistration([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// The coordinates collection is passed by ref, so it is marshaled both ways: the callee
        /// may replace the caller's reference with another collection or with null. The marshaler
        /// adjusts reference counts for both the old and the new pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// The InRect variants add a rectangle passed by value and in only, so the caller's
        /// rectangle is not modified.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect(
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
                [System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argRect);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect(
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
                [System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argRect);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// The point to search from is passed by value, and the result comes back through two ref
        /// ints. Callers should read them only after checking the returned flag, since a callee
        /// that finds nothing may leave the starting values.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestHotSpot(
                int argLocX,
                int argLocY,
                ref int argHotSpotX,
                ref int argHotSpotY);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Coord(
                int argLocX,
                int argLocY,
                ref int argAnchorX,
                ref int argAnchorY);

        /// <summary>
        /// ClosestAnchor_Index returns an index through one ref int, and AnchorIndexToCoord turns
        /// such an index into a point through two ref ints. Each call reports through its own
        /// one-byte result.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Index(
                int argLocX,
                int argLocY,
                ref int argAnchorIndex);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AnchorIndexToCoord(
                int argAnchorIndex,
                ref int argAnchorX,
                ref int argAnchorY);

        /// <summary>
        /// These display calls take no arguments and return nothing, so a failure shows only as an
        /// HRESULT.
        /// </summary>
        void HighLight();

        void ConnectivelyInValidate();

        void HideNetConnects();

        void ShowNetConnects();

        void HideNetJumpers();

        void ShowNetJumpers();

        /// <summary>
        /// Both methods take the parameter list in only and answer with a single byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_FromParameters([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrepareForParametricPlacement([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Movement and rotation arguments are 32-bit ints and the rotation angle is a double.
        /// Moving by a large offset can exceed the int range in the implementation: for example, x
        /// = 2,000,000,000 moved by 200,000,000 wraps in unchecked arithmetic.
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

        void SetState_RotateBy(double argRotationAngle);

        /// <summary>
        /// SwapToOtherSide and Mirror share the shape (int axis, TMirrorOperation). Nothing in the
        /// types stops a caller from passing the arguments meant for one to the other.
        /// </summary>
        void SetState_SwapToOtherSide(
                int argAxis,
                RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_Mirror(
                int argAxis,
                RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_SwapLayerPairs();

        /// <summary>
        /// The pivot comes first as two ints and the angle last as a double.
        /// </summary>
        void SetState_RotateAroundXY(
                int argx,
                int argy,
                double argRotationAngle);

        /// <summary>
        /// Tests a point given as two ints and returns one byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_DragTest(
                int argPntX,
                int argPntY);

        /// <summary>
        /// The identifier, descriptor, detail and handle strings each return as a BSTR that the
        /// native caller frees.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Identifier();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DescriptorString();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DetailString();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Handle();

        /// <summary>
        /// Takes a layer by value and answers with a single byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argLayer);

        void ResetIndex();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();

        /// <summary>
        /// The versioned import and export members sit in the vtable as written: 4, 6 and 7, then
        /// RequiredParamterSpace, then 3. Slot order does not follow version number, and inserting
        /// a new version between them would shift every later slot.
        /// </summary>
        void Import_FromParameters([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version4([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version4([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version6([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version6([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version7([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version7([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// RequiredParamterSpace returns a signed int. Its spelling stands as declared.
        /// </summary>
        int RequiredParamterSpace();

        void Import_FromParameters_Version3([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Export_ToParameters_Version3 is the only export here that returns a flag; the other
        /// exports return nothing.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Export_ToParameters_Version3([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Takes a one-byte flag, argAplyExtendData as spelled, and returns a primitive reference
        /// that may be null. RevertPadTransformation takes nothing.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);

        void RevertPadTransformation();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRoom();

        /// <summary>
        /// Returns a TObjectId from a slot separate from GetInstance_ObjectID.
        /// GetState_LockedUseOwner next to it answers with one byte.
        /// </summary>
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_LockedUseOwner();

        /// <summary>
        /// Returns an int for a given mask layer. HasMaskExpansion answers a yes-or-no question for
        /// the same layer type from its own slot.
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
        /// The container is passed in only, so the callee fills or reads it through calls and
        /// cannot replace the caller's reference. The two flags that follow are separate single
        /// bytes.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetTouchingTracksArcs(
                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims,
                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState,
                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);

        /// <summary>
        /// Passes a container in only plus a layer by value, and returns nothing.
        /// </summary>
        void GetTouchedPadVia(
                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck,
                RT_PCB.TV7_LayerWrapper argLayer);

        void SetState_Board([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// The Calculated getters return ints or enums, except PasteMaskEnabled, which is a byte
        /// flag. No setters are declared for them.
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
        /// Converts between a double percentage and an int expansion for a layer. Because the
        /// expansion is an int, any fractional part cannot survive, so a percentage converted to an
        /// expansion and back may not equal the original.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(
                RT_PCB.TV7_LayerWrapper argLayer,
                double argMaskPercentage);

        double GetState_MaskPercentageFromExpansionOnLayer(
                RT_PCB.TV7_LayerWrapper argLayer,
                int argMaskExpansion);

        /// <summary>
        /// Selected has both SetProperty_Selected and SetSelectedBitField, two setters with the
        /// same bool argument in separate slots. The signatures do not say whether they have the
        /// same effect.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Selected();

        void SetProperty_Selected([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

        void SetSelectedBitField([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

        /// <summary>
        /// From here, many flags come as a getter followed by a setter taking argB, each marshaled
        /// as one byte.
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
        /// IsGroup and IsSmartUnion have no declared setters, while IsKeepout does.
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

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsElectricalPrim();

        /// <summary>
        /// Takes the required file-format version by value and answers with one byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

        uint GetHighLightColor();

        /// <summary>
        /// The logical net, component and polygon come back as group references, but the
        /// differential pair comes back as a primitive reference.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalNet();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalComponent();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalPolygon();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();

        /// <summary>
        /// The board origin is read as two separate ints.
        /// </summary>
        int GetBoardOriginX();

        int GetBoardOriginY();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DrawUsingViolationColor();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HandleNeeded();

        /// <summary>
        /// CreateHandle and DestroyHandle take and return nothing, so a caller tells success from
        /// failure only by the HRESULT.
        /// </summary>
        void CreateHandle();

        void DestroyHandle();

        void ResetUniqueIds();

        void ResetGuids();

        /// <summary>
        /// Takes eight by-value arguments in a fixed order: a one-byte flag, then a uint color, a
        /// float opacity, two ints and three floats. The last three are all floats, so passing them
        /// in the wrong order still compiles.
        /// </summary>
        void SetState_Preview(
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable,
                uint argColor,
                float argOpacity,
                int argZ,
                int argHeight,
                float argSX,
                float argSY,
                float argSZ);

        /// <summary>
        /// The net list container is passed in only, so results are added through calls on it.
        /// </summary>
        void GatherConnectedNets([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

        void SwapAssemblyTestPoint();

        void SwapFabricationTestPoint();

        void SwapTenting();

        /// <summary>
        /// Compares against another primitive reference passed in only. A null argument is
        /// representable, so implementations must handle it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsEqualTo([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();

        /// <summary>
        /// Returns a layer-set interface, and DefaultLayerForPlacement returns a single layer by
        /// value.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();

        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap return a flag. TryReplaceLayerByLayer
        /// returns nothing and takes the board before the map, the reverse of the other two.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKind(
                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap,
                RT_PCB.TMechanicalLayerKind argKind,
                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap(
                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap,
                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void TryReplaceLayerByLayer(
                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard,
                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

        /// <summary>
        /// Returns the geometric data-model interface. This is a different interface type from the
        /// one GetProperty_DMPrimitive returns.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

        void ApplyPadSpecificProperties([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSplitPlaneRegion();

        void SetKeepoutIfPrimOnKeepOutLayer();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string HelpObjectIDStrings();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsData3DDefined();

        /// <summary>
        /// NewSharedUnion takes nothing. NeedsToProcessSharedUnion answers one byte from its own
        /// slot.
        /// </summary>
        void NewSharedUnion();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();

        void ExpandPrimitive([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

        void HandleBeforeClear();

        void HandleClear();

        /// <summary>
        /// The rule is exchanged as a primitive reference. GetRuleKind returns a TRuleKind value
        /// from a separate slot.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetRule();

        void SetRule([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);

        RT_PCB.TRuleKind GetRuleKind();

        /// <summary>
        /// The name round-trips as a BSTR. A null string is sent as a null BSTR, which is distinct
        /// from an empty one.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Name();

        void SetProperty_Name([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

        void DoCrossProbe();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsCustomDrawViolation();

        /// <summary>
        /// Takes a highlight manager interface and a one-byte masking flag. The suffix in the name
        /// keeps it apart from the parameterless HighLight earlier in the vtable.
        /// </summary>
        void Highlight_IAbstractViolationImplementation(
                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager,
                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argMasking);

        void MakeViolationLayerCurrent();

        /// <summary>
        /// The rule set is passed [In] ref: it crosses by reference, but the marshaler is asked to
        /// carry it only toward the callee. Callers should not rely on any change the callee makes
        /// to it coming back.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsForAnyRuleKindInSet([System.Runtime.InteropServices.In] ref RT_PCB.TRuleSet argRuleKindSet);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);

        /// <summary>
        /// Takes a related primitive and returns one that may be null.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);

        /// <summary>
        /// ClearAndRemoveLinkFromRelatedPrimitive, UnlinkPrimitive and LinkToPrimitive each take
        /// one primitive passed in only and return nothing.
        /// </summary>
        void ClearAndRemoveLinkFromRelatedPrimitive([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void UnlinkPrimitive([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void LinkToPrimitive([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void FillHighlightParameters([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Takes the rule and two primitives as three references of the same type. Swapping them
        /// still compiles, so argument order is the caller's responsibility.
        /// </summary>
        void InitAfterCreation_IViolationImplementation(
                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule,
                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        /// <summary>
        /// Primitive1 and Primitive2 have getters and setters here. GetState_Primitive1 and
        /// GetState_Primitive2, further down, are separate slots returning the same type.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive1();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive2();

        void SetPrimitive1([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);

        void SetPrimitive2([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);

        /// <summary>
        /// GetInvolvedPrims is declared between the custom-rectangle getter and setter, so their
        /// slots are not adjacent.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetCustomRect();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();

        void SetCustomRect([System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argValue);

        /// <summary>
        /// Waivability and waived status are separate one-byte flags. The waiver details travel as
        /// an interface through GetWaivedInfo and SetWaivedInfo.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsWaiveable();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsWaived();

        uint GetViolationColor();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();

        void SetWaivedInfo([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo);

        /// <summary>
        /// The description is set and read as a BSTR.
        /// </summary>
        void SetState_Description([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Description();

        /// <summary>
        /// Two sub-polygon indexes are signed ints with their own get and set pair, separate from
        /// GetOperState_SubPolyIndex.
        /// </summary>
        int GetSubPolyIndex1();

        int GetSubPolyIndex2();

        void SetSubPolyIndex1(int argValue);

        void SetSubPolyIndex2(int argValue);

        void Init_IViolationImplementation();

        void UpdateDisplayForAssociatedPrimitives();

        /// <summary>
        /// Takes two primitive references passed in only. The parameterless
        /// UpdateDisplayForAssociatedPrimitives has its own slot just before it.
        /// </summary>
        void UpdateDisplayForAssociatedPrimitivesWithParams(
                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1,
                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsViolationUnary();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_SpecificDetailsString();

        void DoHighlight();

        /// <summary>
        /// Both description helpers take a primitive and return a BSTR that the native caller
        /// frees.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPrimitiveDescription([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPrimitiveKindDescription([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void RemovePrimitiveFromViolation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsValid();

        /// <summary>
        /// Compares against another violation through the generic violation interface, not the type
        /// declared here.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTheSameViolation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);

        /// <summary>
        /// ReplacePrimitive1, ReplacePrimitive2 and AddInvolvedPrimitive each take one primitive
        /// passed in only.
        /// </summary>
        void ReplacePrimitive1([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void ReplacePrimitive2([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void AddInvolvedPrimitive([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsDirectlyConnectedPrimitive([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// The bounding rectangle is read and written as one wrapper value. This is separate from
        /// the ref-int rectangle getters earlier.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetBoundingRect();

        void SetBoundingRect([System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argValue);

        /// <summary>
        /// The circle radius is a signed int, so a negative value is representable; the location is
        /// a point wrapper passed by value.
        /// </summary>
        int GetProperty_CircleRadius();

        RT_PCB.TCoordPointWrapper GetProperty_Location();

        void SetProperty_CircleRadius([System.Runtime.InteropServices.In] int argValue);

        void SetProperty_Location([System.Runtime.InteropServices.In] RT_PCB.TCoordPointWrapper argValue);

        /// <summary>
        /// Takes the rule and a polygon, both as primitive references, which differs from the
        /// three-argument InitAfterCreation_IViolationImplementation. Native callers must use this
        /// slot to pass a polygon.
        /// </summary>
        void InitAfterCreation_IModifiedPolygonViolationImplementation(
                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule,
                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPolygon);

        /// <summary>
        /// The polygon is returned through the signal-layer polygon interface, and no setter is
        /// declared for it. As the last member, it sits in the final vtable slot; new members
        /// appended after it leave every existing slot in place.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Polyobj_intf.ISignalLayerPolygonImplementation GetProperty_Polygon();
    }
}
