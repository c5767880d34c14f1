#pragma warning disable CS1591

namespace TestpointViolation_intf
{
    /// <summary>
    /// ComVisible(true) exposes the interface to COM regardless of the assembly default, and the
    /// Guid is the IID that QueryInterface must match, so changing it stops already-built native
    /// callers from obtaining the interface. InterfaceIsIUnknown gives a plain vtable with no
    /// IDispatch, so late-bound callers cannot reach members by name. Slots follow IUnknown's three
    /// in declaration order, and the listed base interfaces contribute no slots here, so the body
    /// alone defines the layout. Adding, removing or reordering members shifts every later slot.
    /// Because PreserveSig is not set, each method natively returns an HRESULT, a failing HRESULT
    /// surfaces in managed code as an exception, and the managed return value travels as a trailing
    /// out-parameter.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(true)]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.Guid("8FFC1DE8-3A25-510E-A5DD-05A5F3189693")]
    public interface ITPSViolation_ViaHoleClrncImplementation : global::TestpointViolation_intf.ITestpointDualObjViolationImplementation,
                                                                global::TestpointViolation_intf.ITestpointViolation_BaseImplementation,
                                                                global::BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation,
                                                                global::BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation,
                                                                global::GenericViolation_intf.IViolationImplementation,
                                                                global::AbstractViolation_intf.IAbstractViolationImplementation,
                                                                global::Datalib0_intf.IPrimitiveImplementation,
                                                                global::ContainedObject_intf.IContainedObjectImplementation,
                                                                global::BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The result crosses as a plain pointer-sized integer, so the marshaller does no reference
        /// counting, conversion or lifetime tracking on it. A returned zero is just the number zero
        /// to the runtime. Whatever the value addresses stays alive only under the implementer's
        /// own rules, and a caller keeping the value has no hold on that memory.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        /// <summary>
        /// Counterpart of GetOrCreateNativeWrapper with the same raw nint convention: the value is
        /// copied into the call as-is, with no AddRef or validation by the runtime. On a 64-bit
        /// process the full 8 bytes cross, on 32-bit only 4, so the native side must declare a
        /// pointer-sized parameter and not a fixed 32-bit integer.
        /// </summary>
        void SetNativeWrapper(nint argValue);
        /// <summary>
        /// Marshalling object as UnmanagedType.Interface behaves like IUnknown for the Object type.
        /// A managed result reaches native callers through a COM callable wrapper, and a native
        /// result reaches managed callers through a runtime callable wrapper. A null reference
        /// becomes a null interface pointer and back.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        /// <summary>
        /// The wrapper arrives as a borrowed IUnknown pointer. Under COM rules, an implementer that
        /// keeps it beyond the call must AddRef it, because the caller's reference is the only one
        /// guaranteed for the call's duration. Passing null sends a null pointer, and the signature
        /// itself gives the callee no way to reject it other than a failing HRESULT.
        /// </summary>
        void SetManagedWrapper([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// I1 sends the flag as one byte, while bool in COM interop otherwise defaults to a
        /// two-byte VARIANT_BOOL. A native implementation must therefore read a single byte here,
        /// and declaring a wider boolean would misread the argument. Any nonzero byte coming back
        /// from native code is read as true.
        /// </summary>
        void DoDispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// vQuadTreeNode travels as a raw pointer-sized integer in both directions, and the setter
        /// mirrors this getter. The runtime neither owns nor validates what the value points at, so
        /// any lifetime rules belong to the implementer alone.
        /// </summary>
        nint GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([global::System.Runtime.InteropServices.In] nint argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::ContainedObject_intf.IContainedObjectImplementation Replicate(global::RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// The destination comes first and the copy mode second; reversing them will not compile
        /// because the types differ. [In] on the interface pointer only means the pointer is not
        /// copied back. The callee still holds a live reference to argP and may change that object
        /// through its methods.
        /// </summary>
        void CopyTo([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::ContainedObject_intf.IContainedObjectImplementation argP, global::RT_PCB.TCopyMode argCopyMode);
        void PushSelfOnly();
        /// <summary>
        /// PushState and PopState take no handle for what they save, and PushSelfOnly and
        /// ClearLastState take no arguments at all. Any saved state is therefore kept inside the
        /// implementing object and is reachable afterwards only through GetProperty_LastState in
        /// this interface.
        /// </summary>
        void PushState(global::RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four ints travel as pointers to the caller's variables, so the callee reads whatever
        /// the caller put there and may overwrite any of them. C# requires the variables to be
        /// assigned before the call. A corner the callee leaves alone keeps the caller's starting
        /// value, for example 0 if the caller initialised all four to 0.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// Returns the same bounding rectangle shape as one wrapper value rather than four ref
        /// ints. Callers that do not want to pre-initialise four variables can use this form.
        /// </summary>
        global::RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// Two overloads of InitAfterCreation occupy two adjacent slots, the parameterless one
        /// first. Native callers choose between them purely by slot position, so swapping these two
        /// declarations would silently route each call to the other method.
        /// </summary>
        void InitAfterCreation();
        /// <summary>
        /// Takes the data-model primitive type that GetProperty_DMPrimitive returns and Init also
        /// accepts. The primitive arrives as a borrowed interface pointer that the callee must
        /// AddRef if it keeps it.
        /// </summary>
        void InitAfterCreation([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid crosses as a 16-byte value both ways. The setter's [In] adds nothing for a
        /// value passed by value, so both directions copy the whole structure.
        /// </summary>
        global::System.Guid GetGuid();
        void SetGuid([global::System.Runtime.InteropServices.In] global::System.Guid argGuid);
        /// <summary>
        /// The three bit-field setters take ushort, byte and ushort, matching the widths
        /// GetBitField1, GetState_BitField2 and GetState_BitField3 return. A wider C# value must be
        /// cast first and loses its high bits: (ushort)0x10001 becomes 1, and (byte)300 becomes 44.
        /// </summary>
        void SetBitField1(ushort argMask);
        void SetBitField2(byte argMask);
        void SetBitField3(ushort argMask);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        void SetProperty_InSelectionMemory(int argMemoryIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_DanglingEnd2([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argValue);
        ushort GetBitField1();
        byte GetState_BitField2();
        ushort GetState_BitField3();
        /// <summary>
        /// IndexForSave is a signed 32-bit int, so it can hold negative values, from -2147483648 to
        /// 2147483647. The setter takes the same width.
        /// </summary>
        int GetState_IndexForSave();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        /// <summary>
        /// LocalUniqueID is exposed as an unsigned 32-bit value with a getter only, ranging from 0
        /// to 4294967295. Nothing in this interface writes it directly.
        /// </summary>
        uint GetState_LocalUniqueID();
        /// <summary>
        /// vIndex and vTag are 16-bit unsigned, 0 to 65535, with setters declared further down. A
        /// C# int must be cast to ushort before calling SetState_vIndex or SetState_vTag, and
        /// values above 65535 keep only their low 16 bits.
        /// </summary>
        ushort GetState_vIndex();
        ushort GetState_vTag();
        void SetState_IndexForSave([global::System.Runtime.InteropServices.In] int argValue);
        void SetState_vIndex([global::System.Runtime.InteropServices.In] ushort argValue);
        void SetState_vTag([global::System.Runtime.InteropServices.In] ushort argValue);
        void SetState_InDRCCheck([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Direct paste and solder mask members come in mode and manual-expansion pairs only.
        /// The non-Direct set also has a plain expansion getter and setter for each mask. Both sets
        /// pass the mode enum and the int by value, so they differ in which slots they occupy
        /// rather than in how data crosses.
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
        /// The non-Direct getters report expansion, manual expansion and mode separately for each
        /// mask. Their setters follow as a block of six, ordered paste before solder in both
        /// halves.
        /// </summary>
        int GetState_PasteMaskExpansion();
        int GetState_PasteMaskManualExpansion();
        global::RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
        int GetState_SolderMaskExpansion();
        int GetState_SolderMaskManualExpansion();
        global::RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
        /// <summary>
        /// The non-Direct setters take their arguments without [In], which makes no difference for
        /// int and enum values passed by value. The value is copied into the call either way.
        /// </summary>
        void SetState_PasteMaskExpansion(int argValue);
        void SetState_PasteMaskManualExpansion(int argValue);
        void SetState_PasteMaskExpansionMode(global::RT_PCB.TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(int argValue);
        void SetState_SolderMaskManualExpansion(int argValue);
        void SetState_SolderMaskExpansionMode(global::RT_PCB.TMaskExpansionMode argValue);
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
        /// <summary>
        /// Each Enabled setter takes one byte. A native caller must pass 0 for false and a nonzero
        /// byte for true, which the marshaller reads as true.
        /// </summary>
        void SetProperty_Enabled([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_Direct([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vNet([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vPolygon([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vComponent([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vCoordinate([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vDimension([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        /// <summary>
        /// For this [In] BSTR the marshaller allocates a temporary BSTR for the call and frees it
        /// afterwards. A native implementer that keeps the text must copy it before returning
        /// rather than storing the pointer.
        /// </summary>
        void SetProperty_UniqueID([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// PropagationDelay crosses as an 8-byte IEEE double in both directions, with no conversion
        /// and no unit fixed by the signature.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([global::System.Runtime.InteropServices.In] double argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        global::RT_PCB.TObjectId GetInstance_ObjectID();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer wrapper is passed by value with no MarshalAs, so its layout comes entirely
        /// from the wrapper type's own definition.
        /// </summary>
        global::RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(global::RT_PCB.TV7_LayerWrapper argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// The colour comes back as an unsigned 32-bit value with no packing stated here.
        /// GetHighLightColor and GetViolationColor return the same width.
        /// </summary>
        uint GetDRCErrorColor();
        global::RT_PCB.TDRCState GetDRCState();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The percentage is an 8-byte double, so fractional values cross exactly as stored. The
        /// setter takes the same type.
        /// </summary>
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([global::System.Runtime.InteropServices.In] double argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([global::System.Runtime.InteropServices.In] double argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// SelectionMemoryFlags is a single byte, so it holds eight bits, 0 to 255. An int value
        /// must be cast before the setter call and keeps only its low 8 bits: (byte)257 is 1.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(byte argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// ConnectiveNode is another raw nint, exchanged with no reference counting. The caller
        /// gains no ownership of what it points at.
        /// </summary>
        nint GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(nint argValue);
        /// <summary>
        /// PreviewColor is a uint and PreviewOpacity a 4-byte float, the same types
        /// SetState_Preview takes for its colour and opacity arguments.
        /// </summary>
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        /// <summary>
        /// FFPGAPin is a raw pointer-sized value like the other nint members.
        /// </summary>
        nint GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(nint argValue);
        /// <summary>
        /// SubPolyIndex is a single signed int. The violation-specific GetSubPolyIndex1 and
        /// GetSubPolyIndex2 pair further down is a separate set of slots.
        /// </summary>
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// Both timestamps are unsigned 32-bit. In C#'s default unchecked context, uint.MaxValue +
        /// 1 evaluates to 0, so callers doing arithmetic on these values must allow for
        /// wrap-around.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(uint argValue);
        uint GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(uint argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IPCB_SharedUnion argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VPrev([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VTail([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        /// <summary>
        /// UnionIndex is a signed int, and CreationTimestamp is an unsigned 32-bit value with the
        /// same wrap-around at 4294967295 as the other timestamps.
        /// </summary>
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(int argValue);
        uint GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(uint argValue);
        /// <summary>
        /// The keepout restriction set is passed by value in both directions. InKeepoutRestriction
        /// takes the same set type as its query argument.
        /// </summary>
        global::RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([global::System.Runtime.InteropServices.In] global::RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// Stores one boolean result under an int index. The signature states no range for the
        /// index, so an out-of-range value can only be reported through a failing HRESULT.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);
        /// <summary>
        /// Two booleans come back: the method's return value and the out argument, each a single
        /// byte. Through COM the out value is whatever byte the callee left, so a managed caller
        /// gets both even when the return is false.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool argExpressionResult);
        /// <summary>
        /// Clear takes no index and reports a single boolean for the whole operation.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        /// <summary>
        /// The custom pad shape export and import each take an IParameterList pointer. [In] applies
        /// only to the pointer, so the callee can still fill or read the list through its methods.
        /// </summary>
        void Export_ToParameters_CustomPadShape([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Init takes the same data-model primitive type as the second InitAfterCreation overload
        /// but sits in its own slot.
        /// </summary>
        void Init([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The push flag on BeginModify and CheckBeginModify matches the pop flag on CancelModify
        /// and CheckCancelModify in shape: one byte each. EndCancelModify and
        /// CheckEndOrCancelModify take two such flags, the finish flag first, so swapping the two
        /// booleans compiles silently.
        /// </summary>
        void BeginModify([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
        /// <summary>
        /// The event data is a raw nint, so the callee receives an address or value with no
        /// ownership transfer. Passing zero sends zero.
        /// </summary>
        void EndModify([global::System.Runtime.InteropServices.In] nint argEventData);
        void CancelModify([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void EndCancelModify([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void CheckBeginModify([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void CheckEndOrCancelModify([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        /// <summary>
        /// CheckEndModify mirrors EndModify's single nint argument.
        /// </summary>
        void CheckEndModify([global::System.Runtime.InteropServices.In] nint argEventData);
        /// <summary>
        /// Takes the same TCopyMode argument as Replicate but returns IPrimitiveImplementation. C#
        /// cannot overload on return type alone, so this form needs its own name and its own slot.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(global::RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// Returns the viewable object ID by value.
        /// </summary>
        global::RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        /// <summary>
        /// The location is available both as a point wrapper and as separate int coordinates.
        /// SetState_Location takes the wrapper, while Setstate_x and Setstate_y take one int each.
        /// </summary>
        global::RT_PCB.TCoordPointWrapper GetState_Location();
        int Getstate_x();
        int Getstate_y();
        void SetState_Location([global::System.Runtime.InteropServices.In] global::RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(int argx);
        void Setstate_y(int argy);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        /// <summary>
        /// ViolationCount returns a signed int, so by type alone a negative value can cross.
        /// </summary>
        int ViolationCount();
        /// <summary>
        /// The jumping, selection, children, painting and solder-mask rectangle variants share the
        /// four-ref-int convention of GetState_BoundingRectangle. Each corner is read from and may
        /// be written back to the caller's variables.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(global::RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        /// <summary>
        /// The graphical interface arrives as an IUnknown-style pointer. Import_FromUser_Execute
        /// has the identical signature and returns the same TChangeScope, while PreProcess and
        /// PostProcess take nothing and return nothing.
        /// </summary>
        global::RT_PCB.TChangeScope Import_FromUser([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        global::RT_PCB.TChangeScope Import_FromUser_Execute([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PostProcess();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsHidden();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsFreePrimitive();
        /// <summary>
        /// RepositionInSpatialTree takes no arguments, so any position it uses must come from the
        /// object's own state.
        /// </summary>
        void RepositionInSpatialTree();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        void SetState_LayersUsed();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRedundent();
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        /// <summary>
        /// The spatial registration and its cancellation both take the board as an
        /// IPrimitiveImplementation pointer. Primary warehouse registration and cancellation take
        /// no arguments.
        /// </summary>
        void On_RegisterWithSpatialWarehouse([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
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
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
        /// <summary>
        /// These six members take and return nothing. HighLight here is a different slot from
        /// DoHighlight and Highlight_IAbstractViolationImplementation.
        /// </summary>
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_FromParameters([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrepareForParametricPlacement([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Moves take int offsets or targets. Rotation angles are doubles with no unit stated in
        /// the signature.
        /// </summary>
        void FreeRotate(int argx, int argy);
        void MoveByXY(int argx, int argy);
        void FastMoveByXY(int argx, int argy);
        void MoveToXY(int argx, int argy);
        void SetState_RotateBy(double argRotationAngle);
        /// <summary>
        /// SwapToOtherSide and Mirror share the same argument shape, an int axis followed by a
        /// mirror operation enum. They are still separate slots.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, global::RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_Mirror(int argAxis, global::RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        /// <summary>
        /// The pivot coordinates come before the angle. All three arguments are numeric, so the
        /// order must be kept when calling from native code.
        /// </summary>
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);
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
        /// The parameter-list import and export exist in unversioned form and in Version4, Version6
        /// and Version7 forms, each import directly before its export. Version3 follows
        /// RequiredParamterSpace, and its export returns a one-byte boolean where the others return
        /// nothing.
        /// </summary>
        void Import_FromParameters([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version4([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version6([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version7([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// RequiredParamterSpace returns a signed int, and its slot sits between the Version7 and
        /// Version3 members.
        /// </summary>
        int RequiredParamterSpace();
        void Import_FromParameters_Version3([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Export_ToParameters_Version3([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRoom();
        /// <summary>
        /// The UseOwner getters return an object ID by value and a one-byte boolean respectively.
        /// </summary>
        global::RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion returns a signed int for a given mask layer, and HasMaskExpansion answers
        /// a yes-or-no question about the same layer.
        /// </summary>
        int MaskExpansion(global::RT_PCB.TV7_LayerWrapper argMaskLayer);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasMaskExpansion(global::RT_PCB.TV7_LayerWrapper argMaskLayer);
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        /// <summary>
        /// HasPasteMaskExpansion and HasSolderMaskExpansion take no layer argument, unlike
        /// HasMaskExpansion.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetTouchingTracksArcs([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argTouchingPrims, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);
        /// <summary>
        /// Another container passed in for the callee to use through its methods, this time with a
        /// layer passed by value.
        /// </summary>
        void GetTouchedPadVia([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, global::RT_PCB.TV7_LayerWrapper argLayer);
        /// <summary>
        /// SetState_Board takes the board as an IPrimitiveImplementation pointer. The callee must
        /// AddRef it to keep it.
        /// </summary>
        void SetState_Board([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The calculated getters return signed ints, except the topology and plane connect style,
        /// which are enums, and PasteMaskEnabled, which is a one-byte boolean.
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
        /// Converts a percentage given as a double into an int expansion for a layer, and the next
        /// method goes the other way. Because many doubles map to each int, a round trip from
        /// percentage to expansion and back need not return the starting value.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(global::RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(global::RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        void SetSelectedBitField([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        /// <summary>
        /// Each flag here has a one-byte getter, and most have a matching setter that takes argB as
        /// one byte. IsGroup, IsSmartUnion and IsElectricalPrim have getters only.
        /// </summary>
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
        /// Tenting has a combined flag plus top and bottom flags, each with its own getter and
        /// setter. Setting one does not, by signature, change the others.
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
        /// <summary>
        /// The fabrication and assembly test point flags each have separate top and bottom pairs.
        /// SwapAssemblyTestPoint and SwapFabricationTestPoint take no arguments.
        /// </summary>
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
        /// <summary>
        /// InBoard, InPolygon, InComponent, InNet, InCoordinate and InDimension are each a getter
        /// and setter pair of one-byte booleans, independent of the group pointers set through the
        /// OperState members.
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
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSaveable(global::RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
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
        /// The board origin comes back as two separate signed ints, X then Y.
        /// </summary>
        int GetBoardOriginX();
        int GetBoardOriginY();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// The eight arguments run as enable, colour, opacity, z, height, then the x, y and z
        /// scales. z and height are both ints and the three scales are all floats, so swapping
        /// either group compiles silently and sends values to the wrong slot.
        /// </summary>
        void SetState_Preview([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        /// <summary>
        /// The net list container is passed in as a pointer, and the callee can add to it through
        /// its methods.
        /// </summary>
        void GatherConnectedNets([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsEqualTo([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        global::RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// TryReplaceLayerByKind takes the map, then the kind, then the board.
        /// TryReplaceLayerByKindMap drops the kind, and TryReplaceLayerByLayer puts the board first
        /// and the map second, so argument order differs among the three.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKind([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argLayerMap, global::RT_PCB.TMechanicalLayerKind argKind, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argLayerMap, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.ILayersMap argLayerMap);
        /// <summary>
        /// SwitchOnManualExpansionMode takes the mask layer by value and returns nothing.
        /// </summary>
        void SwitchOnManualExpansionMode(global::RT_PCB.TV7_LayerWrapper argLayer);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InKeepoutRestriction(global::RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPad);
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
        /// The procedure object is a borrowed IProcPrimitive pointer.
        /// </summary>
        void ExpandPrimitive([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IProcPrimitive argProc);
        /// <summary>
        /// HandleBeforeClear and HandleClear are separate slots with no arguments.
        /// </summary>
        void HandleBeforeClear();
        void HandleClear();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetRule();
        void SetRule([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argRule);
        global::RT_PCB.TRuleKind GetRuleKind();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Name();
        void SetProperty_Name([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        void DoCrossProbe();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsCustomDrawViolation();
        void Highlight_IAbstractViolationImplementation([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argMasking);
        void MakeViolationLayerCurrent();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsForAnyRuleKindInSet([global::System.Runtime.InteropServices.In] ref global::RT_PCB.TRuleSet argRuleKindSet);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsForRuleKind(global::RT_PCB.TRuleKind argRuleKind);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
        /// <summary>
        /// The clear-and-remove, unlink and link operations each take one borrowed primitive
        /// pointer.
        /// </summary>
        void ClearAndRemoveLinkFromRelatedPrimitive([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void UnlinkPrimitive([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void LinkToPrimitive([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void FillHighlightParameters([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Takes the rule followed by two primitives. All three are IPrimitiveImplementation
        /// pointers, so swapping them compiles silently.
        /// </summary>
        void InitAfterCreation_IViolationImplementation([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argRule, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
        void SetPrimitive1([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrim);
        void SetPrimitive2([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrim);
        /// <summary>
        /// The custom rectangle is a value-typed wrapper in both directions. GetInvolvedPrims
        /// returns a container pointer.
        /// </summary>
        global::RT_PCB.TCoordRectWrapper GetCustomRect();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
        void SetCustomRect([global::System.Runtime.InteropServices.In] global::RT_PCB.TCoordRectWrapper argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsWaiveable();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsWaived();
        uint GetViolationColor();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
        void SetWaivedInfo([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IPCB_WaivedViolationInfo argInfo);
        /// <summary>
        /// The description setter passes a temporary BSTR, and the getter returns one that the
        /// marshaller frees.
        /// </summary>
        void SetState_Description([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Description();
        /// <summary>
        /// Two signed ints with setters, separate from the single SubPolyIndex OperState pair.
        /// </summary>
        int GetSubPolyIndex1();
        int GetSubPolyIndex2();
        void SetSubPolyIndex1(int argValue);
        void SetSubPolyIndex2(int argValue);
        void Init_IViolationImplementation();
        void UpdateDisplayForAssociatedPrimitives();
        /// <summary>
        /// Takes two borrowed primitive pointers. The parameterless
        /// UpdateDisplayForAssociatedPrimitives is a separate slot.
        /// </summary>
        void UpdateDisplayForAssociatedPrimitivesWithParams([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive1, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive2);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsViolationUnary();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_SpecificDetailsString();
        void DoHighlight();
        /// <summary>
        /// Both description getters take a primitive pointer and return a BSTR.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPrimitiveDescription([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPrimitiveKindDescription([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void RemovePrimitiveFromViolation([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsValid();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTheSameViolation([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::GenericViolation_intf.IViolationImplementation argViolation);
        void ReplacePrimitive1([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void ReplacePrimitive2([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// AddInvolvedPrimitive takes one borrowed primitive pointer, and
        /// IsDirectlyConnectedPrimitive answers one byte for one primitive.
        /// </summary>
        void AddInvolvedPrimitive([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsDirectlyConnectedPrimitive([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// The bounding rectangle pair uses a value wrapper, separate from the four-ref-int
        /// GetState_BoundingRectangle.
        /// </summary>
        global::RT_PCB.TCoordRectWrapper GetBoundingRect();
        void SetBoundingRect([global::System.Runtime.InteropServices.In] global::RT_PCB.TCoordRectWrapper argValue);
        /// <summary>
        /// The circle radius is a signed int, and the location is a point wrapper of the same type
        /// that GetState_Location returns. The setters follow both getters.
        /// </summary>
        int GetProperty_CircleRadius();
        global::RT_PCB.TCoordPointWrapper GetProperty_Location();
        void SetProperty_CircleRadius([global::System.Runtime.InteropServices.In] int argValue);
        void SetProperty_Location([global::System.Runtime.InteropServices.In] global::RT_PCB.TCoordPointWrapper argValue);
        /// <summary>
        /// Five arguments: rule, first primitive, second primitive, violation layer by value, and
        /// helper primitive. Four are the same pointer type, so the rule, primitive and helper
        /// arguments can be swapped without a compile error.
        /// </summary>
        void InitAfterCreation_ITestpointViolation_BaseImplementation([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argRule, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrim1, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrim2, global::RT_PCB.TV7_LayerWrapper argViolLayer, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argHelperPrim);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetProperty_HelperPrim();
        int GetProperty_TextHeight();
        global::RT_PCB.TCoordPointWrapper GetProperty_TextLocation();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_ViolationText();
        void SetProperty_HelperPrim([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// Each arrow line comes back as a TCoordLine by value, and each matching line as an
        /// IPointArray pointer. These getters have no setters here.
        /// </summary>
        global::RT_PCB.TCoordLine GetProperty_1StArrowLine();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PointArray_intf.IPointArray GetProperty_1StVLine();
        global::RT_PCB.TCoordLine GetProperty_2NdArrowLine();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PointArray_intf.IPointArray GetProperty_2NdVLine();
        /// <summary>
        /// TextAngle is an 8-byte double with no unit given in the signature.
        /// </summary>
        double GetProperty_TextAngle();
    }
}

#pragma warning restore CS1591
