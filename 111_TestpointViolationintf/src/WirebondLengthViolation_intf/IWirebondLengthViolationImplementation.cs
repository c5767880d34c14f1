/*
 * Declares the COM-visible contract for a wirebond length violation object, extending the base
 * custom-drawn violation contract from BaseCustomDrawViolation_intf. The interface is marked
 * InterfaceIsIUnknown, so COM sees only the methods declared here, as consecutive vtable slots
 * after the three IUnknown slots. .NET does not carry inherited interface members into that
 * layout, so the inherited surface is restated with new. Declaration order is therefore the binary
 * contract: native callers find each method by slot position, not by name. Arguments cross under
 * explicit marshalling rules, chiefly one-byte booleans, BSTR strings and interface pointers.
 */
namespace WirebondLengthViolation_intf
{
    // Name       : IWirebondLengthViolationImplementation
    // Interface Id : {70AEA6FB-4DD4-5349-9F8F-2AB73D206DA7}
    // Description: Wirebond Length Violation

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("70aea6fb-4dd4-5349-9f8f-2ab73d206da7")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWirebondLengthViolationImplementation :
        BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation
    {
        // Methods

        new nint GetOrCreateNativeWrapper();
        /// <summary>
        /// nint is pointer-sized: 4 bytes in a 32-bit process and 8 in a 64-bit one. The native
        /// wrapper address therefore passes through unchanged, and the interop layer does no
        /// conversion or reference counting on it. Any lifetime rule for that address is kept by
        /// the implementation, not by this declaration. It pairs with GetOrCreateNativeWrapper just
        /// above, which returns a value of the same pointer-sized kind.
        /// </summary>
        new void SetNativeWrapper(
            nint argValue);
        /// <summary>
        /// Without the MarshalAs attribute, a returned object would be marshalled as a VARIANT.
        /// UnmanagedType.Interface makes it an interface pointer instead, which is what an
        /// IUnknown-based slot expects for an object reference. A null managed wrapper reaches the
        /// caller as a null pointer.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        new object GetOrCreateManagedWrapper();
        /// <summary>
        /// The setter mirrors the getter's marshalling. In limits copying to the direction toward
        /// the implementation, and Interface passes the object as an interface pointer rather than
        /// a VARIANT. The two slots therefore agree on how the managed wrapper is represented.
        /// </summary>
        new void SetManagedWrapper(
            [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            object argValue);
        /// <summary>
        /// Interop marshals bool by default as a 4-byte Win32 BOOL. I1 narrows the flag to a single
        /// byte, where zero means false and any other value true, so a native implementation must
        /// read exactly one byte. The same one-byte rule is repeated on many boolean members below.
        /// Dropping it from one member would change that member's argument size with no compile
        /// error.
        /// </summary>
        new void DoDispose(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            bool argDestroyNativeWrapper);
        /// <summary>
        /// A reference to a COM-visible interface type is marshalled as an interface pointer by
        /// default, so this return needs no MarshalAs attribute. A null result arrives as a null
        /// reference. The returned type is the same one that Replicate returns and that CopyTo
        /// accepts as its target.
        /// </summary>
        new ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The quad tree node is exchanged as a raw pointer-sized integer, not as an interface
        /// pointer, so no reference counting happens when it crosses. The getter and the setter
        /// just below must agree on what the address refers to. A value of zero passes through like
        /// any other.
        /// </summary>
        new nint GetProperty_vQuadTreeNode();
        /// <summary>
        /// In on a by-value argument matches the default direction, so the attribute restates
        /// behaviour rather than changing it. The value travels only into the implementation.
        /// </summary>
        new void SetProperty_vQuadTreeNode(
            [global::System.Runtime.InteropServices.In] 
            nint argValue);
        /// <summary>
        /// An enum argument such as RT_PCB.TCopyMode crosses as its underlying integral value, so
        /// native code sees a plain integer. Adding or reordering members of that enum changes the
        /// numbers callers send, with no change to this signature.
        /// </summary>
        new ContainedObject_intf.IContainedObjectImplementation Replicate(
            RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// The target is passed as an interface pointer, so the implementation works on the
        /// caller's object itself, not on a marshalled copy. In only states that the pointer is not
        /// handed back. The copy mode follows it as an integer-valued enum.
        /// </summary>
        new void CopyTo(
            [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            ContainedObject_intf.IContainedObjectImplementation argP,
            RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// No PreserveSig attribute appears, so by default each method here maps to a native method
        /// that returns an HRESULT, with any declared result moved to a final out pointer. A
        /// failing HRESULT surfaces in managed code as an exception. That is the only channel
        /// through which parameterless void members such as this one can report failure.
        /// </summary>
        new void PushSelfOnly();
        new void PushState(
            RT_PCB.TCopyMode argCopyMode);
        new void PopState();
        /// <summary>
        /// PushSelfOnly, PushState, PopState and ClearLastState occupy consecutive slots.
        /// Inserting, removing or reordering any member above them shifts every later slot. An
        /// existing native caller would then silently invoke a different method with the wrong
        /// argument layout.
        /// </summary>
        new void ClearLastState();
        /// <summary>
        /// Each ref parameter passes the address of a caller variable, so the implementation can
        /// read the incoming value and overwrite it. C# requires all four to be definitely assigned
        /// before the call, and the results are read from the same variables afterwards. For
        /// example, a caller that starts all four at 0 sees 0 in any variable the implementation
        /// leaves unwritten. The ForJumping, ForSelection, Children, ForPainting and WithSolderMask
        /// variants further down share this four-ref layout.
        /// </summary>
        new void GetState_BoundingRectangle(
            ref global::System.Int32 argLowX,
            ref global::System.Int32 argLowY,
            ref global::System.Int32 argHighX,
            ref global::System.Int32 argHighY);
        /// <summary>
        /// Returns an RT_PCB.TCoordRectWrapper as its result instead of writing four ref integers.
        /// It has no inputs and leaves caller variables untouched.
        /// </summary>
        new RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// InitAfterCreation is overloaded. C# resolves the two forms by parameter list, but COM
        /// knows neither name, only two separate slots: this parameterless one first, then the one
        /// taking an IPCBDM_Primitive. Swapping their order would swap what native callers reach.
        /// </summary>
        new void InitAfterCreation();
        new void InitAfterCreation(
            [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The owner board travels as a general IPrimitiveImplementation, so the type system does
        /// not restrict it to any narrower board type. The paired setter takes the same type,
        /// marked In and Interface.
        /// </summary>
        new Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        new void SetInstance_OwnerBoard(
            [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid is a 16-byte value passed and returned by value, so the caller receives a
        /// copy. Changing that copy has no effect on the object until it is passed back through
        /// SetGuid.
        /// </summary>
        new global::System.Guid GetGuid();
        new void SetGuid(
            [global::System.Runtime.InteropServices.In] 
            global::System.Guid argGuid);
        /// <summary>
        /// The three bit field setters take different widths. UInt16 holds 16 bits (0 to 65535) and
        /// Byte holds 8 bits (0 to 255). A mask combining bits 0 and 2 is 1 + 4 = 5. Narrowing a
        /// wider value needs an explicit cast, and in an unchecked context that cast keeps only the
        /// low bits: (ushort)65536 becomes 0 and (byte)300 becomes 44.
        /// </summary>
        new void SetBitField1(
            global::System.UInt16 argMask);
        new void SetBitField2(
            global::System.Byte argMask);
        new void SetBitField3(
            global::System.UInt16 argMask);
        /// <summary>
        /// The memory index is a plain Int32, and the contract states no range for it. The getter
        /// and the setter below both take it in the first position, and the boolean result or value
        /// uses the one-byte I1 form.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new bool GetProperty_InSelectionMemory(
            global::System.Int32 argMemoryIndex);
        new void SetProperty_InSelectionMemory(
            global::System.Int32 argMemoryIndex,
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            bool argValue);
        /// <summary>
        /// From IsPreRoute through InBackground the flags come as getter and setter pairs that
        /// share the I1 form. WasInBoard is the exception: it has a getter here but no setter in
        /// this interface.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new bool GetProperty_IsPreRoute();
        new void SetProperty_IsPreRoute(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            bool argValue);
        /// <summary>
        /// Both dangling-end getters are declared before both setters, so each getter is not
        /// adjacent to its setter. Native code depends on this slot order, not on any grouping by
        /// name.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new bool GetProperty_DanglingEnd1();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new bool GetProperty_DanglingEnd2();
        new void SetProperty_DanglingEnd1(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            bool argValue);
        new void SetProperty_DanglingEnd2(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new bool GetProperty_ForceHollowDashedDraw();
        new void SetProperty_ForceHollowDashedDraw(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new bool GetProperty_ForceHollowHatchedDraw();
        new void SetProperty_ForceHollowHatchedDraw(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new bool GetProperty_WasInBoard();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new bool GetProperty_InBackground();
        new void SetProperty_InBackground(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            bool argValue);
        /// <summary>
        /// The layer kind map is an RT_PCB.IMechanicalLayerKindMap with no MarshalAs attribute, so
        /// it relies on default interface pointer marshalling. TryReplaceLayerByKind and
        /// TryReplaceLayerByKindMap further down take the same map type as an argument.
        /// </summary>
        new RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        new void SetState_LayerKindMap(
            [global::System.Runtime.InteropServices.In] 
            RT_PCB.IMechanicalLayerKindMap argValue);
        /// <summary>
        /// The getter widths match the setters above: GetBitField1 and GetState_BitField3 return
        /// UInt16, and GetState_BitField2 returns Byte. The first getter lacks the State_ prefix
        /// the other two carry, so a search by prefix will miss it.
        /// </summary>
        new global::System.UInt16 GetBitField1();
        new global::System.Byte GetState_BitField2();
        new global::System.UInt16 GetState_BitField3();
        /// <summary>
        /// IndexForSave is a signed Int32, while LocalUniqueID is an unsigned UInt32 with no setter
        /// in this interface. A UInt32 above 2147483647 does not fit an Int32. For example, an
        /// unchecked cast of 3000000000 to int yields -1294967296.
        /// </summary>
        new global::System.Int32 GetState_IndexForSave();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new bool GetState_InDRCCheck();
        new global::System.UInt32 GetState_LocalUniqueID();
        /// <summary>
        /// vIndex and vTag are UInt16, so their range is 0 to 65535. An unchecked cast of 65536 to
        /// ushort yields 0, which is a legal value here, so overflow on the caller's side goes
        /// undetected by the signature.
        /// </summary>
        new global::System.UInt16 GetState_vIndex();
        new global::System.UInt16 GetState_vTag();
        new void SetState_IndexForSave(
            [global::System.Runtime.InteropServices.In]
            global::System.Int32 argValue);
        new void SetState_vIndex(
            [global::System.Runtime.InteropServices.In]
            global::System.UInt16 argValue);
        new void SetState_vTag(
            [global::System.Runtime.InteropServices.In]
            global::System.UInt16 argValue);
        /// <summary>
        /// System.Boolean is the same type as bool, so the I1 rule applies unchanged. In on this
        /// by-value flag again only restates the default direction.
        /// </summary>
        new void SetState_InDRCCheck(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argValue);
        /// <summary>
        /// The Direct mask accessors here and the plain ones further down use the same value types
        /// but occupy separate slots. The plain group runs from GetState_PasteMaskExpansion to
        /// SetState_SolderMaskExpansionMode. Nothing in the contract ties one group to the other,
        /// so any relation between them is decided by the implementation.
        /// </summary>
        new RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        new void SetState_PasteMaskExpansionModeDirect(
            [global::System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);
        new global::System.Int32 GetState_PasteMaskManualExpansionDirect();
        new void SetState_PasteMaskManualExpansionDirect(
            [global::System.Runtime.InteropServices.In] global::System.Int32 argValue);
        new RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        new void SetState_SolderMaskExpansionModeDirect(
            [global::System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);
        new global::System.Int32 GetState_SolderMaskManualExpansionDirect();
        new void SetState_SolderMaskManualExpansionDirect(
            [global::System.Runtime.InteropServices.In] global::System.Int32 argValue);
        /// <summary>
        /// The data model primitive returned here is the same IPCBDM_Primitive type that Init and
        /// the one-argument InitAfterCreation accept as input.
        /// </summary>
        new PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// Expansions and manual expansions are signed Int32 values, so negative numbers are
        /// representable. The modes are RT_PCB.TMaskExpansionMode enums that cross as integers.
        /// </summary>
        new global::System.Int32 GetState_PasteMaskExpansion();
        new global::System.Int32 GetState_PasteMaskManualExpansion();
        new RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
        new global::System.Int32 GetState_SolderMaskExpansion();
        new global::System.Int32 GetState_SolderMaskManualExpansion();
        new RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
        new void SetState_PasteMaskExpansion(
            global::System.Int32 argValue);
        new void SetState_PasteMaskManualExpansion(
            global::System.Int32 argValue);
        new void SetState_PasteMaskExpansionMode(
            RT_PCB.TMaskExpansionMode argValue);
        new void SetState_SolderMaskExpansion(
            global::System.Int32 argValue);
        new void SetState_SolderMaskManualExpansion(
            global::System.Int32 argValue);
        new void SetState_SolderMaskExpansionMode(
            RT_PCB.TMaskExpansionMode argValue);
        /// <summary>
        /// The Enabled flag has seven readings, all with I1 returns: the plain one, a Direct one,
        /// and one each for vNet, vPolygon, vComponent, vCoordinate and vDimension. The setters
        /// below follow the same order, so each getter and the setter in the same position refer to
        /// the same suffix.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean GetProperty_Enabled();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean GetProperty_Enabled_Direct();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean GetProperty_Enabled_vNet();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean GetProperty_Enabled_vPolygon();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean GetProperty_Enabled_vComponent();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean GetProperty_Enabled_vCoordinate();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean GetProperty_Enabled_vDimension();
        /// <summary>
        /// Each setter packs In and MarshalAs onto one line, with the same meaning as the
        /// multi-line form elsewhere: the flag travels only inward, as one byte.
        /// </summary>
        new void SetProperty_Enabled(
            [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] global::System.Boolean argValue);
        new void SetProperty_Enabled_Direct(
            [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] global::System.Boolean argValue);
        new void SetProperty_Enabled_vNet(
            [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] global::System.Boolean argValue);
        new void SetProperty_Enabled_vPolygon(
            [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] global::System.Boolean argValue);
        new void SetProperty_Enabled_vComponent(
            [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] global::System.Boolean argValue);
        new void SetProperty_Enabled_vCoordinate(
            [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] global::System.Boolean argValue);
        new void SetProperty_Enabled_vDimension(
            [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] global::System.Boolean argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean Get_DynamicDraw();
        new void Set_DynamicDraw(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argValue);
        /// <summary>
        /// Strings in COM interop methods default to BSTR. The unattributed string return therefore
        /// arrives as a BSTR, which the marshaller copies into a managed string and then frees. The
        /// setter below states BStr explicitly, matching that default, and a null managed string
        /// passes as a null BSTR.
        /// </summary>
        new global::System.String GetProperty_UniqueID();
        new void SetProperty_UniqueID(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            global::System.String argValue);
        /// <summary>
        /// These accessors use a Get_ and Set_ prefix rather than GetProperty_ or GetState_. Native
        /// callers ignore the name and use only the slot position.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean Get_DrawAsPreview();
        new void Set_DrawAsPreview(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argValue);
        /// <summary>
        /// Propagation delay is exchanged as a Double, an 8-byte IEEE 754 value. The contract does
        /// not state its unit.
        /// </summary>
        new global::System.Double GetState_PropagationDelay();
        new void SetState_PropagationDelay(
            [global::System.Runtime.InteropServices.In] global::System.Double argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean GetState_IsEmbeddedComponentCavity();
        /// <summary>
        /// The pad owner is exchanged as a general IPrimitiveImplementation. A null reference in
        /// either direction is marshalled as a null pointer.
        /// </summary>
        new Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        new void SetState_PadOwner(
            [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// RT_PCB.TObjectId is returned by value. GetState_ObjectIdUseOwner further down returns
        /// the same type from a separate slot.
        /// </summary>
        new RT_PCB.TObjectId GetInstance_ObjectID();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean GetQueuedForRedraw();
        new void SetQueuedForRedraw(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argValue);
        /// <summary>
        /// The layer crosses by value as an RT_PCB.TV7_LayerWrapper in both directions. The same
        /// type serves as the layer argument of MaskIsDefinedOnLayer, MaskExpansion,
        /// HasMaskExpansion, GetTouchedPadVia, SwitchOnManualExpansionMode and the OnLayer bounding
        /// rectangle query.
        /// </summary>
        new RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        new void SetInstance_Layer(
            RT_PCB.TV7_LayerWrapper argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean GetIsModified();
        /// <summary>
        /// Colours come back as UInt32 values from 0 to 4294967295. The contract does not fix how
        /// channels are packed into them. GetViolationColor, GetHighLightColor and
        /// GetOperState_PreviewColor use the same width.
        /// </summary>
        new global::System.UInt32 GetDRCErrorColor();
        new RT_PCB.TDRCState GetDRCState();
        /// <summary>
        /// The paste mask settings mix one-byte flags with Double percentages. The Enabled,
        /// ManualEnabled, UsePercent and ManualUsePercent accessors are I1 booleans.
        /// PasteMaskPercent and PasteMaskManualPercent are 8-byte Double values whose scale the
        /// contract does not state.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean GetState_PasteMaskEnabled();
        new void SetState_PasteMaskEnabled(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean GetState_PasteMaskManualEnabled();
        new void SetState_PasteMaskManualEnabled(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean GetState_PasteMaskUsePercent();
        new void SetState_PasteMaskUsePercent(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argValue);
        new global::System.Double GetState_PasteMaskPercent();
        new void SetState_PasteMaskPercent(
            [global::System.Runtime.InteropServices.In] 
            global::System.Double argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean GetState_PasteMaskManualUsePercent();
        new void SetState_PasteMaskManualUsePercent(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argValue);
        new global::System.Double GetState_PasteMaskManualPercent();
        new void SetState_PasteMaskManualPercent(
            [global::System.Runtime.InteropServices.In] 
            global::System.Double argValue);
        /// <summary>
        /// This setter omits In, unlike many setters above. For a by-value argument the direction
        /// is inward anyway, so the omission changes nothing in how the byte crosses.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean GetOperState_IsModifying();
        new void SetOperState_IsModifying(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argValue);
        /// <summary>
        /// The selection memory flags are a single Byte, so at most 8 independent bits fit.
        /// GetProperty_InSelectionMemory above addresses entries by an Int32 index instead.
        /// </summary>
        new global::System.Byte GetOperState_SelectionMemoryFlags();
        new void SetOperState_SelectionMemoryFlags(
            global::System.Byte argValue);
        /// <summary>
        /// The back and forward connected primitives are separate slots of the same
        /// IPrimitiveImplementation type. Passing one where the other is meant still compiles, and
        /// only the method name separates them.
        /// </summary>
        new Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        new void SetOperState_BackConnectedPrim(
            [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argValue);
        new Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        new void SetOperState_ForwardConnectedPrim(
            [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// ConnectiveNode, and FFPGAPin further down, are raw pointer-sized values like the wrapper
        /// and quad tree node. None of them is reference counted when it crosses.
        /// </summary>
        new nint GetOperState_ConnectiveNode();
        new void SetOperState_ConnectiveNode(
            nint argValue);
        new global::System.UInt32 GetOperState_PreviewColor();
        new void SetOperState_PreviewColor(
            global::System.UInt32 argValue);
        /// <summary>
        /// Preview opacity is a Single, a 4-byte float with about 7 significant digits. A value
        /// such as 0.1 is therefore stored as the nearest representable float, not exactly.
        /// </summary>
        new global::System.Single GetOperState_PreviewOpacity();
        new void SetOperState_PreviewOpacity(
            global::System.Single argValue);
        /// <summary>
        /// The vPolygon, vComponent, vCoordinate, vDimension and vLibComponent references all use
        /// IGroupImplementation, with each getter adjacent to its setter. vNet has the same form
        /// but sits further down, after the VNext, VPrev and VTail accessors.
        /// </summary>
        new Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        new void SetOperState_vPolygon(
            [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IGroupImplementation argValue);
        new Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        new void SetOperState_vComponent(
            [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IGroupImplementation argValue);
        new Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        new void SetOperState_vCoordinate(
            [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IGroupImplementation argValue);
        new Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        new void SetOperState_vDimension(
            [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IGroupImplementation argValue);
        new Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        new void SetOperState_vLibComponent(
            [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IGroupImplementation argValue);
        new nint GetOperState_FFPGAPin();
        new void SetOperState_FFPGAPin(
            nint argValue);
        /// <summary>
        /// SubPolyIndex is a signed Int32, so -1 is representable. The SubPolyIndex1 and
        /// SubPolyIndex2 accessors near the end are separate Int32 slots.
        /// </summary>
        new global::System.Int32 GetOperState_SubPolyIndex();
        new void SetOperState_SubPolyIndex(
            global::System.Int32 argValue);
        /// <summary>
        /// Timestamps are UInt32 values up to 4294967295. Subtracting two of them in unchecked
        /// arithmetic gives a wrapped result: 5u - 4294967295u yields 6. Ordering across the wrap
        /// point therefore cannot be read from the raw difference.
        /// </summary>
        new global::System.UInt32 GetOperState_DeletionTimestamp();
        new void SetOperState_DeletionTimestamp(
            global::System.UInt32 argValue);
        new global::System.UInt32 GetOperState_TouchTimestamp();
        new void SetOperState_TouchTimestamp(
            global::System.UInt32 argValue);
        /// <summary>
        /// The violations collection is an AbstractContainer_intf.IContainerImplementation passed
        /// as an interface pointer. The setter hands the implementation the caller's own container
        /// object, not a marshalled copy.
        /// </summary>
        new AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        new void SetOperState_Violations(
            [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            AbstractContainer_intf.IContainerImplementation argValue);
        /// <summary>
        /// The shared union crosses as an RT_PCB.IPCB_SharedUnion interface pointer, and its owner
        /// as a general primitive. NewSharedUnion and NeedsToProcessSharedUnion further down are
        /// separate parameterless slots.
        /// </summary>
        new RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        new void SetOperState_vSharedUnion(
            [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            RT_PCB.IPCB_SharedUnion argValue);
        new Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        new void SetOperState_SharedUnionOwner(
            [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The VNext, VPrev and VTail getters are declared together, followed by
        /// GetProperty_3DData, and only then by their three setters. The 3D data accessor has no
        /// setter in this interface.
        /// </summary>
        new Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        new Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        new Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        new AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        new void SetProperty_VNext(
            [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argValue);
        new void SetProperty_VPrev(
            [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argValue);
        new void SetProperty_VTail(
            [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argValue);
        new Datalib0_intf.IGroupImplementation GetOperState_vNet();
        new void SetOperState_vNet(
            [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IGroupImplementation argValue);
        /// <summary>
        /// UnionIndex is a signed Int32. CreationTimestamp is a UInt32 with the same wraparound
        /// range as the deletion and touch timestamps above.
        /// </summary>
        new global::System.Int32 GetOperState_UnionIndex();
        new void SetOperState_UnionIndex(
            global::System.Int32 argValue);
        new global::System.UInt32 GetOperState_CreationTimestamp();
        new void SetOperState_CreationTimestamp(
            global::System.UInt32 argValue);
        /// <summary>
        /// Keepout restrictions cross as an RT_PCB.TKeepoutRestrictionsSet value.
        /// InKeepoutRestriction further down takes the same set type and returns a one-byte
        /// boolean.
        /// </summary>
        new RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        new void SetProperty_KeepoutRestrictions(
            [global::System.Runtime.InteropServices.In]
            RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean Get_KeepoutEnabled();
        /// <summary>
        /// The expression index is a plain Int32, and the contract states no range for it. The
        /// setter writes one I1 result for that index.
        /// </summary>
        new void ExpressionResults_Set(
            global::System.Int32 argExpressionIndex,
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argExpressionResult);
        /// <summary>
        /// Two booleans come back: the method's I1 return and the out parameter, also I1. A managed
        /// implementation must assign the out value on every normal return, but the compiler does
        /// not check a native one. After the call the variable simply holds whatever was written,
        /// and the contract does not say what the return distinguishes.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean ExpressionResults_Get(
            global::System.Int32 argExpressionIndex,
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            out global::System.Boolean argExpressionResult);
        /// <summary>
        /// Clear takes no index and returns an I1 result rather than void, so the caller receives a
        /// boolean outcome from clearing.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean ExpressionResults_Clear();
        new void SwapLayerPairsForCustomMaskLayers();
        /// <summary>
        /// Export and import of the custom pad shape take an RT_ParameterList.IParameterList by
        /// interface pointer. The implementation therefore works on the caller's own list object,
        /// not on a marshalled copy.
        /// </summary>
        new void Export_ToParameters_CustomPadShape(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            RT_ParameterList.IParameterList argParameters);
        new void Import_FromParameters_CustomPadShape(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Init takes the data model primitive. Init_IViolationImplementation near the end is a
        /// separate parameterless slot, and InitAfterCreation_IViolationImplementation is another
        /// slot taking three primitives.
        /// </summary>
        new void Init(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// BeginModify, CheckBeginModify, CancelModify and CheckCancelModify each take one I1 flag,
        /// while EndCancelModify and CheckEndOrCancelModify take two. Because the two flags share a
        /// type, a call with them swapped compiles silently. For example, EndCancelModify(true,
        /// false) sets argDoFinishModify to true and argDoPopState to false.
        /// </summary>
        new void BeginModify(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argDoPushState);
        /// <summary>
        /// The event data is a pointer-sized value passed inward unchanged, and zero is acceptable
        /// as far as marshalling is concerned. CheckEndModify takes the same form.
        /// </summary>
        new void EndModify(
            [global::System.Runtime.InteropServices.In] nint argEventData);
        new void CancelModify(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argDoPopState);
        new void EndCancelModify(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argDoFinishModify,
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argDoPopState);
        new void CheckBeginModify(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argDoPushState);
        new void CheckCancelModify(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argDoPopState);
        /// <summary>
        /// Here the first flag is named argIsFinishModify rather than argDoFinishModify. Position,
        /// not name, decides which byte the implementation reads.
        /// </summary>
        new void CheckEndOrCancelModify(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argIsFinishModify,
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argDoPopState);
        new void CheckEndModify(
            [global::System.Runtime.InteropServices.In] nint argEventData);
        /// <summary>
        /// C# cannot overload on return type alone. This method takes the same TCopyMode argument
        /// as Replicate but returns IPrimitiveImplementation instead of
        /// IContainedObjectImplementation, so it needs a distinct name and occupies its own slot.
        /// </summary>
        new Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(
            RT_PCB.TCopyMode argCopyMode);
        new RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        new void SetState_Default();
        /// <summary>
        /// Location is available whole as an RT_PCB.TCoordPointWrapper, and per axis as Int32
        /// through Getstate_x and Getstate_y; the setters follow the same split. The lowercase
        /// state in the per-axis names differs from the GetState_ prefix elsewhere. That matters to
        /// text searches but not to COM.
        /// </summary>
        new RT_PCB.TCoordPointWrapper GetState_Location();
        new global::System.Int32 Getstate_x();
        new global::System.Int32 Getstate_y();
        new void SetState_Location(
            [global::System.Runtime.InteropServices.In]
            RT_PCB.TCoordPointWrapper argLocation);
        new void Setstate_x(
            [global::System.Runtime.InteropServices.In]
            global::System.Int32 argx);
        new void Setstate_y(
            [global::System.Runtime.InteropServices.In]
            global::System.Int32 argy);
        /// <summary>
        /// The hit point is two Int32 coordinates passed by value, so signed values from
        /// -2147483648 to 2147483647 cross unchanged. The result is a one-byte boolean.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean GetState_StrictHitTest(
            [global::System.Runtime.InteropServices.In]
            global::System.Int32 argHitX,
            [global::System.Runtime.InteropServices.In]
            global::System.Int32 argHitY);
        new global::System.Int32 ViolationCount();
        new void GetState_BoundingRectangle_ForJumping(
            ref global::System.Int32 argLowX,
            ref global::System.Int32 argLowY,
            ref global::System.Int32 argHighX,
            ref global::System.Int32 argHighY);
        new void GetState_BoundingRectangleForSelection(
            ref global::System.Int32 argLowX,
            ref global::System.Int32 argLowY,
            ref global::System.Int32 argHighX,
            ref global::System.Int32 argHighY);
        new void GetState_BoundingRectangleChildren(
            ref global::System.Int32 argLowX,
            ref global::System.Int32 argLowY,
            ref global::System.Int32 argHighX,
            ref global::System.Int32 argHighY);
        new void GetState_BoundingRectangleForPainting(
            ref global::System.Int32 argLowX,
            ref global::System.Int32 argLowY,
            ref global::System.Int32 argHighX,
            ref global::System.Int32 argHighY);
        new void GetState_BoundingRectangleWithSolderMask(
            ref global::System.Int32 argLowX,
            ref global::System.Int32 argLowY,
            ref global::System.Int32 argHighX,
            ref global::System.Int32 argHighY);
        /// <summary>
        /// Unlike the other bounding rectangle queries, this one takes a layer first and returns an
        /// I1 boolean as well as writing the four ref variables. All four must still be assigned
        /// before the call, so their earlier values remain if the implementation leaves them
        /// unwritten.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean GetState_BoundingRectangle_OnLayer(
            RT_PCB.TV7_LayerWrapper argL,
            ref global::System.Int32 argLowX,
            ref global::System.Int32 argLowY,
            ref global::System.Int32 argHighX,
            ref global::System.Int32 argHighY);
        new global::System.String GetState_ObjectIDString();
        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute have identical signatures, taking an object
        /// as an interface pointer and returning RT_PCB.TChangeScope, yet occupy separate slots.
        /// The PreProcess and PostProcess members declared around them take no arguments and return
        /// nothing.
        /// </summary>
        new RT_PCB.TChangeScope Import_FromUser(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            object argGraphicalInterface);
        new void Import_FromUser_PreProcess();
        new RT_PCB.TChangeScope Import_FromUser_Execute(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            object argGraphicalInterface);
        new void Import_FromUser_PostProcess();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsHidden();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsFreePrimitive();
        new void RepositionInSpatialTree();
        /// <summary>
        /// SetState_XSizeYSize returns an I1 boolean despite its setter-style name.
        /// SetState_LayersUsed just below returns nothing.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean SetState_XSizeYSize();
        new void SetState_LayersUsed();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsRedundent();
        new void On_RegisterWithPrimaryWarehouse();
        new void On_CancelPrimaryWarehouseRegistration();
        /// <summary>
        /// Both spatial warehouse calls take the board inward as a general IPrimitiveImplementation
        /// interface pointer. The primary warehouse calls just above take no argument.
        /// </summary>
        new void On_RegisterWithSpatialWarehouse(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argBoard);
        new void On_CancelSpatialWarehouseRegistration(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// ref on an interface argument passes the address of the caller's variable, so the
        /// implementation may replace the collection reference itself. After the call, the variable
        /// can hold a different object or null. A property cannot be passed by ref, so callers need
        /// a local or a field. The InRect, Anchor and Hotspot variants follow this pattern.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean FillCoordinateCollection(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The filter rectangle is an RT_PCB.TCoordRectWrapper passed by value with In, after the
        /// ref collection, so the rectangle is not written back to the caller.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean FillCoordinateCollectionInRect(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
            [global::System.Runtime.InteropServices.In] 
            RT_PCB.TCoordRectWrapper argRect);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean FillAnchorCoordinateCollection(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean FillAnchorCoordinateCollectionInRect(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
            [global::System.Runtime.InteropServices.In] 
            RT_PCB.TCoordRectWrapper argRect);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean FillCoordinateCollectionForHotspot(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The query point goes in by value, and the nearest point comes back through two ref Int32
        /// variables alongside an I1 result. The ref variables must be initialised first, and their
        /// old values stay if the implementation does not write them.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean ClosestHotSpot(
            global::System.Int32 argLocX,
            global::System.Int32 argLocY,
            ref global::System.Int32 argHotSpotX,
            ref global::System.Int32 argHotSpotY);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean ClosestAnchor_Coord(
            global::System.Int32 argLocX,
            global::System.Int32 argLocY,
            ref global::System.Int32 argAnchorX,
            ref global::System.Int32 argAnchorY);
        /// <summary>
        /// ClosestAnchor_Index reports through a single ref Int32 index. AnchorIndexToCoord takes
        /// an index by value and writes coordinates into two ref variables, so an index from the
        /// first can be passed straight to the second.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean ClosestAnchor_Index(
            global::System.Int32 argLocX,
            global::System.Int32 argLocY,
            ref global::System.Int32 argAnchorIndex);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean AnchorIndexToCoord(
            global::System.Int32 argAnchorIndex,
            ref global::System.Int32 argAnchorX,
            ref global::System.Int32 argAnchorY);
        new void HighLight();
        new void ConnectivelyInValidate();
        new void HideNetConnects();
        new void ShowNetConnects();
        new void HideNetJumpers();
        new void ShowNetJumpers();
        /// <summary>
        /// SetState_FromParameters and PrepareForParametricPlacement both take a parameter list and
        /// return an I1 boolean. Import_FromParameters further down takes the same list type and
        /// returns nothing.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean SetState_FromParameters(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            RT_ParameterList.IParameterList argParameters);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean PrepareForParametricPlacement(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// FreeRotate, MoveByXY, FastMoveByXY and MoveToXY take Int32 pairs in x, y order. The
        /// rotation angles in SetState_RotateBy and SetState_RotateAroundXY are Doubles whose unit
        /// the contract does not state.
        /// </summary>
        new void FreeRotate(
            global::System.Int32 argx,
            global::System.Int32 argy);
        new void MoveByXY(
            global::System.Int32 argx,
            global::System.Int32 argy);
        new void FastMoveByXY(
            global::System.Int32 argx,
            global::System.Int32 argy);
        new void MoveToXY(
            global::System.Int32 argx,
            global::System.Int32 argy);
        new void SetState_RotateBy(
            global::System.Double argRotationAngle);
        /// <summary>
        /// SwapToOtherSide and Mirror take the same two arguments: an Int32 axis and an
        /// RT_PCB.TMirrorOperation enum that crosses as an integer. The signatures alone do not
        /// distinguish the two calls.
        /// </summary>
        new void SetState_SwapToOtherSide(
            global::System.Int32 argAxis,
            RT_PCB.TMirrorOperation argMirrorOperation);
        new void SetState_Mirror(
            global::System.Int32 argAxis,
            RT_PCB.TMirrorOperation argMirrorOperation);
        new void SetState_SwapLayerPairs();
        new void SetState_RotateAroundXY(
            global::System.Int32 argx,
            global::System.Int32 argy,
            global::System.Double argRotationAngle);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean GetState_DragTest(
            global::System.Int32 argPntX,
            global::System.Int32 argPntY);
        /// <summary>
        /// These descriptive strings come back as BSTRs, which the marshaller converts to managed
        /// strings and frees after copying. A null BSTR becomes a null managed string.
        /// </summary>
        new global::System.String GetState_Identifier();
        new global::System.String GetState_DescriptorString();
        new global::System.String GetState_DetailString();
        new global::System.String GetState_Handle();
        /// <summary>
        /// MaskIsDefinedOnLayer takes the layer wrapper by value with In and returns an I1 boolean.
        /// ResetIndex just below takes nothing.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean MaskIsDefinedOnLayer(
            [global::System.Runtime.InteropServices.In]
            RT_PCB.TV7_LayerWrapper argLayer);
        new void ResetIndex();
        new global::System.String GetState_ShortDescriptorString();
        /// <summary>
        /// Parameter list import and export exist in an unsuffixed form and in Version3, Version4,
        /// Version6 and Version7 forms, each in its own slot. Of these exports, only
        /// Export_ToParameters_Version3 returns an I1 boolean; the others return nothing.
        /// </summary>
        new void Import_FromParameters(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            RT_ParameterList.IParameterList argParameters);
        new void Export_ToParameters(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            RT_ParameterList.IParameterList argParameters);
        new void Import_FromParameters_Version4(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            RT_ParameterList.IParameterList argParameters);
        new void Export_ToParameters_Version4(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            RT_ParameterList.IParameterList argParameters);
        new void Import_FromParameters_Version6(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            RT_ParameterList.IParameterList argParameters);
        new void Export_ToParameters_Version6(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            RT_ParameterList.IParameterList argParameters);
        new void Import_FromParameters_Version7(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            RT_ParameterList.IParameterList argParameters);
        new void Export_ToParameters_Version7(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// RequiredParamterSpace returns a signed Int32 and sits between the Version7 and Version3
        /// pairs. The versioned members are therefore not in version order in the vtable.
        /// </summary>
        new global::System.Int32 RequiredParamterSpace();
        new void Import_FromParameters_Version3(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            RT_ParameterList.IParameterList argParameters);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean Export_ToParameters_Version3(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// ApplyPadTransformation takes one I1 flag and returns a primitive by interface pointer.
        /// RevertPadTransformation is a separate parameterless slot.
        /// </summary>
        new Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argAplyExtendData);
        new void RevertPadTransformation();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsRoom();
        new RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion returns an Int32 for a given mask layer, and HasMaskExpansion returns an
        /// I1 boolean for the same argument type. HasPasteMaskExpansion and HasSolderMaskExpansion
        /// below take no layer.
        /// </summary>
        new global::System.Int32 MaskExpansion(
            RT_PCB.TV7_LayerWrapper argMaskLayer);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean HasMaskExpansion(
            RT_PCB.TV7_LayerWrapper argMaskLayer);
        new void NormalizeComponentRotation();
        new void RemoveFromGraphicalView();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean HasPasteMaskExpansion();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean HasSolderMaskExpansion();
        /// <summary>
        /// The container is passed with In but without MarshalAs, so it relies on default interface
        /// marshalling. The two trailing I1 flags, argIsLastState then argTreatViasAsTracks, share
        /// a type, so callers must keep their order.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean GetTouchingTracksArcs(
            [global::System.Runtime.InteropServices.In]
            AbstractContainer_intf.IContainerImplementation argTouchingPrims,
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argIsLastState,
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argTreatViasAsTracks);
        new void GetTouchedPadVia(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck,
            RT_PCB.TV7_LayerWrapper argLayer);
        new void SetState_Board(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The calculated getters return signed Int32 values for widths, entries, gaps, expansions
        /// and clearances. Among them are also an RT_PCB.TNetTopology enum, an
        /// RT_PCB.TPlaneConnectStyle enum and one I1 boolean for the paste mask. None of them has a
        /// setter in this interface.
        /// </summary>
        new global::System.Int32 GetState_Calculated_RoutingMinWidth();
        new RT_PCB.TNetTopology GetState_Calculated_Topology();
        new global::System.Int32 GetState_Calculated_RoutingViaWidth();
        new global::System.Int32 GetState_Calculated_ReliefConductorWidth();
        new global::System.Int32 GetState_Calculated_ReliefEntries();
        new global::System.Int32 GetState_Calculated_ReliefAirGap();
        new global::System.Int32 GetState_Calculated_PasteMaskExpansion();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean GetState_Calculated_PasteMaskEnabled();
        new global::System.Int32 GetState_Calculated_SolderMaskExpansion();
        new global::System.Int32 GetState_Calculated_PowerPlaneClearance();
        new global::System.Int32 GetState_Calculated_PowerPlaneReliefExpansion();
        new RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// The percentage-to-expansion method returns an Int32, and the reverse method below
        /// returns a Double, so a round trip need not reproduce its input. Far more distinct Double
        /// percentages exist than Int32 results, so two percentages that map to the same expansion
        /// come back as a single value.
        /// </summary>
        new global::System.Int32 GetState_MaskExpansionFromPercentageOnLayer(
            RT_PCB.TV7_LayerWrapper argLayer,
            global::System.Double argMaskPercentage);
        global::System.Double GetState_MaskPercentageFromExpansionOnLayer(
            RT_PCB.TV7_LayerWrapper argLayer,
            global::System.Int32 argMaskExpansion);
        /// <summary>
        /// Selected can be written through two separate setters, SetProperty_Selected and
        /// SetSelectedBitField, both taking the same I1 flag. The contract does not say how they
        /// differ.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean GetProperty_Selected();
        new void SetProperty_Selected(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        new void SetSelectedBitField(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        /// <summary>
        /// From here through SetInPolygonUnshelving the flags are mostly getter and setter pairs
        /// over one I1 byte each. DisplayOnHiddenLayers, DRCError, IsGroup and IsSmartUnion have no
        /// setter of the same stem. The setter adjacent to DRCError is SetRealTimeDRCError.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean DisplayOnHiddenLayers();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean PrimUsed();
        new void SetPrimUsed(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean DRCError();
        new void SetRealTimeDRCError(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean MiscFlag1();
        new void SetMiscFlag1(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean MiscFlag2();
        new void SetMiscFlag2(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean MiscFlag3();
        new void SetMiscFlag3(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean EnableDraw();
        new void SetEnableDraw(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean Moveable();
        new void SetMoveable(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean GetUserRouted();
        new void SetUserRouted(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean TearDrop();
        new void SetTearDrop(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        /// <summary>
        /// Tenting, paste and test point flags come as separate top and bottom slots, plus a plain
        /// IsTenting. SwapTenting, SwapFabricationTestPoint and SwapAssemblyTestPoint further down
        /// are parameterless slots of their own.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsTenting();
        new void SetIsTenting(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsTenting_Top();
        new void SetIsTenting_Top(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsTenting_Bottom();
        new void SetIsTenting_Bottom(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsPasteEnabled_Top();
        new void SetIsPasteEnabled_Top(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsPasteEnabled_Bottom();
        new void SetIsPasteEnabled_Bottom(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsTestPoint_Top();
        new void SetIsTestPoint_Top(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsTestPoint_Bottom();
        new void SetIsTestPoint_Bottom(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsAssyTestPoint_Top();
        new void SetIsAssyTestPoint_Top(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsAssyTestPoint_Bottom();
        new void SetIsAssyTestPoint_Bottom(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsGroup();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsKeepout();
        new void SetIsKeepout(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsSmartUnion();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean AllowGlobalEdit();
        new void SetAllowGlobalEdit(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean PolygonOutline();
        new void SetPolygonOutline(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean TempLocked();
        new void SetTempLocked(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        /// <summary>
        /// InBoard, InPolygon, InComponent, InNet, InCoordinate and InDimension are one-byte flags
        /// with their own setters. They are independent slots from the OperState group references
        /// such as GetOperState_vPolygon above.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean InBoard();
        new void SetInBoard(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean InPolygon();
        new void SetInPolygon(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean InComponent();
        new void SetInComponent(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean InNet();
        new void SetInNet(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean InCoordinate();
        new void SetInCoordinate(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean InDimension();
        new void SetInDimension(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean InPolygonUnshelving();
        new void SetInPolygonUnshelving(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argB);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsElectricalPrim();
        /// <summary>
        /// IsSaveable takes the required file format version as an RT_PCB.TAdvPCBFileFormatVersion
        /// enum, which crosses as an integer, and answers with an I1 boolean.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsSaveable(
            RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        new global::System.UInt32 GetHighLightColor();
        /// <summary>
        /// The logical net, component and polygon are returned as IGroupImplementation, but the
        /// logical differential pair is returned as IPrimitiveImplementation.
        /// </summary>
        new Datalib0_intf.IGroupImplementation GetLogicalNet();
        new Datalib0_intf.IGroupImplementation GetLogicalComponent();
        new Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        new Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        /// <summary>
        /// The board origin coordinates are separate Int32 getters with no setters in this
        /// interface.
        /// </summary>
        new global::System.Int32 GetBoardOriginX();
        new global::System.Int32 GetBoardOriginY();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean DrawUsingViolationColor();
        /// <summary>
        /// HandleNeeded answers with an I1 boolean. CreateHandle and DestroyHandle take nothing and
        /// return nothing, so they can report failure only through the HRESULT mapping.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean HandleNeeded();
        new void CreateHandle();
        new void DestroyHandle();
        new void ResetUniqueIds();
        new void ResetGuids();
        /// <summary>
        /// The eight positional arguments come in this order: enable flag (I1), colour (UInt32),
        /// opacity (Single), z and height (Int32), then argSX, argSY and argSZ (Single). Adjacent
        /// arguments of one type can be swapped without a compile error, so callers must keep this
        /// order.
        /// </summary>
        new void SetState_Preview(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argEnable,
            global::System.UInt32 argColor,
            global::System.Single argOpacity,
            global::System.Int32 argZ,
            global::System.Int32 argHeight,
            global::System.Single argSX,
            global::System.Single argSY,
            global::System.Single argSZ);
        /// <summary>
        /// GatherConnectedNets passes the caller's container inward as an interface pointer, so the
        /// implementation operates on that container object itself.
        /// </summary>
        new void GatherConnectedNets(
            [global::System.Runtime.InteropServices.In]
            AbstractContainer_intf.IContainerImplementation argNetList);
        new void SwapAssemblyTestPoint();
        new void SwapFabricationTestPoint();
        new void SwapTenting();
        /// <summary>
        /// IsEqualTo compares against another IPrimitiveImplementation and returns one byte.
        /// IsTheSameViolation near the end takes a GenericViolation_intf.IViolationImplementation
        /// instead.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsEqualTo(
            [global::System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean HasOwnPropertiesDialog();
        /// <summary>
        /// GetForbiddenLayers returns an RT_PCB.IPCB_LayerSet interface, while
        /// DefaultLayerForPlacement returns a layer wrapper value.
        /// </summary>
        new RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        new RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// The two TryReplaceLayerByKind variants return an I1 boolean and take the board last.
        /// TryReplaceLayerByLayer returns nothing and takes the board first, ahead of an
        /// RT_PCB.ILayersMap. Argument order therefore differs between otherwise similar calls.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean TryReplaceLayerByKind(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            RT_PCB.IMechanicalLayerKindMap argLayerMap,
            RT_PCB.TMechanicalLayerKind argKind,
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean TryReplaceLayerByKindMap(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            RT_PCB.IMechanicalLayerKindMap argLayerMap,
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argBoard);
        new void TryReplaceLayerByLayer(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argBoard,
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            RT_PCB.ILayersMap argLayerMap);
        new void SwitchOnManualExpansionMode(
            RT_PCB.TV7_LayerWrapper argLayer);
        new PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean InKeepoutRestriction(
            RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        new void ApplyPadSpecificProperties(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argPad);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsSplitPlaneRegion();
        new void SetKeepoutIfPrimOnKeepOutLayer();
        new global::System.String HelpObjectIDStrings();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsData3DDefined();
        new void NewSharedUnion();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean NeedsToProcessSharedUnion();
        /// <summary>
        /// ExpandPrimitive receives a Datalib0_intf.IProcPrimitive interface pointer, the only
        /// member here that takes that type.
        /// </summary>
        new void ExpandPrimitive(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IProcPrimitive argProc);
        new void HandleBeforeClear();
        new void HandleClear();
        /// <summary>
        /// The rule is stored and returned as a general IPrimitiveImplementation, while GetRuleKind
        /// returns an RT_PCB.TRuleKind enum. IsForRuleKind and IsForAnyRuleKindInSet below take
        /// kinds as arguments, not a rule object.
        /// </summary>
        new Datalib0_intf.IPrimitiveImplementation GetRule();
        new void SetRule(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argRule);
        new RT_PCB.TRuleKind GetRuleKind();
        /// <summary>
        /// The name setter states BStr like the other string setters, so the managed string is
        /// converted to a BSTR for the call.
        /// </summary>
        new global::System.String GetProperty_Name();
        new void SetProperty_Name(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            global::System.String argValue);
        new void DoCrossProbe();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsCustomDrawViolation();
        /// <summary>
        /// This method is a distinct slot from the parameterless HighLight and DoHighlight. It
        /// takes a HighlightManager_intf.IGroupHighlightManagerImplementation followed by an I1
        /// masking flag.
        /// </summary>
        new void Highlight_IAbstractViolationImplementation(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager,
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] 
            global::System.Boolean argMasking);
        new void MakeViolationLayerCurrent();
        /// <summary>
        /// With In on a ref parameter, the marshaller copies the set toward the implementation but
        /// is not asked to copy changes back. For a blittable type the memory may be pinned
        /// instead, in which case writes do show up. Callers therefore cannot rely on either
        /// outcome.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsForAnyRuleKindInSet(
            [global::System.Runtime.InteropServices.In] 
            ref RT_PCB.TRuleSet argRuleKindSet);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsForRuleKind(
            RT_PCB.TRuleKind argRuleKind);
        /// <summary>
        /// GetOriginalPrimitive takes a related primitive and returns a primitive, both as
        /// interface pointers. ClearAndRemoveLinkFromRelatedPrimitive, UnlinkPrimitive and
        /// LinkToPrimitive each take a single In primitive argument.
        /// </summary>
        new Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
        new void ClearAndRemoveLinkFromRelatedPrimitive(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new void UnlinkPrimitive(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new void LinkToPrimitive(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new void FillHighlightParameters(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// The three primitives are all IPrimitiveImplementation, in the order rule, argP1, argP2.
        /// Because they share a type, the compiler accepts them in any order, so callers must keep
        /// this one.
        /// </summary>
        new void InitAfterCreation_IViolationImplementation(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argRule,
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argP1,
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argP2);
        /// <summary>
        /// Primitive1 and Primitive2 have getters and setters here, plus separate
        /// GetState_Primitive1 and GetState_Primitive2 slots and ReplacePrimitive1 and
        /// ReplacePrimitive2 further down. The contract does not relate these slots to each other.
        /// </summary>
        new Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
        new Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
        new void SetPrimitive1(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argPrim);
        new void SetPrimitive2(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argPrim);
        /// <summary>
        /// The custom rectangle and the bounding rect near the end both use
        /// RT_PCB.TCoordRectWrapper, each through its own get and set slots.
        /// </summary>
        new RT_PCB.TCoordRectWrapper GetCustomRect();
        /// <summary>
        /// GetInvolvedPrims returns the involved primitives as an IContainerImplementation.
        /// AddInvolvedPrimitive further down takes one primitive at a time.
        /// </summary>
        new AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
        new void SetCustomRect(
            [global::System.Runtime.InteropServices.In]
            RT_PCB.TCoordRectWrapper argValue);
        /// <summary>
        /// The waiver state is read through GetIsWaiveable and GetIsWaived, both I1. The waiver
        /// details cross as an RT_PCB.IPCB_WaivedViolationInfo interface with get and set slots.
        /// This interface has no direct setter for the waived flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean GetIsWaiveable();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean GetIsWaived();
        new global::System.UInt32 GetViolationColor();
        new RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
        new void SetWaivedInfo(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            RT_PCB.IPCB_WaivedViolationInfo argInfo);
        /// <summary>
        /// The description setter marshals its string as a BSTR. The getter below returns a BSTR
        /// that the marshaller frees after copying.
        /// </summary>
        new void SetState_Description(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            global::System.String argValue);
        new global::System.String GetState_Description();
        new global::System.Int32 GetSubPolyIndex1();
        new global::System.Int32 GetSubPolyIndex2();
        new void SetSubPolyIndex1(
            global::System.Int32 argValue);
        new void SetSubPolyIndex2(
            global::System.Int32 argValue);
        new void Init_IViolationImplementation();
        new void UpdateDisplayForAssociatedPrimitives();
        /// <summary>
        /// Two primitives are passed inward as interface pointers in a fixed order, argPrimitive1
        /// then argPrimitive2. The parameterless form just above is a separate slot.
        /// </summary>
        new void UpdateDisplayForAssociatedPrimitivesWithParams(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argPrimitive1,
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argPrimitive2);
        /// <summary>
        /// IsViolationUnary returns an I1 boolean. GetState_SpecificDetailsString below returns a
        /// BSTR-marshalled string.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsViolationUnary();
        new global::System.String GetState_SpecificDetailsString();
        new void DoHighlight();
        /// <summary>
        /// The description helpers accept any IPrimitiveImplementation and return a string. The
        /// signature does not require the primitive to be one held by this violation.
        /// </summary>
        new global::System.String GetPrimitiveDescription(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new global::System.String GetPrimitiveKindDescription(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new void RemovePrimitiveFromViolation(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
        new Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsValid();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsTheSameViolation(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            GenericViolation_intf.IViolationImplementation argViolation);
        /// <summary>
        /// ReplacePrimitive1, ReplacePrimitive2, AddInvolvedPrimitive, and
        /// RemovePrimitiveFromViolation above, each take a single primitive inward as an interface
        /// pointer.
        /// </summary>
        new void ReplacePrimitive1(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new void ReplacePrimitive2(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new void AddInvolvedPrimitive(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        new global::System.Boolean IsDirectlyConnectedPrimitive(
            [global::System.Runtime.InteropServices.In] 
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// GetBoundingRect and SetBoundingRect exchange a single TCoordRectWrapper. They are
        /// distinct slots from Get_BoundingRectangle and from the four-ref
        /// GetState_BoundingRectangle family above.
        /// </summary>
        new RT_PCB.TCoordRectWrapper GetBoundingRect();
        new void SetBoundingRect(
            [global::System.Runtime.InteropServices.In]
            RT_PCB.TCoordRectWrapper argValue);
        /// <summary>
        /// ActualLength is a signed Int32, covering -2147483648 to 2147483647, and its getter and
        /// setter carry no new modifier. They occupy the last two slots, so members appended after
        /// them leave every existing slot position intact. Inserting a member anywhere earlier
        /// would move these two.
        /// </summary>
        new global::System.Int32 GetProperty_ActualLength();
        new void SetProperty_ActualLength(
            [global::System.Runtime.InteropServices.In] global::System.Int32 argValue);
    }
}
