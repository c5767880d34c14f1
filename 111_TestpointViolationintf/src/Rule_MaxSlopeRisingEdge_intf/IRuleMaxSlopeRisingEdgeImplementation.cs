/*
 * Defines the COM-visible contract for a rule object that also carries primitive, contained-object
 * and base-implementation roles, ending with the rule's own double value read by GetState_MaxSlope
 * and written by SetState_MaxSlope. Every member is a signature only, and its attributes fix how
 * each argument crosses the managed/native boundary: one-byte booleans, BSTR strings, interface
 * pointers, and raw IntPtr values passed through unchanged. Because the interface derives from
 * IUnknown, native callers reach members by vtable slot in declaration order, so the order of
 * these lines is part of the contract. Several members pair up by name and argument, such as
 * PushState/PopState and BeginModify/EndModify, but no signature here enforces the order in which
 * they are called.
 */
namespace Rule_MaxSlopeRisingEdge_intf
{
    /// <summary>
    /// ComVisible(true) exposes the interface to COM clients whatever the assembly-wide default is.
    /// InterfaceIsIUnknown gives a plain vtable with no IDispatch, so late-bound clients cannot
    /// call members by name. The Guid fixes the interface ID that QueryInterface matches. Changing
    /// it, or inserting, removing or reordering members, breaks native code built against the
    /// current layout. COM interop does not flatten the listed base interfaces into this vtable, so
    /// only the members declared here form its slots. Under default marshalling each method reaches
    /// native code as an HRESULT call, with the C# return value moved to a trailing out parameter.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(true)]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.Guid("bdd5211b-a541-5c63-b4a8-cfdfd95b4e52")]
    public interface IRuleMaxSlopeRisingEdgeImplementation : global::Rule_Abstract_intf.IRuleImplementation, global::Datalib0_intf.IPrimitiveImplementation, global::ContainedObject_intf.IContainedObjectImplementation, global::BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// This is the first member, so it occupies vtable slot 3, after QueryInterface, AddRef and
        /// Release at slots 0 to 2. The IntPtr result crosses unmarshalled: no reference counting,
        /// no copy and no lifetime tracking are applied. Whoever receives it must learn how long it
        /// stays valid from somewhere other than this contract.
        /// </summary>
        global::System.IntPtr GetOrCreateNativeWrapper();
        /// <summary>
        /// IntPtr is copied by value, so the implementation receives only the address. The
        /// marshaller does nothing with the memory it points to, and IntPtr.Zero is a legal value
        /// at the type level.
        /// </summary>
        void SetNativeWrapper(global::System.IntPtr argValue);
        /// <summary>
        /// Marshalling an object as UnmanagedType.Interface behaves like IUnknown, so a native
        /// caller gets an IUnknown pointer back. A managed caller gets either a runtime-callable
        /// wrapper or the original managed object, and null crosses as a null pointer.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        /// <summary>
        /// [In] makes the argument copy-in only, so the caller never sees the callee reassign the
        /// parameter. The object itself is shared by reference rather than copied, and it travels
        /// as an IUnknown pointer because it is typed object.
        /// </summary>
        void SetManagedWrapper([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The flag is marshalled as one byte: zero means false, nonzero means true. Without
        /// MarshalAs(I1), a bool on a COM interface defaults to a two-byte VARIANT_BOOL. Native
        /// implementers must therefore read exactly one byte here and at every other I1-marked flag
        /// and return in this interface.
        /// </summary>
        void DoDispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// The result is typed as the contained-object role, not as this rule interface. A caller
        /// that needs the rule members must cast in managed code or QueryInterface in native code
        /// to reach them.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The getter and setter exchange a raw pointer-sized value with no marshalling, so the
        /// value set is the value read back only if the implementation stores it unchanged. Nothing
        /// in the signature says who frees what it points to.
        /// </summary>
        global::System.IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([global::System.Runtime.InteropServices.In] global::System.IntPtr argValue);
        /// <summary>
        /// Returns the copy typed as the contained-object role. Replicate_IPrimitiveImplementation
        /// further down takes the same single TCopyMode argument but returns the primitive role. C#
        /// cannot overload on return type alone, which is why the second form carries a different
        /// name.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::ContainedObject_intf.IContainedObjectImplementation Replicate(global::RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// The target argP is an [In] interface pointer. Any copying must therefore go into the
        /// object argP refers to, because the callee cannot hand a different object back through
        /// this parameter. TCopyMode is the same enum that Replicate and PushState take, so one
        /// mode value selects behaviour across all three.
        /// </summary>
        void CopyTo([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::ContainedObject_intf.IContainedObjectImplementation argP, global::RT_PCB.TCopyMode argCopyMode);
        void PushSelfOnly();
        /// <summary>
        /// PushState takes a copy mode but PopState takes none, so the mode cannot be restated when
        /// popping. PushSelfOnly has no arguments at all. None of the three signatures carries a
        /// depth or handle, so keeping pushes and pops balanced is entirely up to callers.
        /// </summary>
        void PushState(global::RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The rectangle comes back through four ref ints rather than a return value. C# requires
        /// the caller to initialise each one before the call. If the callee leaves one untouched,
        /// the caller reads back its own starting value: preset all four to 0 and an unwritten
        /// coordinate still reads 0. Get_BoundingRectangle returns a single TCoordRectWrapper
        /// instead.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        global::RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// Two overloads share this name, and each takes its own vtable slot in declaration order,
        /// parameterless first. Swapping these two lines swaps which native slot gets which form.
        /// When exported to a type library, overloaded names are decorated, so native code sees the
        /// second under a suffixed name.
        /// </summary>
        void InitAfterCreation();
        /// <summary>
        /// This overload takes the same IPCBDM_Primitive type that Init takes further down. The two
        /// are separate slots with separate names, so a native caller must pick the slot, not the
        /// argument type.
        /// </summary>
        void InitAfterCreation([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The owner board is typed as a general primitive. SetState_Board and both
        /// spatial-warehouse registration methods take a board argument of this same type.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid crosses as a 16-byte GUID structure by value, with no MarshalAs needed. [In]
        /// on the by-value setter argument changes nothing, because by-value arguments are already
        /// copied in only.
        /// </summary>
        global::System.Guid GetGuid();
        void SetGuid([global::System.Runtime.InteropServices.In] global::System.Guid argGuid);
        /// <summary>
        /// The three masks differ in width: 16, 8 and 16 bits. Passing a 16-bit value to
        /// SetBitField2 needs an explicit narrowing cast, which in unchecked C# drops the high
        /// byte, so 0x1FF arrives as 0xFF. The matching getters further down return the same three
        /// widths.
        /// </summary>
        void SetBitField1(ushort argMask);
        void SetBitField2(byte argMask);
        void SetBitField3(ushort argMask);
        /// <summary>
        /// The memory index is a plain int, so the signature admits negative or arbitrarily large
        /// values. Any valid range is decided by the implementation, not enforced by the
        /// marshaller. The getter and setter take the index in the same first position.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        void SetProperty_InSelectionMemory(int argMemoryIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Both DanglingEnd getters are declared before either setter, unlike the interleaved
        /// getter/setter pairs around them. In an IUnknown vtable that placement fixes the slot
        /// numbers, so regrouping them into pairs would move every later member.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_DanglingEnd2([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// WasInBoard is read-only here, with no setter declared. InBoard further down has both a
        /// getter and SetInBoard.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer kind map travels as an interface pointer in both directions. The setter marks
        /// it [In], so the implementation receives a reference to the caller's map object rather
        /// than a copy.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argValue);
        /// <summary>
        /// The getter widths mirror the setters: 16, 8 and 16 bits. Only the first omits the
        /// GetState_ prefix, so a caller searching by name for all three must use both spellings.
        /// </summary>
        ushort GetBitField1();
        byte GetState_BitField2();
        ushort GetState_BitField3();
        /// <summary>
        /// IndexForSave is a signed 32-bit int, while vIndex and vTag are unsigned 16-bit. A value
        /// above 65535 cannot go through SetState_vIndex or SetState_vTag without narrowing; under
        /// unchecked conversion 70000 arrives as 4464, which is 70000 minus 65536.
        /// </summary>
        int GetState_IndexForSave();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        /// <summary>
        /// The local unique ID is an unsigned 32-bit value, with no setter declared. Values above
        /// 2147483647 become negative if cast to int, so callers should keep it as uint.
        /// </summary>
        uint GetState_LocalUniqueID();
        ushort GetState_vIndex();
        ushort GetState_vTag();
        void SetState_IndexForSave([global::System.Runtime.InteropServices.In] int argValue);
        void SetState_vIndex([global::System.Runtime.InteropServices.In] ushort argValue);
        void SetState_vTag([global::System.Runtime.InteropServices.In] ushort argValue);
        void SetState_InDRCCheck([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// These Direct accessors form one family, and GetState_PasteMaskExpansion and its
        /// relatives further down form a second without the suffix. Both families use the same
        /// TMaskExpansionMode and int types, so a call to the wrong family compiles without
        /// complaint.
        /// </summary>
        global::RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([global::System.Runtime.InteropServices.In] global::RT_PCB.TMaskExpansionMode argValue);
        int GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([global::System.Runtime.InteropServices.In] int argValue);
        global::RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([global::System.Runtime.InteropServices.In] global::RT_PCB.TMaskExpansionMode argValue);
        int GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([global::System.Runtime.InteropServices.In] int argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// This non-Direct group lists all six getters before the six setters. Its setters carry no
        /// [In], which for by-value int and enum arguments makes no difference to marshalling.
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
        /// Seven Enabled getters are declared: the plain one, _Direct, and five v-suffixed
        /// variants. All seven precede the seven matching setters, and each is a separate one-byte
        /// flag in its own slot.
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
        void SetProperty_Enabled([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_Direct([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vNet([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vPolygon([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vComponent([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vCoordinate([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vDimension([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The ID is returned as a BSTR. When a native caller calls a managed implementation, the
        /// marshaller allocates that BSTR and the caller must free it with SysFreeString. In the
        /// other direction the marshaller copies the BSTR into a managed string and frees it. A
        /// null string crosses as a null BSTR.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        void SetProperty_UniqueID([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The delay is a 64-bit IEEE double in both directions. No unit or range is expressed in
        /// the signature.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([global::System.Runtime.InteropServices.In] double argValue);
        /// <summary>
        /// Read-only from this interface, with no setter declared for this flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        global::RT_PCB.TObjectId GetInstance_ObjectID();
        /// <summary>
        /// This setter carries MarshalAs(I1) but no [In]. For a by-value bool that changes nothing,
        /// since by-value arguments are copied in only, so it behaves the same as the setters that
        /// do carry [In].
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        global::RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(global::RT_PCB.TV7_LayerWrapper argValue);
        /// <summary>
        /// GetIsModified has no setter here. The modify-related members further down (BeginModify,
        /// EndModify and the rest) are the only other members named for modification.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsModified();
        uint GetDRCErrorColor();
        global::RT_PCB.TDRCState GetDRCState();
        /// <summary>
        /// PasteMaskPercent and PasteMaskManualPercent are doubles beside UsePercent flags, while
        /// the expansion members elsewhere are ints. GetState_MaskExpansionFromPercentageOnLayer
        /// and GetState_MaskPercentageFromExpansionOnLayer convert between those two
        /// representations for a given layer.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([global::System.Runtime.InteropServices.In] double argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([global::System.Runtime.InteropServices.In] double argValue);
        /// <summary>
        /// IsModifying is an ordinary read/write flag here. Nothing in the signature ties it to
        /// BeginModify or EndModify, so setting it directly is not prevented.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The selection memory flags are a single byte, so at most eight independent bits fit in
        /// it.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(byte argValue);
        /// <summary>
        /// The back and forward connected primitives are exchanged as interface pointers typed as
        /// the primitive role. A null reference crosses as a null pointer in both the getter and
        /// the setter.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// ConnectiveNode, and FFPGAPin further down, are raw pointers with no marshalling. Their
        /// setters take no [In], which changes nothing for IntPtr.
        /// </summary>
        global::System.IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(global::System.IntPtr argValue);
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
        /// <summary>
        /// Each v-prefixed group getter returns the group role. GetLogicalNet, GetLogicalComponent
        /// and GetLogicalPolygon further down return the same type, so which pair a caller needs
        /// cannot be told from the signatures.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        global::System.IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(global::System.IntPtr argValue);
        /// <summary>
        /// SubPolyIndex here and UnionIndex further down are plain signed ints, and nothing in
        /// their signatures restricts their range.
        /// </summary>
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// The deletion and touch values are unsigned 32-bit. Their creation counterpart is
        /// declared much later, after the vNet pair, so the three do not occupy adjacent slots.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(uint argValue);
        uint GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(uint argValue);
        /// <summary>
        /// The violations container is exchanged as an interface pointer. ViolationCount further
        /// down returns an int separately, and nothing in the signatures ties the two together.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argValue);
        /// <summary>
        /// The shared union and its owner are separate interface-pointer properties. NewSharedUnion
        /// and NeedsToProcessSharedUnion further down take no arguments and work on this object
        /// alone.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IPCB_SharedUnion argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The three link getters come first, then GetProperty_3DData, then the three link setters.
        /// The 3D data getter's slot sits between them even though its name is unrelated, so it
        /// cannot be moved without shifting the setters' slots.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VPrev([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VTail([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// vNet is declared here, apart from the other v-prefixed groups earlier, and its slot is
        /// fixed by this position rather than by its name.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(int argValue);
        uint GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(uint argValue);
        /// <summary>
        /// The keepout restrictions are passed by value as TKeepoutRestrictionsSet.
        /// InKeepoutRestriction further down takes the same type as its only argument.
        /// </summary>
        global::RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([global::System.Runtime.InteropServices.In] global::RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// The expression index is a plain int and the result a one-byte flag. No range for the
        /// index is expressed, so any valid range is the implementation's to decide.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);
        /// <summary>
        /// Two booleans come back: the return value and the out argument, both one byte. A C#
        /// implementation must assign argExpressionResult on every path that returns normally, so
        /// the out value is defined even when the return is false. The signature alone does not say
        /// what each carries in that case.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool argExpressionResult);
        /// <summary>
        /// ExpressionResults_Clear takes no index and returns a one-byte flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        /// <summary>
        /// The custom pad shape export and import both take the parameter list as an [In] interface
        /// pointer. Any data must therefore flow through the list object itself, since neither
        /// method returns anything.
        /// </summary>
        void Export_ToParameters_CustomPadShape([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Init takes the same IPCBDM_Primitive type as the second InitAfterCreation overload.
        /// Initialize further down instead takes another rule as its source.
        /// </summary>
        void Init([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// BeginModify and CheckBeginModify take a push flag, while CancelModify and
        /// CheckCancelModify take a pop flag. EndCancelModify and CheckEndOrCancelModify take two
        /// flags in the order finish-then-pop. Passing them swapped compiles, because both are
        /// bool.
        /// </summary>
        void BeginModify([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
        /// <summary>
        /// The event data is a raw pointer passed through unmarshalled, as it is for
        /// CheckEndModify. Its layout and lifetime are fixed outside this contract, and IntPtr.Zero
        /// is accepted by the type.
        /// </summary>
        void EndModify([global::System.Runtime.InteropServices.In] global::System.IntPtr argEventData);
        void CancelModify([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void EndCancelModify([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void CheckBeginModify([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void CheckEndOrCancelModify([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void CheckEndModify([global::System.Runtime.InteropServices.In] global::System.IntPtr argEventData);
        /// <summary>
        /// This is the primitive-role twin of Replicate. Its name differs only because C# cannot
        /// have two methods whose parameters match and whose return types differ.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(global::RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// The location is available whole as a TCoordPointWrapper or per axis through Getstate_x,
        /// Getstate_y, Setstate_x and Setstate_y. Updating both axes through the per-axis setters
        /// takes two calls, and anything that reads between them may see only one axis changed.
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
        /// The hit test takes a point as two ints and returns a one-byte flag. The point is passed
        /// by value, so the callee cannot alter the caller's coordinates.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        int ViolationCount();
        /// <summary>
        /// These rectangle queries share the four-ref-int shape of GetState_BoundingRectangle, with
        /// the same rule that an unwritten coordinate keeps the caller's value. Only the _OnLayer
        /// variant below also returns a bool, after a leading layer argument.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// This variant alone returns a flag alongside its ref coordinates. It is therefore the
        /// only rectangle query here whose callee can report, through its return value, whether the
        /// four outputs apply to the layer given.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(global::RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute share a signature: an object marshalled as
        /// IUnknown, returning TChangeScope. The parameterless PreProcess and PostProcess are
        /// declared around Execute, and the rule-specific variant further down adds a bool after
        /// the same object argument.
        /// </summary>
        global::RT_PCB.TChangeScope Import_FromUser([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        global::RT_PCB.TChangeScope Import_FromUser_Execute([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PostProcess();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsHidden();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsFreePrimitive();
        void RepositionInSpatialTree();
        /// <summary>
        /// SetState_XSizeYSize takes no arguments yet returns a one-byte flag. It can work only
        /// from state the object already holds.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        void SetState_LayersUsed();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRedundent();
        /// <summary>
        /// The primary warehouse registration pair takes no arguments. The spatial pair below takes
        /// the board as an [In] primitive-role pointer, so the board is named explicitly only for
        /// spatial registration and its cancellation.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        void On_RegisterWithSpatialWarehouse([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The collection is passed by ref as an interface pointer and marshalled both ways. The
        /// callee may fill the object passed in or replace the caller's reference with another
        /// collection. Another variable holding the original object would not see a replacement.
        /// The InRect variants add an [In] TCoordRectWrapper.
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
        /// Each of these four returns a flag beside ref outputs. ClosestAnchor_Index yields an int
        /// anchor index, which is the kind of value AnchorIndexToCoord takes to produce an X/Y
        /// pair. Any ref output the callee does not write keeps the caller's starting value.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
        /// <summary>
        /// HighLight and the three Hide/Show pairs take no arguments, so each acts on this object
        /// alone.
        /// </summary>
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        /// <summary>
        /// Both take the parameter list as an [In] interface pointer and return a one-byte flag.
        /// The list object is shared rather than copied, so changes the callee makes to its
        /// contents remain visible to the caller.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_FromParameters([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrepareForParametricPlacement([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// FreeRotate, MoveByXY, FastMoveByXY and MoveToXY all take the same (int, int) shape. The
        /// compiler therefore cannot catch a call to the wrong one.
        /// </summary>
        void FreeRotate(int argx, int argy);
        void MoveByXY(int argx, int argy);
        void FastMoveByXY(int argx, int argy);
        void MoveToXY(int argx, int argy);
        /// <summary>
        /// The rotation angle is a double whose unit is not stated in the signature.
        /// SetState_SwapToOtherSide and SetState_Mirror take the axis as a plain int beside a
        /// TMirrorOperation, so any int is accepted as an axis.
        /// </summary>
        void SetState_RotateBy(double argRotationAngle);
        void SetState_SwapToOtherSide(int argAxis, global::RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_Mirror(int argAxis, global::RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        /// <summary>
        /// The drag test takes a point by value as two ints and returns a one-byte flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);
        /// <summary>
        /// These descriptors return BSTRs, freed by the marshaller after copying on the managed
        /// side. SetState_... members elsewhere do not take these strings back, so they are
        /// read-only here.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Identifier();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DescriptorString();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DetailString();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Handle();
        /// <summary>
        /// The layer argument is marked [In] and the result is a one-byte flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([global::System.Runtime.InteropServices.In] global::RT_PCB.TV7_LayerWrapper argLayer);
        void ResetIndex();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();
        /// <summary>
        /// Import and export come unversioned and for versions 4, 6 and 7, then
        /// RequiredParamterSpace, then the Version3 pair, whose slots follow it.
        /// Export_ToParameters_Version3 is the only export here returning a flag, and
        /// RequiredParamterSpace keeps its spelling exactly as declared.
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
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Export_ToParameters_Version3([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// ApplyPadTransformation returns a primitive-role object, while RevertPadTransformation
        /// takes no argument. Revert therefore cannot be told which returned object to undo and
        /// acts on the receiver alone. The flag argument keeps the spelling argAplyExtendData.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRoom();
        /// <summary>
        /// These two getters differ from GetInstance_ObjectID and the plain lock-related flags only
        /// by the UseOwner suffix. Their types match those counterparts, so the compiler will not
        /// catch a mix-up.
        /// </summary>
        global::RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion returns an int for a layer, and HasMaskExpansion returns a flag for the
        /// same layer argument. HasPasteMaskExpansion and HasSolderMaskExpansion further down take
        /// no layer at all.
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
        /// The container is an [In] interface pointer and the only other output is the returned
        /// flag. Any primitives found can reach the caller only by being added to that container
        /// object. The two trailing flags are both bool and must stay in declared order.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetTouchingTracksArcs([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argTouchingPrims, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);
        /// <summary>
        /// GetTouchedPadVia returns nothing, so its only output path is the [In] container it is
        /// given.
        /// </summary>
        void GetTouchedPadVia([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, global::RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_Board([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The calculated getters return plain ints except the topology and connect style enums,
        /// and PasteMaskEnabled returns a one-byte flag. None has a setter, so these values are
        /// read-only through this interface.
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
        /// These two convert in opposite directions between a double percentage and an int
        /// expansion on a given layer. Because the first returns an int, a percentage that maps to
        /// a fractional expansion such as 12.6 loses its fraction. A round trip through both need
        /// not return the starting percentage.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(global::RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(global::RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
        /// <summary>
        /// Selection has one getter and two setters with the same one-byte bool shape:
        /// SetProperty_Selected and SetSelectedBitField. The signatures do not distinguish which
        /// one a caller should use.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        void SetSelectedBitField([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrimUsed();
        void SetPrimUsed([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// DRCError is read through DRCError() but written through SetRealTimeDRCError. A search
        /// for a SetDRCError setter will not find it.
        /// </summary>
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
        /// Tenting has a combined IsTenting/SetIsTenting pair plus _Top and _Bottom pairs, all
        /// independent one-byte flags. Nothing in the signatures ties the combined flag to the
        /// sides. SwapTenting, SwapAssemblyTestPoint and SwapFabricationTestPoint further down take
        /// no arguments.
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
        /// <summary>
        /// IsGroup and IsSmartUnion are read-only here, while IsKeepout between them has a setter.
        /// </summary>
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
        /// <summary>
        /// Each membership flag from InBoard through InPolygonUnshelving is a getter followed at
        /// once by its setter. This is a different layout from the Enabled family, where all
        /// getters come first.
        /// </summary>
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
        /// The required file format version is passed by value as an enum, and the answer is a
        /// one-byte flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSaveable(global::RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        /// <summary>
        /// The highlight colour is an unsigned 32-bit value, like GetDRCErrorColor and the preview
        /// colour. The signature defines no component layout.
        /// </summary>
        uint GetHighLightColor();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetLogicalNet();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetLogicalComponent();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        /// <summary>
        /// The board origin is read per axis as two ints, with no matching setters in this
        /// interface.
        /// </summary>
        int GetBoardOriginX();
        int GetBoardOriginY();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        /// <summary>
        /// HandleNeeded returns a flag, and CreateHandle and DestroyHandle take no arguments.
        /// GetState_Handle returns a BSTR string, so the name alone does not show what type a
        /// handle is on each member.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// SetState_Preview takes eight positional arguments: a one-byte enable flag, a uint
        /// colour, a float opacity, two ints, and three floats. The two ints and the three floats
        /// sit side by side with matching types, so transposing any of them compiles silently.
        /// </summary>
        void SetState_Preview([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        /// <summary>
        /// The net list is an [In] container pointer and the method returns nothing, so gathered
        /// nets can reach the caller only through that container's contents.
        /// </summary>
        void GatherConnectedNets([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        /// <summary>
        /// IsEqualTo here and SameAs further down both take one primitive-role pointer and return a
        /// flag. Their signatures alone do not tell a caller which comparison each performs.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsEqualTo([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        global::RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap take the layer map before the board.
        /// TryReplaceLayerByLayer takes the board first and the map second, and it returns nothing.
        /// Mixing up the order fails to compile only because the map types differ.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKind([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argLayerMap, global::RT_PCB.TMechanicalLayerKind argKind, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argLayerMap, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.ILayersMap argLayerMap);
        /// <summary>
        /// The layer is passed by value, and the method returns nothing.
        /// </summary>
        void SwitchOnManualExpansionMode(global::RT_PCB.TV7_LayerWrapper argLayer);
        /// <summary>
        /// This returns IPCBDM_GeometricPrimitive, a different interface from the IPCBDM_Primitive
        /// returned by GetProperty_DMPrimitive. A caller must pick the member that matches the
        /// interface it needs.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        /// <summary>
        /// Takes the same TKeepoutRestrictionsSet type as the KeepoutRestrictions property and
        /// returns a one-byte flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InKeepoutRestriction(global::RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPad);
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
        /// The procedure object is an [In] interface pointer typed as IProcPrimitive, and the
        /// method returns nothing.
        /// </summary>
        void ExpandPrimitive([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// Both scope expressions are BSTR strings. ResetScope1Evaluator, ResetScope2Evaluator,
        /// UpdateScope1Evaluator and UpdateScope2Evaluator further down take no expression
        /// argument, so they can only use whatever was last set here.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Scope1Expression();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Scope2Expression();
        void SetProperty_Scope1Expression([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        void SetProperty_Scope2Expression([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The rule-system rule is exchanged as an interface pointer. The setter marks it [In], so
        /// the implementation receives a shared reference, not a copy.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();
        void SetProperty_RSRule([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
        /// <summary>
        /// TmpPriority has a ushort getter and setter, and Priority() further down also returns
        /// ushort, with no setter. A value above 65535 cannot be stored through
        /// SetProperty_TmpPriority without narrowing.
        /// </summary>
        ushort GetProperty_TmpPriority();
        void SetProperty_TmpPriority([global::System.Runtime.InteropServices.In] ushort argValue);
        /// <summary>
        /// The DRC-enabled flag is separate from GetProperty_RuleEnabled further down and from the
        /// Enabled family earlier. Each is its own one-byte slot.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DRCEnabled();
        void SetProperty_DRCEnabled([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_RestoringPushedState();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Comment();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DefinedByLogicalDocument();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsAdvanced();
        global::RT_PCB.TRuleLayerKind GetProperty_LayerKind();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Name();
        /// <summary>
        /// PassedCount is a signed int with a setter. The signature admits negative values, and
        /// nothing here stops them.
        /// </summary>
        int GetProperty_PassedCount();
        void SetProperty_Comment([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        void SetProperty_DefinedByLogicalDocument([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_IsAdvanced([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_LayerKind([global::System.Runtime.InteropServices.In] global::RT_PCB.TRuleLayerKind argValue);
        void SetProperty_Name([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        void SetProperty_PassedCount([global::System.Runtime.InteropServices.In] int argValue);
        /// <summary>
        /// The rule data travels as a BSTR string in both directions. A null string crosses as a
        /// null BSTR.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Data();
        void SetState_Data([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_RuleEnabled();
        void SetProperty_RuleEnabled([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetId();
        void SetProperty_CustomRuleSetId([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetName_ImportExport();
        void SetProperty_CustomRuleSetName_ImportExport([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// Initialize takes another object of the rule role as its source, unlike Init, which takes
        /// an IPCBDM_Primitive.
        /// </summary>
        void Initialize([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Rule_Abstract_intf.IRuleImplementation argSourceRule);
        /// <summary>
        /// Both scope-kind checks take the same TScopeKind by value and return a one-byte flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ScopeKindIsValid(global::RT_PCB.TScopeKind argScopeKind);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ScopeKindFrameIsValid(global::RT_PCB.TScopeKind argScopeKind);
        global::RT_PCB.TUnit GetDisplayUnit();
        ushort Priority();
        /// <summary>
        /// BeginChange takes the rule set by ref without [In], so it is marshalled both ways and
        /// the callee can write into the caller's variable. EndChange marks the same ref [In], so
        /// the marshaller copies in only and a change made there need not come back. The shared
        /// parameter name argSavedOnlineDRCSet pairs the two.
        /// </summary>
        void BeginChange(ref global::RT_PCB.TRuleSet argSavedOnlineDRCSet);
        void EndChange([global::System.Runtime.InteropServices.In] ref global::RT_PCB.TRuleSet argSavedOnlineDRCSet);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetWhatsThisHelpString();
        /// <summary>
        /// Scope1Includes and Scope2Includes each test one primitive-role pointer. SubscopeMatches
        /// and CheckBinaryScope test two, and CheckUnaryScope tests one; all return one-byte flags.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Scope1Includes([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Scope2Includes([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SubscopeMatches([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool CheckBinaryScope([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool CheckUnaryScope([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP);
        /// <summary>
        /// The collision expansion is a plain int with no setter here.
        /// </summary>
        int GetState_CollisionExpansion();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DataSummaryString();
        /// <summary>
        /// The descriptor strings that take two primitives use the same argP1, argP2 order as the
        /// scope checks. The violation descriptor instead takes a single violation-role pointer.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DescriptorStringEx([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ScopeDescriptorString();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_AttributesDescriptorString([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ViolationDescriptorString([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::GenericViolation_intf.IViolationImplementation argV);
        /// <summary>
        /// GetGridEntryValue takes an int index plus two RT_PCB.IPCB_Primitive pointers.
        /// GetGridEntry1Value through GetGridEntry4Value take Datalib0 IPrimitiveImplementation
        /// pointers instead, so the two forms are not interchangeable.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntryValue(int argi, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IPCB_Primitive argP1, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IPCB_Primitive argP2);
        /// <summary>
        /// This adds a one-byte force flag after the same IUnknown-marshalled object that
        /// Import_FromUser_Execute takes, and it returns the same TChangeScope.
        /// </summary>
        global::RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argForceDialog);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SameAs([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP);
        /// <summary>
        /// ActualCheck returns a container rather than a flag, as an interface pointer. A null
        /// result crosses as a null pointer.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::AbstractContainer_intf.IContainerImplementation ActualCheck([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        void ResetCache();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetSearchKeywords();
        global::RT_PCB.TNetScope GetProperty_NetScope();
        void SetProperty_NetScope(global::RT_PCB.TNetScope argValue);
        global::RT_PCB.TRuleKind GetProperty_RuleKind();
        void SetProperty_RuleKind(global::RT_PCB.TRuleKind argValue);
        /// <summary>
        /// The parameter list and both primitives are [In] pointers and the method returns nothing,
        /// so output can reach the caller only through the parameter list's contents.
        /// </summary>
        void FillHighlightParameters([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrimitiveIsAllowedByRule([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void ResetScope1Evaluator();
        void ResetScope2Evaluator();
        /// <summary>
        /// UpdateScope1Evaluator and UpdateScope2Evaluator take a signed int index. Nothing in the
        /// signature restricts it.
        /// </summary>
        void UpdateScope1Evaluator(int argPostIndex);
        void UpdateScope2Evaluator(int argPostIndex);
        /// <summary>
        /// GetGridEntry0Value and GetGridEntry5Value through GetGridEntry7Value take no arguments.
        /// GetGridEntry1Value through GetGridEntry4Value take two primitives, so only those four
        /// can depend on the pair being checked.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry0Value();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry1Value([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry2Value([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry3Value([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry4Value([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry5Value();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry6Value();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry7Value();
        /// <summary>
        /// The rule's own value is a 64-bit IEEE double. The setter marks it [In], which changes
        /// nothing for a by-value double. No range is expressed, so NaN, infinities and negative
        /// values all cross unchanged unless the implementation rejects them. These are the last
        /// two slots in the vtable.
        /// </summary>
        double GetState_MaxSlope();
        void SetState_MaxSlope([global::System.Runtime.InteropServices.In] double argValue);
    }
}
