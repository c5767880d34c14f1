/*
 * Declares one IUnknown-based COM interface through which managed and native callers reach a
 * single violation object. Its members cover the object's links to native and managed wrappers,
 * state snapshots, geometry, layers, mask settings, flag bits, parameter import and export, and
 * the violation's own data, such as its two primitives, points, gap and label text. The runtime
 * builds the vtable from the members declared here, in this order, after the three IUnknown slots.
 * The inherited interfaces add no slots to it, so each inherited member is listed again here to be
 * callable through this vtable. Explicit marshalling makes both sides agree on widths: booleans as
 * one byte, strings as BSTR, object references as interface pointers, and raw handles as
 * pointer-sized integers.
 */
namespace SilkToSolderMaskClearanceViolation_intf {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComVisible exposes the interface to COM, and the Guid fixes the IID that native callers ask
    /// for through QueryInterface. InterfaceIsIUnknown makes it a plain vtable interface with no
    /// IDispatch late binding. Slot order follows declaration order, so inserting, removing or
    /// reordering any member below shifts every later slot and breaks callers compiled against the
    /// current layout; that includes moving one overload of a pair. Changing the Guid breaks
    /// QueryInterface lookups in the same way.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [Guid("60a2b6b1-a2f4-5e22-9d2d-ebd8925d202e")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISilkToSolderMaskClearanceViolationImplementation : ClearanceViolation_intf.IClearanceViolationImplementation, BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation, BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation, GenericViolation_intf.IViolationImplementation, AbstractViolation_intf.IAbstractViolationImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation {
        
        /// <summary>
        /// Returns a pointer-sized integer: 4 bytes in a 32-bit process and 8 in a 64-bit one. The
        /// garbage collector does not track what such a value refers to, so holding it keeps
        /// nothing alive. It pairs by type with SetNativeWrapper below.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        
        /// <summary>
        /// Takes the value back in the same pointer-sized form. A caller that narrows it to int in
        /// a 64-bit process loses the upper 4 bytes before the call.
        /// </summary>
        void SetNativeWrapper(nint argValue);
        
        /// <summary>
        /// Because the declared type is object, UnmanagedType.Interface marshals the result as
        /// IUnknown. The managed caller receives either a runtime wrapper or the original managed
        /// object and must cast it to a concrete interface before use.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        
        /// <summary>
        /// Mirrors the getter: the argument travels as an IUnknown pointer, and [In] marks it as
        /// passed into the callee only.
        /// </summary>
        void SetManagedWrapper([In()] [MarshalAsAttribute(UnmanagedType.Interface)] object argValue);
        
