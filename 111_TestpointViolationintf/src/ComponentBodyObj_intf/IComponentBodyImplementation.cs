namespace ComponentBodyObj_intf
{
    //----------------------------------------------------------------------------
    //  Interfaces
    //----------------------------------------------------------------------------
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("76baa82a-e464-5ec8-8b67-66fde9c6b869")]
    public interface IComponentBodyImplementation : PolyRegionObj_intf.IPolyRegionImplementation, Datalib0_intf.IKeepoutPrimitiveImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// With InterfaceIsIUnknown, the first declared member takes vtable slot 3, after
        /// QueryInterface, AddRef and Release at slots 0 to 2, and each following member takes the
        /// next slot. Inserting, removing or reordering any declaration therefore shifts every
        /// later slot and breaks native code built against the old layout. The IntPtr result is
        /// returned unmarshaled, so the runtime neither AddRefs nor releases whatever it points to.
        /// </summary>
        System.IntPtr GetOrCreateNativeWrapper();
        /// <summary>
        /// The pointer arrives as a plain value in slot 4; IntPtr.Zero passes through unchanged,
        /// and nothing here places a lifetime rule on the object it points to.
        /// </summary>
        void SetNativeWrapper(System.IntPtr argValue);
        /// <summary>
        /// UnmanagedType.Interface applied to System.Object marshals the result as an IUnknown
        /// pointer. A managed caller gets back either a runtime-callable wrapper or, when the
        /// object came from managed code, the original object itself.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        /// <summary>
        /// The argument goes in as an IUnknown pointer, and a null reference becomes a null
        /// pointer. By COM convention an in-parameter interface pointer is only borrowed for the
        /// call, so an implementation that keeps it must hold its own reference.
        /// </summary>
        void SetManagedWrapper([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// UnmanagedType.I1 makes the flag a single byte rather than the four-byte Win32 BOOL that
        /// bool marshals to by default. Native code on either side must declare a one-byte boolean
        /// here and in every other I1 member, or it reads and writes the wrong width. On the way
        /// in, any non-zero byte becomes true.
        /// </summary>
        void DoDispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// The result is a typed interface pointer, so a native caller receives the
        /// IContainedObjectImplementation interface rather than IUnknown; a null reference returns
        /// as a null pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The node travels as a raw pointer in both directions, with no marshaling and no
        /// ownership transfer. This getter and the setter in the next slot are the only members
        /// here that reach it.
        /// </summary>
        System.IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([System.Runtime.InteropServices.InAttribute()] System.IntPtr argValue);
        /// <summary>
        /// The copy comes back typed as IContainedObjectImplementation.
        /// Replicate_IPrimitiveImplementation takes the same single parameter but returns
        /// IPrimitiveImplementation, and C# cannot overload on return type alone, so the two need
        /// distinct names.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// The destination comes first and the copy mode second. The destination is an in-parameter
        /// interface pointer, yet the implementation can still change that object's state through
        /// its methods, since [In] governs only the pointer, not the object it refers to.
        /// </summary>
        void CopyTo([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        void PushSelfOnly();
        /// <summary>
        /// Takes the same copy-mode type as Replicate and CopyTo. PushSelfOnly, PopState and
        /// ClearLastState around it take no arguments and return nothing, so a failure in any of
        /// them can reach a managed caller only as a failing HRESULT turned into an exception.
        /// </summary>
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four coordinates come back through ref ints in the order low X, low Y, high X, high
        /// Y, and the native side receives four separate int pointers. Because they are ref rather
        /// than out, C# requires the caller to assign all four before the call.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// Returns a rectangle as one value instead of through four by-ref ints. Under the HRESULT
        /// conversion it travels natively through a pointer to storage supplied by the caller.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// Both overloads keep separate vtable slots. Counting from slot 3, this parameterless form
        /// sits at slot 19 and the overload on the next line at slot 20, so swapping their order
        /// changes which one a native caller reaches. A type library export also renames the second
        /// overload with a numeric suffix.
        /// </summary>
        void InitAfterCreation();
        /// <summary>
        /// Unlike the parameterless overload, this one receives the data-model primitive as an
        /// in-parameter interface pointer. Init further down takes the same single argument type
        /// under a different name and in a different slot.
        /// </summary>
        void InitAfterCreation([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The owner board is exchanged as the primitive interface type, so the getter and setter
        /// in consecutive slots pass the same kind of pointer; a null reference marshals as a null
        /// pointer both ways.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid crosses as the standard 16-byte GUID structure. The setter in the next slot
        /// receives it by value, so later changes to the caller's copy are not seen by the
        /// implementation.
        /// </summary>
        System.Guid GetGuid();
        void SetGuid([System.Runtime.InteropServices.InAttribute()] System.Guid argGuid);
        /// <summary>
        /// The three setters take masks of different widths: 16 bits, 8 bits and 16 bits, and their
        /// getters further down return ushort, byte and ushort to match. A wider value needs an
        /// explicit cast in C#, which in an unchecked context keeps only the low bits: an int
        /// variable holding 0x12345, cast to ushort, arrives as 0x2345.
        /// </summary>
        void SetBitField1(ushort argMask);
        /// <summary>
        /// Only eight bits fit here. An int variable holding 0x1FF, cast unchecked to byte, arrives
        /// as 0xFF.
        /// </summary>
        void SetBitField2(byte argMask);
        void SetBitField3(ushort argMask);
        /// <summary>
        /// The memory index is a plain int, and the signature enforces no range on it. The paired
        /// setter takes the index first and the one-byte flag second.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        void SetProperty_InSelectionMemory(int argMemoryIndex, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The getter returns a one-byte flag and the setter in the next slot takes one. The
        /// setter's [In] adds nothing to the default for a by-value argument.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Both end getters are declared before either setter, so the vtable order is End1 get,
        /// End2 get, End1 set, End2 set. Keeping that sequence is part of the binary contract.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_DanglingEnd2([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// No setter for this flag is declared in this interface, so through it the value can only
        /// be read.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The getter hands out an interface reference, not a value. A caller that changes state
        /// through it affects whatever object the implementation returned, whether that object is
        /// shared or newly made.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        /// <summary>
        /// Widths here match the setters above: ushort for the first and third fields and byte for
        /// the second. The first getter has no GetState_ prefix while the other two do, and callers
        /// must use the names exactly as declared.
        /// </summary>
        ushort GetBitField1();
        byte GetState_BitField2();
        ushort GetState_BitField3();
        /// <summary>
        /// The save index is a signed int, so the signature permits negative values. Its setter
        /// comes several slots later, after the unique-ID, vIndex and vTag getters.
        /// </summary>
        int GetState_IndexForSave();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        /// <summary>
        /// The local unique ID is a 32-bit unsigned value with no setter in this interface. vIndex
        /// and vTag below are 16-bit unsigned, holding 0 to 65535.
        /// </summary>
        uint GetState_LocalUniqueID();
        ushort GetState_vIndex();
        ushort GetState_vTag();
        /// <summary>
        /// The setters follow all the getters of this group rather than alternating with them, so
        /// the slot order is IndexForSave, vIndex, vTag, then InDRCCheck.
        /// </summary>
        void SetState_IndexForSave([System.Runtime.InteropServices.InAttribute()] int argValue);
        void SetState_vIndex([System.Runtime.InteropServices.InAttribute()] ushort argValue);
        void SetState_vTag([System.Runtime.InteropServices.InAttribute()] ushort argValue);
        void SetState_InDRCCheck([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Each Direct accessor has a non-Direct counterpart further down with the same type. The
        /// two sets occupy different slots, and nothing in the interface requires them to return
        /// the same value.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([System.Runtime.InteropServices.InAttribute()] RT_PCB.TMaskExpansionMode argValue);
        int GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([System.Runtime.InteropServices.InAttribute()] int argValue);
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([System.Runtime.InteropServices.InAttribute()] RT_PCB.TMaskExpansionMode argValue);
        int GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([System.Runtime.InteropServices.InAttribute()] int argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// Unlike the Direct setters above, the six setters in this group carry no [In] attribute.
        /// For arguments passed by value, this changes nothing in how they are passed.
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
        /// Seven Enabled getters come first, then seven setters in the same order: plain, Direct,
        /// vNet, vPolygon, vComponent, vCoordinate, vDimension. Each pair passes its flag as one
        /// byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_Direct();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vNet();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vPolygon();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vComponent();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vCoordinate();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vDimension();
        void SetProperty_Enabled([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_Direct([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vNet([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vPolygon([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vComponent([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vCoordinate([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vDimension([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// DynamicDraw uses the Get_ and Set_ prefixes rather than GetProperty_. Only the names
        /// differ; the one-byte marshaling is the same.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The returned string is a BSTR allocated by the callee, which the marshaler converts to a
        /// managed string and then frees. A native implementation must therefore allocate a new
        /// BSTR on every call, and a null string crosses as a null BSTR.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        /// <summary>
        /// For an [In] BSTR, the marshaler allocates the string for the duration of the call and
        /// frees it afterwards. An implementation that keeps the value must copy it rather than
        /// hold on to the pointer.
        /// </summary>
        void SetProperty_UniqueID([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The delay is an 8-byte double in both directions; the signature states no unit.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([System.Runtime.InteropServices.InAttribute()] double argValue);
        /// <summary>
        /// Only a getter is declared for this flag.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        /// <summary>
        /// The pad owner has a getter and setter in GetState_ form. GetProperty_PadOwner further
        /// down is another getter of the same interface type, in its own slot.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// Returned with no parameters. GetState_ObjectIdUseOwner further down returns the same
        /// type from a separate slot.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer wrapper passes in and out without any marshaling attribute, so its default
        /// marshaling applies.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        /// <summary>
        /// Only a getter; no member here sets or clears the modified state directly.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// The colour is a 32-bit unsigned value whose channel layout the signature does not fix.
        /// The highlight, preview and 3D body colours use the same type.
        /// </summary>
        uint GetDRCErrorColor();
        RT_PCB.TDRCState GetDRCState();
        /// <summary>
        /// The enable and manual-enable setters have no [In] attribute, while the use-percent
        /// setters that follow do. For one-byte by-value flags, the marshaling is the same either
        /// way.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The percentage is a double while the expansion values are ints.
        /// GetState_MaskExpansionFromPercentageOnLayer and
        /// GetState_MaskPercentageFromExpansionOnLayer further down each take one form with a layer
        /// and return the other.
        /// </summary>
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([System.Runtime.InteropServices.InAttribute()] double argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([System.Runtime.InteropServices.InAttribute()] double argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The selection memory flags fit in one byte, eight bits in all.
        /// GetProperty_InSelectionMemory above reads a flag by int index, and the signatures alone
        /// do not tie the two together.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(byte argValue);
        /// <summary>
        /// The back and forward links are separate getter/setter pairs of the primitive interface
        /// type, in adjacent slots, with the back link first.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The connective node is another raw pointer: it is not marshaled, not AddRef'd, and
        /// IntPtr.Zero passes as a null pointer.
        /// </summary>
        System.IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(System.IntPtr argValue);
        /// <summary>
        /// The preview colour is an unsigned 32-bit value and the opacity a 4-byte single-precision
        /// float. SetState_Preview further down takes both in one call, along with its other
        /// arguments.
        /// </summary>
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
        /// <summary>
        /// Five OperState group links follow, each a getter/setter pair of IGroupImplementation, in
        /// the order vPolygon, vComponent, vCoordinate, vDimension, vLibComponent. The vNet pair of
        /// the same type is declared separately, after the VNext, VPrev and VTail members.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        /// <summary>
        /// Another raw pointer, which the interface passes through without interpretation.
        /// </summary>
        System.IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(System.IntPtr argValue);
        /// <summary>
        /// The sub-polygon index is a signed int, and nothing in the signature rejects negative
        /// values.
        /// </summary>
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// Both timestamps are 32-bit unsigned values, holding 0 to 4,294,967,295. Unchecked
        /// arithmetic past the top wraps: 4,294,967,295 + 1 gives 0.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(uint argValue);
        uint GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(uint argValue);
        /// <summary>
        /// The violations container is exchanged as an interface pointer, while ViolationCount
        /// further down returns an int from its own slot.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        /// <summary>
        /// The shared union is a typed interface pointer; its owner is a separate primitive-typed
        /// pair in the next slots.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// Three link getters are declared first, then the 3D data getter, then the three link
        /// setters. That interleaving is fixed in the vtable, so adding a member between them
        /// shifts the setters' slots.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        /// <summary>
        /// Returns the 3D data interface; no setter for it is declared here.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VPrev([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VTail([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The vNet pair sits apart from the other group links but uses the same
        /// IGroupImplementation type.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        /// <summary>
        /// The union index is a signed int. The creation timestamp after it is a 32-bit unsigned
        /// value, like the deletion and touch timestamps above.
        /// </summary>
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(int argValue);
        uint GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(uint argValue);
        /// <summary>
        /// The restrictions set crosses by value in both directions. InKeepoutRestriction and
        /// SetKeepoutPrimDefaultValues further down take the same type.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([System.Runtime.InteropServices.InAttribute()] RT_PCB.TKeepoutRestrictionsSet argValue);
        /// <summary>
        /// Only a getter; the keepout enabled state has no setter here.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// The result store is addressed by an int index; the setter takes the index, then the
        /// value.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);
        /// <summary>
        /// This method returns two booleans: one as its result and one through the out parameter,
        /// both crossing as single bytes. A C# implementation must assign an out parameter on every
        /// path, so a managed implementation writes it even when the returned flag is false.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] out bool argExpressionResult);
        /// <summary>
        /// Clear takes nothing and reports its outcome as a one-byte flag.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        /// <summary>
        /// Takes and returns nothing, so any effect stays in the implementing object's own state.
        /// </summary>
        void SwapLayerPairsForCustomMaskLayers();
        /// <summary>
        /// Export and import of the custom pad shape take the same parameter-list interface. The
        /// list is passed in as a pointer, yet export can still write into the list object, since
        /// [In] governs only the pointer.
        /// </summary>
        void Export_ToParameters_CustomPadShape([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Takes the same argument type as the second InitAfterCreation overload but has its own
        /// slot. The interface does not link the two.
        /// </summary>
        void Init([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The begin, end and cancel family passes its switches as one-byte flags. EndModify and
        /// CheckEndModify instead take a raw IntPtr for event data, which crosses unmarshaled, so
        /// IntPtr.Zero is accepted by the signature.
        /// </summary>
        void BeginModify([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
        void EndModify([System.Runtime.InteropServices.InAttribute()] System.IntPtr argEventData);
        void CancelModify([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        /// <summary>
        /// Takes two flags, finish then pop. Both are bool, so swapping the arguments at a call
        /// site compiles without error.
        /// </summary>
        void EndCancelModify([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void CheckBeginModify([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        /// <summary>
        /// Same two-bool shape as EndCancelModify, finish first and pop second, though the first
        /// parameter is named argIsFinishModify here.
        /// </summary>
        void CheckEndOrCancelModify([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void CheckEndModify([System.Runtime.InteropServices.InAttribute()] System.IntPtr argEventData);
        /// <summary>
        /// A native caller that wants the primitive-typed copy must call this slot. The pointer it
        /// gets back is for IPrimitiveImplementation, not IContainedObjectImplementation.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        /// <summary>
        /// The location is available both as one value and as separate x and y ints. The separate
        /// accessors are spelled Getstate_x, Getstate_y, Setstate_x and Setstate_y, and since C#
        /// names are case-sensitive, callers must use exactly those spellings.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();
        int Getstate_x();
        int Getstate_y();
        void SetState_Location([System.Runtime.InteropServices.InAttribute()] RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(int argx);
        void Setstate_y(int argy);
        /// <summary>
        /// The hit point is two ints, x then y, and the answer is a single byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        /// <summary>
        /// The violation count is a signed int.
        /// </summary>
        int ViolationCount();
        /// <summary>
        /// Four more rectangle queries follow, sharing the low X, low Y, high X, high Y ref order
        /// of GetState_BoundingRectangle. Each needs the caller to assign all four ints before the
        /// call.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// Unlike the other rectangle queries, this one takes a layer first and returns a one-byte
        /// flag. The signature does not promise that the four ints are written when the result is
        /// false.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        /// <summary>
        /// The one-step Import_FromUser and the three-step PreProcess, Execute, PostProcess
        /// sequence occupy separate slots. Each form that takes a graphical interface receives it
        /// as an IUnknown pointer; of the three steps, only Execute takes that argument or returns
        /// a change scope.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        RT_PCB.TChangeScope Import_FromUser_Execute([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PostProcess();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsHidden();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsFreePrimitive();
        /// <summary>
        /// Takes nothing and returns nothing.
        /// </summary>
        void RepositionInSpatialTree();
        /// <summary>
        /// Despite its setter prefix, this member takes no arguments and returns a one-byte flag.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        void SetState_LayersUsed();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRedundent();
        /// <summary>
        /// Registration with the primary warehouse takes no argument, while the spatial pair below
        /// takes the board as a primitive interface pointer. Register and cancel each have their
        /// own slot.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        void On_RegisterWithSpatialWarehouse([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The coordinates collection is passed by reference as an interface pointer, so the native
        /// side receives a pointer to an interface pointer. The implementation can replace the
        /// caller's reference, even with null, so a caller must use its variable's value after the
        /// call rather than a copy taken before it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollection([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// Same by-ref collection as the method above, plus a rectangle argument.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.InAttribute()] RT_PCB.TCoordRectWrapper argRect);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.InAttribute()] RT_PCB.TCoordRectWrapper argRect);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The hot spot and anchor lookups take the query point as two ints and return their answer
        /// through ref ints plus a one-byte flag. Because the outputs are ref, they must be
        /// assigned before the call.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
        /// <summary>
        /// The anchor index comes back through a ref int. AnchorIndexToCoord below takes an index
        /// by value and writes X and Y through refs.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
        /// <summary>
        /// Six void, parameterless members follow. With no return value, their only failure signal
        /// is a failing HRESULT, which managed callers see as an exception.
        /// </summary>
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        /// <summary>
        /// Both parameter-list members here return a one-byte flag, unlike Import_FromParameters
        /// further down, which returns nothing.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_FromParameters([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrepareForParametricPlacement([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Coordinates here are ints. The angles in SetState_RotateBy and SetState_RotateAroundXY
        /// are doubles, and SetState_RotateAroundXY takes x and y before the angle.
        /// </summary>
        void FreeRotate(int argx, int argy);
        /// <summary>
        /// MoveByXY, FastMoveByXY and MoveToXY share the same (int, int) signature. Calling one in
        /// place of another compiles without warning.
        /// </summary>
        void MoveByXY(int argx, int argy);
        void FastMoveByXY(int argx, int argy);
        void MoveToXY(int argx, int argy);
        void SetState_RotateBy(double argRotationAngle);
        /// <summary>
        /// SwapToOtherSide and Mirror take the same two arguments: an int axis, then a mirror
        /// operation.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        /// <summary>
        /// The drag test takes a point as two ints and returns one byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);
        /// <summary>
        /// Four strings follow. Each is a BSTR allocated by the callee and freed by the marshaler
        /// once it has been copied into a managed string.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Identifier();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DescriptorString();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DetailString();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Handle();
        /// <summary>
        /// Takes the layer and returns one byte. MaskExpansion and HasMaskExpansion further down
        /// take the same layer type.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([System.Runtime.InteropServices.InAttribute()] RT_PCB.TV7_LayerWrapper argLayer);
        void ResetIndex();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();
        /// <summary>
        /// The versioned import and export methods are declared in the order 4, 6, 7, then
        /// RequiredParamterSpace, then 3, and their slots follow that order, not the version
        /// numbers. A member added anywhere but the end of the interface shifts every later slot.
        /// </summary>
        void Import_FromParameters([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version4([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version6([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version7([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Returns a signed int. The name is part of the binary contract and must be called as
        /// written.
        /// </summary>
        int RequiredParamterSpace();
        void Import_FromParameters_Version3([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Export_ToParameters_Version3 is the only export in this interface that reports a
        /// one-byte result; every other export returns nothing.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Export_ToParameters_Version3([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Returns the transformed primitive as an interface pointer. The flag, named
        /// argAplyExtendData, crosses as one byte, and RevertPadTransformation below takes nothing.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRoom();
        /// <summary>
        /// Both UseOwner getters take no arguments. The object-ID one returns the same type as
        /// GetInstance_ObjectID.
        /// </summary>
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion returns a signed int for a given mask layer. HasMaskExpansion answers with
        /// one byte for the same argument type.
        /// </summary>
        int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        /// <summary>
        /// The touching-primitives container is an in-parameter interface pointer, but the
        /// implementation can call its methods, so its contents can change during the call. The two
        /// flags follow as one byte each: argIsLastState first, argTreatViasAsTracks second.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetTouchingTracksArcs([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);
        /// <summary>
        /// The container and layer are both inputs and nothing is returned. Any result must
        /// therefore reach the caller through the container object or the implementing object's own
        /// state.
        /// </summary>
        void GetTouchedPadVia([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_Board([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The calculated getters take no arguments and return int, with three exceptions: the
        /// topology and plane-connect-style getters return their own types, and the paste-mask
        /// enabled getter returns one byte.
        /// </summary>
        int GetState_Calculated_RoutingMinWidth();
        RT_PCB.TNetTopology GetState_Calculated_Topology();
        int GetState_Calculated_RoutingViaWidth();
        int GetState_Calculated_ReliefConductorWidth();
        int GetState_Calculated_ReliefEntries();
        int GetState_Calculated_ReliefAirGap();
        int GetState_Calculated_PasteMaskExpansion();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_Calculated_PasteMaskEnabled();
        int GetState_Calculated_SolderMaskExpansion();
        int GetState_Calculated_PowerPlaneClearance();
        int GetState_Calculated_PowerPlaneReliefExpansion();
        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// One method takes a double percentage and returns an int expansion; the other takes an
        /// int expansion and returns a double. Because the first result is an int, any fraction is
        /// gone by the time it returns, so a round trip need not give back the starting percentage.
        /// An internal result of 12.5 must come back as 12 or 13.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
        /// <summary>
        /// Selected has a getter, a setter and SetSelectedBitField, all using one-byte flags. The
        /// interface does not say how the two setters differ, only that they occupy different
        /// slots.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        void SetSelectedBitField([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// A long run of flag members follows, mostly a getter plus a setter taking a single
        /// one-byte argB. DisplayOnHiddenLayers, IsGroup, IsSmartUnion and IsElectricalPrim have no
        /// setter here.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrimUsed();
        void SetPrimUsed([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// The setter paired with DRCError is named SetRealTimeDRCError; no SetDRCError exists in
        /// this interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DRCError();
        void SetRealTimeDRCError([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MiscFlag1();
        void SetMiscFlag1([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MiscFlag2();
        void SetMiscFlag2([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MiscFlag3();
        void SetMiscFlag3([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool EnableDraw();
        void SetEnableDraw([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Moveable();
        void SetMoveable([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetUserRouted();
        void SetUserRouted([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// The TearDrop getter has no Get prefix, while GetUserRouted above has one. Callers must
        /// use the names exactly as declared.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TearDrop();
        void SetTearDrop([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// Tenting has a combined flag and separate top and bottom flags, each with its own slot
        /// pair. SwapTenting further down takes no arguments.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTenting();
        void SetIsTenting([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTenting_Top();
        void SetIsTenting_Top([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTenting_Bottom();
        void SetIsTenting_Bottom([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// The paste, test-point and assembly test-point flags each come as top and bottom pairs.
        /// SwapAssemblyTestPoint and SwapFabricationTestPoint further down take no arguments.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsPasteEnabled_Top();
        void SetIsPasteEnabled_Top([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();
        void SetIsPasteEnabled_Bottom([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTestPoint_Top();
        void SetIsTestPoint_Top([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTestPoint_Bottom();
        void SetIsTestPoint_Bottom([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();
        void SetIsAssyTestPoint_Top([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();
        void SetIsAssyTestPoint_Bottom([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsGroup();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsKeepout();
        void SetIsKeepout([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSmartUnion();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AllowGlobalEdit();
        void SetAllowGlobalEdit([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PolygonOutline();
        void SetPolygonOutline([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TempLocked();
        void SetTempLocked([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// The In* membership flags follow one pattern: a one-byte getter and a setter taking argB.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InBoard();
        void SetInBoard([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InPolygon();
        void SetInPolygon([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InComponent();
        void SetInComponent([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InNet();
        void SetInNet([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InCoordinate();
        void SetInCoordinate([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InDimension();
        void SetInDimension([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InPolygonUnshelving();
        void SetInPolygonUnshelving([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsElectricalPrim();
        /// <summary>
        /// The required file format version is the only input, and the answer crosses as one byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        /// <summary>
        /// The highlight colour is a 32-bit unsigned value, like the DRC error and preview colours.
        /// </summary>
        uint GetHighLightColor();
        /// <summary>
        /// The logical net, component and polygon come back as group interfaces, while the
        /// differential pair comes back as a primitive interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalNet();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalComponent();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        /// <summary>
        /// The board origin is read through two separate int getters, and neither has a setter
        /// here.
        /// </summary>
        int GetBoardOriginX();
        int GetBoardOriginY();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        /// <summary>
        /// HandleNeeded reports one byte. CreateHandle and DestroyHandle take and return nothing,
        /// so their effects stay within the implementing object.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        /// <summary>
        /// Both resets take no arguments. SetGuid above is the member that takes an explicit GUID.
        /// </summary>
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// The eight arguments must come in this order: the enable flag as one byte, the colour as
        /// uint, the opacity as float, argZ and argHeight as ints, then argSX, argSY and argSZ as
        /// floats. The last three share a type, so transposing them compiles silently.
        /// </summary>
        void SetState_Preview([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        /// <summary>
        /// The net list container is an input pointer whose object the implementation can change
        /// through its methods; the method itself returns nothing.
        /// </summary>
        void GatherConnectedNets([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        /// <summary>
        /// Compares against another primitive passed as an interface pointer and answers with one
        /// byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsEqualTo([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        /// <summary>
        /// The forbidden layers come back as a layer-set interface pointer, while
        /// DefaultLayerForPlacement returns a single layer wrapper.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap take the layer map first and the
        /// board last, and each returns one byte. TryReplaceLayerByLayer reverses this order, board
        /// first and an ILayersMap second, and returns nothing.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKind([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
        /// <summary>
        /// Takes only a layer and returns nothing.
        /// </summary>
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        /// <summary>
        /// Returns the geometric data-model primitive interface, while GetProperty_DMPrimitive
        /// above returns the general primitive one.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        /// <summary>
        /// Takes a restrictions set and answers with one byte. IsPrimitiveInKeepoutRestriction
        /// below takes a primitive instead.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSplitPlaneRegion();
        void SetKeepoutIfPrimOnKeepOutLayer();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string HelpObjectIDStrings();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsData3DDefined();
        void NewSharedUnion();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        /// <summary>
        /// The procedure argument is an interface pointer whose methods the implementation can call
        /// during the call; nothing is returned.
        /// </summary>
        void ExpandPrimitive([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// Keepout restrictions have their own import and export pair over the parameter list,
        /// separate from the general Import_FromParameters and Export_ToParameters.
        /// </summary>
        void Import_KeepoutRestrictions([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_KeepoutRestrictions([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Both conversions take nothing and return one byte each. SetKeepoutPrimDefaultValues
        /// below takes the restriction set by value.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ConvertToKeepoutPrim();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ConvertKeepoutToPrim();
        void SetKeepoutPrimDefaultValues([System.Runtime.InteropServices.InAttribute()] RT_PCB.TKeepoutRestrictionsSet argRestrictions);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsPrimitiveInKeepoutRestriction([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// Returns the poly-region data-model interface, a third data-model getter alongside
        /// GetProperty_DMPrimitive and DMGeometricPrimitive.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.PolyRegion.IPCBDM_PolyRegion GetState_DMPolyRegion();
        /// <summary>
        /// The four F bounds are int getter/setter pairs in the order low X, low Y, high X, high Y,
        /// the same order the rectangle queries use.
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
        /// Two one-byte tristrip flags follow, each with a getter and setter. GetProperty_Tristrip
        /// below returns the tristrip itself as a raw pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_FTristripTreeValid();
        void SetProperty_FTristripTreeValid([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_FTristripDataMoved();
        void SetProperty_FTristripDataMoved([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Holes are reached by int index alongside an int count, and the main contour through a
        /// parameterless getter. Both return contour interface pointers.
        /// </summary>
        int GetProperty_HoleCount();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PolygonClipper_intf.IContour GetProperty_Holes(int argIndex);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PolygonClipper_intf.IContour GetProperty_MainContour();
        int GetProperty_ArcApproximation();
        /// <summary>
        /// The area is a 64-bit long, which holds products of int coordinates that an int cannot:
        /// 100000 by 100000 gives 10,000,000,000, well above Int32.MaxValue of 2,147,483,647.
        /// GetTrisArea further down also returns long.
        /// </summary>
        long GetProperty_Area();
        /// <summary>
        /// The polygonal shape and the geometric polygon have separate getters. Only the geometric
        /// polygon has a setter here; there is no SetProperty_PolyShape.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_PolyShape();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PolygonClipper_intf.IPolygon GetProperty_GeometricPolygon();
        void SetProperty_GeometricPolygon([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] PolygonClipper_intf.IPolygon argValue);
        /// <summary>
        /// The arc approximation setter is declared apart from its getter, and its argument is
        /// named argArcAprox.
        /// </summary>
        void SetProperty_ArcApproximation(int argArcAprox);
        /// <summary>
        /// The tristrip comes back as a raw pointer, unmarshaled, and the runtime does not manage
        /// its lifetime.
        /// </summary>
        System.IntPtr GetProperty_Tristrip();
        /// <summary>
        /// Returned as an IUnknown pointer typed as object, so a managed caller must cast it to the
        /// interface it expects.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetProperty_IPoly();
        /// <summary>
        /// Cavity height is an int getter/setter pair; the region kind pair below uses its own
        /// type.
        /// </summary>
        int GetProperty_CavityHeight();
        void SetProperty_CavityHeight([System.Runtime.InteropServices.InAttribute()] int argValue);
        RT_PCB.TRegionKind GetProperty_Kind();
        void SetProperty_Kind([System.Runtime.InteropServices.InAttribute()] RT_PCB.TRegionKind argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Name();
        void SetProperty_Name([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The 3D region data has a getter but no setter here.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DRegionDataImplementation GetProperty_RegionData3D();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_PadOwner();
        /// <summary>
        /// Snap points come back as a coordinate point list interface. Single snap points can also
        /// be read and written by index through GetState_SnapPoint and SetState_SnapPoint.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PolyRegionObj_intf.ICoordPointListImplementation GetProperty_SnapPoints();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_TristripID();
        void SetProperty_TristripID([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// VirtualCutout is a one-byte flag pair.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_VirtualCutout();
        void SetProperty_VirtualCutout([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// SetDefaultKind and ValidateSpatialData take nothing and return nothing.
        /// </summary>
        void SetDefaultKind();
        void ValidateSpatialData();
        /// <summary>
        /// True-arc holes have an int count and an indexed getter returning a shape interface.
        /// Further down, AddTrueArcHole returns a shape interface, DeleteTrueArcHole takes an int
        /// index, ClearTrueArcHoles takes nothing, and TrueArcsHoleIsPresent returns one byte.
        /// </summary>
        int GetProperty_TrueArcHoleCount();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_TrueArcHoles(int argIndex);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSimpleRegion();
        /// <summary>
        /// Outline and void contours are passed one at a time as contour interface pointers.
        /// BeginContoursBatch takes an int count and EndContoursBatch takes nothing, and the
        /// interface does not enforce that calls to the two are paired.
        /// </summary>
        void SetOutlineContour([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] PolygonClipper_intf.IContour argContour);
        void AddVoidContour([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] PolygonClipper_intf.IContour argContour);
        void BeginContoursBatch(int argContoursCount);
        void EndContoursBatch();
        /// <summary>
        /// The general parameter export and import take the same parameter-list interface as the
        /// versioned ones above.
        /// </summary>
        void Export_ToParameters_General([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_General([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// The total vertex count is a signed int.
        /// </summary>
        int GetState_TotalVertexCount();
        void CheckNonCopper();
        /// <summary>
        /// The area is given as four ints in the order x1, y1, x2, y2, unlike the low X, low Y,
        /// high X, high Y naming of the rectangle queries. The signature does not require x1 to be
        /// below x2.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        DynCoordTriangleArray_intf.IDynCoordTriangleArray GetTrianglesInArea([System.Runtime.InteropServices.InAttribute()] int argx1, [System.Runtime.InteropServices.InAttribute()] int argy1, [System.Runtime.InteropServices.InAttribute()] int argx2, [System.Runtime.InteropServices.InAttribute()] int argy2);
        void Invalidate();
        void UpdateArea();
        /// <summary>
        /// The shape is an input pointer and the hole flag a single byte. The same flag appears on
        /// SynchronizeGPCPolyFromShape and UpdateContourFromShape, while UpdateShapeFromContour
        /// takes nothing.
        /// </summary>
        void SetState_RegionShape([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argConserveExistingHoles);
        void SynchronizeGPCPolyFromShape([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argConserveExistingHoles);
        void UpdateContourFromShape([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argConserveExistingHoles);
        void UpdateShapeFromContour();
        /// <summary>
        /// Takes a primitive, then a shape, both as input interface pointers, and returns nothing.
        /// </summary>
        void UpdateShape([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape);
        /// <summary>
        /// The suffix keeps this member distinct from IsSplitPlaneRegion declared earlier, which
        /// has the same empty parameter list and bool result. Both slots exist, and a caller must
        /// call the one it means.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSplitplaneRegion_IPolyRegionImplementation();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsShapeBased();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSplitPlanePourable();
        /// <summary>
        /// The count is an int, and the intersections come back as an IUnknown pointer typed as
        /// object.
        /// </summary>
        int GetSelfIntersectionsCount();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetSelfIntersections();
        long GetTrisArea();
        /// <summary>
        /// GetState_SnapPoint here and GetState_SnapPoint_IComponentBodyImplementation further down
        /// take the same single int. C# cannot overload on return type alone, so the later getter,
        /// which returns a 3D point, needs a different name.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_SnapPoint(int argIndex);
        void SetState_SnapPoint(int argIndex, RT_PCB.TCoordPointWrapper argPoint);
        /// <summary>
        /// Takes only an int index and returns nothing.
        /// </summary>
        void DeleteSnapPoint(int argIndex);
        /// <summary>
        /// Both transformed getters take nothing and return interface pointers: one a shape, the
        /// other a point list.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PolygonalShapeObj_intf.IPolygonalShapeImplementation ShapeAfterTransformation();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PolyRegionObj_intf.ICoordPointListImplementation SnapPointsAfterTransformation();
        /// <summary>
        /// Each cache member takes a directory path as a BSTR that the marshaler frees after the
        /// call. WriteTriStripToCacheInBackground has the same signature as WriteTriStripToCache
        /// and returns nothing a caller could wait on.
        /// </summary>
        void WriteTriStripToCache([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argDirectoryPath);
        void ReadTriStripFromCache([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argDirectoryPath);
        void WriteTriStripToCacheInBackground([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argDirectoryPath);
        /// <summary>
        /// Returns a shape interface pointer. DeleteTrueArcHole below takes an int index and
        /// ClearTrueArcHoles takes nothing.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PolygonalShapeObj_intf.IPolygonalShapeImplementation AddTrueArcHole();
        void DeleteTrueArcHole(int argIndex);
        void ClearTrueArcHoles();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TrueArcsHoleIsPresent();
        /// <summary>
        /// The fixed-geometry shape, hole count and indexed holes follow the same count-plus-index
        /// pattern as the true-arc holes.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PolygonalShapeObj_intf.IPolygonalShapeImplementation GetFixedGeometryShape();
        int GetFixedGeometryHoleCount();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PolygonalShapeObj_intf.IPolygonalShapeImplementation GetFixedGeometryHoles(int argIndex);
        /// <summary>
        /// MinZ and MaxZ are 4-byte floats, while the standoff and overall heights below are ints.
        /// </summary>
        float GetProperty_MinZ();
        void SetProperty_MinZ([System.Runtime.InteropServices.InAttribute()] float argValue);
        float GetProperty_MaxZ();
        void SetProperty_MaxZ([System.Runtime.InteropServices.InAttribute()] float argValue);
        /// <summary>
        /// Axes are indexed by int here and also through GetAxis further down, which takes the same
        /// int in a separate slot.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AxisObj_intf.IAxisImplementation GetProperty_Axis(int argIndex);
        /// <summary>
        /// The displacement matrix is exchanged by value. Displace further down takes one by ref,
        /// and ResetDisplacement takes nothing.
        /// </summary>
        D3DX9.TD3DXMatrix GetProperty_Displacement();
        void SetProperty_Displacement([System.Runtime.InteropServices.InAttribute()] D3DX9.TD3DXMatrix argValue);
        /// <summary>
        /// Returns the model interface. SetProperty_Model is declared much later, after
        /// GetProperty_LastCoordCollectionFilledSnapPointStartIndex, so this getter and setter are
        /// far apart in the vtable.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Model_intf.IModelImplementation GetProperty_Model();
        int GetProperty_StandoffHeight();
        void SetProperty_StandoffHeight([System.Runtime.InteropServices.InAttribute()] int argValue);
        /// <summary>
        /// Each height has a plain int pair here and a Direct int pair further down, in separate
        /// slots.
        /// </summary>
        int GetProperty_OverallHeight();
        void SetProperty_OverallHeight([System.Runtime.InteropServices.InAttribute()] int argValue);
        /// <summary>
        /// Body projection is read and written as a board-side value.
        /// </summary>
        RT_PCB.TBoardSide GetProperty_BodyProjection();
        void SetProperty_BodyProjection([System.Runtime.InteropServices.InAttribute()] RT_PCB.TBoardSide argValue);
        /// <summary>
        /// The body colour is a 32-bit unsigned value and the opacity a 4-byte float.
        /// </summary>
        uint GetProperty_BodyColor3D();
        void SetProperty_BodyColor3D([System.Runtime.InteropServices.InAttribute()] uint argValue);
        float GetProperty_BodyOpacity3D();
        void SetProperty_BodyOpacity3D([System.Runtime.InteropServices.InAttribute()] float argValue);
        /// <summary>
        /// ModelHasChanged is a one-byte flag pair.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ModelHasChanged();
        void SetProperty_ModelHasChanged([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The texture name crosses as a BSTR, centre and size as point wrappers, and rotation as a
        /// double.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Texture();
        void SetProperty_Texture([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        RT_PCB.TCoordPointWrapper GetProperty_TextureCenter();
        void SetProperty_TextureCenter([System.Runtime.InteropServices.InAttribute()] RT_PCB.TCoordPointWrapper argValue);
        RT_PCB.TCoordPointWrapper GetProperty_TextureSize();
        void SetProperty_TextureSize([System.Runtime.InteropServices.InAttribute()] RT_PCB.TCoordPointWrapper argValue);
        double GetProperty_TextureRotation();
        void SetProperty_TextureRotation([System.Runtime.InteropServices.InAttribute()] double argValue);
        /// <summary>
        /// The per-part getters and setters are keyed by a BSTR name, and the setters take the name
        /// first and the value second.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_PartDRCEnabled([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName);
        void SetProperty_PartDRCEnabled([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        float GetProperty_PartOpacity([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName);
        void SetProperty_PartOpacity([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName, [System.Runtime.InteropServices.InAttribute()] float argValue);
        /// <summary>
        /// OverrideColor, Highlighted and IsModifyingByUser are one-byte flag pairs.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_OverrideColor();
        void SetProperty_OverrideColor([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Highlighted();
        void SetProperty_Highlighted([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsModifyingByUser();
        void SetProperty_IsModifyingByUser([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Returns a signed int and has no setter.
        /// </summary>
        int GetProperty_LastCoordCollectionFilledSnapPointStartIndex();
        void SetProperty_Model([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Model_intf.IModelImplementation argValue);
        /// <summary>
        /// LoadModel is a one-byte flag pair.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_LoadModel();
        void SetProperty_LoadModel([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Part opacity and part DRC-disabled entries can also be read and written by int index,
        /// each with an int count. Names are BSTRs, opacity values floats, and DRC values one-byte
        /// flags.
        /// </summary>
        int GetProperty_PartOpacityCount();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_PartOpacityName([System.Runtime.InteropServices.InAttribute()] int argIndex);
        void SetProperty_PartOpacityName([System.Runtime.InteropServices.InAttribute()] int argIndex, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        float GetProperty_PartOpacityValue([System.Runtime.InteropServices.InAttribute()] int argIndex);
        void SetProperty_PartOpacityValue([System.Runtime.InteropServices.InAttribute()] int argIndex, [System.Runtime.InteropServices.InAttribute()] float argValue);
        int GetProperty_PartDRCDisabledCount();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_PartDRCDisabledName([System.Runtime.InteropServices.InAttribute()] int argIndex);
        void SetProperty_PartDRCDisabledName([System.Runtime.InteropServices.InAttribute()] int argIndex, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_PartDRCDisabledValue([System.Runtime.InteropServices.InAttribute()] int argIndex);
        void SetProperty_PartDRCDisabledValue([System.Runtime.InteropServices.InAttribute()] int argIndex, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        int GetProperty_StandoffHeightDirect();
        void SetProperty_StandoffHeightDirect([System.Runtime.InteropServices.InAttribute()] int argValue);
        int GetProperty_OverallHeightDirect();
        void SetProperty_OverallHeightDirect([System.Runtime.InteropServices.InAttribute()] int argValue);
        DX_BoundingBox.TDXBBox GetProperty_SnapBounds();
        /// <summary>
        /// Snap bounds are a bounding-box value in both directions, and SnapBoundsDirty is a
        /// separate one-byte flag pair.
        /// </summary>
        void SetProperty_SnapBounds([System.Runtime.InteropServices.InAttribute()] DX_BoundingBox.TDXBBox argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_SnapBoundsDirty();
        void SetProperty_SnapBoundsDirty([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Returns an int count of snap points with no setter of the same name; SetState_SnapCount
        /// further down takes a count.
        /// </summary>
        int GetProperty_NumSnapPoints();
        /// <summary>
        /// The owner primitive pair passes interface pointers. GetInstance_OwnerBoard above is a
        /// separate pair of the same type.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_OwnerPrimitive();
        void SetProperty_OwnerPrimitive([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
        /// <summary>
        /// The view configuration is an input interface pointer and the check-mode flag one byte;
        /// the answer is also one byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsVisibleIn3D([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 argViewConfiguration, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argCheckMode);
        /// <summary>
        /// The next four members take and return nothing.
        /// </summary>
        void SetState_FromModel();
        void RecomputeBounds();
        void ValidateMesh();
        void FreeAndNilModel();
        /// <summary>
        /// The model export and import pair uses the same parameter-list interface as the other
        /// exports.
        /// </summary>
        void Export_ToParameters_Model([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Model([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// The three model strings are BSTRs allocated by the callee and freed by the marshaler.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ModelDescriptorString();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ModelTypeString();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ModelPropertiesString();
        /// <summary>
        /// Sets the identifier from a BSTR; its getter, GetState_Identifier, sits far above in the
        /// vtable.
        /// </summary>
        void SetState_Identifier([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// Takes nothing and returns one byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Import_FromGenericModel();
        /// <summary>
        /// The filename crosses as a BSTR and the watch switch as one byte. The model comes back as
        /// an interface pointer, and a null reference crosses as a null pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Model_intf.IModelImplementation ModelFactory_FromFilename([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argFilename, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argWatchDirectory);
        /// <summary>
        /// Takes three string identifiers in the order vault, item, item revision, each a BSTR.
        /// They share a type, so transposing them compiles silently.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Model_intf.IModelImplementation ModelFactory_FromVault([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argVaultGUID, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argItemGUID, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argItemRevisionGUID);
        /// <summary>
        /// The cylinder takes radius, height and colour; the sphere, radius and colour; the
        /// extruded model, MinZ, MaxZ and colour. All sizes are ints and all colours uint.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Model_intf.IModelImplementation ModelFactory_CreateCylinder([System.Runtime.InteropServices.InAttribute()] int argRadius, [System.Runtime.InteropServices.InAttribute()] int argHeight, [System.Runtime.InteropServices.InAttribute()] uint argColor);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Model_intf.IModelImplementation ModelFactory_CreateSphere([System.Runtime.InteropServices.InAttribute()] int argRadius, [System.Runtime.InteropServices.InAttribute()] uint argColor);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Model_intf.IModelImplementation ModelFactory_CreateExtruded([System.Runtime.InteropServices.InAttribute()] int argMinZ, [System.Runtime.InteropServices.InAttribute()] int argMaxZ, [System.Runtime.InteropServices.InAttribute()] uint argColor);
        /// <summary>
        /// Takes radius and height as ints plus a model type, and returns one byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ModelFactory_UpdateModel([System.Runtime.InteropServices.InAttribute()] int argRadius, [System.Runtime.InteropServices.InAttribute()] int argHeight, [System.Runtime.InteropServices.InAttribute()] RT_PCB.T3DModelType argModelType);
        /// <summary>
        /// Takes only a model type and returns the model interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Model_intf.IModelImplementation ModelFactory_Create([System.Runtime.InteropServices.InAttribute()] RT_PCB.T3DModelType argModelType);
        /// <summary>
        /// The model is passed by reference, so the implementation can replace the caller's
        /// reference, and a caller must reread its variable after the call.
        /// </summary>
        void ModelFactory_Replace([System.Runtime.InteropServices.InAttribute()] RT_PCB.T3DModelType argModelType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Model_intf.IModelImplementation argValue);
        /// <summary>
        /// The model is again passed by reference, so this method can overwrite the caller's
        /// variable, for example with null. A caller should not keep using a copy of the reference
        /// taken before the call.
        /// </summary>
        void ModelFactory_Destroy([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Model_intf.IModelImplementation argValue);
        /// <summary>
        /// Takes seven arguments in order: a GUID, a uint checksum, a model type, three doubles
        /// argRotX, argRotY and argRotZ, and an int argDz. The three doubles share a type, so their
        /// order is not checked by the compiler.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Model_intf.IModelImplementation ModelFactory_CreateModelByModelType([System.Runtime.InteropServices.InAttribute()] System.Guid argID, uint argCheckSum, RT_PCB.T3DModelType argModelType, double argRotX, double argRotY, double argRotZ, int argDz);
        /// <summary>
        /// This getter and setter sit apart from GetProperty_Model and SetProperty_Model. SetModel
        /// adds a one-byte argUpdateGeometry switch, while SetModelDirect takes only the model.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Model_intf.IModelImplementation GetModel();
        void SetModel([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Model_intf.IModelImplementation argValue, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argUpdateGeometry);
        void SetModelDirect([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Model_intf.IModelImplementation argValue);
        /// <summary>
        /// Takes a single int for Z.
        /// </summary>
        void MoveByZ(int argz);
        /// <summary>
        /// The snap point X and Y have int getters and setters, and SetState_SnapCount below takes
        /// an int count.
        /// </summary>
        int GetState_SnapPointX();
        int GetState_SnapPointY();
        void SetState_SnapPointX(int argx);
        void SetState_SnapPointY(int argy);
        /// <summary>
        /// Returns an int index and takes nothing.
        /// </summary>
        int GetLastChosenSnapPointAsHotSpot();
        /// <summary>
        /// Returns a 3D point for an int index.
        /// </summary>
        RT_PCB.TCoordPoint3D GetSnapPointWorldCoord(int argIndex);
        int GetState_SnapCount();
        void SetState_SnapCount(int argCount);
        RT_PCB.TCoordPoint3D GetState_SnapPoint_IComponentBodyImplementation(int argIndex);
        void SetState_SnapPoint_IComponentBodyImplementation(int argIndex, RT_PCB.TCoordPoint3D argPoint);
        /// <summary>
        /// AddAxis returns an axis interface, AxisCount an int, and ClearAxes takes nothing.
        /// GetAxis takes an int, and RemoveAxis takes the axis itself, through a parameter named
        /// argxis.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AxisObj_intf.IAxisImplementation AddAxis();
        int AxisCount();
        void ClearAxes();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AxisObj_intf.IAxisImplementation GetAxis(int argI);
        void RemoveAxis([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AxisObj_intf.IAxisImplementation argxis);
        /// <summary>
        /// There are two overloads: this one takes an untyped state object and yields float values,
        /// the next takes a layer stack and yields ints. Because the outputs are out parameters, a
        /// C# implementation must assign both before returning, and the caller need not initialize
        /// them.
        /// </summary>
        void GetTopBottom([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argDxState, out float argztop, out float argzbottom);
        void GetTopBottom([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] LayerObj_intf.ILayerStackImplementation argLayerStack, out int argztop, out int argzbottom);
        /// <summary>
        /// Each transform getter fills an out matrix. The overloads differ by matrix type, D3DX9 or
        /// F3Dutils, and by context argument: a state object, a layer stack or a geometry-maker
        /// layer map. Every overload has its own vtable slot in declaration order.
        /// </summary>
        void GetTransform_ModelToComponent(out D3DX9.TD3DXMatrix argMat);
        void GetTransform_ModelToComponent(out F3Dutils.TMatD4 argMat);
        void GetTransform_BaseModelToComponent(out D3DX9.TD3DXMatrix argMat);
        void GetTransform_ComponentToWorld(out D3DX9.TD3DXMatrix argMat, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argDxState);
        void GetTransform_ComponentToWorld(out D3DX9.TD3DXMatrix argMat, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] LayerObj_intf.ILayerStackImplementation argLayerStack);
        void GetTransform_ComponentToWorld(out D3DX9.TD3DXMatrix argMat, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_GeometryMakerLayerMap argLayerMap);
        void GetTransform_ComponentToWorld(out F3Dutils.TMatD4 argMat, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] LayerObj_intf.ILayerStackImplementation argLayerStack);
        /// <summary>
        /// The three outputs come first, a one-byte flag, then argz and argMRot as doubles, and the
        /// layer stack input comes last.
        /// </summary>
        void GetTransform_ComponentToWorldParams([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] out bool argIsOnTop, out double argz, out double argMRot, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] LayerObj_intf.ILayerStackImplementation argLayerStack);
        void GetTransform_ModelToWorld(out D3DX9.TD3DXMatrix argMat, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argDxState);
        void GetTransform_ModelToWorld(out D3DX9.TD3DXMatrix argMat, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] LayerObj_intf.ILayerStackImplementation argLayerStack);
        void GetTransform_ModelToWorld(out D3DX9.TD3DXMatrix argMat, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_GeometryMakerLayerMap argLayerMap);
        void GetTransform_ModelToWorld(out F3Dutils.TMatD4 argMat, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] LayerObj_intf.ILayerStackImplementation argLayerStack);
        void GetTransform_WorldDisplacement(out D3DX9.TD3DXMatrix argMat, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argDxState);
        /// <summary>
        /// The vertex and mesh snap point counts are ints. Each companion GetAll method takes the
        /// array by reference, an int start index and a state object, so the implementation can
        /// replace the caller's array reference.
        /// </summary>
        int GetNumVertices();
        void GetAllVertices([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref DynCoordPoint3DArray_intf.IDynCoordPoint3DArray argPoints, [System.Runtime.InteropServices.InAttribute()] int argStartIndex, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argDxState);
        int GetNumMeshSnapPoints();
        void GetAllMeshSnapPoints([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref DynCoordPoint3DArray_intf.IDynCoordPoint3DArray argPoints, [System.Runtime.InteropServices.InAttribute()] int argStartIndex, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argDxState);
        /// <summary>
        /// Both shape getters return raw pointers, with no marshaling or reference counting.
        /// </summary>
        System.IntPtr GetMechanicalShape();
        System.IntPtr GetMechanicalShapeMesh();
        /// <summary>
        /// Returns a 4-byte float.
        /// </summary>
        float GetOpacity();
        void ResetPartOpacities();
        void ResetPartDRCEnabled();
        /// <summary>
        /// These part opacity methods are keyed by a mesh part name BSTR and are separate from the
        /// GetProperty_PartOpacity pair above. The setter takes the name, then a float.
        /// </summary>
        float GetPartOpacity([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argMeshPartName);
        void SetPartOpacity([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argMeshPartName, float argOpacity);
        /// <summary>
        /// The hidden-by-variant status is a one-byte getter. UpdateHiddenStatus takes an untyped
        /// state object and returns nothing.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsHiddenByVariant();
        void UpdateHiddenStatus([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argDxState);
        void CreateIdentifierFromModel();
        /// <summary>
        /// Returns a BSTR name. The fill positioning pair below each take a fill interface pointer
        /// and return nothing.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ModelTextureName();
        void PositionFillFromTexture([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Fillobj_intf.IFillImplementation argFill);
        void PositionTextureFromFill([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Fillobj_intf.IFillImplementation argFill);
        void ClearPartOpacities();
        /// <summary>
        /// The matrix is passed by reference, so the native side receives a pointer to the caller's
        /// matrix and the implementation can write to it.
        /// </summary>
        void Displace(ref D3DX9.TD3DXMatrix argDisplacement);
        void ResetDisplacement();
        /// <summary>
        /// Fade takes a float, and ResetFade takes nothing.
        /// </summary>
        void Fade(float argValue);
        void ResetFade();
        /// <summary>
        /// Returns a BSTR allocated by the callee and freed by the marshaler.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string UniqueName();
        /// <summary>
        /// The renderer arrives as an IUnknown pointer typed as object.
        /// </summary>
        void ValidateTexture([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argRenderer);
        /// <summary>
        /// The filename is a BSTR input, and the result is one byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SaveModelToFile([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argFilename);
        void ConvertToGeneric();
        void ResetForPlacement();
        /// <summary>
        /// The layer and the int Z offset are out parameters, so a C# implementation must assign
        /// both on every path, even when the returned flag is false.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetModelLayerAndZPosAtPoint(int argx, int argy, out RT_PCB.TV7_LayerWrapper argLayer, out int argZOffset);
        /// <summary>
        /// MinBounds and MaxBounds each take the same untyped state object and return a vector
        /// value.
        /// </summary>
        DXTypes.D3DVECTOR MinBounds([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argDxState);
        DXTypes.D3DVECTOR MaxBounds([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argDxState);
    }
}