        /// <summary>
        /// The flag crosses as a single byte, where zero means false and any nonzero value means
        /// true. The default COM boolean is two bytes, so the native side must read exactly one
        /// byte here. The same rule holds for every I1 boolean in this interface.
        /// </summary>
        void DoDispose([MarshalAsAttribute(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        
        /// <summary>
        /// Returns the result typed as the base contained-object interface, not as this interface.
        /// A caller that needs violation members on it must query for them.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        
        /// <summary>
        /// Reads a pointer-sized value. As with the wrapper handle, nothing in the signature ties
        /// what it refers to to the object's lifetime; the setter below takes the same width.
        /// </summary>
        nint GetProperty_vQuadTreeNode();
        
        void SetProperty_vQuadTreeNode([In()] nint argValue);
        
        /// <summary>
        /// Replicate and Replicate_IPrimitiveImplementation further down both take only a copy mode
        /// and differ only in return type. C# cannot overload on return type, so the second carries
        /// a suffix, and the two stay separate vtable slots.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        
        /// <summary>
        /// Takes the destination as an [In] interface pointer and returns nothing, so any result
        /// shows up only through that target object. The copy-mode enum is the same type Replicate
        /// takes.
        /// </summary>
        void CopyTo([In()] [MarshalAsAttribute(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        
        void PushSelfOnly();
        
        /// <summary>
        /// PushState takes a copy mode, while PushSelfOnly, PopState and ClearLastState take
        /// nothing. Enums such as TCopyMode cross as their underlying integer value.
        /// </summary>
        void PushState(RT_PCB.TCopyMode argCopyMode);
        
        void PopState();
        
        void ClearLastState();
        
        /// <summary>
        /// The four bounds come back through ref parameters, each passed as a pointer to the
        /// caller's int. C# requires ref arguments to be definitely assigned, so the caller
        /// declares four variables, for example all set to 0, and reads them after the call.
        /// Get_BoundingRectangle, two members below, returns the same kind of result as one
        /// TCoordRectWrapper.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        
        /// <summary>
        /// Two InitAfterCreation overloads follow: one with no argument and one taking a data-model
        /// primitive. Each overload is its own vtable slot and must keep its position.
        /// </summary>
        void InitAfterCreation();
        
        void InitAfterCreation([In()] [MarshalAsAttribute(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        
        void SetInstance_OwnerBoard([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        /// <summary>
        /// A System.Guid crosses by value as a 16-byte structure. This value is separate from the
        /// interface Guid given in the attribute above.
        /// </summary>
        System.Guid GetGuid();
        
        void SetGuid([In()] System.Guid argGuid);
        
        /// <summary>
        /// The three bit-field setters take 16, 8 and 16 bits and name their argument a mask. Their
        /// getters further down are GetBitField1, GetState_BitField2 and GetState_BitField3, with
        /// the same widths, so pair them by number rather than by prefix.
        /// </summary>
        void SetBitField1(ushort argMask);
        
        void SetBitField2(byte argMask);
        
        void SetBitField3(ushort argMask);
        
        /// <summary>
        /// Takes the memory slot as a plain int and returns the flag as one byte. The setter pairs
        /// the same int index with a one-byte value.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        
        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        
        void SetProperty_IsPreRoute([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// DanglingEnd1 and DanglingEnd2 each have their own getter and setter. The two getters
        /// come before the two setters, and that order is part of the slot layout.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        
        void SetProperty_DanglingEnd1([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        void SetProperty_DanglingEnd2([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        
        void SetProperty_ForceHollowDashedDraw([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        
        void SetProperty_ForceHollowHatchedDraw([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_InBackground();
        
        void SetProperty_InBackground([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// The layer-kind map crosses as an interface pointer in both directions, so a null map
        /// crosses as a null pointer.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        
        void SetState_LayerKindMap([In()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        
        ushort GetBitField1();
        
        byte GetState_BitField2();
        
        ushort GetState_BitField3();
        
        /// <summary>
        /// IndexForSave is a signed 32-bit int, while vIndex and vTag are unsigned 16-bit. A caller
        /// must convert to ushort before calling SetState_vIndex or SetState_vTag; in an unchecked
        /// context 65536 becomes 0 and 65537 becomes 1.
        /// </summary>
        int GetState_IndexForSave();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        
        /// <summary>
        /// The local id is an unsigned 32-bit value, from 0 to 4294967295, with no negative values.
        /// </summary>
        uint GetState_LocalUniqueID();
        
        ushort GetState_vIndex();
        
        ushort GetState_vTag();
        
        void SetState_IndexForSave([In()] int argValue);
        
        void SetState_vIndex([In()] ushort argValue);
        
        void SetState_vTag([In()] ushort argValue);
        
        void SetState_InDRCCheck([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// The members ending in Direct are separate slots from the similarly named ones further
        /// down, such as GetState_PasteMaskExpansionMode. Both sets use the same types, so only the
        /// name tells them apart at a call site.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        
        void SetState_PasteMaskExpansionModeDirect([In()] RT_PCB.TMaskExpansionMode argValue);
        
        int GetState_PasteMaskManualExpansionDirect();
        
        void SetState_PasteMaskManualExpansionDirect([In()] int argValue);
        
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        
        void SetState_SolderMaskExpansionModeDirect([In()] RT_PCB.TMaskExpansionMode argValue);
        
        int GetState_SolderMaskManualExpansionDirect();
        
        void SetState_SolderMaskManualExpansionDirect([In()] int argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        
        /// <summary>
        /// Expansions are plain ints and modes are TMaskExpansionMode enums. The paste and solder
        /// families each have an expansion, a manual expansion and a mode getter, followed by the
        /// matching setters in the same order.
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
        /// The Enabled family has a general flag, a Direct flag and one flag each for net, polygon,
        /// component, coordinate and dimension. Every getter returns one byte and every setter
        /// takes one, with all seven getters declared before all seven setters.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Enabled();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Enabled_Direct();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Enabled_vNet();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Enabled_vPolygon();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Enabled_vComponent();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Enabled_vCoordinate();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Enabled_vDimension();
        
        void SetProperty_Enabled([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_Direct([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_vNet([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_vPolygon([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_vComponent([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_vCoordinate([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_vDimension([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// Get_DynamicDraw and Set_DynamicDraw, like Get_DrawAsPreview and Set_DrawAsPreview below,
        /// use a bare Get_ and Set_ prefix. They are distinct slots from any GetProperty_ or
        /// GetState_ member.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool Get_DynamicDraw();
        
        void Set_DynamicDraw([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// The unique id crosses as a BSTR. On return the marshaller builds a managed string and
        /// frees the native one; for the setter it allocates a BSTR for the duration of the call. A
        /// null managed string crosses as a null BSTR, and a null BSTR returns as null.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        
        void SetProperty_UniqueID([In()] [MarshalAsAttribute(UnmanagedType.BStr)] string argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        
        void Set_DrawAsPreview([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// Propagation delay crosses as a 64-bit double in both directions.
        /// </summary>
        double GetState_PropagationDelay();
        
        void SetState_PropagationDelay([In()] double argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        
        void SetState_PadOwner([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        /// <summary>
        /// TObjectId comes back as its underlying integer value, and GetState_ObjectIdUseOwner
        /// further down returns the same type.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        
        void SetQueuedForRedraw([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetIsModified();
        
        /// <summary>
        /// The DRC error color is an unsigned 32-bit value. The highlight, preview and violation
        /// colors elsewhere in this interface use the same uint type.
        /// </summary>
        uint GetDRCErrorColor();
        
        RT_PCB.TDRCState GetDRCState();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        
        void SetState_PasteMaskEnabled([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        
        void SetState_PasteMaskManualEnabled([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        
        void SetState_PasteMaskUsePercent([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// Percentages are doubles while expansions are ints, so the percent and expansion members
        /// cannot be fed to each other without a conversion.
        /// </summary>
        double GetState_PasteMaskPercent();
        
        void SetState_PasteMaskPercent([In()] double argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        
        void SetState_PasteMaskManualUsePercent([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        double GetState_PasteMaskManualPercent();
        
        void SetState_PasteMaskManualPercent([In()] double argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        
        void SetOperState_IsModifying([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// The selection-memory flags read and write as one byte, 8 bits wide.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();
        
        void SetOperState_SelectionMemoryFlags(byte argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        
        void SetOperState_BackConnectedPrim([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        
        void SetOperState_ForwardConnectedPrim([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        /// <summary>
        /// The connective node, like the FFPGA pin below, is a pointer-sized integer. On a 64-bit
        /// process all 8 bytes must be kept when the value is stored or passed on.
        /// </summary>
        nint GetOperState_ConnectiveNode();
        
        void SetOperState_ConnectiveNode(nint argValue);
        
        /// <summary>
        /// Preview color is a uint and opacity is a 32-bit float. SetState_Preview further down
        /// takes the same two types among its eight arguments.
        /// </summary>
        uint GetOperState_PreviewColor();
        
        void SetOperState_PreviewColor(uint argValue);
        
        float GetOperState_PreviewOpacity();
        
        void SetOperState_PreviewOpacity(float argValue);
        
        /// <summary>
        /// Polygon, component, coordinate, dimension and library-component owners all come back as
        /// group interfaces. The back- and forward-connected primitives above use the primitive
        /// interface instead.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        
        void SetOperState_vPolygon([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        
        void SetOperState_vComponent([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        
        void SetOperState_vCoordinate([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        
        void SetOperState_vDimension([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        
        void SetOperState_vLibComponent([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        nint GetOperState_FFPGAPin();
        
        void SetOperState_FFPGAPin(nint argValue);
        
        /// <summary>
        /// The sub-polygon index is a signed int, so negative values cross unchanged.
        /// GetSubPolyIndex1 and GetSubPolyIndex2 near the end use the same type.
        /// </summary>
        int GetOperState_SubPolyIndex();
        
        void SetOperState_SubPolyIndex(int argValue);
        
        /// <summary>
        /// Deletion, touch and creation timestamps are unsigned 32-bit values. Subtracting two of
        /// them as uint wraps past zero instead of going negative: 5 minus 10 gives 4294967291.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        
        void SetOperState_DeletionTimestamp(uint argValue);
        
        uint GetOperState_TouchTimestamp();
        
        void SetOperState_TouchTimestamp(uint argValue);
        
        /// <summary>
        /// The violations container crosses as an interface pointer in both directions.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        
        void SetOperState_Violations([In()] [MarshalAsAttribute(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        
        void SetOperState_vSharedUnion([In()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        
        void SetOperState_SharedUnionOwner([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        /// <summary>
        /// VNext, VPrev and VTail return primitive interface pointers, and their setters take the
        /// same type. A null pointer crosses as null either way.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        
        void SetProperty_VNext([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        void SetProperty_VPrev([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        void SetProperty_VTail([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        
        void SetOperState_vNet([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        int GetOperState_UnionIndex();
        
        void SetOperState_UnionIndex(int argValue);
        
        uint GetOperState_CreationTimestamp();
        
        void SetOperState_CreationTimestamp(uint argValue);
        
        /// <summary>
        /// The keepout restriction set crosses as the TKeepoutRestrictionsSet type in both
        /// directions; InKeepoutRestriction further down takes the same type.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        
        void SetProperty_KeepoutRestrictions([In()] RT_PCB.TKeepoutRestrictionsSet argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        
        /// <summary>
        /// Takes an int index and a one-byte result for that index.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAsAttribute(UnmanagedType.I1)] bool argExpressionResult);
        
        /// <summary>
        /// The one-byte return value and the one-byte out parameter are two separate values; the
        /// out value crosses as a pointer to one byte. The caller may pass an unassigned bool,
        /// which C# allows only for out, and reads it after the call.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAsAttribute(UnmanagedType.I1)] out bool argExpressionResult);
        
        /// <summary>
        /// Clear returns its own one-byte boolean and takes no index.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        
        void SwapLayerPairsForCustomMaskLayers();
        
        /// <summary>
        /// Custom pad shape export and import take the same parameter-list interface pointer as the
        /// other Import and Export members.
        /// </summary>
        void Export_ToParameters_CustomPadShape([In()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_CustomPadShape([In()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Init([In()] [MarshalAsAttribute(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        
        /// <summary>
        /// BeginModify and CancelModify carry a one-byte flag whose name matches PushState or
        /// PopState above. EndModify and CheckEndModify take a pointer-sized event value instead.
        /// The Check variants repeat the same parameter shapes as the plain ones.
        /// </summary>
        void BeginModify([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argDoPushState);
        
        /// <summary>
        /// argEventData crosses as a pointer-sized integer. On a 64-bit process, a value squeezed
        /// through int before the call loses its upper 4 bytes.
        /// </summary>
        void EndModify([In()] nint argEventData);
        
        void CancelModify([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argDoPopState);
        
        /// <summary>
        /// Takes two one-byte flags, finish first and pop second. Both are bool, so swapping the
        /// arguments still compiles.
        /// </summary>
        void EndCancelModify([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argDoFinishModify, [In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argDoPopState);
        
        void CheckBeginModify([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argDoPushState);
        
        void CheckCancelModify([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argDoPopState);
        
        /// <summary>
        /// Has the same two-bool shape, again with finish before pop, and is equally open to
        /// swapped arguments.
        /// </summary>
        void CheckEndOrCancelModify([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argIsFinishModify, [In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argDoPopState);
        
        void CheckEndModify([In()] nint argEventData);
        
        /// <summary>
        /// Carries the suffix because it shares Replicate's parameter list and differs only in
        /// returning the primitive interface.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        
        /// <summary>
        /// The viewable object id comes back as the TViewableObjectID type.
        /// </summary>
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        
        void SetState_Default();
        
        /// <summary>
        /// Location is available both as one TCoordPointWrapper and as separate x and y ints
        /// through Getstate_x, Getstate_y, Setstate_x and Setstate_y. GetProperty_Location and
        /// SetProperty_Location near the end are further separate slots.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();
        
        int Getstate_x();
        
        int Getstate_y();
        
        void SetState_Location([In()] RT_PCB.TCoordPointWrapper argLocation);
        
        void Setstate_x(int argx);
        
        void Setstate_y(int argy);
        
        /// <summary>
        /// The hit test takes the point as two ints and returns one byte.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        
        /// <summary>
        /// ViolationCount returns a signed int.
        /// </summary>
        int ViolationCount();
        
        /// <summary>
        /// These bounding-rectangle variants all take four ref ints in the order low x, low y, high
        /// x, high y. All four are int, so passing them in another order compiles but mixes the
        /// bounds.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        /// <summary>
        /// The on-layer variant adds a layer as the first argument and a one-byte return, so the
        /// caller gets a flag as well as the four bounds.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        /// <summary>
        /// The object id string crosses as a BSTR, as do the other string results in this
        /// interface.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        
        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute take the graphical interface as an IUnknown
        /// pointer and return a TChangeScope. PreProcess and PostProcess take and return nothing
        /// across the boundary.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([In()] [MarshalAsAttribute(UnmanagedType.Interface)] object argGraphicalInterface);
        
        void Import_FromUser_PreProcess();
        
        RT_PCB.TChangeScope Import_FromUser_Execute([In()] [MarshalAsAttribute(UnmanagedType.Interface)] object argGraphicalInterface);
        
        void Import_FromUser_PostProcess();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsHidden();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsFreePrimitive();
        
        /// <summary>
        /// RepositionInSpatialTree, SetState_LayersUsed and the registration members below return
        /// nothing, while SetState_XSizeYSize and IsRedundent return one byte.
        /// </summary>
        void RepositionInSpatialTree();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        
        void SetState_LayersUsed();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsRedundent();
        
        /// <summary>
        /// Registration with the primary warehouse, and its cancellation, take no argument. Spatial
        /// registration and its cancellation take the board as a primitive interface pointer.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();
        
        void On_CancelPrimaryWarehouseRegistration();
        
        void On_RegisterWithSpatialWarehouse([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        void On_CancelSpatialWarehouseRegistration([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        /// <summary>
        /// The Fill members take the coordinates collection by ref, so the argument is a pointer to
        /// an interface pointer. The caller's variable can hold a different collection after the
        /// call than the one passed in.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAsAttribute(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        
        /// <summary>
        /// The InRect variants add a TCoordRectWrapper after the collection and otherwise keep the
        /// same ref-plus-one-byte-return shape.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([MarshalAsAttribute(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In()] RT_PCB.TCoordRectWrapper argRect);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAsAttribute(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAsAttribute(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In()] RT_PCB.TCoordRectWrapper argRect);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAsAttribute(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        
        /// <summary>
        /// ClosestHotSpot and ClosestAnchor_Coord take the query point as two ints, write the
        /// answer through two ref ints and return one byte. ClosestAnchor_Index writes a single ref
        /// int, and AnchorIndexToCoord takes such an index and writes two coordinates.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
        
        /// <summary>
        /// HighLight takes no argument. It is a different slot from
        /// Highlight_IAbstractViolationImplementation and DoHighlight further down.
        /// </summary>
        void HighLight();
        
        void ConnectivelyInValidate();
        
        void HideNetConnects();
        
        void ShowNetConnects();
        
        void HideNetJumpers();
        
        void ShowNetJumpers();
        
        /// <summary>
        /// SetState_FromParameters and PrepareForParametricPlacement take a parameter-list pointer
        /// and each return one byte.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool SetState_FromParameters([In()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// FreeRotate, MoveByXY, FastMoveByXY and MoveToXY all take an x and y int pair, so the
        /// signatures cannot tell a delta from a target; only the names do.
        /// </summary>
        void FreeRotate(int argx, int argy);
        
        void MoveByXY(int argx, int argy);
        
        void FastMoveByXY(int argx, int argy);
        
        void MoveToXY(int argx, int argy);
        
        /// <summary>
        /// Rotation angles cross as doubles, both here and in SetState_RotateAroundXY, which also
        /// takes the pivot as two ints ahead of the angle.
        /// </summary>
        void SetState_RotateBy(double argRotationAngle);
        
        /// <summary>
        /// SwapToOtherSide and Mirror share the same shape: an int axis followed by a
        /// TMirrorOperation.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        
        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        
        void SetState_SwapLayerPairs();
        
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);
        
        /// <summary>
        /// Identifier, descriptor, detail and handle strings each return as a BSTR turned into a
        /// managed string.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_Identifier();
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_DescriptorString();
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_DetailString();
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_Handle();
        
        /// <summary>
        /// Takes the layer by its wrapper type and returns one byte.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([In()] RT_PCB.TV7_LayerWrapper argLayer);
        
        void ResetIndex();
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();
        
        /// <summary>
        /// The generic Import_FromParameters and Export_ToParameters sit beside pairs for versions
        /// 4, 6 and 7, plus a version-3 pair declared after RequiredParamterSpace. All of them take
        /// an IParameterList interface pointer.
        /// </summary>
        void Import_FromParameters([In()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters([In()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_Version4([In()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters_Version4([In()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_Version6([In()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters_Version6([In()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_Version7([In()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters_Version7([In()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// RequiredParamterSpace returns a signed int, and the name is used as it stands.
        /// </summary>
        int RequiredParamterSpace();
        
        void Import_FromParameters_Version3([In()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// Export_ToParameters_Version3 is the one export here that returns a one-byte boolean; the
        /// others return nothing.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// ApplyPadTransformation takes a one-byte flag and returns a primitive interface, while
        /// RevertPadTransformation takes and returns nothing.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAsAttribute(UnmanagedType.I1)] bool argAplyExtendData);
        
        void RevertPadTransformation();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsRoom();
        
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        
        /// <summary>
        /// MaskExpansion returns an int for the given mask layer, and HasMaskExpansion returns one
        /// byte for the same argument type.
        /// </summary>
        int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        
        void NormalizeComponentRotation();
        
        void RemoveFromGraphicalView();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        
        /// <summary>
        /// The result container is passed [In] as an interface pointer, so the reference itself
        /// does not come back; any results must land inside the supplied container. Two one-byte
        /// flags follow it.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In()] [MarshalAsAttribute(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argIsLastState, [In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argTreatViasAsTracks);
        
        /// <summary>
        /// Like the member above, this takes a container by [In] interface pointer, here followed
        /// by a layer.
        /// </summary>
        void GetTouchedPadVia([In()] [MarshalAsAttribute(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
        
        void SetState_Board([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        /// <summary>
        /// The Calculated getters return plain ints, apart from Topology, PasteMaskEnabled and
        /// PowerPlaneConnectStyle, which return TNetTopology, one byte and TPlaneConnectStyle.
        /// </summary>
        int GetState_Calculated_RoutingMinWidth();
        
        RT_PCB.TNetTopology GetState_Calculated_Topology();
        
        int GetState_Calculated_RoutingViaWidth();
        
        int GetState_Calculated_ReliefConductorWidth();
        
        int GetState_Calculated_ReliefEntries();
        
        int GetState_Calculated_ReliefAirGap();
        
        int GetState_Calculated_PasteMaskExpansion();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_Calculated_PasteMaskEnabled();
        
        int GetState_Calculated_SolderMaskExpansion();
        
        int GetState_Calculated_PowerPlaneClearance();
        
        int GetState_Calculated_PowerPlaneReliefExpansion();
        
        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        
        /// <summary>
        /// These two signatures run in opposite directions. A layer and a double percentage give an
        /// int expansion; a layer and an int expansion give a double percentage.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
        
        /// <summary>
        /// Selected has a getter and setter, and SetSelectedBitField is a further one-byte setter
        /// in its own slot.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Selected();
        
        void SetProperty_Selected([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        void SetSelectedBitField([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool PrimUsed();
        
        void SetPrimUsed([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        /// <summary>
        /// DRCError reads the flag, while the setter beside it is named SetRealTimeDRCError.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool DRCError();
        
        void SetRealTimeDRCError([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        /// <summary>
        /// MiscFlag1, MiscFlag2 and MiscFlag3 each pair a one-byte getter with a one-byte setter.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool MiscFlag1();
        
        void SetMiscFlag1([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool MiscFlag2();
        
        void SetMiscFlag2([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool MiscFlag3();
        
        void SetMiscFlag3([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool EnableDraw();
        
        void SetEnableDraw([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool Moveable();
        
        void SetMoveable([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetUserRouted();
        
        void SetUserRouted([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool TearDrop();
        
        void SetTearDrop([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        /// <summary>
        /// IsTenting has its own flag beside IsTenting_Top and IsTenting_Bottom, each with its own
        /// setter. The same top and bottom split holds for paste, test point and assembly test
        /// point.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsTenting();
        
        void SetIsTenting([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsTenting_Top();
        
        void SetIsTenting_Top([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsTenting_Bottom();
        
        void SetIsTenting_Bottom([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsPasteEnabled_Top();
        
        void SetIsPasteEnabled_Top([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();
        
        void SetIsPasteEnabled_Bottom([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsTestPoint_Top();
        
        void SetIsTestPoint_Top([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsTestPoint_Bottom();
        
        void SetIsTestPoint_Bottom([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();
        
        void SetIsAssyTestPoint_Top([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();
        
        void SetIsAssyTestPoint_Bottom([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        /// <summary>
        /// IsGroup and IsSmartUnion have no setters here, unlike IsKeepout between them.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsGroup();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsKeepout();
        
        void SetIsKeepout([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsSmartUnion();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool AllowGlobalEdit();
        
        void SetAllowGlobalEdit([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool PolygonOutline();
        
        void SetPolygonOutline([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool TempLocked();
        
        void SetTempLocked([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        /// <summary>
        /// InBoard, InPolygon, InComponent, InNet, InCoordinate, InDimension and
        /// InPolygonUnshelving each pair a one-byte getter with a one-byte setter.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool InBoard();
        
        void SetInBoard([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool InPolygon();
        
        void SetInPolygon([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool InComponent();
        
        void SetInComponent([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool InNet();
        
        void SetInNet([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool InCoordinate();
        
        void SetInCoordinate([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool InDimension();
        
        void SetInDimension([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool InPolygonUnshelving();
        
        void SetInPolygonUnshelving([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsElectricalPrim();
        
        /// <summary>
        /// IsSaveable takes a TAdvPCBFileFormatVersion and returns one byte.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        
        uint GetHighLightColor();
        
        /// <summary>
        /// The logical net, component and polygon come back as group interfaces, while the logical
        /// differential pair comes back as a primitive interface.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalNet();
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalComponent();
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        
        /// <summary>
        /// The board origin is split into two int getters, one for x and one for y.
        /// </summary>
        int GetBoardOriginX();
        
        int GetBoardOriginY();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        
        /// <summary>
        /// HandleNeeded returns one byte, while CreateHandle and DestroyHandle take and return
        /// nothing.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool HandleNeeded();
        
        void CreateHandle();
        
        void DestroyHandle();
        
        void ResetUniqueIds();
        
        void ResetGuids();
        
        /// <summary>
        /// Takes eight arguments in order: a one-byte enable flag, a uint color, a float opacity,
        /// two ints, then three floats. The two ints and the three floats share types among
        /// themselves, so swapping within either group still compiles.
        /// </summary>
        void SetState_Preview([MarshalAsAttribute(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        
        /// <summary>
        /// The net list is passed [In] as a container pointer, so any gathered nets must go into
        /// that container rather than come back as a new reference.
        /// </summary>
        void GatherConnectedNets([In()] [MarshalAsAttribute(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        
        void SwapAssemblyTestPoint();
        
        void SwapFabricationTestPoint();
        
        void SwapTenting();
        
        /// <summary>
        /// IsEqualTo takes any primitive interface and returns one byte.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsEqualTo([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        
        /// <summary>
        /// Forbidden layers come back as an IPCB_LayerSet interface pointer.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        
        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap return one byte and take the board
        /// last. TryReplaceLayerByLayer returns nothing and takes the board first, before an
        /// ILayersMap.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        void TryReplaceLayerByLayer([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
        
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        
        /// <summary>
        /// Returns the geometric data-model view, separate from GetProperty_DMPrimitive above.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        
        void ApplyPadSpecificProperties([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsSplitPlaneRegion();
        
        void SetKeepoutIfPrimOnKeepOutLayer();
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string HelpObjectIDStrings();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsData3DDefined();
        
        /// <summary>
        /// NewSharedUnion takes nothing, and NeedsToProcessSharedUnion returns one byte.
        /// </summary>
        void NewSharedUnion();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        
        /// <summary>
        /// ExpandPrimitive takes an IProcPrimitive interface pointer.
        /// </summary>
        void ExpandPrimitive([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        
        void HandleBeforeClear();
        
        void HandleClear();
        
        /// <summary>
        /// Rule getter and setter use the generic primitive interface. GetRuleKind returns the
        /// TRuleKind enum that IsForRuleKind further down takes.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetRule();
        
        void SetRule([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);
        
        RT_PCB.TRuleKind GetRuleKind();
        
        /// <summary>
        /// The name crosses as a BSTR in both directions, with the same null handling as the unique
        /// id.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetProperty_Name();
        
        void SetProperty_Name([In()] [MarshalAsAttribute(UnmanagedType.BStr)] string argValue);
        
        void DoCrossProbe();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsCustomDrawViolation();
        
        /// <summary>
        /// Takes a highlight manager and a one-byte masking flag. It is a separate slot from the
        /// argument-less HighLight and DoHighlight.
        /// </summary>
        void Highlight_IAbstractViolationImplementation([In()] [MarshalAsAttribute(UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argMasking);
        
        void MakeViolationLayerCurrent();
        
        /// <summary>
        /// The rule set travels as a pointer to the caller's value under [In] ref. The argument
        /// must be a variable, because C# does not accept a literal or a property for ref.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsForAnyRuleKindInSet([In()] ref RT_PCB.TRuleSet argRuleKindSet);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);
        
        /// <summary>
        /// Takes a related primitive and returns a primitive, both as interface pointers.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
        
        /// <summary>
        /// ClearAndRemoveLinkFromRelatedPrimitive, UnlinkPrimitive and LinkToPrimitive each take
        /// one primitive interface pointer and return nothing.
        /// </summary>
        void ClearAndRemoveLinkFromRelatedPrimitive([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        void UnlinkPrimitive([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        void LinkToPrimitive([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        /// <summary>
        /// Fills a caller-supplied parameter list passed [In] as an interface pointer.
        /// </summary>
        void FillHighlightParameters([In()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// Takes the rule first, then the two primitives. All three have the same interface type,
        /// so swapping them compiles.
        /// </summary>
        void InitAfterCreation_IViolationImplementation([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        
        /// <summary>
        /// GetPrimitive1 and GetPrimitive2 are separate slots from GetState_Primitive1 and
        /// GetState_Primitive2, and SetPrimitive1 and SetPrimitive2 are separate from
        /// ReplacePrimitive1 and ReplacePrimitive2.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
        
        void SetPrimitive1([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
        
        void SetPrimitive2([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
        
        /// <summary>
        /// The custom rect getter and setter are split by GetInvolvedPrims, which returns a
        /// container interface.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetCustomRect();
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
        
        void SetCustomRect([In()] RT_PCB.TCoordRectWrapper argValue);
        
        /// <summary>
        /// Waiveable and waived are separate one-byte getters with no setters here; the waived info
        /// below has both.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetIsWaiveable();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetIsWaived();
        
        uint GetViolationColor();
        
        /// <summary>
        /// Waived info crosses as an interface pointer in both directions.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
        
        void SetWaivedInfo([In()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo);
        
        /// <summary>
        /// For the description, the setter comes before the getter, and both use a BSTR.
        /// </summary>
        void SetState_Description([In()] [MarshalAsAttribute(UnmanagedType.BStr)] string argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_Description();
        
        int GetSubPolyIndex1();
        
        int GetSubPolyIndex2();
        
        void SetSubPolyIndex1(int argValue);
        
        void SetSubPolyIndex2(int argValue);
        
        void Init_IViolationImplementation();
        
        void UpdateDisplayForAssociatedPrimitives();
        
        /// <summary>
        /// Takes the two primitives explicitly, where UpdateDisplayForAssociatedPrimitives above
        /// takes none.
        /// </summary>
        void UpdateDisplayForAssociatedPrimitivesWithParams([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
        
        /// <summary>
        /// IsViolationUnary returns one byte.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsViolationUnary();
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_SpecificDetailsString();
        
        void DoHighlight();
        
        /// <summary>
        /// Both description members take a primitive and return a BSTR-marshalled string.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetPrimitiveDescription([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetPrimitiveKindDescription([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        void RemovePrimitiveFromViolation([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsValid();
        
        /// <summary>
        /// Takes the generic violation interface, so any object implementing it can be passed, not
        /// only one implementing this interface.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsTheSameViolation([In()] [MarshalAsAttribute(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);
        
        void ReplacePrimitive1([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        void ReplacePrimitive2([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        /// <summary>
        /// AddInvolvedPrimitive takes one primitive interface pointer; GetInvolvedPrims above
        /// returns the container view.
        /// </summary>
        void AddInvolvedPrimitive([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsDirectlyConnectedPrimitive([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        /// <summary>
        /// GetBoundingRect and SetBoundingRect are separate slots from the
        /// GetState_BoundingRectangle family and use the rect wrapper type rather than four ints.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetBoundingRect();
        
        void SetBoundingRect([In()] RT_PCB.TCoordRectWrapper argValue);
        
        /// <summary>
        /// The circle radius is an int, and the location uses the point wrapper type.
        /// </summary>
        int GetProperty_CircleRadius();
        
        RT_PCB.TCoordPointWrapper GetProperty_Location();
        
        void SetProperty_CircleRadius([In()] int argValue);
        
        void SetProperty_Location([In()] RT_PCB.TCoordPointWrapper argValue);
        
        /// <summary>
        /// The two clearance initializers differ only by argGap, an int inserted after the second
        /// primitive. Arguments (rule, p1, p2, pt1, pt2, layer, false) bind to this overload;
        /// (rule, p1, p2, 10, pt1, pt2, layer, false) bind to the next. Both end with a layer and a
        /// one-byte hole-clearance flag.
        /// </summary>
        void InitAfterCreation_IClearanceViolationImplementation([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1, [In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2, RT_PCB.TCoordPointWrapper argViolPt1, RT_PCB.TCoordPointWrapper argViolPt2, RT_PCB.TV7_LayerWrapper argViolLayer, [MarshalAsAttribute(UnmanagedType.I1)] bool argIsHoleClearanceViolation);
        
        void InitAfterCreation_IClearanceViolationImplementation([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1, [In()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2, int argGap, RT_PCB.TCoordPointWrapper argViolPt1, RT_PCB.TCoordPointWrapper argViolPt2, RT_PCB.TV7_LayerWrapper argViolLayer, [MarshalAsAttribute(UnmanagedType.I1)] bool argIsHoleClearanceViolation);
        
        /// <summary>
        /// Arrow lines come back as TCoordLine, while the V lines come back as point-array
        /// interface pointers.
        /// </summary>
        RT_PCB.TCoordLine GetProperty_1StArrowLine();
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        PointArray_intf.IPointArray GetProperty_1StVLine();
        
        RT_PCB.TCoordLine GetProperty_2NdArrowLine();
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        PointArray_intf.IPointArray GetProperty_2NdVLine();
        
        /// <summary>
        /// IsSameNet and IsShort are one-byte getters; IsSameNet has a setter further down.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_IsSameNet();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_IsShort();

        /// <summary>
        /// Item names come back as BSTR strings, with setters further down.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetProperty_ItemName1();

        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetProperty_ItemName2();

        /// <summary>
        /// Item types use the TMatrixItemType enum in both getter and setter.
        /// </summary>
        RT_PCB.TMatrixItemType GetProperty_ItemType1();

        RT_PCB.TMatrixItemType GetProperty_ItemType2();
        
        int GetProperty_RuleValue();
        
        /// <summary>
        /// The text angle is a double, while the text height further down is an int.
        /// </summary>
        double GetProperty_TextAngle();
        
        RT_PCB.TCoordPointWrapper GetProperty_TextLocation();
        
        /// <summary>
        /// The name is used as it stands, and SetProperty_ValueIsIntit further down is its one-byte
        /// setter.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_ValueIsIntit();

        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetProperty_ViolationText();

        /// <summary>
        /// This block of setters comes before the matching getters, such as
        /// GetProperty_IsHoleClearanceViolation and the violation point getters below.
        /// </summary>
        void SetProperty_IsHoleClearanceViolation([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

        void SetProperty_IsSameNet([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

        void SetProperty_ItemName1([In()] [MarshalAsAttribute(UnmanagedType.BStr)] string argValue);

        void SetProperty_ItemName2([In()] [MarshalAsAttribute(UnmanagedType.BStr)] string argValue);

        void SetProperty_ItemType1([In()] RT_PCB.TMatrixItemType argValue);

        void SetProperty_ItemType2([In()] RT_PCB.TMatrixItemType argValue);

        void SetProperty_RuleValue([In()] int argValue);

        void SetProperty_ViolationPt1([In()] RT_PCB.TCoordPointWrapper argValue);

        void SetProperty_ViolationPt2([In()] RT_PCB.TCoordPointWrapper argValue);

        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_IsHoleClearanceViolation();
        
        /// <summary>
        /// The two violation points come back as point wrappers and match the two setters above.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetProperty_ViolationPt1();
        
        RT_PCB.TCoordPointWrapper GetProperty_ViolationPt2();
        
        void SetProperty_ValueIsIntit([In()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// GetProperty_Gap and GetProperty_RuleValue are ints, while GetState_ActualClearance
        /// returns a double. Comparing the actual clearance against either one promotes the int to
        /// double.
        /// </summary>
        int GetProperty_Gap();
        
        int GetProperty_TextHeight();
        
        double GetState_ActualClearance();
    }
}
